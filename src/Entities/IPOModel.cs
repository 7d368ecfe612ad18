/*
 * Holds equity, listing and code fields with seven nullable milestone dates named as in IPO and
 * BrainIPO, so those dates map across by name. TotalEquity is decimal? and stays null when absent.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class IPOModel
    {
        public decimal? TotalEquity { get; set; }
        public string LISTING { get; set; }
        public string NSEcode { get; set; }
        public string industry { get; set; }
        public string FINCODE { get; set; }
        public DateTime? OfferStart { get; set; }
        public DateTime? OfferEnd { get; set; }
        public DateTime? Allotment { get; set; }
        public DateTime? Refund { get; set; }
        public DateTime? DematTransfer { get; set; }
        public DateTime? ListingDate { get; set; }
        public DateTime? MandateEnd { get; set; }
    }
}
