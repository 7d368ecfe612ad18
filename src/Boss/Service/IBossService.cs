/*
 * Declares the WCF web contract of one service. Every operation is bound by WebInvoke to a fixed
 * route, an HTTP verb and JSON in and out, and every one uses Wrapped body style. Wrapped means a
 * POST body is one JSON object whose member names are the C# parameter names, matched by exact
 * spelling and case. Each result returns inside an object keyed by the operation name plus
 * "Result", and void operations send no body. GET operations carry no request body, so apart from
 * GetFile, which reads recno from the path, they take no input. The interface holds no state and
 * fixes no order of calls.
 */
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Boss.Service
{
    /// <summary>
    /// Marks the interface as a WCF contract. Only members that also carry OperationContract become
    /// reachable routes; the WebInvoke attribute then decides the verb and the route for each one.
    /// </summary>
    [ServiceContract]
    public interface IBossService
    {
        /// <summary>
        /// Renaming a parameter such as company_code or showmarginac changes the JSON key that
        /// callers must send. All six values arrive as strings, dates included, so the contract
        /// fixes no date format, and ledger_list is one string rather than a JSON array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetLedgerDetails", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<LedgerDetails> GetLedgerDetails(
            string company_code, string start_year, string from_date, string to_date, string ledger_list, string showmarginac);

        /// <summary>
        /// A GET with no input. The list is returned as {"GetExchangeNamesResult": [...]}, and an
        /// empty list comes back as an empty array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetExchangeNames", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ExchangeNames> GetExchangeNames();

        /// <summary>
        /// These keys are upper case (CLIENT, TODATE, FINSTART), unlike the lower-case keys of
        /// GetLedgerDetails. Because key matching is exact, a client must copy each spelling as
        /// declared.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetSecurityHoldingsReport", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<DemateDetailsFinal> GetSecurityHoldingsReport(
            string CLIENT, string TODATE, string FINSTART);

        /// <summary>
        /// Both values travel in the POST body, not in the URL. The outcome is a single Result
        /// object, the same type that FetchClientProfile returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/UserLogin", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Result UserLogin(string CLIENT, string PASSWORD);

        /// <summary>
        /// The body is {"CLIENT": "..."}. If the key is omitted, CLIENT binds to null and the
        /// contract does not reject the request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetLivePortfolio", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<LivePortfolio> GetLivePortfolio(string CLIENT);

        /// <summary>
        /// Same one-key body as GetLivePortfolio. TradeDates is also the element type of
        /// GetPNLDates, so one client model serves both routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTradeDates", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<TradeDates> GetTradeDates(string CLIENT);

        /// <summary>
        /// Takes CLIENT and a single date string, FDATE. The contract has no second date parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTrades", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Trades> GetTrades(string CLIENT, string FDATE);

        /// <summary>
        /// Four string keys. TYPE is free text, so the contract does not limit its allowed values.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetDownloads", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Downloads> GetDownloads(
            string FDATE, string TODATE, string CLIENT, string TYPE);

        /// <summary>
        /// The only route with a template variable: a GET to /GetFile/abc binds recno to the string
        /// "abc" from that path segment. The return type is Stream, so the response body is the raw
        /// bytes the implementation writes, not a JSON wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetFile/{recno}", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFile(string recno);

        /// <summary>
        /// Nine string keys. Any key that is omitted binds to null rather than failing, so
        /// TRADE_DATE and the rest are optional at this layer.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCashBill", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<CashBill> GetCashBill(
            string COMPANY_CODE, string MKT_TYPE, string SETTLEMENT_NO, string CLIENT, string REPORT_TYPE, string TRADE_DATE, string TYPE, string MARKET, string EXCHANGE);

        /// <summary>
        /// Uses four of GetCashBill's keys (SETTLEMENT_NO, CLIENT, COMPANY_CODE, MKT_TYPE) and none
        /// of its other five. It returns CashBillNew rows instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCashBillNew", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<CashBillNew> GetCashBillNew(
            string SETTLEMENT_NO, string CLIENT, string COMPANY_CODE, string MKT_TYPE);

        /// <summary>
        /// Takes CLIENT and a single TODATE string, with no start date in the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTaxPNLEq", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<TaxPNLEq> GetTaxPNLEq(string CLIENT, string TODATE);

        /// <summary>
        /// Returns the same TradeDates element type as GetTradeDates, with the same one-key CLIENT
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetPNLDates", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<TradeDates> GetPNLDates(string CLIENT);

        /// <summary>
        /// Same request shape as GetTrades (CLIENT, FDATE), but the rows are PNL items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetPNL", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<PNL> GetPNL(string CLIENT, string FDATE);

        /// <summary>
        /// Same keys as GetPNL, but the result is one Expenses object, wrapped under
        /// GetPNLExpensesResult, rather than a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetPNLExpenses", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Expenses GetPNLExpenses(string CLIENT, string FDATE);

        /// <summary>
        /// START_YEAR is an int, unlike the string start_year and FINSTART on other routes. If the
        /// key is omitted it binds to 0, not null.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTaxPNLDerivatives", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<PNL> GetTaxPNLDerivatives(string CLIENT, string TODATE, string FDATE, int START_YEAR);

        /// <summary>
        /// Same four keys, the same int START_YEAR and the same PNL element type as
        /// GetTaxPNLDerivatives.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTaxPNLCurrencies", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<PNL> GetTaxPNLCurrencies(string CLIENT, string TODATE, string FDATE, int START_YEAR);

        /// <summary>
        /// amount is decimal?, so a JSON null or a missing key gives null instead of 0. attachment
        /// is a string, so any file content must reach the service as text. The bool result is the
        /// only outcome the caller sees.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/AddOfflineFunds", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool AddOfflineFunds(string CLIENT,
        string tdate,
        string acno,
        string bankname,
        string chequeno,
        string refno,
        decimal? amount,
        string attachment,
        string paymentmode);

        /// <summary>
        /// Takes only CLIENT and returns BankAccounts rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBankDetails", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BankAccounts> GetBankDetails(string CLIENT);

        /// <summary>
        /// Takes only CLIENT and returns OfflineFunds rows, in the same body shape as
        /// GetBankDetails.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetOfflineFunds", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<OfflineFunds> GetOfflineFunds(string CLIENT);

        /// <summary>
        /// Returns one Dashboard object for CLIENT and a FINSTART string, not a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetDashboard", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Dashboard GetDashboard(string CLIENT, string FINSTART);

        /// <summary>
        /// Returns a single DuesModel object for the CLIENT key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetDues", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DuesModel GetDues(string CLIENT);

        /// <summary>
        /// Both amounts are non-nullable decimals, so a missing key binds to 0 rather than null.
        /// Both the withdrawable amount and the requested amount come from the caller in the same
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/AddWithdrawRequest", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool AddWithdrawRequest(string CLIENT, string withdrawType, decimal WithdrawableAmount, decimal requestedAmount);

        /// <summary>
        /// Returns tbl_Withdraw_Request objects directly, with no separate view model, so changing
        /// that type changes this response shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetWithdrawalRequests", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<tbl_Withdraw_Request> GetWithdrawalRequests(string CLIENT);

        /// <summary>
        /// Uses the key CLIENTCODE rather than CLIENT. The result is one CurrentIPOsResponse
        /// object, not a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCurrentIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CurrentIPOsResponse GetCurrentIPOs(string CLIENTCODE);

        /// <summary>
        /// A GET with no input that returns IPO items. Compare GetPastIPO below, which takes a
        /// client key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetPastIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<IPO> GetPastIPOs();

        /// <summary>
        /// Differs from GetPastIPOs by the final letter of its route and by taking CLIENTCODE in a
        /// POST body, yet returns the same IPO element type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetPastIPO", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<IPO> GetPastIPO(string CLIENTCODE);

        /// <summary>
        /// A GET with no input that returns the same IPO element type as the past-IPO routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetFutureIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<IPO> GetFutureIPOs();

        /// <summary>
        /// bids is sent as a JSON array of IPOBid objects. modify, POLICYHOLDER and EMP are bools
        /// that become false when omitted, while IPOORDER_ID and ORDERNO stay strings. The bare
        /// bool result is the only signal of success.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveIPOOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveIPOOrder(string APPLICANTNAME, string PANNO, string LISTING, string SCRIPID, string FINCODE, string COMPANYNAME,
        string CLIENTCODE, string DPID, string CATEGORY, string BIDTYPE, string UPI, List<IPOBid> bids, bool modify, string IPOORDER_ID, string ORDERNO, bool POLICYHOLDER, bool EMP);

        /// <summary>
        /// The keys here are lower case, virtual_address and clientcode, unlike the CLIENTCODE used
        /// on the other IPO routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/UPIValidate", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        VPAResponse UPIValidate(string virtual_address, string clientcode);

        /// <summary>
        /// A POST that takes SCRIPID and APPLICATIONNO but returns void, so the caller gets no JSON
        /// back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/FetchOrderStatus", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchOrderStatus(string SCRIPID, string APPLICATIONNO);

        /// <summary>
        /// Takes nothing and returns nothing, so a caller can see the outcome only through the HTTP
        /// status.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/ProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void ProcessOrderQueue();

        /// <summary>
        /// A GET with no input that returns BSEIPOs items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetOpenIssues", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BSEIPOs> GetOpenIssues();

        /// <summary>
        /// Uses a third spelling of the client key, CLIENTID, which differs from both CLIENT and
        /// CLIENTCODE.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetIPOBidHistory", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ClientBidResponse> GetIPOBidHistory(string CLIENTID);

        /// <summary>
        /// Same as GetIPOBidHistory plus an int TotalRecord, which binds to 0 when the key is
        /// omitted.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetIPOBidHistoryBrain", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ClientBidResponse> GetIPOBidHistoryBrain(string CLIENTID, int TotalRecord);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchExchangeOpenClose", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchExchangeOpenClose();

        /// <summary>
        /// A GET with no input and no response body, in the same shape as FetchExchangeOpenClose.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchIssueOpenClose", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchIssueOpenClose();

        /// <summary>
        /// A POST keyed by FINCODE that returns one IPONewsResponse object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/FetchIPODetails", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        IPONewsResponse FetchIPODetails(string FINCODE);

        /// <summary>
        /// All eight values are strings, including PURPRICE, PURQTY and PURDATE, so the contract
        /// itself checks no number or date.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveHoldingRecords", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveHoldingRecords(string ISIN, string CLIENTCODE, string SCRIPNAME, string SCRIPCODE,
                               string PURDATE, string PURPRICE, string PURQTY, string NARRATION);

        /// <summary>
        /// Two int keys. If either is omitted it binds to 0, which the contract does not reject.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/DeleteManualHolding", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool DeleteManualHolding(int HoldingId, int RECID);

        /// <summary>
        /// Returns the same Result type as UserLogin, keyed by the CLIENT value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/FetchClientProfile", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Result FetchClientProfile(string CLIENT);

        /// <summary>
        /// The JSON serializer writes byte[] as an array of numbers, one per byte, so the body is
        /// several times the file's size. The keys keep their p prefix, pFileBytes and pFileName,
        /// and no client key is sent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/UploadAvatar", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool UploadAvatar(byte[] pFileBytes, string pFileName);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GenerateReport", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void GenerateReport();

        /// <summary>
        /// Same shape as GetOpenIssues, a GET with no input, but it returns NSEIPOs items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetOpenIssuesNSE", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<NSEIPOs> GetOpenIssuesNSE();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/NSEProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void NSEProcessOrderQueue();

        /// <summary>
        /// Despite the Fetch prefix, it takes nothing and returns no body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchNSEOrderStatus", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchNSEOrderStatus();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchTenderMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchTenderMaster();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchNCBMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchNCBMaster();

        /// <summary>
        /// Returns one NCBResponse object for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetNCBMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        NCBResponse GetNCBMaster(string CLIENTCODE);

        /// <summary>
        /// CUT_OFF_LAG is an int, while CUT_OFF_PRICE, PRICE, INVESTMENTVALUE and AMOUNTPAYABLE are
        /// strings. modify is a bool that becomes false when omitted.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveNCBOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveNCBOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string INVESTMENTVALUE, string CUT_OFF_PRICE, string SERIES,
                      string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string NCBORDER_ID, string ORDERNO);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/NCBProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void NCBProcessOrderQueue();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchNCBOrderStatus", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchNCBOrderStatus();

        /// <summary>
        /// Returns one TENDERResponse object for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetTenderMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TENDERResponse GetTenderMaster(string CLIENTCODE);

        /// <summary>
        /// Same fifteen-key shape as SaveNCBOrder, except that it uses QUANTITY, TENDERORDER_ID and
        /// APPLICATIONORDERNO where that route uses INVESTMENTVALUE, NCBORDER_ID and ORDERNO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveTenderOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveTenderOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES,
                      string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string TENDERORDER_ID, string APPLICATIONORDERNO);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/TenderEPIOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void TenderEPIOrderQueue();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/TenderProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void TenderProcessOrderQueue();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchTenderOrderStatus", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchTenderOrderStatus();

        //OFS

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchOFSMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchOFSMaster();

        /// <summary>
        /// Returns one OFSsResponse object for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetOFSMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        OFSsResponse GetOFSMaster(string CLIENTCODE);

        /// <summary>
        /// Same keys as SaveTenderOrder, except that OFSORDER_ID replaces TENDERORDER_ID. The bool
        /// result is the only outcome returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveOFSOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveOFSOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES,
                      string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string OFSORDER_ID, string APPLICATIONORDERNO);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/OFSProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void OFSProcessOrderQueue();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/OFSProcessOrderModify", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void OFSProcessOrderModify();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/OFSProcessInvalidOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void OFSProcessInvalidOrder();

        /// <summary>
        /// Takes no parameter at all, so no id travels through this route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/OFSProcessOrderById", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void OFSProcessOrderById();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/OFSProcessOrderDelete", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void OFSProcessOrderDelete();

        /// <summary>
        /// Returns void, so the response has no body despite the Get prefix.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void GetIPOs();

        /// <summary>
        /// Takes FINCODE and returns a bare bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CheckExist", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool CheckExist(string FINCODE);

        /// <summary>
        /// Same request and result shape as CheckExist, on its own route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CheckExistDetails", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool CheckExistDetails(string FINCODE);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/SaveIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SaveIPOs();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/SaveIPOsCurrent", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SaveIPOsCurrent();

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/SaveNSEIPOsCurrent", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SaveNSEIPOsCurrent();

        /// <summary>
        /// The single string jsonwithoutsymbol is one value inside the wrapper object, so any JSON
        /// a client puts in it must arrive escaped as a string. Nothing is returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/FINCODEOTPSend", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FINCODEOTPSend(string jsonwithoutsymbol);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/SaveIPOsFuture", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void SaveIPOsFuture();

        /// <summary>
        /// Returns void, so no status data comes back in the body despite the name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetAppStatus", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void GetAppStatus();

        /// <summary>
        /// Returns one GetAllIPOResponse object for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetAllIPOData", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetAllIPOResponse GetAllIPOData(string CLIENTCODE);

        /// <summary>
        /// A GET with no input that returns a list of UPIExtensions.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/IPOUPIExtensions", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<UPIExtensions> IPOUPIExtensions();

        /// <summary>
        /// Returns BSEBrainIPOs items for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainCurrentIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BSEBrainIPOs> GetBrainCurrentIPOs(string CLIENTCODE);

        /// <summary>
        /// Returns the same IPO element type as GetPastIPO, for the same CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainPastIPO", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<IPO> GetBrainPastIPO(string CLIENTCODE);

        /// <summary>
        /// Returns BrainTENDERs items for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainTenderMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BrainTENDERs> GetBrainTenderMaster(string CLIENTCODE);

        /// <summary>
        /// Returns BrainNCBs items, the same element type that GetBrainDEBTMaster uses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainNCBMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BrainNCBs> GetBrainNCBMaster(string CLIENTCODE);

        /// <summary>
        /// Takes CLIENTCODE, SYMBOL and CATEGORY and returns one BSEApplyBrainIPOs object, not a
        /// bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ApplyBrainIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        BSEApplyBrainIPOs ApplyBrainIPOs(string CLIENTCODE, string SYMBOL, string CATEGORY);

        /// <summary>
        /// Takes CLIENTCODE and SYMBOL, with no CATEGORY, and returns one ApplyTENDERs object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ApplyBrainTenderMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ApplyTENDERs ApplyBrainTenderMaster(string CLIENTCODE, string SYMBOL);

        /// <summary>
        /// Takes CLIENTCODE and SYMBOL and returns ApplyNCBs, the same type that
        /// ApplyBrainDEBTMaster returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ApplyBrainNCBMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ApplyNCBs ApplyBrainNCBMaster(string CLIENTCODE, string SYMBOL);

        /// <summary>
        /// Returns BSEDashboardBrainIPOs items for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainDashboardCurrentIPOs", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BSEDashboardBrainIPOs> GetBrainDashboardCurrentIPOs(string CLIENTCODE);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/FetchDEBTMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void FetchDEBTMaster();

        /// <summary>
        /// Returns BrainNCBs, the same element type as GetBrainNCBMaster, so one client model reads
        /// both lists.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainDEBTMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<BrainNCBs> GetBrainDEBTMaster(string CLIENTCODE);

        /// <summary>
        /// Returns one object whose type shares the method's name, wrapped under the key
        /// GetBrainNCBAndDEBTResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetBrainNCBAndDEBT", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetBrainNCBAndDEBT GetBrainNCBAndDEBT(string CLIENTCODE);

        /// <summary>
        /// Returns ApplyNCBs, as ApplyBrainNCBMaster does, but also takes CATEGORY and SERIES.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ApplyBrainDEBTMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ApplyNCBs ApplyBrainDEBTMaster(string CLIENTCODE, string SYMBOL, string CATEGORY, string SERIES);

        /// <summary>
        /// bids is a JSON array of DEBTBid objects, and MIN_TOTAL_QTY is a string. modify is a bool
        /// that becomes false when omitted.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SaveDEBTOrder", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaveDEBTOrder(string APPLICANTNAME, string PANNO, string SCRIPID, string COMPANYNAME, string CLIENTCODE, string MIN_TOTAL_QTY, string DPID, string CATEGORY,
        string SERIES, string BIDTYPE, string ACTIONCODE, string UPI, List<DEBTBid> bids, bool modify, string DEBTORDER_ID, string ORDERNO);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DEBTProcessOrderQueue", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void DEBTProcessOrderQueue();

        /// <summary>
        /// Returns DEBTs items for the CLIENTCODE key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetDEBTMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<DEBTs> GetDEBTMaster(string CLIENTCODE);

        /// <summary>
        /// A GET with no input and no response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/AutoLoginRun", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void AutoLoginRun();
        //ORION

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ORIONTrades", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONTrades> ORIONTrades(
                                            string AccountID,
                                            string Symbol,
                                            string FromDate,
                                            string ToDate,
                                            bool BUY,
                                            bool SELL,
                                            bool FNO,
                                            bool CD,
                                            bool CM,
                                            bool COMM);
        
        /// <summary>
        /// Seven string keys, VoucherDate included, so the contract fixes no date format or segment
        /// values.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ORIONLedgerBill", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONLedgerBill> ORIONLedgerBill(
                                            string SettlementNo,
                                            string SettlementType,
                                            string Segment,
                                            string Exchange,
                                            string VoucherDate,
                                            string AccountID,
                                            string VoucherType);

        /// <summary>
        /// A GET with no input that returns a list of ORIONClientGroup.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/ORIONClientGroup", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONClientGroup> ORIONClientGroup();

        /// <summary>
        /// A GET with no input that returns a list of ORIONAccountMaster.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/ORIONAccountMaster", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONAccountMaster> ORIONAccountMaster();

        /// <summary>
        /// A GET with no input that returns a list of ORIONAccountMasterForIPO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/ORIONAccountMasterForIPO", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONAccountMasterForIPO> ORIONAccountMasterForIPO();

        /// <summary>
        /// Declared as POST yet takes no parameters, so the body carries no input. The list comes
        /// back wrapped under ORIONTurnOverResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/ORIONTurnOver", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ORIONTurnOver> ORIONTurnOver();
    }
}
