/*
 * Pairs a client id and trade date with a count of trades.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class TradeDates
    {
        public string CLIENT_ID { get; set; }
        public int TRADECOUNT { get; set; }
        public DateTime? TRADEDATE { get; set; }
    }
}
