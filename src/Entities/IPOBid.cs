/*
 * Plain data holders for placing bids: a request carries client, scrip, depository, category and
 * bid type fields plus a list of bids, and each bid response echoes bid fields with an error code
 * and message.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class IPOBid
    {
        public string bidid { get; set; } = "";
        public string quantity { get; set; } = "";
        public string discount { get; set; } = "";

        public string rate { get; set; } = "";
        public string cuttoffflag { get; set; } = "";
        public string orderno { get; set; } = "";
        /// <summary>
        /// Defaults to "n" rather than empty, unlike the other bid strings; the response class
        /// repeats the same default.
        /// </summary>
        public string actioncode { get; set; } = "n";
    }

    public class NewIPOOrderRequest
    {
        public string CLIENTCODE { get; set; }
        public string SCRIPID { get; set; }
        public string DPID { get; set; }
        public string CATEGORY { get; set; }
        public string BIDTYPE { get; set; }
        /// <summary>
        /// Not initialised, so it is null until the caller assigns a list.
        /// </summary>
        public List<IPOBid> bids { get; set; }
    }

    public class IPOBidResponse
    {
        public string errorcode { get; set; }
        public string message { get; set; }
        public string quantity { get; set; } = "";

        public string rate { get; set; } = "";
        public string cuttoffflag { get; set; } = "";
        public string bidid { get; set; } = "";
        public string orderno { get; set; } = "";
        public string actioncode { get; set; } = "n";
    }
}
