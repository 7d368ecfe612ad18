/*
 * Holds one logged error with its type, link, message, time and a function name.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_Login_Error_Log
    {
        public int IPOLoginErrorLogId { get; set; }
        public string Type { get; set; }
        public string Link { get; set; }
        public string Message { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string FunctionName { get; set; }
    }
}
