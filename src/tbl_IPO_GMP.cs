/*
 * Holds GMP figures for one IPO, linked by the nullable IPOId. It stores a name, a price, a
 * listing gain, kostak and sauda values, an IsActive flag and creation audit fields.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_GMP
    {
        public int IPOGMPId { get; set; }
        public Nullable<int> IPOId { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> IPOGMP { get; set; }
        public Nullable<decimal> IPOPrice { get; set; }
        /// <summary>
        /// ListingGain is stored, not derived from IPOGMP and IPOPrice; whatever value is set is
        /// read back unchanged.
        /// </summary>
        public Nullable<decimal> ListingGain { get; set; }
        public Nullable<int> IsActive { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public Nullable<decimal> IPOKostak { get; set; }
        public Nullable<decimal> IPOSauda { get; set; }
    }
}
