/*
 * Holds one OFS issue's terms: symbol and name, face value, tick and lot size, daily percentage
 * bounds, base price and issue size. It also carries the open date with market times kept as
 * strings, permission flags for new orders and changes, and an order value ceiling.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_OFS_Master
    {
        public int OFSID { get; set; }
        public string Symbol { get; set; }
        public string SecurityName { get; set; }
        public Nullable<int> FaceValue { get; set; }
        public string isinCode { get; set; }
        public Nullable<decimal> TickSize { get; set; }
        public Nullable<int> RegularLotSize { get; set; }
        public Nullable<decimal> Minimum_Percentage_Day { get; set; }
        public Nullable<decimal> MaximumPercentageDay { get; set; }
        public string Series { get; set; }
        public Nullable<int> IssueSize { get; set; }
        public Nullable<decimal> BasePrice { get; set; }
        public Nullable<System.DateTime> openOnDate { get; set; }
        /// <summary>
        /// Market times are strings apart from openOnDate, so building a point in time needs
        /// parsing each one and joining it to the date.
        /// </summary>
        public string mktOpenTime { get; set; }
        public string mktModCxlCloseTime { get; set; }
        public string mktModCxlOpenTime { get; set; }
        public string mktCloseTime { get; set; }
        /// <summary>
        /// Allowed-action flags are int? while qtyModAllowed and priceModAllowed are strings, so
        /// each kind needs its own check.
        /// </summary>
        public Nullable<int> isNewOrderAllowed { get; set; }
        public Nullable<int> isModificationAllowed { get; set; }
        public Nullable<int> isCancellationAllowed { get; set; }
        public string qtyModAllowed { get; set; }
        public string priceModAllowed { get; set; }
        public Nullable<int> isAccountNoModAllowed { get; set; }
        public Nullable<int> isCpCodeModAllowed { get; set; }
        /// <summary>
        /// orderValueUpperLimit is long?, a whole number, unlike the decimal prices.
        /// </summary>
        public Nullable<long> orderValueUpperLimit { get; set; }
    }
}
