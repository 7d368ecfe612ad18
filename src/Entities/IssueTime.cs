/*
 * Holds a scrip's bidding window for one category as string dates and times, plus a message and a
 * type. NSEIssueTime carries the same data under other names, such as biddingStartDate.
 */
namespace Boss.Service.Model.Entities
{
    public class IssueTime
    {
        public string scripid { get; set; }
        public string category { get; set; }
        public string opendate { get; set; }
        public string opentime { get; set; }
        public string closedate { get; set; }
        public string closetime { get; set; }
        public string message { get; set; }
        public string type { get; set; }
    }
}
