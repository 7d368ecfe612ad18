/*
 * Pairs a UPIID with a CustomerCode, with a status string and an optional last-updated time.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_Customer_UPI
    {
        public int UID { get; set; }
        public string UPIID { get; set; }
        public string CustomerCode { get; set; }
        public Nullable<System.DateTime> LastUpdated { get; set; }
        public string Status { get; set; }
    }
}
