/*
 * Defines data shapes for IPO listings and bids, with no methods. BSEIPOs is the widest record,
 * and BSEIPOss, BSEBrainIPOs, BSEApplyBrainIPOs and BSEDashboardBrainIPOs carry smaller
 * overlapping subsets of its properties under the same names. IPOBids and IPOBrainBids have
 * identical members, so a bid can be copied between them field by field. IPOServiceResult wraps a
 * list of BSEIPOs under GetOpenIssuesResult. None of these types converts to another, so any
 * property not copied over stays at its default.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// BankAccounts is a reduced bank record: the account number, name and Default_Ac string of
    /// ClientBankDetails, without an address or IFSC_Code.
    /// </summary>
    public class BankAccounts
    {
        public string Bank_AcNo { get; set; }
        public string Bank_Name { get; set; }
        public string Default_Ac { get; set; }
    }
    /// <summary>
    /// Holds one bid row. DB_BID_ID, BID_ID and IPOORDER_ID are non-nullable ints, so an unset id
    /// reads as 0, and ADDEDON reads as DateTime.MinValue until assigned. QUANTITY and RATE are
    /// strings, so any arithmetic on them needs parsing first.
    /// </summary>
    public class IPOBids
    {
        public int DB_BID_ID { get; set; }
        public int BID_ID { get; set; }
        public int IPOORDER_ID { get; set; }
        public string QUANTITY { get; set; }
        public string RATE { get; set; }
        /// <summary>
        /// CUTTOFFFLAG is text here, while other shapes in these files use a bool for the cut-off
        /// choice.
        /// </summary>
        public string CUTTOFFFLAG { get; set; }
        public DateTime ADDEDON { get; set; }
        public string ORDERNO { get; set; }
        public string APPLICATIONNO { get; set; }
        public string SCRIPID { get; set; }
        public string UPIID { get; set; }
        public string STATUS { get; set; }
    }
    /// <summary>
    /// Holds listing fields, dates, bids and financial summaries for one IPO. Price and quantity
    /// limits such as floorprice, ceilingprice, tradinglot and minbidqty are decimal?, so a missing
    /// limit stays null instead of reading as 0.
    /// </summary>
    public class BSEIPOs
    {
        public string IPOLogo { get; set; }
        public string Logo { get; set; }
        public string ListIPOName { get; set; }
        public string prepromoter { get; set; }
        public string postpromoter { get; set; }
        public string website { get; set; }
        public string ipono { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        /// <summary>
        /// issuetype and issueType differ only in case and are two separate properties in C#; each
        /// must be set and read on its own.
        /// </summary>
        public string issuetype { get; set; }
        public string issueType { get; set; }
        public string issuetypetext { get; set; }
        /// <summary>
        /// opendatetime and closedatetime are strings, separate from the DateTime? OPENDATE and
        /// CLOSEDATE further down; no property keeps the two forms in step.
        /// </summary>
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }
        public decimal? floorprice { get; set; }

        public decimal? ceilingprice { get; set; }

        public decimal? cuttoff { get; set; }

        public decimal? tickprice { get; set; }

        public decimal? minbidqty { get; set; }

        public decimal? maxbidqty { get; set; }

        public decimal? tradinglot { get; set; }

        public decimal? minvalue { get; set; }

        public decimal? maxvalue { get; set; }

        public decimal? discounttype { get; set; }

        public decimal? discountvalue { get; set; }

        public string tplusmodificationfrom { get; set; }

        public string tplusmodificationto { get; set; }

        public decimal? errorcode { get; set; }

        public string message { get; set; }

        public string asbanonasba { get; set; }

        public string exchangeopen { get; set; }

        public string issueopen { get; set; }

        public string issueclose { get; set; }

        /// <summary>
        /// applied is a plain bool, so a record that was never marked reads as false.
        /// </summary>
        public bool applied { get; set; }
        /// <summary>
        /// bids has no initializer and is null until assigned, so enumerating it needs a null
        /// check.
        /// </summary>
        public List<IPOBids> bids { get; set; }
        public decimal? TotalEquity { get; set; }

        public string LISTING { get; set; }

        public string NSEcode { get; set; }

        public string industry { get; set; }

        public string FINCODE { get; set; }
        /// <summary>
        /// These DateTime? milestones are optional; an absent date stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? OfferStart { get; set; }
        public DateTime? OfferEnd { get; set; }
        public DateTime? Allotment { get; set; }
        public DateTime? Refund { get; set; }
        public DateTime? DematTransfer { get; set; }
        public DateTime? ListingDate { get; set; }
        public DateTime? MandateEnd { get; set; }
		public string DRHP { get; set; }
		public bool Manual { get; set; }
        /// <summary>
        /// IPOId is a non-nullable int, so an unset id reads as 0.
        /// </summary>
        public int IPOId { get; set; }
        public string OrderStatus { get; set; }
        public string RejectedReason { get; set; }
        public string COMPANYNAME { get; set; }
        public string IssueSize { get; set; }
        /// <summary>
        /// totalapplied, totalsuccess and totalfail are strings, so summing or comparing them needs
        /// parsing.
        /// </summary>
        public string totalapplied { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }
        /// <summary>
        /// There are three parallel groups, yearEnd1 to yearEnd3, each pairing a DateTime? year end
        /// with assets, revenue and pat strings. The numbered suffix is the only link between a
        /// date and its figures, so a group must be filled together.
        /// </summary>
        public DateTime? yearEnd1 { get; set; }
        public string assets1 { get; set; }
        public string revenue1 { get; set; }
        public string pat1 { get; set; }
        public DateTime? yearEnd2 { get; set; }
        public string assets2 { get; set; }
        public string revenue2 { get; set; }
        public string pat2 { get; set; }
        public DateTime? yearEnd3 { get; set; }
        public string assets3 { get; set; }
        public string revenue3 { get; set; }
        public string pat3 { get; set; }
        public string PriceBand { get; set; }
        public DateTime? OPENDATE { get; set; }
        public DateTime? CLOSEDATE { get; set; }
        public string OrderReference { get; set; }
        public string ListingRecievedFrom { get; set; }
        /// <summary>
        /// IPOGMP, IPOPrice, IPOGMPListingGain, Kostak and Sauda are decimal? and stored as given;
        /// nothing here derives IPOGMPListingGain from the other two.
        /// </summary>
        public decimal? IPOGMP { get; set; }
        public decimal? IPOPrice { get; set; }
        public decimal? IPOGMPListingGain { get; set; }
        public decimal? Kostak { get; set; }
        public decimal? Sauda { get; set; }
        /// <summary>
        /// GMPValues and GMPDate are strings beside the numeric IPOGMP and are not kept in step
        /// with it.
        /// </summary>
        public string GMPValues { get; set; }
        public string GMPDate { get; set; }
        public string IPORating { get; set; }
        /// <summary>
        /// StatusResponse, IPOStatus, STATUS and OrderStatus above are four separate status strings
        /// with no shared rule between them.
        /// </summary>
        public string StatusResponse { get; set; }
        public string IPOStatus { get; set; }
        /// <summary>
        /// IPOMaxBidLimit is a string even though the bid limits maxbidqty and maxvalue are
        /// decimal?.
        /// </summary>
        public string IPOMaxBidLimit { get; set; }
        public string STATUS { get; set; }
    }
    /// <summary>
    /// BSEIPOss is a subset of BSEIPOs with the same names and types, ending at IPOId. It has no
    /// bids list, no issueopen or issueclose, and none of the status, financial or GMP fields, so
    /// copying from BSEIPOs drops them.
    /// </summary>
    public class BSEIPOss
    {
        public string ipono { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string issuetype { get; set; }
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }
        public decimal? floorprice { get; set; }

        public decimal? ceilingprice { get; set; }

        public decimal? cuttoff { get; set; }

        public decimal? tickprice { get; set; }

        public decimal? minbidqty { get; set; }

        public decimal? maxbidqty { get; set; }

        public decimal? tradinglot { get; set; }

        public decimal? minvalue { get; set; }

        public decimal? maxvalue { get; set; }

        public decimal? discounttype { get; set; }

        public decimal? discountvalue { get; set; }

        public string tplusmodificationfrom { get; set; }

        public string tplusmodificationto { get; set; }

        public decimal? errorcode { get; set; }

        public string message { get; set; }

        public string asbanonasba { get; set; }

        public string exchangeopen { get; set; }
        public bool applied { get; set; }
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
		public string DRHP { get; set; }
        public bool Manual { get; set; }
		public int IPOId { get; set; }
	}

	/// <summary>
	/// Wraps the open-issue list under the property name GetOpenIssuesResult; the list is null
	/// until assigned.
	/// </summary>
	public class IPOServiceResult
	{
		public List<BSEIPOs> GetOpenIssuesResult { get; set; }
	}
    /// <summary>
    /// Has the same members and types as IPOBids but is a separate type, so one cannot be assigned
    /// to the other without copying each field.
    /// </summary>
    public class IPOBrainBids
	{
		public int DB_BID_ID { get; set; }
		public int BID_ID { get; set; }
		public int IPOORDER_ID { get; set; }
		public string QUANTITY { get; set; }
		public string RATE { get; set; }
		public string CUTTOFFFLAG { get; set; }
		public DateTime ADDEDON { get; set; }
		public string ORDERNO { get; set; }
		public string APPLICATIONNO { get; set; }
		public string SCRIPID { get; set; }
		public string UPIID { get; set; }
		public string STATUS { get; set; }
	}
    /// <summary>
    /// BSEBrainIPOs is a lighter listing view, mostly strings and dates from BSEIPOs, with
    /// minbidqty as its only decimal and BidStatus plus BidStatusColorType added. It holds no bid
    /// rows.
    /// </summary>
    public class BSEBrainIPOs
    {
        public string IPOLogo { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string issuetype { get; set; }
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }

        public decimal? minbidqty { get; set; }
        public string ListingRecievedFrom { get; set; }
        public string tplusmodificationfrom { get; set; }

        public string tplusmodificationto { get; set; }
        public string exchangeopen { get; set; }

        public string issueopen { get; set; }

        public string issueclose { get; set; }

        public bool applied { get; set; }

        public DateTime? ListingDate { get; set; }

        public string industry { get; set; }

        public string FINCODE { get; set; }
		public DateTime? OfferStart { get; set; }
		public DateTime? OfferEnd { get; set; }
		public DateTime? Allotment { get; set; }
		public DateTime? Refund { get; set; }
		public DateTime? DematTransfer { get; set; }
		public DateTime? MandateEnd { get; set; }
        public int IPOId { get; set; }
        public string OrderStatus { get; set; }
        public string IssueSize { get; set; }
        public string PriceBand { get; set; }
        public string IPORating { get; set; }
        public string STATUS { get; set; }
        public string BidStatus { get; set; }
        public string BidStatusColorType { get; set; }
    }
    /// <summary>
    /// Carries the BSEIPOs price and quantity limits, the bids list, and UPIID with UPISTATUS. Like
    /// BSEIPOs it has both issuetype and issueType as separate properties, and its bids list is
    /// null until assigned.
    /// </summary>
    public class BSEApplyBrainIPOs
    {
        public string ListIPOName { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }

        public string category { get; set; }
        public string issuetype { get; set; }
        public string issueType { get; set; }
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }

        public string issueopen { get; set; }

        public string issueclose { get; set; }

        public bool applied { get; set; }

        public DateTime? ListingDate { get; set; }
        public decimal? floorprice { get; set; }

        public decimal? ceilingprice { get; set; }

        public decimal? cuttoff { get; set; }

        public decimal? minbidqty { get; set; }

        public decimal? maxbidqty { get; set; }

        public decimal? tradinglot { get; set; }

        public decimal? minvalue { get; set; }

        public decimal? maxvalue { get; set; }

        /// <summary>
        /// discounttype from BSEIPOs is absent here; only discountvalue is carried.
        /// </summary>
        public decimal? discountvalue { get; set; }
        public List<IPOBids> bids { get; set; }

        public string industry { get; set; }

        public string FINCODE { get; set; }
        public int IPOId { get; set; }
        public string IssueSize { get; set; }
        public string PriceBand { get; set; }
        public string OrderReference { get; set; }
        public string ListingRecievedFrom { get; set; }
        public decimal? IPOGMP { get; set; }
        public decimal? IPOPrice { get; set; }
        public decimal? IPOGMPListingGain { get; set; }
        public string IPOMaxBidLimit { get; set; }
        public string UPIID { get; set; }
        public string UPISTATUS { get; set; }
    }
    /// <summary>
    /// BSEDashboardBrainIPOs is the smallest view: eight fields, all strings except the applied
    /// bool, with no dates or ids.
    /// </summary>
    public class BSEDashboardBrainIPOs
    {
        public string symbol { get; set; }

        public string category { get; set; }
        public string closedatetime { get; set; }
        public string PriceBand { get; set; }
        public string issuetype { get; set; }
        public string issueopen { get; set; }

        public string issueclose { get; set; }

        public bool applied { get; set; }
    }
}
