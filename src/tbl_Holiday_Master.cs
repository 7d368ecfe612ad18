/*
 * Holds a holiday entry with its name, importance and tags, flags for whom it applies to and for
 * trading days with a trading range, and added and modified audit data.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_Holiday_Master
    {
        public int HolidayId { get; set; }
        public string HolidayName { get; set; }
        /// <summary>
        /// HolidayDate, TradingFrom and TradingTo are decimals rather than DateTime, so any date or
        /// time arithmetic needs the caller to convert them first.
        /// </summary>
        public Nullable<decimal> HolidayDate { get; set; }
        public Nullable<byte> Important { get; set; }
        public string Tags { get; set; }
        public Nullable<byte> IsActive { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<int> ModifiedById { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string AddedLog { get; set; }
        public string ModifiedLog { get; set; }
        /// <summary>
        /// These applicability flags are int? while Important and IsActive are byte?, so moving a
        /// value from one kind to the other needs an explicit cast from int.
        /// </summary>
        public Nullable<int> IsEmployee { get; set; }
        public Nullable<int> IsCustomer { get; set; }
        public Nullable<int> IsTradingDays { get; set; }
        public Nullable<decimal> TradingFrom { get; set; }
        public Nullable<decimal> TradingTo { get; set; }
    }
}
