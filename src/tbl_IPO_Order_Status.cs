/*
 * Holds one IPO order and owns the set of its bids. The order carries applicant, account and scrip
 * details, the raw form, order and status response texts with the sent JSON, status fields and a
 * rejection reason. It also holds allotment results, audit data and two byte flags.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_Order_Status
    {
        /// <summary>
        /// Starts tbl_IPO_Bids as an empty HashSet so bids can be added to a new order at once; the
        /// public setter still allows replacing it or setting it to null.
        /// </summary>
        public tbl_IPO_Order_Status()
        {
            this.tbl_IPO_Bids = new HashSet<tbl_IPO_Bids>();
        }
    
        public int IPOORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SCRIPID { get; set; }
        public string FINCODE { get; set; }
        public string COMPANYNAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string DPID { get; set; }
        public string CATEGORY { get; set; }
        public string BIDTYPE { get; set; }
        public string REPARTITIONTYPE { get; set; }
        public string UPIID { get; set; }
        public string STATUS { get; set; }
        public string FormResponse { get; set; }
        public string OrderResponse { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public Nullable<System.DateTime> OrderDatetime { get; set; }
        public string RejectedReason { get; set; }
        /// <summary>
        /// Allotment fields are nullable, so null means no result recorded, which differs from an
        /// allotted quantity of 0; GetValueOrDefault() turns both into 0.
        /// </summary>
        public Nullable<int> AllotedStatus { get; set; }
        public Nullable<int> AllotedQty { get; set; }
        public Nullable<System.DateTime> ADDEDON { get; set; }
        public Nullable<System.DateTime> MODIFIEDON { get; set; }
        public string ADDEDBY { get; set; }
        public string MODIFIEDBY { get; set; }
        /// <summary>
        /// POLICYHOLDER and EMP are byte? flags; null is a third state beside 0 and 1, and other
        /// byte values are not rejected.
        /// </summary>
        public Nullable<byte> POLICYHOLDER { get; set; }
        public string OrderListing { get; set; }
        public Nullable<byte> EMP { get; set; }
    
        public virtual ICollection<tbl_IPO_Bids> tbl_IPO_Bids { get; set; }
    }
}
