/*
 * Holds one bid line of a debt order, with quantity, rate and cut-off flag kept as strings, plus
 * status and audit fields and a reference to its parent order.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_Debt_Bids
    {
        public int DEBT_BID_ID { get; set; }
        public Nullable<int> SERVER_BID_ID { get; set; }
        public Nullable<int> DEBTORDER_ID { get; set; }
        public string QUANTITY { get; set; }
        public string RATE { get; set; }
        public string CUTTOFFLAG { get; set; }
        public string SERIES { get; set; }
        public string STATUS { get; set; }
        public Nullable<System.DateTime> ADDEDON { get; set; }
        public Nullable<System.DateTime> MODIFIEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public string ADDEDBY { get; set; }
    
        /// <summary>
        /// DEBTORDER_ID and this reference are independent setters; this class does not update one
        /// when the other changes.
        /// </summary>
        public virtual tbl_Debt_Order_Status tbl_Debt_Order_Status { get; set; }
    }
}
