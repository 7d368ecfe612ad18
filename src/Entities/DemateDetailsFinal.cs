/*
 * Extends the DemateDetails row with a live price, a gross total, industry and sector, a match
 * flag, a quantity and a list of live portfolio entries.
 */
using System.Collections.Generic;
using Boss.Service.Model.Entities;

namespace Boss.Service.Model.Entities
{
    public class DemateDetailsFinal
    {
        public string CLIENTCODE { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_NAME { get; set; }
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
        /// <summary>
        /// LIVEPRICE and GROSSTOTAL are nullable like the stored amounts, so a row with no live
        /// quote keeps null here rather than zero.
        /// </summary>
        public decimal? LIVEPRICE { get; set; }
        public decimal? GROSSTOTAL { get; set; }
        public string INDUSTRY { get; set; }
        public string SECTOR { get; set; }
        /// <summary>
        /// QTYMATCH and qty are non-nullable. When not set they read false and 0, which cannot be
        /// told apart from a real mismatch or a zero quantity.
        /// </summary>
        public bool QTYMATCH { get; set; }
        public decimal qty { get; set; }
        /// <summary>
        /// livePortfolio starts as an empty list, so callers can add to it without a null check.
        /// The list properties in the other response classes start as null instead.
        /// </summary>
        public List<PortfolioResponse> livePortfolio { get; set; } = new List<PortfolioResponse>();
    }
}
