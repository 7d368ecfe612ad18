/*
 * Holds one holding row per client and ISIN, with nullable decimal quantities and amounts.
 * DemateDetailsFinal repeats every field here by name and type, so values copy across directly.
 */
using System.Data.Entity.Core.Objects.DataClasses;

namespace Boss.Service.Model.Entities
{
    public class DemateDetails
    {
        public string CLIENTCODE { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_NAME { get; set; }
        /// <summary>
        /// Every quantity and amount is decimal?. Adding them with + gives null if any operand is
        /// null.
        /// </summary>
        public decimal? PLEDGE_QTY { get; set; }
        public decimal? BENQTY { get; set; }
        public decimal? COLQTY { get; set; }
        public decimal? NSOHQTY { get; set; }
        public decimal? SOHQTY { get; set; }
        public decimal? INSHORT { get; set; }
        public decimal? OUTSHORT { get; set; }
        public decimal? NET { get; set; }
        public decimal? SCRIP_VALUE { get; set; }
        public decimal? AMOUNT { get; set; }
        public decimal? AMOUNT1 { get; set; }
        public string BSE_SYMBOL { get; set; }
        public string NSE_SYMBOL { get; set; }
        public string CLIENT_NAME { get; set; }
        public string CLIENTTEXT { get; set; }
    }
}
