/*
 * Carries one IPO record whose dates and amounts are nullable, so a field the source leaves blank
 * stays null instead of becoming zero or a minimum date. Its property names and types match the
 * IPO class member for member, so values can be copied across by name without conversion.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class BrainIPO
    {
        public string FINCODE { get; set; }
        public string Symbol { get; set; }
        public string S_NAME { get; set; }
        /// <summary>
        /// OPENDATE and CLOSEDATE are nullable, so a comparison against today's date with either
        /// one null yields false rather than throwing.
        /// </summary>
        public DateTime? OPENDATE { get; set; }
        public DateTime? CLOSEDATE { get; set; }
        /// <summary>
        /// PriceBand is text, while ISSUEPRICE1 and ISSUEPRICE2 are decimals, and this class does
        /// not keep them in step.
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
        /// <summary>
        /// Manual is a nullable byte, so it holds 0 to 255 or null, not a bool.
        /// </summary>
        public Byte? Manual { get; set; }
        public string IndustryM { get; set; }
        public string InstrumentName { get; set; }
        public string OptionType { get; set; }
        public String Series { get; set; }
        /// <summary>
        /// IPOId is the only non-nullable number here, so it reads 0 when not set.
        /// </summary>
        public int IPOId { get; set; }
        public string COMPANYNAME { get; set; }
        public string ipono { get; set; }
        public DateTime? OfferStart { get; set; }
        public DateTime? OfferEnd { get; set; }
        public DateTime? Allotment { get; set; }
        public DateTime? Refund { get; set; }
        public DateTime? DematTransfer { get; set; }
        public DateTime? ListingDate { get; set; }
        public DateTime? MandateEnd { get; set; }
        /// <summary>
        /// Three year-end blocks repeat a date, assets, revenue and PAT with the suffixes 1 to 3.
        /// The amounts are strings, so comparing years needs numeric parsing.
        /// </summary>
        public DateTime? YearEndDate1 { get; set; }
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
