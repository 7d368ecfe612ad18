/*
 * Holds one IPO listing row: codes and names, open, close and listing dates, a price band with
 * issue and listing prices, type and industry, a manual flag, and who modified it and when.
 */
using System;

namespace Boss.Service.Model
{
    public partial class TBL_IPO
    {
        public int IPOId { get; set; }
        public Nullable<int> SRNO { get; set; }
        public string scripcode { get; set; }
        public string FINCODE { get; set; }
        public string S_NAME { get; set; }
        public Nullable<System.DateTime> OPENDATE { get; set; }
        public Nullable<System.DateTime> CLOSEDATE { get; set; }
        /// <summary>
        /// PriceBand is free text beside the numeric ISSUEPRICE1 and ISSUEPRICE2; the class does
        /// not derive one from the others, so both must be set to agree.
        /// </summary>
        public string PriceBand { get; set; }
        public Nullable<decimal> ISSUEPRICE1 { get; set; }
        public Nullable<decimal> ISSUEPRICE2 { get; set; }
        public Nullable<decimal> LISTPRICE { get; set; }
        public string NSEcode { get; set; }
        public Nullable<System.DateTime> LISTDATE { get; set; }
        public string COMPNAME { get; set; }
        public string TYPE { get; set; }
        public Nullable<byte> Manual { get; set; }
        public string DRHP { get; set; }
        public string IndustryM { get; set; }
        public string SCRIPID { get; set; }
        /// <summary>
        /// OPENTIME and CLOSETIME are DateTime? values apart from OPENDATE and CLOSEDATE; combining
        /// a date with a time is left to callers.
        /// </summary>
        public Nullable<System.DateTime> OPENTIME { get; set; }
        public Nullable<System.DateTime> CLOSETIME { get; set; }
        /// <summary>
        /// ModifiedBy is an int? id here, not a name string as in the order records.
        /// </summary>
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    }
}
