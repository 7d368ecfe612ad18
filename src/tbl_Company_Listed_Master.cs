/*
 * Holds one listed company's codes, names and identifier, with activity and tag flags, a timestamp
 * and who added it.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_Company_Listed_Master
    {
        public int CompanyId { get; set; }
        public string FinCode { get; set; }
        public string ScriptCode { get; set; }
        public string Symbol { get; set; }
        public string CompanyName { get; set; }
        public string SName { get; set; }
        public string ISIN { get; set; }
        public Nullable<byte> IsActive { get; set; }
        /// <summary>
        /// IsTag is a non-nullable byte and reads 0 until set, while IsActive can also be null.
        /// </summary>
        public byte IsTag { get; set; }
        public Nullable<System.DateTime> datetime { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
    }
}
