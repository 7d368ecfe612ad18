/*
 * IPONo wraps a Table list of IPONumberResponse rows, each holding a scrip name, an IPO number, a
 * price band and a flag, all as strings. Table stays null until assigned.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class IPONo
    {
        public List<IPONumberResponse> Table { get; set; }
    }
    public class IPONumberResponse
    {
        public string Scrip_Name { get; set; }
        public string IPO_NO { get; set; }
        public string Price_Band { get; set; }
        public string IR_FLAG_FULL { get; set; }
    }
}
