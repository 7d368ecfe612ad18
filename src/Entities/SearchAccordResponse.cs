/*
 * Two identical row shapes, each wrapped in a class whose Table array holds the rows; the second
 * pair is the NSE variant.
 */
namespace Boss.Service.Model.Entities
{
    public class SearchAccordResponse
    {
        public string FINCODE { get; set; }
        public string SCRIPCODE { get; set; }
        public string SYMBOL { get; set; }
        public string compname { get; set; }
        public string S_Name { get; set; }
        public string ISIN { get; set; }
    }
    public class AccordResponse
    {
        /// <summary>
        /// Table is a public field rather than a property, and it is null until assigned.
        /// </summary>
        public SearchAccordResponse[] Table;
    }

    public class SearchAccordResponseNSE
    {
        public string FINCODE { get; set; }
        public string SCRIPCODE { get; set; }
        public string SYMBOL { get; set; }
        public string compname { get; set; }
        public string S_Name { get; set; }
        public string ISIN { get; set; }
    }
    public class AccordResponseNSE
    {
        public SearchAccordResponseNSE[] Table;
    }
}
