/*
 * Two status query shapes: one takes a scrip id with several application numbers, the other a
 * symbol with one.
 */
namespace Boss.Service.Model.Entities
{
    public class OrderStatusRequest
    {
        public string scripid { get; set; }
        public string[] appno { get; set; }
    }

    public class NSEOrderStatusRequest
    {
        public string symbol { get; set; }
        public string applicationNumber { get; set; }
    }
}
