/*
 * Holds one debt order and owns the set of its bid lines. The order carries applicant, account and
 * scrip details, the raw form, order and status response texts with the sent JSON, status strings,
 * a rejection reason, and audit fields.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model
{
    public partial class tbl_Debt_Order_Status
    {
        /// <summary>
        /// Starts tbl_Debt_Bids as an empty HashSet so a new order can take bids without a null
        /// check; the setter is public, so a caller can still replace it, including with null.
        /// </summary>
        public tbl_Debt_Order_Status()
        {
            this.tbl_Debt_Bids = new HashSet<tbl_Debt_Bids>();
        }
    
        public int DEBTORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SCRIPID { get; set; }
        public string COMPANYNAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string DPID { get; set; }
        public string CATEGORY { get; set; }
        public string BIDTYPE { get; set; }
        public string REPARTITIONTYPE { get; set; }
        public string UPIID { get; set; }
        public string STATUS { get; set; }
        /// <summary>
        /// TOTAL_QUANTITY is a string, so summing bid quantities or comparing them against it needs
        /// parsing.
        /// </summary>
        public string TOTAL_QUANTITY { get; set; }
        public string FormResponse { get; set; }
        public string OrderResponse { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public Nullable<System.DateTime> OrderDatetime { get; set; }
        public string RejectedReason { get; set; }
        public Nullable<System.DateTime> ADDEDON { get; set; }
        public Nullable<System.DateTime> MODIFIEDON { get; set; }
        public string ADDEDBY { get; set; }
        public string MODIFIEDBY { get; set; }
        public string SERIES { get; set; }
        public string ACTIONCODE { get; set; }
    
        /// <summary>
        /// While the constructor's HashSet is in place, adding the same bid instance twice keeps a
        /// single entry.
        /// </summary>
        public virtual ICollection<tbl_Debt_Bids> tbl_Debt_Bids { get; set; }
    }
}
