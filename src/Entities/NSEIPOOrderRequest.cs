/*
 * Defines request-side bid and order shapes with no logic. NSEIPOBid types atCutOff as bool and
 * price and amount as decimal?, while NSENewIPOOrderRequest groups client, scrip, DP and a bids
 * list.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
	public class NSEIPOBid
	{
		public string bidReferenceNumber { get; set; }
		public bool atCutOff { get; set; }
		/// <summary>
		/// These fields default to empty strings, so a new bid holds no null text here;
		/// bidReferenceNumber has no default and stays null.
		/// </summary>
		public string activityType { get; set; } = "";
		public string series { get; set; } = "";
		public string quantity { get; set; } = "";
		public decimal? price { get; set; }
		public string discount { get; set; } = "";
		public decimal? amount { get; set; }
		public string remark { get; set; } = "";

	}
	public class NSENewIPOOrderRequest
	{
		public string CLIENTCODE { get; set; }
		public string SCRIPID { get; set; }
		public string DPID { get; set; }
		public string CATEGORY { get; set; }
		public string BIDTYPE { get; set; }
		public List<IPOBid> bids{ get; set; }
	}
}
