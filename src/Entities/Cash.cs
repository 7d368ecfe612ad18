/*
 * Pairs a cocd string with a nullable decimal Year_End_Balance, with no logic.
 */
namespace Boss.Service.Model.Entities
{
	public class Cash
	{
		public string cocd { get; set; }
		public decimal? Year_End_Balance { get; set; }
	}
}
