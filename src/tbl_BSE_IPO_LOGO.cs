/*
 * Holds a logo entry linked to an IPO by both the nullable ipoid and symbol, with form file and
 * position strings and added and modified audit fields; nothing here keeps the two links
 * consistent.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_BSE_IPO_LOGO
    {
        public int IPOLogoId { get; set; }
        public Nullable<int> ipoid { get; set; }
        public string Logo { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<int> ModifiedById { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string FormFile { get; set; }
        public string FormPosition { get; set; }
        public string symbol { get; set; }
    }
}
