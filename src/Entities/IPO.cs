/*
 * Represents one IPO listing with the same property names and types as BrainIPO, so values move
 * between them by name. Dates and amounts are nullable, which keeps a missing value distinct from
 * zero or a default date.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class IPO
    {
        public string FINCODE { get; set; }
        public string Symbol { get; set; }
        public string S_NAME { get; set; }
        /// <summary>
        /// A check such as OPENDATE &lt;= today &amp;&amp; CLOSEDATE &gt;= today evaluates to false
        /// when either date is null, because lifted comparisons involving null return false.
        /// </summary>
        public DateTime? OPENDATE { get; set; }
        public DateTime? CLOSEDATE { get; set; }
        /// <summary>
        /// PriceBand is text and is not derived from ISSUEPRICE1 or ISSUEPRICE2 here, so the two
        /// can disagree when filled from different sources.
        /// </summary>
        public string PriceBand { get; set; }
        public decimal? BidPrice { get; set; }
        public decimal? ISSUEPRICE1 { get; set; }
        public decimal? ISSUEPRICE2 { get; set; }
        public string COMPNAME { get; set; }
        public string NSEcode { get; set; }
        public DateTime? LISTDATE { get; set; }
        public decimal? LISTPRICE { get; set; }
        public string scripcode { get; set; }
        public string isin { get; set; }
        public string IssueType { get; set; }
        public string IssueSize { get; set; }
        public string industry { get; set; }
        public decimal? Minapln { get; set; }
        public string DRHP { get; set; }
        public Byte? Manual { get; set; }
        public string IndustryM { get; set; }
        public string InstrumentName { get; set; }
        public string OptionType { get; set; }
        public String Series { get; set; }
        /// <summary>
        /// IPOId is a plain int, so an unset record reads 0 rather than null.
        /// </summary>
        public int IPOId { get; set; }
        public string COMPANYNAME { get; set; }
        public string ipono { get; set; }
        /// <summary>
        /// OfferStart through MandateEnd repeat the nullable date set in IPOModel under the same
        /// names.
        /// </summary>
        public DateTime? OfferStart { get; set; }
        public DateTime? OfferEnd { get; set; }
        public DateTime? Allotment { get; set; }
        public DateTime? Refund { get; set; }
        public DateTime? DematTransfer { get; set; }
        public DateTime? ListingDate { get; set; }
        public DateTime? MandateEnd { get; set; }
        public DateTime? YearEndDate1 { get; set; }
        /// <summary>
        /// The financial figures in the three year-end blocks are strings, so they need parsing
        /// before arithmetic.
        /// </summary>
        public string TotalAssets1 { get; set; }
        public string TotalRevenue1 { get; set; }
        public string PAT1 { get; set; }
        public DateTime? YearEndDate2 { get; set; }
        public string TotalAssets2 { get; set; }
        public string TotalRevenue2 { get; set; }
        public string PAT2 { get; set; }
        public DateTime? YearEndDate3 { get; set; }
        public string TotalAssets3 { get; set; }
        public string TotalRevenue3 { get; set; }
        public string PAT3 { get; set; }
        public string IPOLogo { get; set; }
    }
}
