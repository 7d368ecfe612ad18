/*
 * Returns a list of BSEIPOs with UPIID and UPISTATUS strings. The list starts as null until a
 * caller assigns it.
 */
using System.Collections.Generic;
using System.Web;

namespace Boss.Service.Model.Entities
{
    public class CurrentIPOsResponse
    {
        public List<BSEIPOs> ipos { set; get; }
        public string UPIID { set; get; }
        public string UPISTATUS { set; get; }
    }
}
