/*
 * Carries only an account code, DYNET and a balance, with the same names and types DueModel uses.
 */
namespace Boss.Service.Model.Entities
{
    public class DuesModel
    {
        public string ACCOUNTCODE { get; set; }
        public decimal? DYNET { get; set; }
        public decimal? BALANCE { get; set; }
    }
}
