/*
 * Holds one bid of an IPO order, with quantity, rate, cut-off flag and discount kept as strings, a
 * server bid id and reference, an action code, a status and audit fields.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_Bids
    {
        public int BID_ID { get; set; }
        public Nullable<int> SERVER_BID_ID { get; set; }
        public Nullable<int> IPOORDER_ID { get; set; }
        public string QUANTITY { get; set; }
        public string RATE { get; set; }
        public string CUTTOFFFLAG { get; set; }
        public Nullable<System.DateTime> ADDEDON { get; set; }
        public Nullable<System.DateTime> MODIFIEDON { get; set; }
        public string ADDEDBY { get; set; }
        public string MODIFIEDBY { get; set; }
        public string ACTIONCODE { get; set; }
        public string Status { get; set; }
        public string SERVER_BID_REF_ID { get; set; }
        public string DISCOUNT { get; set; }
    
        /// <summary>
        /// Refers back to the owning tbl_IPO_Order_Status; IPOORDER_ID is set separately, and this
        /// class does not keep the two in step.
        /// </summary>
        public virtual tbl_IPO_Order_Status tbl_IPO_Order_Status { get; set; }
    }
}
