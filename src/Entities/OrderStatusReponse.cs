/*
 * Holds one order status result: payment status, application number and reject reason.
 */
namespace Boss.Service.Model.Entities
{
    public class OrderStatusReponse
    {
        public string sponsorbankpaystatus { get; set; }
        public string applicationno { get; set; }
        public string rejectreason { get; set; }
    }
}
