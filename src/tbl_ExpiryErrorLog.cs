/*
 * Holds a log row with an optional date, a JSON text field and a status string.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_ExpiryErrorLog
    {
        public int ExpiryErrorLogId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string JsonFetch { get; set; }
        public string Status { get; set; }
    }
}
