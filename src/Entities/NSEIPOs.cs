/*
 * Defines IPO listing shapes. Data wraps an array of NSEIPOs with a status string, and NSEIPOss is
 * the same record with categoryDetails as a List of CategoryDetailss, which adds FINCODE to each
 * category row. NSEIPOBids repeats the member set of IPOBids. Dates and times such as
 * biddingStartDate and dailyStartTime are kept as strings, while prices, tick size and lot size
 * are decimal?.
 */
using System;

namespace Boss.Service.Model.Entities
{
	public class NSEIPOBids
	{
		public int DB_BID_ID { get; set; }
		public int BID_ID { get; set; }
		public int IPOORDER_ID { get; set; }
		public string QUANTITY { get; set; }
		public string RATE { get; set; }
		public string CUTTOFFFLAG { get; set; }
		/// <summary>
		/// ADDEDON is not nullable and reads as DateTime.MinValue until set.
		/// </summary>
		public DateTime ADDEDON { get; set; }
		public string ORDERNO { get; set; }
		public string APPLICATIONNO { get; set; }
		public string SCRIPID { get; set; }
		public string UPIID { get; set; }
		public string STATUS { get; set; }
	}

	public class CategoryDetails
	{
		public string code { get; set; }
		public string startTime { get; set; }
		public string endTime { get; set; }
	}

	public class NSEIPOs
	{
		/// <summary>
		/// categoryDetails is an array, unlike the List in NSEIPOss, so rows cannot be appended in
		/// place; it is null until assigned.
		/// </summary>
		public CategoryDetails[] categoryDetails { get; set; }
		public string isin { get; set; }
		public string FINCODE { get; set; }	
		public string compname { get; set; }
		public string symbol { get; set; }
		public decimal? minBidQuantity { get; set; }
		public string registrar { get; set; }
		public decimal? lotSize { get; set; }
		/// <summary>
		/// Date and time of day are split into separate strings, for example t1ModEndDate and
		/// t1ModEndTime, so building a full moment requires joining and parsing both.
		/// </summary>
		public string t1ModEndDate { get; set; }
		public string dailyStartTime { get; set; }
		public string t1ModStartTime { get; set; }
		public string biddingStartDate { get; set; }
		public string biddingEndDate { get; set; }
		public string t1ModEndTime { get; set; }
		public string dailyEndTime { get; set; }
		public decimal? tickSize { get; set; }
		public string issueType { get; set; }
		public string faceValue { get; set; }
		public decimal? minPrice { get; set; }
		public string t1ModStartDate { get; set; }
		public string name { get; set; }
		public string issueSize { get; set; }
		public decimal? maxPrice { get; set; }
		public decimal? cutOffPrice { get; set; }

	}

	public class Data
	{
		public NSEIPOs[] data { get; set; }
		public string status { get; set; }
	}

	public class NSEIPOss
	{
		public string symbol { get; set; }

		public System.Collections.Generic.List<CategoryDetailss> categoryDetails { get; set; }

		public string isin { get; set; }

		public string FINCODE { get; set; }

		public string compname { get; set; }
		public string biddingStartDate { get; set; }
		public decimal? minBidQuantity { get; set; }

		public string registrar { get; set; }

		public decimal? lotSize { get; set; }

		public string t1ModEndDate { get; set; }

		public string dailyStartTime { get; set; }

		public string t1ModStartTime { get; set; }

		public string biddingEndDate { get; set; }

		public string t1ModEndTime { get; set; }

		public string dailyEndTime { get; set; }

		public decimal? tickSize { get; set; }

		public string issueType { get; set; }

		public string faceValue { get; set; }

		public decimal? minPrice { get; set; }

		public string t1ModStartDate { get; set; }

		public string name { get; set; }

		public string issueSize { get; set; }

		public decimal? maxPrice { get; set; }
		public decimal? cutOffPrice { get; set; }
	}

	public class CategoryDetailss
	{
		public string code { get; set; }
		public string startTime { get; set; }
		public string endTime { get; set; }
		/// <summary>
		/// FINCODE here is a separate copy on each row; nothing keeps it equal to the FINCODE of
		/// the containing NSEIPOss.
		/// </summary>
		public string FINCODE { get; set; }
	}
}
