/*
 * One matched buy and sale row for a scrip. Trade dates are strings, and quantities, rates and
 * amounts are nullable decimals, plus long term, short term and speculation figures.
 */
namespace Boss.Service.Model.Entities
{
    public class TaxPNLEq
    {
        public string SCRIP_SYMBOL { get; set; }
        public string BUY_TRADE_DATE { get; set; }
        public decimal? BUY_QTY { get; set; }
        public decimal? BUY_RATE { get; set; }
        public decimal? BUY_AMT { get; set; }
        public decimal? SALE_AMT { get; set; }
        public string SALE_TRADE_DATE { get; set; }
        public decimal? SALE_QTY { get; set; }
        public decimal? SALE_RATE { get; set; }
        public string scrip_name { get; set; }
        public decimal? LONG_TERM { get; set; }
        public decimal? SHORT_TERM { get; set; }
        public decimal? SPECULATION { get; set; }
    }
}
