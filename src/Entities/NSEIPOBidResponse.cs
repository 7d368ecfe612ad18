/*
 * Holds one bid's result fields, all strings including atCutOff, price and amount, so these need
 * parsing before use as a bool or a number.
 */
namespace Boss.Service.Model.Entities
{
	public class NSEIPOBidResponse
	{
		public string atCutOff { get; set; }
		public string amount { get; set; }
		public string quantity { get; set; }
		public string bidReferenceNumber { get; set; }
		public string series { get; set; }
		public string price { get; set; }
		public string remark { get; set; }
		public string activityType { get; set; }
		public string status { get; set; }
		public string reason { get; set; }

    }
}
