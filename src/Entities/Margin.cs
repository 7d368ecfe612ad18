/*
 * Pairs a company code with a nullable debit amount. Dashboard returns a list of these.
 */
namespace Boss.Service.Model.Entities
{
    public class Margin
    {
        public string COMPANY_CODE { get; set; }
        public decimal? Dr_amt { get; set; }
    }
}
