/*
 * One trade record with company, client, scrip, order and settlement fields, covering option and
 * expiry details as well.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class Trades
    {
        public string Company_Code { get; set; }
        public string TRADE_NUMBER { get; set; }
        public string CLIENT_ID { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public string SCRIP_NAME { get; set; }
        /// <summary>
        /// Dates appear both as nullable DateTime values here and as string fields further down,
        /// such as TradeTime, EXP_DATE and TRDDATETIME; this class does not derive either form from
        /// the other.
        /// </summary>
        public DateTime? TRADE_DATE { get; set; }
        public DateTime? TRADE_DATETIME { get; set; }
        public DateTime? EXPIRY_DATE { get; set; }
        public string BUY_SALE { get; set; }
        public string MKT_TYPE { get; set; }
        public decimal? SETTLEMENT_NO { get; set; }
        /// <summary>
        /// Quantity and the price fields are nullable decimals and stay null when unset.
        /// </summary>
        public decimal? QUANTITY { get; set; }
        public string OPTION_TYPE { get; set; }
        public decimal? PRICE_PREMIUM { get; set; }
        public decimal? STRIKE_PRICE { get; set; }
        public string ORDER_NUMBER { get; set; }
        public DateTime? ORDER_DATETIME { get; set; }
        public string USER_ID { get; set; }
        public string TradeTime { get; set; }
        public string INSTRUMENT_TYPE { get; set; }
        public string Order_Time { get; set; }
        public string EXP_DATE { get; set; }
        public string TRDDATETIME { get; set; }
        public string ORDERDATETIME { get; set; }
        public string EXP_DATE1 { get; set; }
        public string ISIN { get; set; }
    }
}
