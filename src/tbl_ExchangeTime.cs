/*
 * Holds an exchange open date, an optional close date and a message.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_ExchangeTime
    {
        public int EID { get; set; }
        /// <summary>
        /// OPENDATE is not nullable, so an unset record reads DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime OPENDATE { get; set; }
        public Nullable<System.DateTime> CLOSEDATE { get; set; }
        public string MESSAGE { get; set; }
    }
}
