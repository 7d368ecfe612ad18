/*
 * Holds a client id, a company code and an Active value that is kept as a string, not a bool.
 */
namespace Boss.Service.Model.Entities
{
    public class KYCTracker
    {
        public string Client_id { get; set; }
        public string Company_CODE { get; set; }
        public string Active { get; set; }

    }
}
