using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public Result UserLogin(string CLIENT, string PASSWORD)
        {
            throw new NotImplementedException();
        }

        public Result FetchClientProfile(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<BankAccounts> GetBankDetails(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<LedgerDetails> GetLedgerDetails(string company_code, string start_year, string from_date, string to_date, string ledger_list, string showmarginac)
        {
            throw new NotImplementedException();
        }

        public List<ExchangeNames> GetExchangeNames()
        {
            throw new NotImplementedException();
        }

        public List<DemateDetailsFinal> GetSecurityHoldingsReport(string CLIENT, string TODATE, string FINSTART)
        {
            throw new NotImplementedException();
        }

        public bool SaveHoldingRecords(string ISIN, string CLIENTCODE, string SCRIPNAME, string SCRIPCODE, string PURDATE, string PURPRICE, string PURQTY, string NARRATION)
        {
            throw new NotImplementedException();
        }

        public void GenerateReport()
        {
            throw new NotImplementedException();
        }

        public bool DeleteManualHolding(int HoldingId, int RECID)
        {
            throw new NotImplementedException();
        }

        public List<LivePortfolio> GetLivePortfolio(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<TradeDates> GetTradeDates(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<Trades> GetTrades(string CLIENT, string FDATE)
        {
            throw new NotImplementedException();
        }

        public List<CashBill> GetCashBill(string COMPANY_CODE, string MKT_TYPE, string SETTLEMENT_NO, string CLIENT, string REPORT_TYPE, string TRADE_DATE, string TYPE, string MARKET, string EXCHANGE)
        {
            throw new NotImplementedException();
        }

        public List<CashBillNew> GetCashBillNew(string SETTLEMENT_NO, string CLIENT, string COMPANY_CODE, string MKT_TYPE)
        {
            throw new NotImplementedException();
        }

        public List<TradeDates> GetPNLDates(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<PNL> GetPNL(string CLIENT, string FDATE)
        {
            throw new NotImplementedException();
        }

        public List<PNL> GetTaxPNLDerivatives(string CLIENT, string TODATE, string FDATE, int START_YEAR)
        {
            throw new NotImplementedException();
        }

        public List<PNL> GetTaxPNLCurrencies(string CLIENT, string TODATE, string FDATE, int START_YEAR)
        {
            throw new NotImplementedException();
        }

        public List<TaxPNLEq> GetTaxPNLEq(string CLIENT, string TODATE)
        {
            throw new NotImplementedException();
        }

        public Expenses GetPNLExpenses(string CLIENT, string FDATE)
        {
            throw new NotImplementedException();
        }

        public Dashboard GetDashboard(string CLIENT, string FINSTART)
        {
            throw new NotImplementedException();
        }

        public DuesModel GetDues(string CLIENT)
        {
            throw new NotImplementedException();
        }

        public List<Downloads> GetDownloads(string FDATE, string TODATE, string CLIENT, string TYPE)
        {
            throw new NotImplementedException();
        }

        public Stream GetFile(string recno)
        {
            throw new NotImplementedException();
        }

        public bool UploadAvatar(byte[] pFileBytes, string pFileName)
        {
            throw new NotImplementedException();
        }
    }
}
