/*
 * Holds an NSE e-form: a symbol, an optional form type, a nonASBA flag, a list of NSEIPOBid
 * entries, and client, bank, depository and UPI strings. Every string after bids starts as an
 * empty string, so unset values read as "" rather than null.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class NSEEForm
    {
        //Response
        public string symbol { get; set; }
        /// <summary>
        /// formType is int?, so an absent form type stays null. nonASBA is a bool and reads false
        /// when not set.
        /// </summary>
        public int? formType { get; set; }
        public bool nonASBA { get; set; }
        /// <summary>
        /// bids has no initialiser and is null until set, so callers check it before iterating.
        /// </summary>
        public List<NSEIPOBid> bids { get; set; }

        public string clientName { get; set; } = "";
        public string applicationNumber { get; set; } = "";
        public string bankAccountNo { get; set; } = "";
        public string chequeNumber { get; set; } = "";
        public string clientAddress { get; set; } = "";
        public string paymentType { get; set; } = "";
        public string clientTelephone { get; set; } = "";
        public string brokerCode { get; set; } = "";
        public string bankReferenceNo { get; set; } = "";
        public string subBrokerCode { get; set; } = "";
        public string depository { get; set; } = "";
        public string pan { get; set; } = "";
        public string bankCode { get; set; } = "";
        public string clientEmail { get; set; } = "";
        public string dpId { get; set; } = "";
        public string syndMemCode { get; set; } = "";
        /// <summary>
        /// upi and upiFlag are separate strings, and nothing here sets one from the other.
        /// </summary>
        public string upi { get; set; } = "";
        public string bankNameBranch { get; set; } = "";
        public string upiFlag { get; set; } = "";
        public string category { get; set; } = "";
        public string locationCode { get; set; } = "";
        public string clientBenId { get; set; } = "";
    }
}
