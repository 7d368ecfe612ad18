/*
 * Holds one NCB issue's terms: symbol, series and name, lot size, face value and bid quantity
 * limits, a price range with tick and cut-off, bidding and T1 modification windows, issue size and
 * value, and the allotment date. Every value is a plain nullable property that the class never
 * checks.
 */
using System;

namespace Boss.Service.Model
{
    public partial class TBL_NCB_MASTER
    {
        public int NCB_ID { get; set; }
        public string SYMBOL { get; set; }
        public string SERIES { get; set; }
        public string NAME { get; set; }
        public Nullable<int> LOTSIZE { get; set; }
        public Nullable<decimal> FACEVALUE { get; set; }
        public Nullable<int> MIN_BID_QUANTITY { get; set; }
        public Nullable<decimal> MIN_PRICE { get; set; }
        public Nullable<decimal> MAX_PRICE { get; set; }
        public Nullable<decimal> TICK_SIZE { get; set; }
        public Nullable<decimal> CUT_OFF_PRICE { get; set; }
        /// <summary>
        /// Start and end dates and the daily times are separate DateTime? values; an open-window
        /// check must combine a date field with a time field itself.
        /// </summary>
        public Nullable<System.DateTime> BIDDING_START_DATE { get; set; }
        public Nullable<System.DateTime> BIDDING_END_DATE { get; set; }
        public Nullable<System.DateTime> DAILY_START_TIME { get; set; }
        public Nullable<System.DateTime> DAILY_END_TIME { get; set; }
        public Nullable<System.DateTime> T1_MOD_START_DATE { get; set; }
        public Nullable<System.DateTime> T1_MOD_END_DATE { get; set; }
        /// <summary>
        /// The name reads STAR, not START; code must use it as spelled.
        /// </summary>
        public Nullable<System.DateTime> T1_MOD_STAR_TIME { get; set; }
        public Nullable<System.DateTime> T1_MOD_END_TIME { get; set; }
        public string ISIN { get; set; }
        public string ISSUESIZE { get; set; }
        public string ISSUE_VALUE_SIZE { get; set; }
        /// <summary>
        /// MAX_QUANTITY is a string while MIN_BID_QUANTITY is int?, so checking a bid against both
        /// limits needs a parse for the maximum.
        /// </summary>
        public string MAX_QUANTITY { get; set; }
        public Nullable<System.DateTime> ALLOTMENT_DATE { get; set; }
        public Nullable<System.DateTime> LAST_DAY_BIDDING_END_TIME { get; set; }
    }
}
