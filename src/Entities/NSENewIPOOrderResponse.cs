/*
 * Holds an order result as strings, including timestamp and chequeNumber, with nonASBA as the only
 * bool and a list of NSEIPOBidResponse rows. Because the values are text, comparing them with
 * NewNSEIPOOrder, whose chequeNumber is int? and timestamp DateTime?, needs parsing.
 */
using System.Collections.Generic;
namespace Boss.Service.Model.Entities
{
	public class NSENewIPOOrderResponse
	{
		public string symbol { get; set; }
		public string applicationNumber { get; set; }
		public string clientName { get; set; }
		public string chequeNumber { get; set; }
		public string referenceNumber { get; set; }
		public string dpVerStatusFlag { get; set; }
		public string subBrokerCode { get; set; }
		public string depository { get; set; }
		public string pan { get; set; }
		public string ifsc { get; set; }
		public string timestamp { get; set; }
		public string bankAccount { get; set; }
		public string bankCode { get; set; }
		public string dpVerReason { get; set; }
		public string dpId { get; set; }
		public string upi { get; set; }
		public string upiAmtBlocked { get; set; }
		public string dpVerFailCode { get; set; }
		public bool nonASBA { get; set; }
		public string upiFlag { get; set; }
		public string category { get; set; }
		public string locationCode { get; set; }
		public string clientBenId { get; set; }
		/// <summary>
		/// status and reason sit beside the per-bid status and reason in each NSEIPOBidResponse;
		/// they are separate values.
		/// </summary>
		public string status { get; set; }
		public string reason { get; set; }
		/// <summary>
		/// bids is null until assigned.
		/// </summary>
		public List<NSEIPOBidResponse> bids { get; set; }
	}
}
