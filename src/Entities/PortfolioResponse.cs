/*
 * One holding row in a client portfolio: exchange, ISIN, scrip, quantity, price and purchase date,
 * plus row identifiers and a Manual flag.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class PortfolioResponse
    {
        public string Exchange { get; set; }
        public string Client_id { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public decimal? QUANTITY { get; set; }
        public decimal? PRICE_PREMIUM { get; set; }
        public DateTime? PUR_DATE { get; set; }
        public string Description { get; set; }
        public decimal? Sell { get; set; }
        /// <summary>
        /// A non-nullable decimal, so it is 0 when unset, like the int ids below.
        /// </summary>
        public decimal ROW_ID { get; set; }
        public bool Manual { get; set; }
        public int RECID { get; set; }
        public int LivePortfolioId { get; set; }
    }
}
