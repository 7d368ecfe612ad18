/*
 * Defines wrapper shapes. NSEIPOServiceResult holds a list of NSEIPOss, and GetIPOCompanyList
 * pairs a Status bool with company rows of fincode, compname and symbol.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
	public class NSEIPOServiceResult
	{
		public List<NSEIPOss> GetOpenIssuesNSEResult { get; set; }
	}
	public class GetIPOCompanyListRecordSet
	{
		public string fincode { get; set; }
		public string compname { get; set; }
		public string symbol { get; set; }
	}
	public class GetIPOCompanyList
	{
		public bool Status { get; set; }
		public List<GetIPOCompanyListRecordSet> RecordSet { get; set; }
	}
}
