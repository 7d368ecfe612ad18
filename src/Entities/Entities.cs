/*
 * Plain data holders for tender and NCB bid records and their request and response payloads. Every
 * class has only auto-properties, with no methods, checks or shared state, so any rule about
 * ranges, order or status lives in the code that fills and reads them. The upper-case classes
 * carry one record each, with its terms, order, client, status and audit columns. The Brain and
 * Apply classes carry narrower subsets plus display fields, and the camelCase classes hold payload
 * shapes. Several payloads keep dates and quantities as strings where the upper-case classes use
 * DateTime? or numbers, so moving a value across needs a parse or a format.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// One tender row that joins the tender's terms with a single client order on it, plus status
    /// text and audit stamps. The non-nullable TENDERID and TENDERORDER_ID read 0 when never set,
    /// while each nullable value type reads null, so an unset number can be told apart from a zero.
    /// </summary>
    public class TENDERs
    {
        public int TENDERID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        /// <summary>
        /// Lot size is text here, while NCBs, ApplyNCBs and Tenderdata type it as int?, so copying
        /// between these classes needs a parse or a format.
        /// </summary>
        public string LOTSIZE { get; set; }
        public decimal? FACEVALUE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        /// <summary>
        /// The price bounds, tick size and cut-off are decimal?, whereas NCBs keeps PRICE as
        /// double?. Decimal keeps base-ten sums exact, for example 0.1 + 0.2 gives exactly 0.3,
        /// which double does not, so mixing the two types needs an explicit conversion.
        /// </summary>
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? TICK_SIZE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        /// <summary>
        /// The bidding window is DateTime?, but the daily start and end times below are plain
        /// strings, so no time format is enforced for them by this class.
        /// </summary>
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public string DAILY_START_TIME { get; set; }
        public string DAILY_END_TIME { get; set; }
        public string REGISTRAR { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string ISSUE_VALUE_SIZE { get; set; }
        /// <summary>
        /// MAX_QUANTITY is int? here and in Tenderdata, but a string in NCBs, NCBBids and
        /// ApplyNCBs.
        /// </summary>
        public int? MAX_QUANTITY { get; set; }
        /// <summary>
        /// Non-nullable, so a row built without an order still carries 0 here rather than null.
        /// </summary>
        public int TENDERORDER_ID { get; set; }
        public string APPLICATIONNO { get; set; }
        public string CATEGORY { get; set; }
        public int? BID_QUANTITY { get; set; }
        public decimal? PRICE { get; set; }

        // Client Details
        public string CLIENTNAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string CP_CODE { get; set; }
        public string PANNO { get; set; }
        public string DPID { get; set; }
        public string FOLIONO { get; set; }
        /// <summary>
        /// Certificates are held in three fixed numbered slots, each with a FROM and TO distinctive
        /// range kept as text. A fourth certificate would need new properties, since there is no
        /// list.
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

        // Status
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public string STATUS { get; set; }

        // Audit fields
        public int? REASON_CODE { get; set; }
        public string REASON { get; set; }
        public string ADDEDBY { get; set; }
        public DateTime? ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public DateTime? MODIFIEDON { get; set; }
        public string SERVER_ORDER_NO { get; set; }

        /// <summary>
        /// Nullable int, so an unset flag reads null and stays distinct from 0.
        /// </summary>
        public int? CUTTOFFFLAG { get; set; }

        public string ACTIONCODE { get; set; }

        /// <summary>
        /// These tallies are strings, not numbers: summing or comparing them needs a parse first,
        /// and an unset tally reads null rather than 0.
        /// </summary>
        public string totalapplied { get; set; }
        public string EpiPending { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }

        /// <summary>
        /// Bid amounts are also strings, so "1000" and "1,000" are different values as far as this
        /// class is concerned.
        /// </summary>
        public string TotalBidPlacedAmount { get; set; }
        public string TotalBidSuccessfullAmount { get; set; }

        public string ListIPOName { get; set; }
    }

    /// <summary>
    /// Holds the same kind of row as TENDERs under partly different names: SCRIPID and TSERIES
    /// stand where TENDERs has SYMBOL and SERIES, and CLIENT_NAME where it has CLIENTNAME. It has
    /// no amount totals or ListIPOName. Mapping between the two classes by property name will skip
    /// these renamed columns.
    /// </summary>
    public class TenderBids
    {
        public int TENDERID { get; set; }
        public string SCRIPID { get; set; }
        public string TSERIES { get; set; }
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
        public int TENDERORDER_ID { get; set; }
        public string APPLICATIONNO { get; set; }
        public string CATEGORY { get; set; }
        public int? BID_QUANTITY { get; set; }
        public decimal? PRICE { get; set; }
        public string CLIENT_NAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string CP_CODE { get; set; }
        public string PANNO { get; set; }
        public string DPID { get; set; }
        public string FOLIONO { get; set; }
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
        public int? REASON_CODE { get; set; }
        public string REASON { get; set; }

        public string ADDEDBY { get; set; }
        public DateTime? ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public DateTime? MODIFIEDON { get; set; }
        public string SERVER_ORDER_NO { get; set; }

        public int? CUTTOFFFLAG { get; set; }

        public string ACTIONCODE { get; set; }
        public string totalapplied { get; set; }
        public string EpiPending { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }
    }

    /// <summary>
    /// Groups tender rows and tender bid rows. Both lists stay null until assigned, so readers must
    /// allow for a missing list as well as an empty one.
    /// </summary>
    public class TENDERResponse
    {
        public List<TENDERs> TENDERs { get; set; }
        public List<TenderBids> TenderBids { get; set; }
    }

    /// <summary>
    /// A reduced tender view keeping identity, cut-off, dates and status columns from TENDERs. It
    /// adds BidStatus and BidStatusColorType, which TENDERs does not have.
    /// </summary>
    public class BrainTENDERs
    {
        public int TENDERID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public int TENDERORDER_ID { get; set; }
        public string OrderStatus { get; set; }

        public string STATUS { get; set; }

        public string ACTIONCODE { get; set; }

        public string ListIPOName { get; set; }

        /// <summary>
        /// Both values are plain strings; this class sets no allowed values for them.
        /// </summary>
        public string BidStatus { get; set; }

        public string BidStatusColorType { get; set; }


    }

    /// <summary>
    /// The property is named TENDERs but holds BrainTENDERs items, not the TENDERs class.
    /// </summary>
    public class BrainTENDERResponse
    {
        public List<BrainTENDERs> TENDERs { get; set; }

    }


    /// <summary>
    /// Tender columns used when placing a bid: terms, quantities, price and order keys, with no
    /// client identity, certificates or audit fields.
    /// </summary>
    public class ApplyTENDERs
    {
        public int TENDERID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
       
        public string LOTSIZE { get; set; }
        
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
       
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
      
        public int? MAX_QUANTITY { get; set; }
        public int TENDERORDER_ID { get; set; }
        public string APPLICATIONNO { get; set; }
        public string CATEGORY { get; set; }
        public int? BID_QUANTITY { get; set; }
        public decimal? PRICE { get; set; }
   
        public string SERVER_ORDER_NO { get; set; }

        public int? CUTTOFFFLAG { get; set; }

        public string ACTIONCODE { get; set; }

        public string ListIPOName { get; set; }

    }


    /// <summary>
    /// One NCB row with its terms, order, status and audit columns. Compared with TENDERs, LOTSIZE
    /// is int?, the daily times and the T1 modification window are DateTime?, MAX_QUANTITY is a
    /// string, and PRICE and TOTAL_AMT_PAYABLE are double?.
    /// </summary>
    public class NCBs
    {
        public int NCB_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public int? LOTSIZE { get; set; }
        public decimal? FACEVALUE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? TICK_SIZE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public DateTime? DAILY_START_TIME { get; set; }
        public DateTime? DAILY_END_TIME { get; set; }
        public DateTime? T1_MOD_START_DATE { get; set; }
        public DateTime? T1_MOD_END_DATE { get; set; }
        /// <summary>
        /// The property name is spelled STAR, not START, and any code matching by name must use
        /// that exact spelling.
        /// </summary>
        public DateTime? T1_MOD_STAR_TIME { get; set; }
        public DateTime? T1_MOD_END_TIME { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string ISSUE_VALUE_SIZE { get; set; }
        /// <summary>
        /// A string here, unlike the int? MAX_QUANTITY of TENDERs, so numeric checks against it
        /// need a parse.
        /// </summary>
        public string MAX_QUANTITY { get; set; }
        public DateTime? ALLOTMENT_DATE { get; set; }
        public DateTime? LAST_DAY_BIDDING_END_TIME { get; set; }
        public int NCBORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        /// <summary>
        /// INVESTED_VALUE is a whole-number int? while the payable amount and price are double?, so
        /// multiplying across them gives a double.
        /// </summary>
        public int? INVESTED_VALUE { get; set; }
        public double? TOTAL_AMT_PAYABLE { get; set; }
        public double? PRICE { get; set; }
        public string CLIENT_REF_NO { get; set; }
        public string CLIENTCODE { get; set; }
        /// <summary>
        /// FormResponse, OrderResponse, StatusResponse and OrderJson keep raw text, kept side by
        /// side with the parsed status columns below.
        /// </summary>
        public string FormResponse { get; set; }
        public string OrderResponse { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// The verification, clearing and rejection columns are separate strings and are not kept
        /// in step by this class.
        /// </summary>
        public string VerificationStatus { get; set; }
        public string ClearingStatus { get; set; }
        public string ClearingReason { get; set; }
        public string RejectedReason { get; set; }
        public DateTime? LastActionTime { get; set; }
        public string STATUS { get; set; }
        public string Reason { get; set; }
        public string ADDEDBY { get; set; }
        public DateTime? ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public DateTime? MODIFIEDON { get; set; }

        public string DPID { get; set; }

        public string ACTIONCODE { get; set; }

        public string SERVER_ORDER_NO { get; set; }

        public int? CUTTOFFFLAG { get; set; }

        public string totalapplied { get; set; }
        public string EpiPending { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }

        public string TotalBidPlacedAmount { get; set; }
        public string TotalBidSuccessfullAmount { get; set; }

        public string ListIPOName { get; set; }


    }

    /// <summary>
    /// The same columns as NCBs, without the bid amount totals and ListIPOName.
    /// </summary>
    public class NCBBids
    {
        public int NCB_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public int? LOTSIZE { get; set; }
        public decimal? FACEVALUE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? TICK_SIZE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public DateTime? DAILY_START_TIME { get; set; }
        public DateTime? DAILY_END_TIME { get; set; }
        public DateTime? T1_MOD_START_DATE { get; set; }
        public DateTime? T1_MOD_END_DATE { get; set; }
        public DateTime? T1_MOD_STAR_TIME { get; set; }
        public DateTime? T1_MOD_END_TIME { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string ISSUE_VALUE_SIZE { get; set; }
        public string MAX_QUANTITY { get; set; }
        public DateTime? ALLOTMENT_DATE { get; set; }
        public DateTime? LAST_DAY_BIDDING_END_TIME { get; set; }
        public int NCBORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public int? INVESTED_VALUE { get; set; }
        public double? TOTAL_AMT_PAYABLE { get; set; }
        public double? PRICE { get; set; }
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
        public DateTime? LastActionTime { get; set; }
        public string STATUS { get; set; }
        public string Reason { get; set; }
        public string ADDEDBY { get; set; }
        public DateTime? ADDEDON { get; set; }
        public string MODIFIEDBY { get; set; }
        public DateTime? MODIFIEDON { get; set; }

        public string DPID { get; set; }

        public string ACTIONCODE { get; set; }

        public string SERVER_ORDER_NO { get; set; }

        public int? CUTTOFFFLAG { get; set; }

        public string totalapplied { get; set; }
        public string EpiPending { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }

    }

    /// <summary>
    /// Pairs NCB rows with a list of DEBTs. Both lists are null until assigned.
    /// </summary>
    public class NCBResponse
    {
        public List<NCBs> NCBs { get; set; }
        public List<DEBTs> DEBTs { get; set; }
    }

    /// <summary>
    /// A reduced NCB view that adds CATEGORY, which NCBs lacks, plus BidStatus and
    /// BidStatusColorType for display.
    /// </summary>
    public class BrainNCBs
    {
        public int NCB_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string CATEGORY { get; set; }
        public string NAME { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public DateTime? DAILY_START_TIME { get; set; }
        public DateTime? DAILY_END_TIME { get; set; }
        public DateTime? T1_MOD_START_DATE { get; set; }
        public DateTime? T1_MOD_END_DATE { get; set; }
        public DateTime? T1_MOD_STAR_TIME { get; set; }
        public DateTime? T1_MOD_END_TIME { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public int NCBORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string OrderStatus { get; set; }
        public string VerificationStatus { get; set; }
        public string ClearingStatus { get; set; }
        public string ClearingReason { get; set; }
        public string STATUS { get; set; }

        public string ACTIONCODE { get; set; }

        public string ListIPOName { get; set; }

        public string BidStatus { get; set; }

        public string BidStatusColorType { get; set; }

    }

    /// <summary>
    /// NCB columns used when placing a bid, together with UPI fields and a nested list of bids.
    /// </summary>
    public class ApplyNCBs
    {
        public int NCB_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public string CATEGORY { get; set; }
        public int? LOTSIZE { get; set; }
        public int? MIN_BID_QUANTITY { get; set; }
        public decimal? MIN_PRICE { get; set; }
        public decimal? MAX_PRICE { get; set; }
        public decimal? CUT_OFF_PRICE { get; set; }
        public DateTime? BIDDING_START_DATE { get; set; }
        public DateTime? BIDDING_END_DATE { get; set; }
        public DateTime? DAILY_START_TIME { get; set; }
        public DateTime? DAILY_END_TIME { get; set; }
        public DateTime? T1_MOD_START_DATE { get; set; }
        public DateTime? T1_MOD_END_DATE { get; set; }
        public DateTime? T1_MOD_STAR_TIME { get; set; }
        public DateTime? T1_MOD_END_TIME { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string MAX_QUANTITY { get; set; }
        public int NCBORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public int? INVESTED_VALUE { get; set; }
        public double? TOTAL_AMT_PAYABLE { get; set; }
        public double? PRICE { get; set; }
     
        public string ACTIONCODE { get; set; }

        public string SERVER_ORDER_NO { get; set; }

        public int? CUTTOFFFLAG { get; set; }

        public string ListIPOName { get; set; }

        /// <summary>
        /// The limit is text, so comparing it with an amount needs a parse first.
        /// </summary>
        public string IPOMaxBidLimit { get; set; }

        /// <summary>
        /// A bool with no initializer, so it reads false until set.
        /// </summary>
        public bool applied { get; set; }

        public string UPIID { get; set; }

        public string UPISTATUS { get; set; }
        /// <summary>
        /// Null until assigned; callers must set it before adding items.
        /// </summary>
        public List<DEBTBrainBids> bids { get; set; }
    }

    /// <summary>
    /// Request body for an NCB form. Most strings start as empty text rather than null, so an unset
    /// value comes out as "" instead of being missing.
    /// </summary>
    public class NCBFormRequest
    {
        public string symbol { get; set; }
        public string applicationNumber { get; set; } = "";
        /// <summary>
        /// Nullable, but starts at 0, so it is null only if a caller sets it to null.
        /// </summary>
        public long? orderNumber { get; set; } = 0;
        public int? investmentValue { get; set; }
        public double? price { get; set; }

        /// <summary>
        /// Starts as "D" unless the caller sets it.
        /// </summary>
        public string physicalDematFlag { get; set; } = "D";
        public string pan { get; set; } = "";
        public string depository { get; set; } = "";
        public string dpId { get; set; } = "";
        public string clientBenId { get; set; } = "";
        public string clientRefNumber { get; set; } = "";
        public string activityType { get; set; } = "";
    }

    /// <summary>
    /// One NCB entry in camelCase. Dates and times are strings, except lastDayBiddingEndTime, which
    /// is DateTime?, so filling NCBs from this means parsing all the other dates.
    /// </summary>
    public class NCBdata
    {
        public string symbol { get; set; }
        public string series { get; set; }
        public string name { get; set; }
        public int? lotSize { get; set; }
        public decimal? faceValue { get; set; }
        public int? minBidQuantity { get; set; }
        public decimal? minPrice { get; set; }
        public decimal? maxPrice { get; set; }
        public decimal? tickSize { get; set; }
        public decimal? cutoffPrice { get; set; }
        public string biddingStartDate { get; set; }
        public string biddingEndDate { get; set; }
        public string dailyStartTime { get; set; }
        public string dailyEndTime { get; set; }
        public string t1ModStartDate { get; set; }
        public string t1ModEndDate { get; set; }
        public string t1ModStartTime { get; set; }
        public string t1ModEndTime { get; set; }
        public string isin { get; set; }
        public string issueSize { get; set; }
        public string issueValueSize { get; set; }
        public string maxQuantity { get; set; }
        public string allotmentDate { get; set; }
        /// <summary>
        /// The only typed date in this class; it maps directly to LAST_DAY_BIDDING_END_TIME in
        /// NCBs.
        /// </summary>
        public DateTime? lastDayBiddingEndTime { get; set; }
    }

    /// <summary>
    /// Wraps a status and reason with a list of NCBdata entries. The list is null when unset.
    /// </summary>
    public class NCBMaster
    {
        public string status { get; set; }
        public string reason { get; set; }
        public List<NCBdata> data { get; set; }
    }

    /// <summary>
    /// Form reply for one NCB order. orderNumber is a string here but a long? in the request. Most
    /// strings start as "", but symbol, orderNumber, entryTime, clearingStatus and LastActionTime
    /// start as null.
    /// </summary>
    public class NCBFormResponse
    {
        public string symbol { get; set; }
        public string series { get; set; } = "";
        public string orderNumber { get; set; }
        public string applicationNumber { get; set; } = "";
        public int? investmentValue { get; set; }
        public double? price { get; set; }
        public string physicalDematFlag { get; set; } = "";
        public string pan { get; set; } = "";
        public string depository { get; set; } = "";
        public string dpId { get; set; } = "";
        public string clientBenId { get; set; } = "";
        public string clientRefNumber { get; set; } = "";
        public string orderStatus { get; set; } = "";
        public string rejectionReason { get; set; } = "";
        public string enteredBy { get; set; } = "";
        public string verificationStatus { get; set; } = "";
        public string verificationReason { get; set; } = "";
        public double? totalAmountPayable { get; set; }
        public string entryTime { get; set; }
        public string clearingStatus { get; set; }
        public string clearingReason { get; set; } = "";
        public string status { get; set; } = "";
        public string reason { get; set; } = "";
        /// <summary>
        /// A string here, while NCBs holds LastActionTime as DateTime?, so storing it needs a
        /// parse.
        /// </summary>
        public string LastActionTime { get; set; }
    }

    /// <summary>
    /// Has exactly the same members and defaults as NCBFormResponse, one item per order in
    /// NCBOrderResponse.
    /// </summary>
    public class NCBtransactions
    {
        public string symbol { get; set; }
        public string series { get; set; } = "";
        public string orderNumber { get; set; }
        public string applicationNumber { get; set; } = "";
        public int? investmentValue { get; set; }
        public double? price { get; set; }
        public string physicalDematFlag { get; set; } = "";
        public string pan { get; set; } = "";
        public string depository { get; set; } = "";
        public string dpId { get; set; } = "";
        public string clientBenId { get; set; } = "";
        public string clientRefNumber { get; set; } = "";
        public string orderStatus { get; set; } = "";
        public string rejectionReason { get; set; } = "";
        public string enteredBy { get; set; } = "";
        public string verificationStatus { get; set; } = "";
        public string verificationReason { get; set; } = "";
        public double? totalAmountPayable { get; set; }
        public string entryTime { get; set; }
        public string clearingStatus { get; set; }
        public string clearingReason { get; set; } = "";
        public string status { get; set; } = "";
        public string reason { get; set; } = "";
        public string LastActionTime { get; set; }
    }

    /// <summary>
    /// Wraps a status, reason and application number with a list of transactions, which is null
    /// unless set.
    /// </summary>
    public class NCBOrderResponse
    {
        public string status { get; set; }
        public string applicationno { get; set; }
        public string reason { get; set; }
        public List<NCBtransactions> transactions { get; set; }
    }

    /// <summary>
    /// One tender entry in camelCase. Dates and daily times are strings, while lotSize and
    /// maxQuantity are int?, so moving it into TENDERs means parsing the dates and formatting
    /// lotSize as text.
    /// </summary>
    public class Tenderdata
    {
        public string symbol { get; set; }
        public string series { get; set; }
        public string name { get; set; }
        public int? lotSize { get; set; }
        public decimal? faceValue { get; set; }
        public int? minBidQuantity { get; set; }
        public decimal? minPrice { get; set; }
        public decimal? maxPrice { get; set; }
        public decimal? tickSize { get; set; }
        public decimal? cutoffPrice { get; set; }
        public string biddingStartDate { get; set; }
        public string biddingEndDate { get; set; }
        public string dailyStartTime { get; set; }
        public string dailyEndTime { get; set; }
        public string registrar { get; set; }
        public string isin { get; set; }
        public string issueSize { get; set; }
        public string issueValueSize { get; set; }
        public int? maxQuantity { get; set; }
    }

    /// <summary>
    /// Wraps a status and reason with a list of Tenderdata entries. The list is null when unset.
    /// </summary>
    public class TenderMaster
    {
        public string status { get; set; }
        public string reason { get; set; }
        public List<Tenderdata> data { get; set; }
    }
}
