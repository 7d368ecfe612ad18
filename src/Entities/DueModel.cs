/*
 * Holds one account row of nullable decimal amounts in named columns, alongside COMPANY_CODE and
 * ACCOUNTCODE strings.
 */
namespace Boss.Service.Model.Entities
{
    public class DueModel
    {
        public string COMPANY_CODE { get; set; }
        public string ACCOUNTCODE { get; set; }
        /// <summary>
        /// Every amount is decimal?, so a total built with + becomes null if any term is null.
        /// Using ?? 0 on each term keeps the sum numeric.
        /// </summary>
        public decimal? BALANCE { get; set; }
        public decimal? BSE_CASH { get; set; }
        public decimal? NSE_CASH { get; set; }
        public decimal? BSE_FNO { get; set; }
        public decimal? NSE_FNO { get; set; }
        public decimal? DUE_AMT { get; set; }
        public decimal? MCX { get; set; }
        public decimal? CDNSE { get; set; }
        public decimal? CDBSE { get; set; }
        public decimal? CDMCX { get; set; }
        public decimal? NSESPT { get; set; }
        public decimal? ICEX { get; set; }
        public decimal? MF_BSE { get; set; }
        public decimal? MF_NSE { get; set; }
        public decimal? TODATE_CLOSING { get; set; }
        public decimal? MARGIN { get; set; }
        public decimal? COLLATERAL { get; set; }
        /// <summary>
        /// BILL_T, BILL_T1 and BILL_T2 are three separate stored columns, and this class enforces
        /// no relation between them.
        /// </summary>
        public decimal? BILL_T { get; set; }
        public decimal? BILL_T1 { get; set; }
        public decimal? BILL_T2 { get; set; }
        /// <summary>
        /// DYNET, ACCOUNTCODE and BALANCE have the same names and types in DuesModel, so that
        /// smaller class can be filled from this one by name.
        /// </summary>
        public decimal? DYNET { get; set; }
    }

}
