/*
 * Holds a scrip's open and close date and time for a category and type, each kept as a separate
 * string, with a message.
 */
namespace Boss.Service.Model
{
    public partial class tbl_IssueOpenTime
    {
        public int iid { get; set; }
        public string scripid { get; set; }
        public string category { get; set; }
        public string type { get; set; }
        public string opendate { get; set; }
        public string opentime { get; set; }
        public string closedate { get; set; }
        public string closetime { get; set; }
        public string message { get; set; }
    }
}
