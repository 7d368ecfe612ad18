/*
 * Defines a form request shape and its bid rows. NSEEFormRequest holds depository, PAN, bank,
 * client, payment and broker fields, and NSEEFormBids holds quantity, price, discount, amount and
 * atCutOff for each bid.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
	public class NSEEFormBids
	{
		public int? quantity { get; set; }
		public decimal? Price { get; set; }
		public string discount { get; set; }
		public decimal? amount { get; set; }
		public bool atCutOff { get; set; }
	}
	public class NSEEFormRequest
	{
		public string symbol { get; set; }
		public bool nonASBA { get; set; }
		/// <summary>
		/// Each string from here on starts as empty rather than null, so unset fields read as empty
		/// text; only symbol and Bids lack an initializer and start null.
		/// </summary>
		public string depository { get; set; } = "";
		public string dpid { get; set; } = "";
		public string clientBenId { get; set; } = "";
		public string Pan { get; set; } = "";
		public string category { get; set; } = "";
		public string bankReferenceNo { get; set; } = "";
		public string bankAccountNo { get; set; } = "";
		public string bankNameBranch { get; set; } = "";
		public string clientName { get; set; } = "";
		public string clientAddress { get; set; } = "";
		public string clientEmail { get; set; } = "";
		public string clientTelephone { get; set; } = "";
		/// <summary>
		/// formType starts at 1 but is int?, so it can still be set to null.
		/// </summary>
		public int? formType { get; set; } = 1;
		public string paymentType { get; set; } = "";
		public string upiFlag { get; set; } = "";
		public string upi { get; set; } = "";
		public string bankCode { get; set; } = "";
		public string locationCode { get; set; } = "";
		public string chequeNumber { get; set; } = "";
		public string syndMemCode { get; set; } = "";
		public string brokerCode { get; set; } = "";
		public string subBrokerCode { get; set; } = "";
		public List<NSEEFormBids> Bids { get; set; }
	}
}
