/*
 * Holds the start and end years as ints and the start and end dates as non-nullable DateTime
 * values, which default to DateTime.MinValue when unset.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class FinancialYear
    {
        public int FINSTART { get; set; }
        public int FINEND { get; set; }
        public DateTime START_DATE { get; set; }
        public DateTime END_DATE { get; set; }

    }
}
