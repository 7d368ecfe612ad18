/*
 * Holds one NCB order. It carries applicant details, symbol and series, invested value, amount
 * payable and price, and a client reference. It also stores the raw form, order and status
 * responses with the sent JSON, verification and clearing outcomes, status and reason fields,
 * audit data, and the server order number.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_NCB_Order_Status
    {
        public int NCBORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        /// <summary>
        /// INVESTED_VALUE is int? while TOTAL_AMT_PAYABLE and PRICE are double?, which follow
        /// binary floating-point rounding unlike the decimal prices in other records; converting
        /// them to decimal needs an explicit cast.
        /// </summary>
        public Nullable<int> INVESTED_VALUE { get; set; }
        public Nullable<double> TOTAL_AMT_PAYABLE { get; set; }
        public Nullable<double> PRICE { get; set; }
        public string CLIENT_REF_NO { get; set; }
        public string CLIENTCODE { get; set; }
        public string FormResponse { get; set; }
        public string OrderResponse { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public string VerificationStatus { get; set; }
        public string ClearingStatus { get; set; }
        public string ClearingReason { get; set; }
        public string RejectedReason { get; set; }
        public Nullable<System.DateTime> LastActionTime { get; set; }
        public string STATUS { get; set; }
        public string Reason { get; set; }
        public string ADDEDBY { get; set; }
        public Nullable<System.DateTime> ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public Nullable<System.DateTime> MODIFIEDON { get; set; }
        public string DPID { get; set; }
        public string ACTIONCODE { get; set; }
        public string SERVER_ORDER_NO { get; set; }
        /// <summary>
        /// CUTTOFFFLAG is int? here, whereas the IPO and debt bid records keep their cut-off flag
        /// as a string.
        /// </summary>
        public Nullable<int> CUTTOFFFLAG { get; set; }
    }
}
