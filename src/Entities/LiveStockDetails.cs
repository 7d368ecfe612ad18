/*
 * Holds one client holding per ISIN, with nullable decimal quantities and amounts plus string
 * depository ids and a price date.
 */
namespace Boss.Service.Model.Entities
{
    public class LiveStockDetails
    {
        public string CLIENTCODE { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_NAME { get; set; }
        public decimal? COLQTY { get; set; }
        public decimal? FreeQTY { get; set; }
        public decimal? SOHQTY { get; set; }
        public decimal? PLedgeQTY { get; set; }
        public decimal? LockinQty { get; set; }
        /// <summary>
        /// NET is a stored value, and this class does not compute it from FreeQTY, PLedgeQTY,
        /// LockinQty or the short quantities.
        /// </summary>
        public decimal? NET { get; set; }
        public decimal? SCRIP_VALUE { get; set; }
        public decimal? AMOUNT { get; set; }
        public decimal? INSHORT { get; set; }
        public decimal? OUTSHORT { get; set; }
        public string DPID { get; set; }
        public string BO_ID { get; set; }
        /// <summary>
        /// PRICEDATE is a string, so it needs parsing before it can be compared with a DateTime.
        /// </summary>
        public string PRICEDATE { get; set; }
        public string SCRIP_SYMBOL { get; set; }
    }
}
