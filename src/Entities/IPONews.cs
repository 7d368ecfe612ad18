/*
 * NewsReponse wraps a Table list of IPONewsResponse items. Each item has date, time and text
 * strings and an optional BSEIPOs record in ipo.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class NewsReponse
    {
        public List<IPONewsResponse> Table { get; set; }
    }
    public class IPONewsResponse
    {
        /// <summary>
        /// Newsdate and NewsTime are strings, so sorting by them compares text, not time.
        /// </summary>
        public string Newsdate { get; set; }
        public string NewsTime { get; set; }
        public string Heading { get; set; }
        public string Caption { get; set; }
        public string Details { get; set; }
        public string Compname { get; set; }
        public BSEIPOs ipo { get; set; }
    }
}
