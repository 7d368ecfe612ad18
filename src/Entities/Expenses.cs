/*
 * Holds one client expense row: turnover, brokerage and many charge columns as nullable decimals,
 * with client, branch and state strings.
 */
namespace Boss.Service.Model.Entities
{
    public class Expenses
    {
        public int A1 { get; set; }
        public string Client_Id { get; set; }
        public string Client_Id_Name { get; set; }
        /// <summary>
        /// The amounts are decimal?, so a null column carried through + makes a computed total
        /// null. TOT_EXPENSES and its variants are stored values, not computed from the other
        /// columns in this class.
        /// </summary>
        public decimal? TurnOver { get; set; }
        public decimal? Brokerage { get; set; }
        public decimal? STT { get; set; }
        public decimal? STD { get; set; }
        public decimal? TOC { get; set; }
        public decimal? CONMIN { get; set; }
        public decimal? DELMIN { get; set; }
        public decimal? SEBICHG { get; set; }
        public decimal? AUCCHG { get; set; }
        public decimal? OTH1 { get; set; }
        public decimal? STAX { get; set; }
        public decimal? OTH { get; set; }
        public decimal? TOT_EXPENSES { get; set; }
        public decimal? NonBill { get; set; }
        public decimal? TRD_FUT_TO { get; set; }
        public decimal? DEL_OPT_TO { get; set; }
        /// <summary>
        /// EX_AS__TO contains a double underscore, so any name-based mapping must use that exact
        /// spelling.
        /// </summary>
        public decimal? EX_AS__TO { get; set; }
        public decimal? Exercise { get; set; }
        public decimal? ASSIGNS { get; set; }
        public decimal? EXPIRY_TO { get; set; }
        public decimal? TRD_FUT_BRK { get; set; }
        public decimal? DEL_OPT_BRK { get; set; }
        public decimal? BillAmount { get; set; }
        public decimal? NetTurnover { get; set; }
        /// <summary>
        /// BRANCH_CODE_MAIL and CLIENT_CODE_MAIL are strings separate from Branch_Code and
        /// Client_Id, and nothing here derives one from the other.
        /// </summary>
        public string BRANCH_CODE_MAIL { get; set; }
        public decimal? BSECLCHGS { get; set; }
        public decimal? DEF4BSE { get; set; }
        public decimal? DEF4NSE { get; set; }
        public decimal? DMT { get; set; }
        public decimal? EDELCLC { get; set; }
        public decimal? ROUNDING { get; set; }
        public decimal? SEBITOC { get; set; }
        public string CLIENT_CODE_MAIL { get; set; }
        public string Branch_Code { get; set; }
        public string STATE { get; set; }
        /// <summary>
        /// TOT_EXPENSES1 and TOT_EXPENSES2 sit beside TOT_EXPENSES as separate stored values, and
        /// this class does not relate them.
        /// </summary>
        public decimal? TOT_EXPENSES1 { get; set; }
        public decimal? TOT_EXPENSES2 { get; set; }
        public decimal? BRK_PER_WITH_TO { get; set; }
        public decimal? OPTIONLOT { get; set; }
        public decimal? FUTURELOT { get; set; }
        /// <summary>
        /// TODATE is a string, not a DateTime, so date comparisons need it parsed first.
        /// </summary>
        public string TODATE { get; set; }

    }
}
