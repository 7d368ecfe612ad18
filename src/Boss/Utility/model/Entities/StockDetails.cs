/*
 * Holds one client's holding of a security as plain settable properties with no logic, so callers
 * fill and read it directly.
 */
namespace Boss.Utility.model.Entities
{
    public class StockDetails
    {
        public string CLIENTCODE { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_NAME { get; set; }
        /// <summary>
        /// Quantities and amounts are nullable, so a missing value stays null rather than zero, and
        /// callers must handle null when adding them up.
        /// </summary>
        public decimal? COLQTY { get; set; }
        public decimal? FreeQTY { get; set; }
        public decimal? SOHQTY { get; set; }
        public decimal? PLedgeQTY { get; set; }
        public decimal? LockinQty { get; set; }
        public decimal? NET { get; set; }
        public decimal? SCRIP_VALUE { get; set; }
        public decimal? AMOUNT { get; set; }
        public decimal? INSHORT { get; set; }
        public decimal? OUTSHORT { get; set; }
        public string DPID { get; set; }
        public string BO_ID { get; set; }
        /// <summary>
        /// Stored as text, so this class does no date parsing or format check.
        /// </summary>
        public string PRICEDATE { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public decimal? AVG_COST_PRICE { get; set; }
        public decimal? COST_AMOUNT { get; set; }
    }
}
