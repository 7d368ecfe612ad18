/*
 * Returns the open and close dates and times as separate strings with a message. No date parsing
 * happens here.
 */
namespace Boss.Service.Model.Entities
{
    public class ExchangeTimeResponse
    {
        public string OPENDATE { get; set; }
        public string OPENTIME { get; set; }
        public string CLOSEDATE { get; set; }
        public string CLOSETIME { get; set; }
        public string MESSAGE { get; set; }
    }
}
