/*
 * Holds one debt issue's terms: symbol, name, series and category, open and close moments, a price
 * range with tick and cut-off, bid and lot quantities, value limits, discount settings, issue size
 * and an error code with message. Each value is a plain nullable property that the class never
 * checks.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_Debt_Master
    {
        public int DebtId { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string series { get; set; }
        public string issuetype { get; set; }
        /// <summary>
        /// Unlike tbl_BSE_IPO, the open, close and tplusmodification moments here are DateTime?
        /// values, so they compare chronologically; quantity limits are int? and errorcode is a
        /// string.
        /// </summary>
        public Nullable<System.DateTime> opendatetime { get; set; }
        public Nullable<System.DateTime> closedatetime { get; set; }
        public Nullable<decimal> floorprice { get; set; }
        public Nullable<decimal> ceilingprice { get; set; }
        public Nullable<decimal> cuttoff { get; set; }
        public Nullable<decimal> tickprice { get; set; }
        public Nullable<int> minbidqty { get; set; }
        public Nullable<int> maxbidqty { get; set; }
        public Nullable<int> mintotalqty { get; set; }
        public Nullable<int> tradinglot { get; set; }
        public Nullable<decimal> minvalue { get; set; }
        public Nullable<decimal> maxvalue { get; set; }
        public Nullable<decimal> discounttype { get; set; }
        public Nullable<decimal> discountvalue { get; set; }
        public string asbanonasba { get; set; }
        public Nullable<System.DateTime> tplusmodificationfrom { get; set; }
        public Nullable<System.DateTime> tplusmodificationto { get; set; }
        public string errorcode { get; set; }
        public string message { get; set; }
        public string issuesize { get; set; }
    }
}
