/*
 * Defines plain record classes that only hold values: every member is an auto-implemented get/set
 * property, with no constructors, methods, validation or initializers. Identity fields are
 * non-nullable int and read as 0 on a new instance, while most other numbers and dates are
 * nullable and read as null until set. Nothing links one class to another or keeps fields in step,
 * so any rule between properties, such as a total matching its parts, has to be kept by the code
 * that fills these objects.
 */
using System;

namespace Boss.Service.Model
{
    /// <summary>
    /// Stores one order together with its placement, modification, deletion and batch details.
    /// Several fields have the same names as those on OFSResponseAddorder but different types, so
    /// copying a response into this class needs conversions rather than a straight assignment.
    /// </summary>
    public class tbl_OFS_Order_Status
    {
        /// <summary>
        /// A non-nullable int, so a new instance reads 0 here rather than null.
        /// </summary>
        public int OFSORDER_ID { get; set; }
        public string Symbol { get; set; }
        public string OrderNo { get; set; }
        public string ApplicantNo { get; set; }
        public string ApplicantName { get; set; }
        public string PanNo { get; set; }
        public string CompanyCode { get; set; }
        public string CLIENTCODE { get; set; }
        public string DPID { get; set; }
        public string Series { get; set; }
        public string ClientType { get; set; }
        public int? Quantity { get; set; }
        public decimal? Price { get; set; }
        public string ActionCode { get; set; }
        /// <summary>
        /// orderStatus and Status are independent strings, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public string orderStatus { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
        public string ReasonCode { get; set; }
        public string MarginType { get; set; }
        /// <summary>
        /// Value is stored, not computed: with Quantity 10 and Price 2.5, Value stays null unless
        /// it is assigned.
        /// </summary>
        public decimal? Value { get; set; }
        /// <summary>
        /// This is an int? here, while OFSResponseAddorder.isMarketOrder is a bool, so a mapping
        /// must choose which integers stand for true and false.
        /// </summary>
        public int? isMarketOrder { get; set; }
        public int? branchId { get; set; }
        /// <summary>
        /// A DateTime? here, while the matching placedDate on OFSResponseAddorder is a string, so
        /// that text has to be parsed before it can be stored.
        /// </summary>
        public DateTime? placedDate { get; set; }
        public int? PlacedBy { get; set; }
        public int? tradingMemberId { get; set; }
        /// <summary>
        /// modifiedDate, ModifiedOn, modifiedBy, ModifiedBys and ModifiedById are five separate
        /// properties, and nothing here keeps them in step.
        /// </summary>
        public DateTime? modifiedDate { get; set; }
        public int? modifiedBy { get; set; }
        public DateTime? deletedDate { get; set; }
        public int? deletedBy { get; set; }
        public string batchId { get; set; }
        public int? batchSerialNo { get; set; }
        public string operationType { get; set; }
        public int? apiEchoBack { get; set; }
        public string SERVER_ORDER_NO { get; set; }
        public DateTime? AddedOn { get; set; }
        public string AddedBy { get; set; }
        public int? AddedById { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? ModifiedBys { get; set; }
        public int? ModifiedById { get; set; }
        public int? CuttOfffLag { get; set; }
    }

    /// <summary>
    /// Holds one position line. QUANTITY and LOT_SIZE are decimal?, so fractional values and null
    /// are both allowed.
    /// </summary>
    public class tbl_Position_Settlements
    {
        public int FNO_Position_Id { get; set; }
        public string Exchange { get; set; }
        public string ClientId { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public decimal? QUANTITY { get; set; }
        public decimal? PRICE_PREMIUM { get; set; }
        public DateTime? PUR_DATE { get; set; }
        public decimal? MTM_PRICE { get; set; }
        public string INSTRUMENT_TYPE { get; set; }
        public DateTime? EXPIRY_DATE { get; set; }
        public decimal? LOT_SIZE { get; set; }
        public DateTime? AddedOn { get; set; }
    }

    /// <summary>
    /// IsActive is an int?, not a bool, so it can hold null or any integer.
    /// </summary>
    public class tbl_Reverse_Client
    {
        public int ReverseClientId { get; set; }
        public string Clientcode { get; set; }
        public int? IsActive { get; set; }
        public string AddedBy { get; set; }
        public int? AddedById { get; set; }
        public DateTime? AddedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int? ModifiedById { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }

    /// <summary>
    /// Records one logged tender request, with the order payload kept as raw text in ORDERJSON and
    /// two separate status strings.
    /// </summary>
    public class tbl_Tender_Log_Master
    {
        public int TenderLogId { get; set; }
        public string Symbol { get; set; }
        public string Series { get; set; }
        public string ApplicationNo { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public string PANNO { get; set; }
        public string ORDERJSON { get; set; }
        public string ORDERSTATUS { get; set; }
        public string STATUS { get; set; }
        public string ResponseName { get; set; }
        public string AddedBy { get; set; }
        public int? AddedById { get; set; }
        public DateTime? AddedOn { get; set; }
    }

    /// <summary>
    /// Holds one tender's settings. Counts and prices are numeric or nullable, but LOTSIZE and the
    /// daily start and end times are plain strings, so they are not parsed or range-checked here.
    /// </summary>
    public class TBL_TENDER_MASTER
    {
        public int TENDERID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public string LOTSIZE { get; set; }
        public decimal? FACEVALUE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? TICK_SIZE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public string DAILY_START_TIME { get; set; }
        public string DAILY_END_TIME { get; set; }
        public string REGISTRAR { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string ISSUE_VALUE_SIZE { get; set; }
        public int? MAX_QUANTITY { get; set; }
        public DateTime? ExceptanceRatio { get; set; }
        public DateTime? SettlementDate { get; set; }
        public DateTime? Extinguishment { get; set; }
        public string Logo { get; set; }
    }

    /// <summary>
    /// Stores one tender order, including request and response payloads as text, RTA and custodian
    /// statuses, and quantity tracking.
    /// </summary>
    public class tbl_Tender_Order_Status
    {
        public int TENDERORDER_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string APPLICATIONNO { get; set; }
        public string CATEGORY { get; set; }
        public int? BID_QUANTITY { get; set; }
        public decimal? PRICE { get; set; }
        public string CLIENTNAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string CP_CODE { get; set; }
        public string PANNO { get; set; }
        public string DPID { get; set; }
        public string FOLIONO { get; set; }
        /// <summary>
        /// Certificate and distinctive-number ranges come in exactly three fixed slots, so a fourth
        /// range would need new properties.
        /// </summary>
        public string CERTIFICATE1 { get; set; }
        public string DISTINCTIVE_FROM1 { get; set; }
        public string DISTINCTIVE_TO1 { get; set; }
        public string CERTIFICATE2 { get; set; }
        public string DISTINCTIVE_FROM2 { get; set; }
        public string DISTINCTIVE_TO2 { get; set; }
        public string CERTIFICATE3 { get; set; }
        public string DISTINCTIVE_FROM3 { get; set; }
        public string DISTINCTIVE_TO3 { get; set; }
        public string REFERENCE { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public string STATUS { get; set; }
        /// <summary>
        /// An int? here, while the matching ReasonCode on tbl_OFS_Order_Status is a string.
        /// </summary>
        public int? REASON_CODE { get; set; }
        public string REASON { get; set; }
        public string ADDEDBY { get; set; }
        public DateTime? ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public DateTime? MODIFIEDON { get; set; }
        public string SERVER_ORDER_NO { get; set; }
        public int? CUTTOFFFLAG { get; set; }
        public string ACTIONCODE { get; set; }
        public string Rejectionreason { get; set; }
        public string rtaStatus { get; set; }
        public string rtaRejectionreason { get; set; }
        public string custodian { get; set; }
        public string custodianstatus { get; set; }
        public int? IssueType { get; set; }
        /// <summary>
        /// QTY, BLOCKED_QTY and BALANCE_QTY are independent nullable ints. For example, BALANCE_QTY
        /// is not worked out from QTY minus BLOCKED_QTY in this class.
        /// </summary>
        public int? QTY { get; set; }
        public int? BLOCKED_QTY { get; set; }
        public int? BALANCE_QTY { get; set; }
        public string EpiResponse { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
    }

    /// <summary>
    /// UPIs is a single string, not a collection.
    /// </summary>
    public class tbl_UPI_Extension
    {
        public int UPIExtensionId { get; set; }
        public string UPIs { get; set; }
    }

    /// <summary>
    /// No rule in this class ties RequestedAmount to WithdrawableAmount. Status is an int?, so it
    /// is null until it is assigned.
    /// </summary>
    public class tbl_Withdraw_Request
    {
        public int RequestId { get; set; }
        public string CLIENTCODE { get; set; }
        public DateTime? RequestDate { get; set; }
        public string WithdrawType { get; set; }
        public decimal? WithdrawableAmount { get; set; }
        public decimal? RequestedAmount { get; set; }
        public int? Status { get; set; }
    }
}
