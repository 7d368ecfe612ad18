/*
 * Holds a detailed IPO profile in one flat record. It covers company contact data, issue terms and
 * prices, subscription figures per investor group, shareholding before and after, a schedule of
 * event dates, and three years of summary financials. Each part sits in plain settable properties
 * with no checks. The numbered groups are parallel fields rather than collections, so code reading
 * one year or one group must name its fields directly.
 */
using System;

namespace Boss.Service.Model
{
    public partial class TBL_IPO_DETAILS
    {
        public int DetailId { get; set; }
        public string COMPNAME { get; set; }
        public string ADDRESS { get; set; }
        public string PINCODE { get; set; }
        public string PHONE { get; set; }
        public string E_MAIL { get; set; }
        public string WEBSITE { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string isin { get; set; }
        public string IssueType { get; set; }
        public Nullable<System.DateTime> ListDate { get; set; }
        public Nullable<decimal> listingPrice { get; set; }
        public Nullable<decimal> MCap { get; set; }
        public string IssueSize { get; set; }
        public string industry { get; set; }
        public Nullable<decimal> fv { get; set; }
        public Nullable<System.DateTime> OPENDATE { get; set; }
        public Nullable<System.DateTime> CLOSEDATE { get; set; }
        /// <summary>
        /// Issueprice1 and issueprice2 differ in the case of their first letter; C# treats them as
        /// distinct names, so code must match each spelling exactly.
        /// </summary>
        public Nullable<decimal> Issueprice1 { get; set; }
        public Nullable<decimal> issueprice2 { get; set; }
        public Nullable<decimal> Minapln { get; set; }
        public Nullable<decimal> Total_Equity { get; set; }
        public Nullable<decimal> Mktlot { get; set; }
        public Nullable<decimal> ALOT_MONEY { get; set; }
        public Nullable<decimal> APLN_MONEY { get; set; }
        public string Objective { get; set; }
        public string Description { get; set; }
        public string LEADMANAGER { get; set; }
        public string PROMOTERS { get; set; }
        /// <summary>
        /// Each investor group has a matching triple of _Nos, _NosBidfor and _Tot decimals, but the
        /// suffixes differ in case (Bidfor, BidFor), so a loop over groups cannot build the names
        /// from one pattern.
        /// </summary>
        public Nullable<decimal> NII_Nos { get; set; }
        public Nullable<decimal> NII_Nosbidfor { get; set; }
        public Nullable<decimal> NII_Tot { get; set; }
        public Nullable<decimal> QIB_Nos { get; set; }
        public Nullable<decimal> QIB_NosBidfor { get; set; }
        public Nullable<decimal> QIB_Tot { get; set; }
        public Nullable<decimal> RII_Nos { get; set; }
        public Nullable<decimal> RII_NosBidFor { get; set; }
        public Nullable<decimal> RII_Tot { get; set; }
        public Nullable<decimal> pre_share_cap { get; set; }
        public Nullable<decimal> Offer_to_public { get; set; }
        public Nullable<decimal> pre_promoterholder { get; set; }
        public Nullable<decimal> post_promoterhold { get; set; }
        public string LISTING { get; set; }
        public string FINCODE { get; set; }
        public string DRHP { get; set; }
        /// <summary>
        /// These dates form the issue's schedule as separate nullable values; nothing orders them,
        /// so an OfferEnd earlier than OfferStart is accepted.
        /// </summary>
        public Nullable<System.DateTime> OfferStart { get; set; }
        public Nullable<System.DateTime> OfferEnd { get; set; }
        public Nullable<System.DateTime> Allotment { get; set; }
        public Nullable<System.DateTime> Refund { get; set; }
        public Nullable<System.DateTime> DematTransfer { get; set; }
        public Nullable<System.DateTime> ListingDate { get; set; }
        public Nullable<System.DateTime> MandateEnd { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        /// <summary>
        /// Year n has YearEndDate n as DateTime? and TotalAssets, TotalRevenue and PAT n as
        /// strings, so the figures need parsing before any arithmetic, and a fourth year would need
        /// four new properties.
        /// </summary>
        public Nullable<System.DateTime> YearEndDate1 { get; set; }
        public string TotalAssets1 { get; set; }
        public string TotalRevenue1 { get; set; }
        public string PAT1 { get; set; }
        public Nullable<System.DateTime> YearEndDate2 { get; set; }
        public string TotalAssets2 { get; set; }
        public string TotalRevenue2 { get; set; }
        public string PAT2 { get; set; }
        public Nullable<System.DateTime> YearEndDate3 { get; set; }
        public string TotalAssets3 { get; set; }
        public string TotalRevenue3 { get; set; }
        public string PAT3 { get; set; }
    }
}
