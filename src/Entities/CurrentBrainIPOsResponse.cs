/*
 * Wraps a list of BSEBrainIPOs under ipos. The list is null until it is assigned.
 */
using System.Collections.Generic;
using System.Web;

namespace Boss.Service.Model.Entities
{
    public class CurrentBrainIPOsResponse
    {
        public List<BSEBrainIPOs> ipos { set; get; }
    }
}
