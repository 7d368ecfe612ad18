/*
 * Holds one bill row as fourteen string properties, so quantities and values such as BUYQTY and
 * SELLVALUE come in as text and must be parsed before any arithmetic.
 */
namespace Boss.Service.Model.Entities
{
    public class BillDetails
    {
        public string FIRM_ID { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        public string RECTYPE { get; set; }
        public string BILLTYPE { get; set; }
        public string TRADETYPE { get; set; }
        public string SYMBOL { get; set; }
        public string ACCOUNTID { get; set; }
        /// <summary>
        /// The quantity and value fields are strings, not numbers, so a null or empty value cannot
        /// be summed directly and needs a checked parse first.
        /// </summary>
        public string BUYQTY { get; set; }
        public string BUYVALUE { get; set; }
        public string SELLQTY { get; set; }
        public string SELLVALUE { get; set; }
        public string TRD_EXID { get; set; }
        public string EXCHANGECODE { get; set; }

    }
}
