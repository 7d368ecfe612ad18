/*
 * Describes rows of two string expiry values, gathered into a Table array.
 */
namespace Boss.Service.Model.Entities
{
    public class ExpiryAccordResponse
    {
        public string expdate { get; set; }
        public string expdate1 { get; set; }
    }

    public class ExpiryLogResponse
    {
       public ExpiryAccordResponse[] Table;
    }
}
