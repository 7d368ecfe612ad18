/*
 * Defines property-only shapes for request and response payloads and for records about DEBT
 * issues, bids and OFS orders. Master data arrives in DEBTMaster with every field as a string,
 * while BrainDEBTs and DEBTs keep the same issue fields but type the open, close and T-plus
 * modification times as DateTime?, so moving data between them means parsing those strings. DEBTs
 * also carries one application's order fields and its list of DEBTBrainBids. The OFS types include
 * a login request and response, a response that nests one order and a list of messages, and a flat
 * invalid-order response that merges both. No type has behaviour, so all conversions and checks
 * happen wherever these objects are filled.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// Every field, including prices, quantities and date-times, is a string. Nothing here checks
    /// numeric or date formats, so values such as floorprice must be parsed by the reader.
    /// </summary>
    public class DEBTMaster
    {
        public string symbol { get; set; }
        public string name { get; set; }
        public string category { get; set; }
        public string series { get; set; }
        public string issuetype { get; set; }
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }
        public string cuttoff { get; set; }
        public string floorprice { get; set; }
        public string ceilingprice { get; set; }
        public string tickprice { get; set; }
        public string minbidqty { get; set; }
        public string maxbidqty { get; set; }
        public string tradinglot { get; set; }
        public string mintotalqty { get; set; }
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string discounttype { get; set; }
        public string discountvalue { get; set; }
        public string asbanonasba { get; set; }
        public string tplusmodificationfrom { get; set; }
        public string tplusmodificationto { get; set; }
        public string isin { get; set; }
        /// <summary>
        /// errorcode and message sit beside the issue data, so a single instance can carry both an
        /// issue and an error result.
        /// </summary>
        public string errorcode { get; set; }
        public string message { get; set; }
        public string issuesize { get; set; }
    }
    /// <summary>
    /// Each field starts as an empty string rather than null, so a new DEBTBid that is never filled
    /// still holds "" in every field. quantity and rate are text, not numbers.
    /// </summary>
    public class DEBTBid
    {
        public string bidid { get; set; } = "";
        public string quantity { get; set; } = "";
        public string rate { get; set; } = "";
        public string cuttoffflag { get; set; } = "";
        public string orderno { get; set; } = "";
        public string series { get; set; } = "";
    }
    /// <summary>
    /// Links one bid to its order through the int BID_ID and DEBTORDER_ID. QUANTITY and RATE stay
    /// strings, as they are in DEBTBid.
    /// </summary>
    public class DEBTBrainBids
    {
        public int DB_BID_ID { get; set; }
        public int BID_ID { get; set; }
        public int DEBTORDER_ID { get; set; }
        public string QUANTITY { get; set; }
        public string RATE { get; set; }
        public string CUTTOFFFLAG { get; set; }
        /// <summary>
        /// ADDEDON is a non-nullable DateTime, so it reads DateTime.MinValue until it is set,
        /// unlike the DateTime? fields elsewhere in this file.
        /// </summary>
        public DateTime ADDEDON { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SCRIPID { get; set; }
        public string UPIID { get; set; }
        public string STATUS { get; set; }
    }
    /// <summary>
    /// Holds a single COMPANY_CODE string.
    /// </summary>
    public class ExchangeNames
    {
        public string COMPANY_CODE { get; set; }
    }
    /// <summary>
    /// Keys an application by APPLICATIONNO, CLIENTCODE and SCRIPID, together with FINCODE.
    /// </summary>
    public class CurrentIPO
    {
        public string FINCODE { get; set; }
        public string APPLICATIONNO { get; set; }
        public string CLIENTCODE { get; set; }
        public string SCRIPID { get; set; }
    }
    /// <summary>
    /// Identifies an order by SCRIPID and APPLICATIONNO only.
    /// </summary>
    public class OrderRequest
    {
        public string SCRIPID { get; set; }
        public string APPLICATIONNO { get; set; }
    }
    /// <summary>
    /// Same key fields as CurrentIPO without FINCODE, plus CATEGORY and SERIES.
    /// </summary>
    public class DEBTCurrentIPO
    {
        public string APPLICATIONNO { get; set; }
        public string CLIENTCODE { get; set; }
        public string SCRIPID { get; set; }
        public string CATEGORY { get; set; }
        public string SERIES { get; set; }
    }
    /// <summary>
    /// One scripid is paired with an array of application numbers, so a single request can cover
    /// several applications. appno is null until assigned.
    /// </summary>
    public class DEBTOrderStatusRequest
    {
        public string scripid { get; set; }
        public string[] appno { get; set; }
    }
    /// <summary>
    /// The two change-password responses have different shapes: this one reports status and reason,
    /// while BSEChangePwdResponse reports errorcode and message.
    /// </summary>
    public class NSEChangePwdResponse
    {
        public string currentTime { get; set; }
        public string loginId { get; set; }
        public string member { get; set; }
        public string status { get; set; }
        public string reason { get; set; }
    }
    public class BSEChangePwdResponse
    {
        public string errorcode { get; set; }
        public string message { get; set; }
    }
    /// <summary>
    /// Combines an issue's master fields, one application's order fields, its bids and summary
    /// counters in a single object, so one instance describes both the issue and a client's
    /// application for it.
    /// </summary>
    public class DEBTs
    {
        public int DebtId { get; set; }
        public string SYMBOL { get; set; }
        public string NAME { get; set; }
        public string ISIN { get; set; }
        public string CATEGORY { get; set; }
        public string SERIES { get; set; }
        public string ISSUETYPE { get; set; }
        /// <summary>
        /// The open, close and T-plus modification times are DateTime? here, while the same values
        /// on DEBTMaster are strings.
        /// </summary>
        public DateTime? OPENDATETIME { get; set; }
        public DateTime? CLOSEDATETIME { get; set; }
        public string FLOORPRICE { get; set; }
        public string CEILINGPRICE { get; set; }
        public string CUTTOFF { get; set; }
        public string TICKPRICE { get; set; }
        public string MIN_BID_QUANTITY { get; set; }
        public string MAX_BID_QUANTITY { get; set; }
        public string TRADINGLOT { get; set; }
        public string MIN_TOTAL_QUANTITY { get; set; }
        public string MIN_VALUE { get; set; }
        public string MAX_VALUE { get; set; }
        public string DISCOUNT_TYPE { get; set; }
        public string DISCOUNT_VALUE { get; set; }
        public string asbanonasba { get; set; }
        public DateTime? TPLUSMODIFICATIONFROM { get; set; }
        public DateTime? TPLUSMODIFICATIONFRTO { get; set; }
        public string errorcode { get; set; }
        public string message { get; set; }
        public string ISSUESIZE { get; set; }
        public string ListIPOName { get; set; }
        /// <summary>
        /// A plain bool, so applied reads false until it is set.
        /// </summary>
        public bool applied { get; set; }
        public string IPOMaxBidLimit { get; set; }
        public string UPISTATUS { get; set; }
        /// <summary>
        /// bids has no initializer and is null until assigned, so it must be set before items are
        /// added.
        /// </summary>
        public List<DEBTBrainBids> bids { get; set; }
        public int DEBTORDER_ID { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICANTNAME { get; set; }
        public string PANNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SCRIPID { get; set; }
        public string COMPANYNAME { get; set; }
        public string CLIENTCODE { get; set; }
        public string DPID { get; set; }
        public string BIDTYPE { get; set; }
        public string REPARTITIONTYPE { get; set; }
        public string UPIID { get; set; }
        public string STATUS { get; set; }
        public string TOTAL_QUANTITY { get; set; }
        public string FormResponse { get; set; }
        public string OrderResponse { get; set; }
        public string StatusResponse { get; set; }
        public string OrderJson { get; set; }
        public string OrderStatus { get; set; }
        public DateTime? OrderDatetime { get; set; }
        public string RejectedReason { get; set; }
        public DateTime? ADDEDON { get; set; }
        public DateTime? MODIFIEDON { get; set; }
        public string ADDEDBY { get; set; }
        public string MODIFIEDBY { get; set; }
        public string ACTIONCODE { get; set; }
        /// <summary>
        /// totalapplied, totalsuccess and totalfail are strings, and none of them is computed from
        /// bids or STATUS in this class.
        /// </summary>
        public string totalapplied { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }
    }
    /// <summary>
    /// Uses the same field names as DEBTMaster plus DebtId, but types the four date-time fields as
    /// DateTime?, so filling it from a DEBTMaster requires parsing those strings.
    /// </summary>
    public class BrainDEBTs
    {
        public int DebtId { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string series { get; set; }
        public string issuetype { get; set; }
        public DateTime? opendatetime { get; set; }
        public DateTime? closedatetime { get; set; }
        public string floorprice { get; set; }
        public string ceilingprice { get; set; }
        public string cuttoff { get; set; }
        public string tickprice { get; set; }
        public string minbidqty { get; set; }
        public string maxbidqty { get; set; }
        public string tradinglot { get; set; }
        public string mintotalqty { get; set; }
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string discounttype { get; set; }
        public string discountvalue { get; set; }
        public string asbanonasba { get; set; }
        public DateTime? tplusmodificationfrom { get; set; }
        public DateTime? tplusmodificationto { get; set; }
        public string errorcode { get; set; }
        public string message { get; set; }
        public string issuesize { get; set; }
    }
    /// <summary>
    /// Both lists use the element type BrainNCBs, so each is filled and read with the same shape.
    /// Both are null until assigned.
    /// </summary>
    public class GetBrainNCBAndDEBT
    {
        public List<BrainNCBs> BrainNCBs { get; set; }
        public List<BrainNCBs> BrainDEBTs { get; set; }
    }
    /// <summary>
    /// Same six fields and empty-string defaults as DEBTBid.
    /// </summary>
    public class ApplyDEBTBid
    {
        public string bidid { get; set; } = "";
        public string quantity { get; set; } = "";
        public string rate { get; set; } = "";
        public string cuttoffflag { get; set; } = "";
        public string orderno { get; set; } = "";
        public string series { get; set; } = "";
    }
    /// <summary>
    /// A subset of BrainDEBTs that leaves out tickprice, discounttype, errorcode and message.
    /// </summary>
    public class ApplyBrainDEBTs
    {
        public int DebtId { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string series { get; set; }
        public string issuetype { get; set; }
        public DateTime? opendatetime { get; set; }
        public DateTime? closedatetime { get; set; }
        public string floorprice { get; set; }
        public string ceilingprice { get; set; }
        public string cuttoff { get; set; }
        public string minbidqty { get; set; }
        public string maxbidqty { get; set; }
        public string tradinglot { get; set; }
        public string mintotalqty { get; set; }
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string discountvalue { get; set; }
        public string asbanonasba { get; set; }
        public DateTime? tplusmodificationfrom { get; set; }
        public DateTime? tplusmodificationto { get; set; }
        public string issuesize { get; set; }
    }
    /// <summary>
    /// The token times are strings, so expiry checks need them parsed first. messages is an array
    /// of plain strings, unlike the structured OFSResponseAddmessages.
    /// </summary>
    public class OFSLogin
    {
        public string accessToken { get; set; }
        public string issuedAt { get; set; }
        public string expiresAt { get; set; }
        public string[] messages { get; set; }
    }
    /// <summary>
    /// Three plain string fields sent together to obtain an OFSLogin.
    /// </summary>
    public class OFSLoginRequest
    {
        public string memberId { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }
    /// <summary>
    /// errorCode and reasonCode are int?, so a missing code reads null, not 0.
    /// </summary>
    public class OFSResponseAddmessages
    {
        public string errorKey { get; set; }
        public int? errorCode { get; set; }
        public string errorText { get; set; }
        public int? reasonCode { get; set; }
    }
    /// <summary>
    /// Compared with tbl_OFS_Order_Status, dates here are strings, isMarketOrder is a bool and
    /// tradingMemberId is a string, so storing a response needs type conversion.
    /// </summary>
    public class OFSResponseAddorder
    {
        public string orderId { get; set; }
        public string symbol { get; set; }
        public string series { get; set; }
        public string clientType { get; set; }
        public string clientId { get; set; }
        public string participantId { get; set; }
        public string marginType { get; set; }
        public bool isMarketOrder { get; set; }
        public int? quantity { get; set; }
        public decimal? price { get; set; }
        public decimal? value { get; set; }
        public string orderStatus { get; set; }
        public int? branchId { get; set; }
        public string placedDate { get; set; }
        public int? placedBy { get; set; }
        public string tradingMemberId { get; set; }
        public string modifiedDate { get; set; }
        public int? modifiedBy { get; set; }
        public string deletedDate { get; set; }
        public int? deletedBy { get; set; }
        public string batchId { get; set; }
        public int? batchSerialNo { get; set; }
        public string operationType { get; set; }
        public int? apiEchoBack { get; set; }
    }
    /// <summary>
    /// Nests one order next to a messages array, and either one can be null.
    /// </summary>
    public class OFSResponse
    {
        public OFSResponseAddmessages[] messages { get; set; }
        public OFSResponseAddorder order { get; set; }
    }
    /// <summary>
    /// Repeats every OFSResponseAddorder field at the top level instead of nesting it, and adds
    /// messages and operation and approval fields, so it cannot be read through OFSResponse.
    /// </summary>
    public class OFSInvalidOrderResponse
    {
        public string orderId { get; set; }
        public string symbol { get; set; }
        public string series { get; set; }
        public string clientType { get; set; }
        public string clientId { get; set; }
        public string participantId { get; set; }
        public string marginType { get; set; }
        public bool isMarketOrder { get; set; }
        public int? quantity { get; set; }
        public decimal? price { get; set; }
        public decimal? value { get; set; }
        public string orderStatus { get; set; }
        public int? branchId { get; set; }
        public string placedDate { get; set; }
        public int? placedBy { get; set; }
        public string tradingMemberId { get; set; }
        public string modifiedDate { get; set; }
        public int? modifiedBy { get; set; }
        public string deletedDate { get; set; }
        public int? deletedBy { get; set; }
        public string batchId { get; set; }
        public int? batchSerialNo { get; set; }
        public string operationType { get; set; }
        public int? apiEchoBack { get; set; }
        public OFSResponseAddmessages[] messages { get; set; }
        public string operationUser { get; set; }
        public string operationTimestamp { get; set; }
        public string cpOrder { get; set; }
        public string cpApproved { get; set; }
        /// <summary>
        /// marketOrder is a string kept separately from the bool isMarketOrder, and nothing here
        /// makes the two agree.
        /// </summary>
        public string marketOrder { get; set; }
    }
}
