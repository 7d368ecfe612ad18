/*
 * Carries a login result as six plain string properties, token and errorcode among them, with no
 * logic.
 */
namespace Boss.Service.Model.Entities
{
	public class BSELogin
	{
		public string membercode { get; set; }
		public string loginid { get; set; }
		public string branchcode { get; set; }
		public string token { get; set; }
		public string errorcode { get; set; }
		public string message { get; set; }
	}
}
