/*
 * Groups the margins, cash and stock lists into one response. Each list is null until set, not
 * empty.
 */
using System.Collections.Generic;
using System.Web;

namespace Boss.Service.Model.Entities
{
    public class Dashboard
    {
        public List<Margin> margins { set; get; }
        public List<Cash> cash { set; get; }
        public List<LiveStockDetails> stocks { set; get; }
    }
}
