/*
 * Holds one bid line of four string fields: quantity, rate, discount and cuttoffflag. Callers must
 * parse them before any numeric check.
 */
using System.Data.OracleClient;

namespace Boss.Service.Model.Entities
{
    public class EFormBids
    {
        public string quantity { get; set; }
        public string rate { get; set; }
        public string discount { get; set; }
        public string cuttoffflag { get; set; }
    }
}
