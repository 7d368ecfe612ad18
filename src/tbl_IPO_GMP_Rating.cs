/*
 * Holds a text rating for an IPO, linked by the nullable IPOId, with an IsActive flag and creation
 * audit fields.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_GMP_Rating
    {
        public int GMPRatingId { get; set; }
        public Nullable<int> IPOId { get; set; }
        public string Rating { get; set; }
        public Nullable<int> IsActive { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
    }
}
