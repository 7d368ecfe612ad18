/*
 * A request carrying one virtual address, and a response that echoes it with a customer name,
 * status and status description.
 */
namespace Boss.Service.Model.Entities
{
    public class VPARequest
    {
        public string virtual_address { get; set; }
    }
    public class VPAResponse
    {
        public string virtual_address { get; set; }
        public string customer_name { get; set; }
        public string status { get; set; }
        public string status_description { get; set; }
    }
}
