/*
 * Defines the request and response shapes for tender orders and EPI checks, plus a CurrentTender
 * row with symbol, series, name and lot size. The two request types set starting values through
 * property initializers. Responses return order details as Tendertransactions inside
 * TenderOrderResponse or as a standalone TenderFormResponse with the same members, and EPI results
 * as EpiTransactions inside TenderEPIResponse. No type shares a base class, so the two identical
 * transaction shapes must be copied property by property.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// All four values are strings, including LOTSIZE, which must be parsed before use as a number.
    /// </summary>
    public class CurrentTender
    {
        public string  SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public string LOTSIZE { get; set; }
    }

    /// <summary>
    /// Members match TenderFormResponse exactly; bidQuantity, price and amount are nullable
    /// numbers, while entryTime stays text.
    /// </summary>
    public class Tendertransactions
    {
        public string cpCode { get; set; }
        public string symbol { get; set; }
        public int? bidQuantity { get; set; }
        public string rtaStatus { get; set; }
        public string reason { get; set; }
        public string orderNumber { get; set; }
        public string applicationNumber { get; set; }
        public string clientName { get; set; }
        public string orderStatus { get; set; }
        public string enteredBy { get; set; }
        public string reference { get; set; }
        public decimal? price { get; set; }
        /// <summary>
        /// rtaRejectionReason, reason and rejectionReason are three separate strings; setting one
        /// leaves the others null.
        /// </summary>
        public string rtaRejectionReason { get; set; }
        public string depository { get; set; }
        public string pan { get; set; }
        public decimal? amount { get; set; }
        public string custodian { get; set; }
        public string physicalDematFlag { get; set; }
        public string dpId { get; set; }
        public string custodianStatus { get; set; }
        public string entryTime { get; set; }
        public string series { get; set; }
        public string clientCode { get; set; }
        public string Issuetype { get; set; }
        public string category { get; set; }
        public string rejectionReason { get; set; }
        public string clientBenId { get; set; }
        public string status { get; set; }
    }
    /// <summary>
    /// status, applicationno and reason describe the whole response; transactions holds the
    /// per-order rows and is null until assigned.
    /// </summary>
    public class TenderOrderResponse
    {
        
        public string status { get; set; }
        public string applicationno { get; set; }
        public string reason { get; set; }
        public List<Tendertransactions> transactions { get; set; }
    }

    /// <summary>
    /// balanceQty, blockedQty and qty are independent nullable ints; nothing here relates them to
    /// one another.
    /// </summary>
    public class EpiTransactions
    {
        public string memberCode { get; set; }
        public string symbol { get; set; }
        public string reason { get; set; }
        public int? balanceQty { get; set; }
        public int? blockedQty { get; set; }
        public int? qty { get; set; }
        public string dpID { get; set; }
        public string clientBenId { get; set; }
        public string status { get; set; }

    }
    /// <summary>
    /// epitransactions has no initializer, so it is null until set.
    /// </summary>
    public class TenderEPIResponse
    {
        public List<EpiTransactions> epitransactions { get; set; }
        public string status { get; set; }
    }
    public class TenderFormResponse
    {
        public string cpCode { get; set; }
        public string symbol { get; set; }
        public int? bidQuantity { get; set; }
        public string rtaStatus { get; set; }
        public string reason { get; set; }
        public string orderNumber { get; set; }
        public string applicationNumber { get; set; }
        public string clientName { get; set; }
        public string orderStatus { get; set; }
        public string enteredBy { get; set; }
        public string reference { get; set; }
        public decimal? price { get; set; }
        public string rtaRejectionReason { get; set; }
        public string depository { get; set; }
        public string pan { get; set; }
        public decimal? amount { get; set; }
        public string custodian { get; set; }
        public string physicalDematFlag { get; set; }
        public string dpId { get; set; }
        public string custodianStatus { get; set; }
        public string entryTime { get; set; }
        public string series { get; set; }
        public string clientCode { get; set; }
        public string Issuetype { get; set; }
        public string category { get; set; }
        public string rejectionReason { get; set; }
        public string clientBenId { get; set; }
        public string status { get; set; }
    }
    /// <summary>
    /// dpId starts as an empty string, while symbol and clientBenId start null.
    /// </summary>
    public class TenderepiRequest
    {
        public string dpId { get; set; } = "";
        public string symbol { get; set; }
        public string clientBenId { get; set; }
    }
    /// <summary>
    /// Initializers only set starting values; any later assignment, null included, replaces them.
    /// </summary>
    public class TenderFormRequest
    {
        
        public string series { get; set; } = "";
        public string symbol { get; set; } 
        public string orderNumber { get; set; } 
        public string applicationNumber { get; set; } = "";
        /// <summary>
        /// category starts as IND, physicalDematFlag as D and depository as CDSL, so a request
        /// built without setting them carries those literal values.
        /// </summary>
        public string category { get; set; } = "IND";
        public string clientName { get; set; } = "";
        public string clientCode { get; set; } = "";
        public string cpCode { get; set; } = "";
        public string physicalDematFlag { get; set; } = "D";
        /// <summary>
        /// price and bidQuantity have no default and stay null unless set.
        /// </summary>
        public decimal? price { get; set; }
        public int? bidQuantity { get; set; }
        public string clientBenId { get; set; }

        public string pan { get; set; } = "";
        public string depository { get; set; } = "CDSL";
        public string dpId { get; set; } = "";
        public string folioNo { get; set; }
        /// <summary>
        /// Three fixed certificate slots, each a certificate with a distinctive from/to pair; a
        /// fourth cannot be carried without adding members.
        /// </summary>
        public string certificate1 { get; set; }
        public string distinctiveFrom1 { get; set; }
        public string distinctiveTo1 { get; set; }
        public string certificate2 { get; set; }
        public string distinctiveFrom2 { get; set; }
        public string distinctiveTo2 { get; set; }
        public string certificate3 { get; set; }
        public string distinctiveFrom3 { get; set; }
        public string distinctiveTo3 { get; set; }
        public string referenceNumber { get; set; }
        public string activityType { get; set; }
    }

   
}
