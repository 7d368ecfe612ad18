/*
 * Defines an order shape with typed fields. chequeNumber is int?, timestamp is DateTime? and bids
 * is a list of NSEIPOBid; the rest are strings apart from the nonASBA bool.
 */
using System;
using System.Collections.Generic;
namespace Boss.Service.Model.Entities
{
	public class NewNSEIPOOrder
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
		/// Because chequeNumber is an int?, a cheque number with leading zeros loses them, and a
		/// value past int range cannot be held.
		/// </summary>
		public int? chequeNumber { get; set; }
		public string pan { get; set; }
		public string referenceNumber { get; set; }
		public string allotmentMode { get; set; }
		public string upiFlag { get; set; }
		public string upi { get; set; }
		public string bankCode { get; set; }
		public string locationCode { get; set; }
		public string bankAccount { get; set; }
		public string ifsc { get; set; }
		public string subBrokerCode { get; set; }
		public DateTime? timestamp { get; set; }
		public List<NSEIPOBid> bids { get; set; }
	}
}
