/*
 * Shapes a status reply in three nested levels. The reply holds a status, a reason and a list of
 * transactions. Each transaction holds applicant, depository and payment fields plus its own list
 * of bids, and each bid holds quantity, price and amount. None of the lists are initialised, so
 * each is null unless set.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class NSEOrderStatusReponse
    {
        public string status { get; set; }
        public string reason { get; set; }
        public List<NSEIPOtransactions> transactions { get; set; }
    }
    public class NSEIPOtransactions
    {
        public string symbol { get; set; }
        public string applicationNumber { get; set; }
        public string category { get; set; }
        public string clientName { get; set; }
        public string depository { get; set; }
        public string dpId { get; set; }
        public string clientBenId { get; set; }
        public bool nonASBA { get; set; }
        /// <summary>
        /// Nullable numeric fields such as this and upiPaymentStatusFlag stay null when no value is
        /// given, while the bool fields default to false.
        /// </summary>
        public int? chequeNumber { get; set; }
        public string pan { get; set; }
        public string referenceNumber { get; set; }
        public string allotmentMode { get; set; }
        public string upiFlag { get; set; }
        public string upi { get; set; }
        public string bankCode { get; set; }
        public string locationCode { get; set; }
        public string dpVerStatusFlag { get; set; }
        public string upiAmtBlocked { get; set; }
        public string subBrokerCode { get; set; }
        public string timestamp { get; set; }
        public string status { get; set; }
        public int? upiPaymentStatusFlag { get; set; }
        public List<NSEIPOtransactionsBid> bids { get; set; }
    }
    public class NSEIPOtransactionsBid
    {
        public string activityType { get; set; }
        public string bidReferenceNumber { get; set; }
        public string series { get; set; }
        public string quantity { get; set; }
        public bool atCutOff { get; set; }
        /// <summary>
        /// Quantity is kept as a string, but price and amount are nullable decimals.
        /// </summary>
        public decimal? price { get; set; }
        public decimal? amount { get; set; }
        public string status { get; set; }
    }
}
