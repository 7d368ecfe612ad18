/*
 * Holds a scrip's bidding window as string start and end dates and times, with a message and a
 * type. Nothing here parses them, so their format is whatever the source supplies.
 */
namespace Boss.Service.Model.Entities
{
    public class NSEIssueTime
    {
        public string scripid { get; set; }
        public string category { get; set; }
        public string biddingStartDate { get; set; }
        public string startTime { get; set; }
        public string biddingEndDate { get; set; }
        public string endTime { get; set; }
        public string message { get; set; }
        public string type { get; set; }
    }
}
