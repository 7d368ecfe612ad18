/*
 * Combines the current IPOs, tender and NCB responses and a list of past IPO records into one
 * result. Each member is null until assigned.
 */
using System.Collections.Generic;
using System.Web;

namespace Boss.Service.Model.Entities
{
    public class GetAllIPOResponse
    {
        public CurrentIPOsResponse CurrentIPOsResponse { set; get; }
        public TENDERResponse TENDERResponse { set; get; }
        public NCBResponse NCBResponse { set; get; }
        public List<IPO> PastIPO { set; get; }
    }
}
