/*
 * Holds one ledger line together with its account header fields, so header values such as CONAME,
 * ADDR and OPENINGBALANCE repeat on every row. Debit and credit amounts are nullable decimals.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class LedgerDetails
    {
        public string COCD { get; set; }
        public string CONAME { get; set; }
        public string KINDOFACCOUNT { get; set; }
        public string ACCOUNTCODE { get; set; }
        public string ACCOUNTNAME { get; set; }
        public string TELNO { get; set; }
        public string FAX { get; set; }
        public string ADDR { get; set; }
        /// <summary>
        /// OPENINGBALANCE is text while DR_AMT and CR_AMT are decimal?. A running balance needs it
        /// parsed and each amount taken with ?? 0, since null plus a number is null.
        /// </summary>
        public string OPENINGBALANCE { get; set; }
        public decimal? DR_AMT { get; set; }
        public decimal? CR_AMT { get; set; }
        /// <summary>
        /// VOUCHERDATE is nullable, so an ascending LINQ OrderBy on it puts rows with null dates
        /// first.
        /// </summary>
        public DateTime? VOUCHERDATE { get; set; }
        public string SETTLEMENT_NO { get; set; }
        public string CTRCODE { get; set; }
        public string CTRNAME { get; set; }
        public string TRANS_TYPE { get; set; }
        public string VOUCHERNO { get; set; }
        public string NARRATION { get; set; }
        public string BILLNO { get; set; }
        /// <summary>
        /// CHQNO and BOOKTYPECODE are decimal? rather than strings, so any leading zeros are lost.
        /// </summary>
        public decimal? CHQNO { get; set; }
        public DateTime? EXPECTED_DATE { get; set; }
        public string TRADING_COCD { get; set; }
        public string PANNO { get; set; }
        public string EMAIL { get; set; }
        public string MANUALVNO { get; set; }
        public decimal? BOOKTYPECODE { get; set; }
        public DateTime? BILL_DATE { get; set; }
        public string MKT_TYPE { get; set; }
        public string GROUPCODE { get; set; }
        public string BRSFLAG { get; set; }
        public DateTime? SETL_PAYINDATE { get; set; }
        public string LAST2SETL { get; set; }
        /// <summary>
        /// ACCOUNTCODE1 and TRANS_TYPE1 are columns separate from ACCOUNTCODE and TRANS_TYPE, and
        /// nothing here keeps them equal.
        /// </summary>
        public string ACCOUNTCODE1 { get; set; }
        public string GATEWAYID { get; set; }
        public DateTime? PUNCH_TIME { get; set; }
        public string TRANS_TYPE1 { get; set; }

    }
}
