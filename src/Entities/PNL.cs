/*
 * One flat row of a profit and loss report for a client and scrip. It carries buy, sale, net and
 * closing quantities, rates and amounts alongside client, branch and family group contact fields
 * and from and to date fields. It has no behaviour of its own.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class PNL
    {
        public string START_YEAR { get; set; }
        public string TODATE { get; set; }
        public string MARKET { get; set; }
        public string EXCHANGE { get; set; }
        public string COMPANY_CODE { get; set; }
        public string CLIENT_ID { get; set; }
        public string CLIENT_NAME { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public string scrip_name { get; set; }
        /// <summary>
        /// Quantities, rates and amounts are nullable decimals, so a missing value stays null
        /// rather than becoming zero.
        /// </summary>
        public decimal? TRADING_QUANTITY { get; set; }
        public decimal? TRADING_AMOUNT { get; set; }
        public decimal? BUY_QUANTITY { get; set; }
        public decimal? BUY_RATE { get; set; }
        public decimal? BUY_AMOUNT { get; set; }
        public decimal? SALE_QUANTITY { get; set; }
        public decimal? SALE_RATE { get; set; }
        public decimal? SALE_AMOUNT { get; set; }
        public decimal? NET_QUANTITY { get; set; }
        public decimal? NET_RATE { get; set; }
        public decimal? NET_AMOUNT { get; set; }
        public int? SR { get; set; }
        public decimal? CLOSING_PRICE { get; set; }
        public decimal? CLOSING_AMT { get; set; }
        public decimal? NOT_PROFIT { get; set; }
        /// <summary>
        /// Unlike the amounts, this and CLIENTRISKVALUE are plain ints, so they read as 0 when
        /// never set.
        /// </summary>
        public int COMPANY_LEGER_BALANCE { get; set; }
        public string CLIENT_ID_FAX { get; set; }
        public string CLIENT_ID_MAIL { get; set; }
        public string BRANCH_CODE_FAX { get; set; }
        public string BRANCH_CODE_MAIL { get; set; }
        public string BRANCH_CODE { get; set; }
        public string BRANCH_NAME { get; set; }
        public string FAMILY_GROUP { get; set; }
        public string FAMILY_GROUP_NAME { get; set; }
        public string FAMILY_GROUP_MAIL { get; set; }
        public string FAMILY_GROUP_FAX { get; set; }
        public int CLIENTRISKVALUE { get; set; }
        public string FULL_SCRIP_SYMBOL { get; set; }
        /// <summary>
        /// Kept as a string, even though the ledger balance field above is numeric.
        /// </summary>
        public string BALANCEVALUE { get; set; }
        /// <summary>
        /// FROM_DATE and TO_DATE are strings, while EXPIRY_DATE further down is a nullable
        /// DateTime.
        /// </summary>
        public string FROM_DATE { get; set; }
        public string TO_DATE { get; set; }
        public string COMPCODE { get; set; }
        public string ORG_SCRIP_SYMBOL { get; set; }
        public DateTime? EXPIRY_DATE { get; set; }
        public string ORG_CLIENT_ID { get; set; }
    }
}
