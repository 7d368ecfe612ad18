/*
 * Defines plain record shapes for account details with contact and two address sets, per-scrip
 * turnover and ledger bill rows, bill-level charge totals, client groups and single trades. Nearly
 * every value, including quantities, prices, amounts and several dates, is held as a string, so
 * callers must parse before doing arithmetic or comparing. Only ORIONLedgerBillold,
 * OLDORIONLedgerBill and ORIONTrades type some dates as DateTime?, which stay null when no value
 * is set. The types share no base class or interface, so moving data between similar shapes is
 * done property by property.
 */
using System;


namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// One account's identity, grouping, contact and address details, all as strings; OpenDate,
    /// DateOfBirth and AnnualIncomeDate are text too, so their format is whatever the source
    /// supplied and comparing them needs parsing first.
    /// </summary>
    public class ORIONAccountMaster
    {
        public string FirmID { get; set; }
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string BOID { get; set; }
        public string FinGroupCode { get; set; }
        public string MainGroup { get; set; }
        public string SubGroup { get; set; }
        public string SubGroup1 { get; set; }
        public string OpenDate { get; set; }
        public string DateOfBirth { get; set; }
        public string TaxState { get; set; }
        public string Branch { get; set; }
        public string SubBranch { get; set; }
        public string FamilyID { get; set; }
        public string RmtlID { get; set; }
        public string GSTRegistrationNo { get; set; }
        public string PANNo { get; set; }
        /// <summary>
        /// Address1 through the CountryCode/CountryName pair form the first address set; the
        /// Permanent-prefixed members further down repeat the same layout as a second, independent
        /// set.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string PINCode { get; set; }
        public string StateCode { get; set; }
        public string StateName { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string AddressProof { get; set; }
        /// <summary>
        /// Mobile numbers are kept as ISD and number, and phones as ISD, STD and number; nothing
        /// here joins the parts, so any full number must be assembled by the caller.
        /// </summary>
        public string MobileISD { get; set; }
        public string MobileNo { get; set; }
        public string PhoneIsd { get; set; }
        public string PhoneStd { get; set; }
        public string PhoneNo { get; set; }
        public string EmailId { get; set; }
        public string AccountType { get; set; }
        public string Protected { get; set; }
        /// <summary>
        /// MobileRelation/EmailRelation here and MobileNoRelation/EmailIDRelation below are four
        /// distinct properties; filling one pair leaves the other pair null.
        /// </summary>
        public string MobileRelation { get; set; }
        public string EmailRelation { get; set; }
        public string CKYCReferenceNo { get; set; }
        public string ClientStatus { get; set; }
        public string AnnualIncome { get; set; }
        public string AnnualIncomeDate { get; set; }
        public string MobileNoRelation { get; set; }
        public string EmailIDRelation { get; set; }
        public string AadharSeeded { get; set; }
        public string PermanentAddress1 { get; set; }
        public string PermanentAddress2 { get; set; }
        public string PermanentAddress3 { get; set; }
        public string PermanentCity { get; set; }
        public string PermanentDistrict { get; set; }
        /// <summary>
        /// Spelled PermanentPINCod, unlike PINCode above; mapping by property name binds only this
        /// exact spelling.
        /// </summary>
        public string PermanentPINCod { get; set; }
        public string PermanentStateCode { get; set; }
        public string PermanentStateName { get; set; }
        public string PermanentCountryCode { get; set; }
        public string PermanentCountryName { get; set; }
        public string PermanentAddressProof { get; set; }
    }

    /// <summary>
    /// A four-field subset of the account data with upper-case names such as ACCOUNTID and PANNO,
    /// so they differ in case from ORIONAccountMaster's AccountID and PANNo and a case-sensitive
    /// name mapping will not carry values between the two types.
    /// </summary>
    public class ORIONAccountMasterForIPO
    {
        public string ACCOUNTID { get; set; }
        public string ACCOUNTNAME { get; set; }
        public string BOID { get; set; }
        public string PANNO { get; set; }
    }

    /// <summary>
    /// A per-scrip row with opening, buy, sell and net quantities, prices and values, EXPENSE and
    /// the IGST, SGST, CGST and UGST columns, all strings; TRADEDATE is a string here, unlike the
    /// DateTime? dates in ORIONTrades.
    /// </summary>
    public class ORIONTurnOver
    {
        public string FIRM_ID { get; set; }
        public string ISIN { get; set; }
        public string ACCOUNTID { get; set; }
        public string COCD { get; set; }
        public string COCDTYPE { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        /// <summary>
        /// INSTRUMENT is the only member ORIONLedgerBill lacks; the remaining members match it name
        /// for name and in the same order.
        /// </summary>
        public string INSTRUMENT { get; set; }
        public string SETT_TYPE { get; set; }
        public string SETT_NO { get; set; }
        public string COMPANYCODE { get; set; }
        public string SCRIP_NAME { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public string TRADEDATE { get; set; }
        public string TRADETYPE { get; set; }
        public string BILLTYPE { get; set; }
        public string BOSCRIP { get; set; }
        /// <summary>
        /// Numeric columns arrive as text, so a blank or non-numeric value only surfaces when the
        /// caller parses it; nothing here checks that BUYVALUE agrees with BUYQTY and BUYPRICE.
        /// </summary>
        public string OPENQTY { get; set; }
        public string PRVCLOSE { get; set; }
        public string OPENVALUE { get; set; }
        public string BUYQTY { get; set; }
        public string BUYPRICE { get; set; }
        public string BUYVALUE { get; set; }
        public string SELLQTY { get; set; }
        public string SELLPRICE { get; set; }
        public string SELLVALUE { get; set; }
        public string NETQTY { get; set; }
        public string EXPENSE { get; set; }
        public string IGST { get; set; }
        public string SGST { get; set; }
        public string CGST { get; set; }
        public string UGST { get; set; }
        public string EXCH_FLAG { get; set; }
        public string TRD_EXID { get; set; }
        public string EXCHANGECODE { get; set; }
        public string SEC_NAME { get; set; }
        public string PRODUCT_ID { get; set; }
        public string CUST_FLAG { get; set; }
      
    }
    /// <summary>
    /// Same members as ORIONTurnOver without INSTRUMENT; being a separate type with no shared base,
    /// an ORIONTurnOver cannot be passed where this type is expected.
    /// </summary>
    public class ORIONLedgerBill
    {
        public string FIRM_ID { get; set; }
        public string ISIN { get; set; }
        public string ACCOUNTID { get; set; }
        public string COCD { get; set; }
        public string COCDTYPE { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        public string SETT_TYPE { get; set; }
        public string SETT_NO { get; set; }
        public string COMPANYCODE { get; set; }
        public string SCRIP_NAME { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public string TRADEDATE { get; set; }
        public string TRADETYPE { get; set; }
        public string BILLTYPE { get; set; }
        public string BOSCRIP { get; set; }
        public string OPENQTY { get; set; }
        public string PRVCLOSE { get; set; }
        public string OPENVALUE { get; set; }
        public string BUYQTY { get; set; }
        public string BUYPRICE { get; set; }
        public string BUYVALUE { get; set; }
        public string SELLQTY { get; set; }
        public string SELLPRICE { get; set; }
        public string SELLVALUE { get; set; }
        public string NETQTY { get; set; }
        public string EXPENSE { get; set; }
        public string IGST { get; set; }
        public string SGST { get; set; }
        public string CGST { get; set; }
        public string UGST { get; set; }
        public string EXCH_FLAG { get; set; }
        public string TRD_EXID { get; set; }
        public string EXCHANGECODE { get; set; }
        public string SEC_NAME { get; set; }
        public string PRODUCT_ID { get; set; }
        public string CUST_FLAG { get; set; }

    }
    /// <summary>
    /// Differs from ORIONLedgerBill: it adds SECURITY_NAME, SCRIPT_NAME, RECTYPE, FINDATE and
    /// TRD_CUST_TYPE, lacks OPENQTY, PRVCLOSE, OPENVALUE, SCRIP_NAME and SCRIP_SYMBOL, and types
    /// TRADEDATE as DateTime?.
    /// </summary>
    public class ORIONLedgerBillold
    {
        public string FIRM_ID { get; set; }
        public string ISIN { get; set; }
        public string COCD { get; set; }
        public string COCDTYPE { get; set; }
        public string COMPANYCODE { get; set; }
        public string SECURITY_NAME { get; set; }
        public string SCRIPT_NAME { get; set; }
        public string ACCOUNTID { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        public string SETT_TYPE { get; set; }
        public string SETT_NO { get; set; }
        public string RECTYPE { get; set; }
        /// <summary>
        /// TRADEDATE and FINDATE are nullable, so a missing date stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? TRADEDATE { get; set; }
        public DateTime? FINDATE { get; set; }
        public string BILLTYPE { get; set; }
        public string TRADETYPE { get; set; }
        public string BOSCRIP { get; set; }
        public string BUYQTY { get; set; }
        public string BUYPRICE { get; set; }
        public string BUYVALUE { get; set; }
        public string SELLQTY { get; set; }
        public string SELLPRICE { get; set; }
        public string SELLVALUE { get; set; }
        public string NETQTY { get; set; }
        public string EXPENSE { get; set; }
        public string IGST { get; set; }
        public string SGST { get; set; }
        public string CGST { get; set; }
        public string UGST { get; set; }
        public string EXCH_FLAG { get; set; }
        public string TRD_EXID { get; set; }
        public string EXCHANGECODE { get; set; }
        public string SEC_NAME { get; set; }
        public string PRODUCT_ID { get; set; }
        public string CUST_FLAG { get; set; }
        public string TRD_CUST_TYPE { get; set; }
    }
    /// <summary>
    /// One bill per row with no ISIN or scrip columns: gross figures, each charge, rounding and GST
    /// sit in separate string columns, with TRADEDATE and BILL_DATE as DateTime?.
    /// </summary>
    public class OLDORIONLedgerBill
    {
        public string FIRM_ID { get; set; }
        public string ACCOUNTID { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        public string SETT_TYPE { get; set; }
        public string SETT_NO { get; set; }
        public DateTime? TRADEDATE { get; set; }
        public DateTime? BILL_DATE { get; set; }
        public string PRODUCT_ID { get; set; }
        public string BILL_NO { get; set; }
        /// <summary>
        /// FUTURE_GROSS, OPTION_GROSS and GROSS are independent strings; nothing here derives or
        /// checks GROSS from the other two.
        /// </summary>
        public string FUTURE_GROSS { get; set; }
        public string OPTION_GROSS { get; set; }
        public string GROSS { get; set; }
        public string BROKERAGE { get; set; }
        public string CLG_CHARGE { get; set; }
        public string EXCH_CHARGE { get; set; }
        public string SEBI_CHARGE { get; set; }
        public string TRX_CHARGE { get; set; }
        public string STT_CHARGE { get; set; }
        public string STAMP_CHARGE { get; set; }
        /// <summary>
        /// MIN_BROK, ROUND_OFF and the four OTH_CHRG columns are separate amounts kept as text, so
        /// totalling a bill means parsing each one.
        /// </summary>
        public string MIN_BROK { get; set; }
        public string ROUND_OFF { get; set; }
        public string OTH_CHRG1 { get; set; }
        public string OTH_CHRG2 { get; set; }
        public string OTH_CHRG3 { get; set; }
        public string OTH_CHRG4 { get; set; }
        public string DEM_CHRG { get; set; }
        public string GST { get; set; }
        public string INTRO_BROK { get; set; }
        public string BROKER_BROK { get; set; }        
        public string TRADE_FLAG { get; set; }
    }
    /// <summary>
    /// A CODE and NAME pair, both strings, with no other data.
    /// </summary>
    public class ORIONClientGroup
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
    }
    /// <summary>
    /// One trade per instance: dates are DateTime? while TRADETIME and ORDERTIME are strings, so a
    /// full trade or order timestamp needs the time text parsed and combined with its date.
    /// </summary>
    public class ORIONTrades
    {
        public string FIRM_ID { get; set; }
        public string EX_ID { get; set; }
        public string SEG_ID { get; set; }
        public string SYMBOL { get; set; }
        public string TRD_SLNO { get; set; }
        public string TRADENO { get; set; }
        public DateTime? TRADEDATE { get; set; }
        public string TRADETIME { get; set; }
        /// <summary>
        /// EXPIRYDATE, STRIKEPRICE and OPTIONTYPE sit beside INSTRUMENT and stay null when the
        /// source sets nothing.
        /// </summary>
        public DateTime? EXPIRYDATE { get; set; }
        public string STRIKEPRICE { get; set; }
        public string OPTIONTYPE { get; set; }
        public string INSTRUMENT { get; set; }
        public string ACCOUNTID { get; set; }
        public string SERIES { get; set; }
        public DateTime? ORDER_DATE { get; set; }
        public string ORDERTIME { get; set; }
        public string ORDERNO { get; set; }
        /// <summary>
        /// QTY, TRADEPRICE and MKTLOT are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string QTY { get; set; }
        public string TRADEPRICE { get; set; }
        public string MKTLOT { get; set; }
        public string MKTTYPE { get; set; }
        public string EXCHANGECODE { get; set; }
        /// <summary>
        /// BUYSELLIND and BUYSELL are two separate properties; setting one does not fill the other.
        /// </summary>
        public string BUYSELLIND { get; set; }
        public string BUYSELL { get; set; }
        public string CTCLID { get; set; }
    }
}
