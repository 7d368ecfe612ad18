/*
 * Holds one position per exchange, client and symbol, with a nullable quantity, price, MTM price
 * and lot size. EXPIRY_DATE is nullable, so rows without an expiry keep null there.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class LivePortfolio
    {
        public string Exchange { get; set; }
        public string Client_id { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public decimal? QUANTITY { get; set; }
        public decimal? PRICE_PREMIUM { get; set; }
        public DateTime? PUR_DATE { get; set; }
        public decimal? MTM_PRICE { get; set; }
        public string INSTRUMENT_TYPE { get; set; }
        public DateTime? EXPIRY_DATE { get; set; }
        public decimal? LOT_SIZE { get; set; }

    }
}
