/*
 * Holds one purchase lot for a client, named by ISIN, scrip code and scrip name, with purchase
 * date, price, quantity and narration, plus an IsProcessed flag and a RECID.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_HoldingTasks_Master
    {
        public int LivePortfolioId { get; set; }
        public string ClientId { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_NAME { get; set; }
        public string SCRIP_CODE { get; set; }
        public Nullable<System.DateTime> PurchaseDate { get; set; }
        public Nullable<decimal> PurchasePrice { get; set; }
        public Nullable<int> PurchaseQuantity { get; set; }
        public string Narration { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        /// <summary>
        /// IsProcessed is a nullable byte, so null, 0 and any other value are distinct states to a
        /// reader.
        /// </summary>
        public Nullable<byte> IsProcessed { get; set; }
        public Nullable<int> RECID { get; set; }
    }
}
