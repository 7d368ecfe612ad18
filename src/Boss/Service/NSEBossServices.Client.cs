/*
 * Serves the client-facing operations of the service: login, profile, ledger, holdings, trades,
 * bills, profit-and-loss, dashboard, dues, downloads and avatar upload. Most reads run raw SQL
 * with positional @pN parameters against SolvaviaEntities through the shared Report<T> helper,
 * which logs any exception and returns an empty list. Profit-and-loss reads go through Pnl over
 * SolvaviaDailyEntities instead. Manual holdings follow a fixed cycle: SaveHoldingRecords queues a
 * task with IsProcessed 0, GenerateReport copies each pending task into Live_Portfolio and records
 * the new row id in RECID, and GetSecurityHoldingsReport and DeleteManualHolding rely on that
 * link. Most methods that take dates check them with TryParseDate first and return an empty result
 * when it fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.Web;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        /// <summary>
        /// Keeps the client's (@p0) latest DEMAT_HOLDINGS date within the year FINSTART (@p1) and
        /// not after @p2.
        /// </summary>
        private const string LatestHoldings =
            "date(HOLDING_DATE) = (SELECT MAX(date(h.HOLDING_DATE)) FROM DEMAT_HOLDINGS h JOIN FINANCIAL_YEAR y ON y.FINSTART = @p1"
            + " WHERE h.CLIENTCODE = @p0 AND date(h.HOLDING_DATE) BETWEEN date(y.START_DATE) AND MIN(date(y.END_DATE), @p2))";

        /// <summary>
        /// Returns a Result whose success flag is set only when CLIENT_ID and PASSWORD both match a
        /// CLIENT_MASTER row; every attempt, successful or not, is then written to the login log.
        /// </summary>
        public Result UserLogin(string CLIENT, string PASSWORD)
        {
            var result = new Result();
            try
            {
                using (var db = new SolvaviaEntities())
                {
                    // FirstOrDefault yields null when no row matches both values, which is what
                    // sends control to the failure branch below.
                    var login = db.Database.SqlQuery<ClientLogin>(
                        "SELECT CLIENT_NAME, CATEGORY, CLIENT_DP_CODE, PAN_NO, DP_ID, MOBILE_NO, CLIENT_ID_MAIL AS EMAIL_ID FROM CLIENT_MASTER WHERE CLIENT_ID = @p0 AND PASSWORD = @p1",
                        CLIENT, PASSWORD).FirstOrDefault();
                    if (login == null)
                    {
                        // A second lookup by client id alone tells a wrong password apart from a
                        // client code that does not exist, so the caller gets one of two distinct
                        // error texts.
                        bool known = db.Database.SqlQuery<string>("SELECT CLIENT_ID FROM CLIENT_MASTER WHERE CLIENT_ID = @p0", CLIENT).Any();
                        result.error = known ? "Wrong password" : "Unknown client code";
                    }
                    else
                    {
                        result.success = true;
                        result.role = "client";
                        result.username = login.CLIENT_NAME;
                        result.category = login.CATEGORY;
                        result.clientcode = CLIENT;
                        result.client_dp_code = login.CLIENT_DP_CODE;
                        result.pan_no = login.PAN_NO;
                        result.dp_id = login.DP_ID;
                        result.mobile = login.MOBILE_NO;
                        result.email = login.EMAIL_ID;
                        // Every client login gets the same single ability, granting action
                        // "manage" on subject "all".
                        result.ability = new List<AbilityObject> { new AbilityObject { action = "manage", subject = "all" } };
                        // The year list is ordered newest first, so its first entry is the latest
                        // FINSTART.
                        result.years = db.Database.SqlQuery<FinancialYear>("SELECT * FROM FINANCIAL_YEAR ORDER BY FINSTART DESC").ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                // Any exception discards the fields already filled in and keeps only the message,
                // so success is false and the attempt is logged as Failed.
                result = new Result { error = ex.Message };
            }
            // Logging runs in its own try block after the login work, so a failure to write the
            // log is only recorded through WriteLog and never changes the Result returned.
            try
            {
                using (var db = new HRMEntities())
                {
                    // IPAddress is the first IPv4 address resolved for this machine's own host
                    // name, or null when there is none.
                    db.tbl_Brain_Login_Logs.Add(new tbl_Brain_Login_Logs
                    {
                        Status = result.success ? "Success" : "Failed",
                        Date = DateTime.Now,
                        ClientCode = CLIENT,
                        IPAddress = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString()
                    });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
            return result;
        }

        /// <summary>
        /// Builds the full client profile: the CLIENT_MASTER row plus its bank accounts, nominees
        /// and segment flags. An unknown code or any exception returns an error Result instead.
        /// </summary>
        public Result FetchClientProfile(string CLIENT)
        {
            try
            {
                using (var db = new SolvaviaEntities())
                {
                    var user = db.Database.SqlQuery<ClientDetails>("SELECT * FROM CLIENT_MASTER WHERE CLIENT_ID = @p0", CLIENT).FirstOrDefault();
                    if (user == null)
                    {
                        return new Result { error = "Unknown client code" };
                    }
                    user.Banks = db.Database.SqlQuery<ClientBankDetails>("SELECT * FROM CLIENT_BANK WHERE CLIENT_ID = @p0", CLIENT).ToList();
                    user.nominees = db.Database.SqlQuery<NomineeDetails>("SELECT * FROM CLIENT_NOMINEE WHERE CLIENT_ID = @p0", CLIENT).ToList();
                    // Only KYC rows with Active = 'Y' count, and their Company_CODE values decide
                    // which segment flags are true.
                    var active = db.Database.SqlQuery<KYCTracker>("SELECT * FROM KYC_TRACKER WHERE Client_id = @p0 AND Active = 'Y'", CLIENT)
                        .Select(k => k.Company_CODE).ToList();
                    var segments = new ClientSegments
                    {
                        BSE_CASH = active.Contains("BSE_CASH"),
                        NSE_CASH = active.Contains("NSE_CASH"),
                        BSE_FNO = active.Contains("BSE_FNO"),
                        NSE_FNO = active.Contains("NSE_FNO"),
                        CD_BSE = active.Contains("CD_BSE"),
                        CD_NSE = active.Contains("CD_NSE"),
                        MF_BSE = active.Contains("MF_BSE"),
                        MF_NSE = active.Contains("MF_NSE")
                    };
                    // Each group flag is true when either exchange's flag is. For example, a
                    // client whose only active code is NSE_FNO gets Derivatives true and Equities,
                    // Currency and MutualFunds false.
                    segments.Equities = segments.BSE_CASH || segments.NSE_CASH;
                    segments.Derivatives = segments.BSE_FNO || segments.NSE_FNO;
                    segments.Currency = segments.CD_BSE || segments.CD_NSE;
                    segments.MutualFunds = segments.MF_BSE || segments.MF_NSE;
                    user.segments = segments;
                    return new Result { success = true, clientcode = CLIENT, user = user };
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new Result { error = ex.Message };
            }
        }

        public List<BankAccounts> GetBankDetails(string CLIENT)
        {
            // Goes through Report, so a failed query also returns an empty list.
            return Report<BankAccounts>("SELECT * FROM CLIENT_BANK WHERE CLIENT_ID = @p0", CLIENT);
        }

        /// <summary>
        /// Returns LEDGER rows of company_code for the given accounts between from_date and
        /// to_date, also limited to the financial year whose FINSTART is start_year. Unparsable
        /// dates or a null ledger_list give an empty list.
        /// </summary>
        public List<LedgerDetails> GetLedgerDetails(string company_code, string start_year, string from_date, string to_date, string ledger_list, string showmarginac)
        {
            if (!TryParseDate(from_date, out _) || !TryParseDate(to_date, out _) || ledger_list == null)
            {
                return new List<LedgerDetails>();
            }
            // The five fixed values occupy @p0 to @p4, so account placeholders are numbered from
            // values.Count onward.
            var values = new List<object> { company_code, start_year, from_date, to_date, showmarginac };
            var accounts = new List<string>();
            foreach (string account in ledger_list.Split(','))
            {
                // For ledger_list "A1, B2" this produces "@p5, @p6" with the trimmed values "A1"
                // and "B2"; an empty string still yields one placeholder, bound to an empty value.
                accounts.Add("@p" + values.Count);
                values.Add(account.Trim());
            }
            // When showmarginac is 'N', rows whose KINDOFACCOUNT is MARGIN are dropped, and a null
            // KINDOFACCOUNT is compared as an empty string so those rows stay; any other flag
            // value keeps every row.
            return Report<LedgerDetails>(
                "SELECT l.* FROM LEDGER l JOIN FINANCIAL_YEAR y ON y.FINSTART = @p1"
                + " WHERE l.COCD = @p0 AND date(l.VOUCHERDATE) BETWEEN @p2 AND @p3 AND date(l.VOUCHERDATE) BETWEEN date(y.START_DATE) AND date(y.END_DATE)"
                + " AND (@p4 <> 'N' OR IFNULL(l.KINDOFACCOUNT, '') <> 'MARGIN')"
                + " AND l.ACCOUNTCODE IN (" + string.Join(", ", accounts) + ") ORDER BY l.VOUCHERDATE",
                values.ToArray());
        }

        /// <summary>
        /// Distinct company codes present in LEDGER, aliased to COMPANY_CODE and sorted.
        /// </summary>
        public List<ExchangeNames> GetExchangeNames()
        {
            return Report<ExchangeNames>("SELECT DISTINCT COCD AS COMPANY_CODE FROM LEDGER ORDER BY COCD");
        }

        /// <summary>
        /// Returns the client's latest demat holdings in the FINSTART year up to TODATE, each
        /// joined to its live price and paired with the Live_Portfolio and manual purchase entries
        /// that account for its quantity.
        /// </summary>
        public List<DemateDetailsFinal> GetSecurityHoldingsReport(string CLIENT, string TODATE, string FINSTART)
        {
            if (!TryParseDate(TODATE, out _))
            {
                return new List<DemateDetailsFinal>();
            }
            try
            {
                List<DemateDetailsFinal> holdings;
                List<Live_Portfolio> rows;
                List<tbl_HoldingTasks_Master> manual;
                using (var db = new SolvaviaEntities())
                {
                    // Parameters bind in order, CLIENT as @p0, FINSTART as @p1 and TODATE as @p2,
                    // matching the placeholders used by LatestHoldings.
                    holdings = db.Database.SqlQuery<DemateDetailsFinal>(
                        "SELECT d.*, p.PRICE AS LIVEPRICE, p.INDUSTRY, p.SECTOR, NULL AS GROSSTOTAL, 0 AS QTYMATCH, 0 AS qty"
                        + " FROM DEMAT_HOLDINGS d LEFT JOIN SCRIP_PRICE p ON p.ISIN = d.ISIN WHERE d.CLIENTCODE = @p0 AND " + LatestHoldings
                        + " ORDER BY d.SCRIP_NAME",
                        CLIENT, FINSTART, TODATE).ToList();
                    // Live_Portfolio rows and the manual tasks are each read once for the whole
                    // client and matched per ISIN in memory afterwards.
                    rows = db.Live_Portfolio.Where(p => p.Client_id == CLIENT).ToList();
                }
                using (var db = new SolvaviaDailyEntities())
                {
                    manual = db.tbl_HoldingTasks_Master.Where(t => t.ClientId == CLIENT).ToList();
                }
                foreach (var holding in holdings)
                {
                    // GROSSTOTAL is selected as NULL in the query and only filled here, as net
                    // quantity times the live price.
                    holding.GROSSTOTAL = holding.NET * holding.LIVEPRICE;
                    // A Live_Portfolio row whose ROW_ID equals a manual task's RECID was created
                    // from that task by GenerateReport, so it is skipped here and the task itself
                    // is listed with Manual set instead; this keeps each purchase from appearing
                    // twice.
                    holding.livePortfolio = rows
                        .Where(p => p.ISIN == holding.ISIN && !manual.Any(t => t.RECID == p.ROW_ID))
                        .Select(p => new PortfolioResponse
                        {
                            Exchange = p.Exchange,
                            Client_id = p.Client_id,
                            ISIN = p.ISIN,
                            SCRIP_SYMBOL = p.SCRIP_SYMBOL,
                            QUANTITY = p.QUANTITY,
                            PRICE_PREMIUM = p.PRICE_PREMIUM,
                            PUR_DATE = p.PUR_DATE,
                            Description = p.Description,
                            Sell = p.Sell,
                            ROW_ID = p.ROW_ID
                        })
                        .Concat(manual.Where(t => t.ISIN == holding.ISIN).Select(t => new PortfolioResponse
                        {
                            Client_id = t.ClientId,
                            ISIN = t.ISIN,
                            SCRIP_SYMBOL = t.SCRIP_CODE,
                            QUANTITY = t.PurchaseQuantity,
                            PRICE_PREMIUM = t.PurchasePrice,
                            PUR_DATE = t.PurchaseDate,
                            Description = t.Narration,
                            ROW_ID = t.RECID ?? 0,
                            Manual = true,
                            RECID = t.RECID ?? 0,
                            LivePortfolioId = t.LivePortfolioId
                        }))
                        .ToList();
                    // Missing quantities count as zero. For NET 100 with a Live_Portfolio row of
                    // 60 and a manual entry of 40, qty is 100 and QTYMATCH is true; with only the
                    // 60 it is false.
                    holding.qty = holding.livePortfolio.Sum(p => p.QUANTITY ?? 0);
                    holding.QTYMATCH = holding.qty == holding.NET;
                }
                return holdings;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                // On any failure the caller gets an empty list, the same result as a client with
                // no holdings.
                return new List<DemateDetailsFinal>();
            }
        }

        /// <summary>
        /// Queues a manual purchase for the client. Returns false when the date, price or quantity
        /// cannot be parsed, or when the insert fails.
        /// </summary>
        public bool SaveHoldingRecords(string ISIN, string CLIENTCODE, string SCRIPNAME, string SCRIPCODE, string PURDATE, string PURPRICE, string PURQTY, string NARRATION)
        {
            DateTime date;
            decimal price;
            int quantity;
            // Price is read with the invariant culture and NumberStyles.Number, so "1,234.50"
            // becomes 1234.50. The quantity is parsed with int.TryParse's default settings and
            // must be a whole number.
            if (!TryParseDate(PURDATE, out date) || !decimal.TryParse(PURPRICE, NumberStyles.Number, CultureInfo.InvariantCulture, out price)
                || !int.TryParse(PURQTY, out quantity))
            {
                return false;
            }
            try
            {
                using (var db = new SolvaviaDailyEntities())
                {
                    // IsProcessed 0 marks the task as pending so that GenerateReport will copy it
                    // into Live_Portfolio later; until then its RECID stays unset.
                    db.tbl_HoldingTasks_Master.Add(new tbl_HoldingTasks_Master
                    {
                        ClientId = CLIENTCODE,
                        ISIN = ISIN,
                        SCRIP_NAME = SCRIPNAME,
                        SCRIP_CODE = SCRIPCODE,
                        PurchaseDate = date,
                        PurchasePrice = price,
                        PurchaseQuantity = quantity,
                        Narration = NARRATION,
                        AddedOn = DateTime.Now,
                        IsProcessed = 0
                    });
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Moves every pending manual holding task into Live_Portfolio and marks it processed,
        /// linking the two through RECID.
        /// </summary>
        public void GenerateReport()
        {
            try
            {
                using (var daily = new SolvaviaDailyEntities())
                using (var db = new SolvaviaEntities())
                {
                    // Tasks with IsProcessed null or 0 are both treated as pending. The list is
                    // materialized first, so the saves inside the loop run after the query has
                    // been fully read.
                    foreach (var task in daily.tbl_HoldingTasks_Master.Where(t => t.IsProcessed == null || t.IsProcessed == 0).ToList())
                    {
                        var row = db.Live_Portfolio.Add(new Live_Portfolio
                        {
                            Client_id = task.ClientId,
                            ISIN = task.ISIN,
                            SCRIP_SYMBOL = task.SCRIP_CODE,
                            QUANTITY = task.PurchaseQuantity,
                            PRICE_PREMIUM = task.PurchasePrice,
                            PUR_DATE = task.PurchaseDate,
                            Description = task.Narration
                        });
                        // This save must come first because ROW_ID is only available after the
                        // insert, and the task needs it as RECID.
                        db.SaveChanges();
                        task.RECID = (int)row.ROW_ID;
                        task.IsProcessed = 1;
                        // Each task is committed on its own. If an exception stops the loop, tasks
                        // already handled stay processed and the rest remain pending for a later
                        // run.
                        daily.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Deletes a manual holding task by HoldingId, together with the Live_Portfolio row keyed
        /// RECID that was created from it. Returns false when the task does not exist, and in that
        /// case nothing is removed.
        /// </summary>
        public bool DeleteManualHolding(int HoldingId, int RECID)
        {
            try
            {
                using (var daily = new SolvaviaDailyEntities())
                using (var db = new SolvaviaEntities())
                {
                    var task = daily.tbl_HoldingTasks_Master.Find(HoldingId);
                    if (task == null)
                    {
                        return false;
                    }
                    // If no Live_Portfolio row has that key, for example for a task that was never
                    // processed, only the task is removed.
                    var row = db.Live_Portfolio.Find((decimal)RECID);
                    if (row != null)
                    {
                        db.Live_Portfolio.Remove(row);
                        db.SaveChanges();
                    }
                    daily.tbl_HoldingTasks_Master.Remove(task);
                    daily.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the client's position settlements from HRMEntities ordered by FNO_Position_Id,
        /// or an empty list on error.
        /// </summary>
        public List<LivePortfolio> GetLivePortfolio(string CLIENT)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.tbl_Position_Settlements
                        .Where(p => p.ClientId == CLIENT)
                        .OrderBy(p => p.FNO_Position_Id)
                        .Select(p => new LivePortfolio
                        {
                            Exchange = p.Exchange,
                            Client_id = p.ClientId,
                            SCRIP_SYMBOL = p.SCRIP_SYMBOL,
                            QUANTITY = p.QUANTITY,
                            PRICE_PREMIUM = p.PRICE_PREMIUM,
                            PUR_DATE = p.PUR_DATE,
                            MTM_PRICE = p.MTM_PRICE,
                            INSTRUMENT_TYPE = p.INSTRUMENT_TYPE,
                            EXPIRY_DATE = p.EXPIRY_DATE,
                            LOT_SIZE = p.LOT_SIZE
                        })
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<LivePortfolio>();
            }
        }

        /// <summary>
        /// Lists the days on which the client traded, newest first, with the number of TRADES rows
        /// on each day.
        /// </summary>
        public List<TradeDates> GetTradeDates(string CLIENT)
        {
            return Report<TradeDates>(
                "SELECT CLIENT_ID, COUNT(*) AS TRADECOUNT, date(TRADE_DATE) AS TRADEDATE FROM TRADES WHERE CLIENT_ID = @p0"
                + " GROUP BY CLIENT_ID, date(TRADE_DATE) ORDER BY date(TRADE_DATE) DESC",
                CLIENT);
        }

        /// <summary>
        /// Returns all trades of one day in time order, with FDATE compared as text against
        /// date(TRADE_DATE).
        /// </summary>
        public List<Trades> GetTrades(string CLIENT, string FDATE)
        {
            if (!TryParseDate(FDATE, out _))
            {
                return new List<Trades>();
            }
            return Report<Trades>("SELECT * FROM TRADES WHERE CLIENT_ID = @p0 AND date(TRADE_DATE) = @p1 ORDER BY TRADE_DATETIME", CLIENT, FDATE);
        }

        /// <summary>
        /// Returns the CASH_BILL rows that match all nine filters, ordered by scrip; an unparsable
        /// TRADE_DATE gives an empty list.
        /// </summary>
        public List<CashBill> GetCashBill(string COMPANY_CODE, string MKT_TYPE, string SETTLEMENT_NO, string CLIENT, string REPORT_TYPE, string TRADE_DATE, string TYPE, string MARKET, string EXCHANGE)
        {
            if (!TryParseDate(TRADE_DATE, out _))
            {
                return new List<CashBill>();
            }
            return Report<CashBill>(
                "SELECT * FROM CASH_BILL WHERE COMPANY_CODE = @p0 AND MKT_TYPE = @p1 AND SETTLEMENT_NO = @p2 AND CLIENT_ID = @p3 AND REPORT_TYPE = @p4"
                + " AND date(TRADE_DATE) = @p5 AND TYPE = @p6 AND MARKET = @p7 AND EXCHANGE = @p8 ORDER BY SCRIP_SYMBOL",
                COMPANY_CODE, MKT_TYPE, SETTLEMENT_NO, CLIENT, REPORT_TYPE, TRADE_DATE, TYPE, MARKET, EXCHANGE);
        }

        /// <summary>
        /// Reads the individual trades of one settlement for a company and market type, aliasing
        /// ORDER_NUMBER to ORDER_NO for CashBillNew.
        /// </summary>
        public List<CashBillNew> GetCashBillNew(string SETTLEMENT_NO, string CLIENT, string COMPANY_CODE, string MKT_TYPE)
        {
            return Report<CashBillNew>(
                "SELECT SCRIP_SYMBOL, TRADE_NUMBER, ORDER_NUMBER AS ORDER_NO, TRADE_DATETIME, BUY_SALE, QUANTITY, PRICE_PREMIUM FROM TRADES"
                + " WHERE SETTLEMENT_NO = @p0 AND CLIENT_ID = @p1 AND Company_Code = @p2 AND MKT_TYPE = @p3 ORDER BY TRADE_DATETIME",
                SETTLEMENT_NO, CLIENT, COMPANY_CODE, MKT_TYPE);
        }

        /// <summary>
        /// Lists the distinct RPT_890_DAILY TODATE values for the client, newest first, with how
        /// many report rows carry each date.
        /// </summary>
        public List<TradeDates> GetPNLDates(string CLIENT)
        {
            try
            {
                using (var db = new SolvaviaDailyEntities())
                {
                    // Grouping and parsing happen after ToList, in memory. TODATE is stored as
                    // yyyy-MM-dd text, and a value in any other form makes ParseExact throw, which
                    // ends in an empty list.
                    return db.RPT_890_DAILY
                        .Where(r => r.CLIENT_ID == CLIENT)
                        .Select(r => r.TODATE)
                        .ToList()
                        .GroupBy(d => d)
                        .Select(g => new TradeDates
                        {
                            CLIENT_ID = CLIENT,
                            TRADECOUNT = g.Count(),
                            TRADEDATE = DateTime.ParseExact(g.Key, "yyyy-MM-dd", CultureInfo.InvariantCulture)
                        })
                        .OrderByDescending(d => d.TRADEDATE)
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<TradeDates>();
            }
        }

        /// <summary>
        /// Returns the client's profit-and-loss rows whose TODATE text equals FDATE exactly.
        /// </summary>
        public List<PNL> GetPNL(string CLIENT, string FDATE)
        {
            if (!TryParseDate(FDATE, out _))
            {
                return new List<PNL>();
            }
            return Pnl(r => r.CLIENT_ID == CLIENT && r.TODATE == FDATE);
        }

        /// <summary>
        /// Derivatives tax profit-and-loss, selected through TaxPnl by market code "FO".
        /// </summary>
        public List<PNL> GetTaxPNLDerivatives(string CLIENT, string TODATE, string FDATE, int START_YEAR)
        {
            return TaxPnl(CLIENT, TODATE, FDATE, START_YEAR, "FO");
        }

        /// <summary>
        /// Currency tax profit-and-loss, selected through TaxPnl by market code "CD".
        /// </summary>
        public List<PNL> GetTaxPNLCurrencies(string CLIENT, string TODATE, string FDATE, int START_YEAR)
        {
            return TaxPnl(CLIENT, TODATE, FDATE, START_YEAR, "CD");
        }

        /// <summary>
        /// Returns equity tax profit-and-loss rows for sales on or before TODATE.
        /// </summary>
        public List<TaxPNLEq> GetTaxPNLEq(string CLIENT, string TODATE)
        {
            if (!TryParseDate(TODATE, out _))
            {
                return new List<TaxPNLEq>();
            }
            return Report<TaxPNLEq>(
                "SELECT * FROM TAX_PNL_EQ WHERE CLIENT_ID = @p0 AND date(SALE_TRADE_DATE) <= @p1 ORDER BY SALE_TRADE_DATE, SCRIP_SYMBOL",
                CLIENT, TODATE);
        }

        /// <summary>
        /// Returns the first EXPENSES row for the client and date. When the date does not parse or
        /// no row exists it returns an empty Expenses, so the caller never gets null.
        /// </summary>
        public Expenses GetPNLExpenses(string CLIENT, string FDATE)
        {
            if (!TryParseDate(FDATE, out _))
            {
                return new Expenses();
            }
            return Report<Expenses>("SELECT * FROM EXPENSES WHERE Client_Id = @p0 AND date(TODATE) = @p1", CLIENT, FDATE).FirstOrDefault()
                ?? new Expenses();
        }

        /// <summary>
        /// Builds the dashboard for one financial year from margin amounts, net cash per company
        /// code from the ledger, and the latest holdings in that year; any failure yields an empty
        /// Dashboard.
        /// </summary>
        public Dashboard GetDashboard(string CLIENT, string FINSTART)
        {
            try
            {
                using (var db = new SolvaviaEntities())
                {
                    var ledger = db.Database.SqlQuery<LedgerDetails>(
                        "SELECT l.* FROM LEDGER l JOIN FINANCIAL_YEAR y ON y.FINSTART = @p1"
                        + " WHERE l.ACCOUNTCODE = @p0 AND date(l.VOUCHERDATE) BETWEEN date(y.START_DATE) AND date(y.END_DATE)",
                        CLIENT, FINSTART).ToList();
                    // Cash per COCD is total credits minus total debits with nulls counted as
                    // zero, so CR 500 and DR 200 give 300. The stocks query passes "9999-12-31" as
                    // @p2, so the holding date is limited only by the year's END_DATE.
                    return new Dashboard
                    {
                        margins = db.Database.SqlQuery<Margin>("SELECT COMPANY_CODE, Dr_amt FROM MARGIN WHERE CLIENT_ID = @p0", CLIENT).ToList(),
                        cash = ledger
                            .GroupBy(l => l.COCD)
                            .Select(g => new Cash { cocd = g.Key, Year_End_Balance = g.Sum(l => l.CR_AMT ?? 0) - g.Sum(l => l.DR_AMT ?? 0) })
                            .OrderBy(c => c.cocd)
                            .ToList(),
                        stocks = db.Database.SqlQuery<LiveStockDetails>(
                            "SELECT * FROM DEMAT_HOLDINGS WHERE CLIENTCODE = @p0 AND " + LatestHoldings + " ORDER BY SCRIP_NAME",
                            CLIENT, FINSTART, "9999-12-31").ToList()
                    };
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new Dashboard();
            }
        }

        /// <summary>
        /// Sums DYNET and BALANCE over all DUES rows of the account. With no rows, the DuesModel is
        /// returned with default values and ACCOUNTCODE unset.
        /// </summary>
        public DuesModel GetDues(string CLIENT)
        {
            var dues = Report<DueModel>("SELECT * FROM DUES WHERE ACCOUNTCODE = @p0", CLIENT);
            if (dues.Count == 0)
            {
                return new DuesModel();
            }
            return new DuesModel { ACCOUNTCODE = CLIENT, DYNET = dues.Sum(d => d.DYNET), BALANCE = dues.Sum(d => d.BALANCE) };
        }

        /// <summary>
        /// Lists the client's documents of one type generated between the two dates inclusive,
        /// newest first.
        /// </summary>
        public List<Downloads> GetDownloads(string FDATE, string TODATE, string CLIENT, string TYPE)
        {
            if (!TryParseDate(FDATE, out _) || !TryParseDate(TODATE, out _))
            {
                return new List<Downloads>();
            }
            return Report<Downloads>(
                "SELECT * FROM DOWNLOADS WHERE Client_Id = @p0 AND DocType = @p1 AND date(Generate_date) BETWEEN @p2 AND @p3 ORDER BY Generate_date DESC",
                CLIENT, TYPE, FDATE, TODATE);
        }

        /// <summary>
        /// Opens the file named by the DOWNLOADS row's DocFileName inside the DocumentsPath folder.
        /// A missing row or any error returns Stream.Null instead of throwing.
        /// </summary>
        public Stream GetFile(string recno)
        {
            try
            {
                string name = Report<string>("SELECT DocFileName FROM DOWNLOADS WHERE recno = @p0", recno).FirstOrDefault();
                if (name == null)
                {
                    return Stream.Null;
                }
                var stream = File.OpenRead(Path.Combine(Setting("DocumentsPath"), name));
                // Outside a web operation there is no current context, so the content type is only
                // set when one exists; it is derived from the file name's extension.
                if (WebOperationContext.Current != null)
                {
                    WebOperationContext.Current.OutgoingResponse.ContentType = MimeMapping.GetMimeMapping(name);
                }
                // The stream is returned still open and is not disposed in this method.
                return stream;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return Stream.Null;
            }
        }

        /// <summary>
        /// Writes the uploaded bytes under AvatarPath using only the last part of the supplied
        /// name. Returns false for null or empty content, an empty name, or any I/O error.
        /// </summary>
        public bool UploadAvatar(byte[] pFileBytes, string pFileName)
        {
            try
            {
                // Backslashes are turned into slashes first so that directory parts in either
                // style are stripped; for example, "C:\pics\me.png" becomes "me.png". A null name
                // becomes empty and is rejected below.
                string name = Path.GetFileName((pFileName ?? "").Replace('\\', '/'));
                if (pFileBytes == null || pFileBytes.Length == 0 || name.Length == 0)
                {
                    return false;
                }
                // CreateDirectory does nothing when the folder already exists, and WriteAllBytes
                // replaces any file already stored under the same name.
                Directory.CreateDirectory(Setting("AvatarPath"));
                File.WriteAllBytes(Path.Combine(Setting("AvatarPath"), name), pFileBytes);
                return true;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>Back-office report rows from the Solvavia database; an empty list on error.</summary>
        private static List<T> Report<T>(string sql, params object[] values)
        {
            // Each call opens its own context. Because errors also return an empty list, a caller
            // cannot tell a failed query from one that matched no rows.
            try
            {
                using (var db = new SolvaviaEntities())
                {
                    return db.Database.SqlQuery<T>(sql, values).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<T>();
            }
        }

        /// <summary>
        /// Shared by the derivatives and currency tax reports: selects rows of one market and
        /// START_YEAR whose TODATE falls between FDATE and TODATE inclusive.
        /// </summary>
        private static List<PNL> TaxPnl(string CLIENT, string TODATE, string FDATE, int START_YEAR, string market)
        {
            if (!TryParseDate(FDATE, out _) || !TryParseDate(TODATE, out _))
            {
                return new List<PNL>();
            }
            // START_YEAR is stored as text, so the year is compared in its string form, with 2023
            // matching "2023".
            string year = START_YEAR.ToString();
            // The range compares TODATE strings; for yyyy-MM-dd text this order matches date
            // order, so "2023-04-01" sorts before "2023-10-15".
            return Pnl(r => r.CLIENT_ID == CLIENT && r.MARKET == market && r.START_YEAR == year
                && string.Compare(r.TODATE, FDATE) >= 0 && string.Compare(r.TODATE, TODATE) <= 0);
        }

        /// <summary>RPT_890_DAILY rows matching filter, as PNL.</summary>
        private static List<PNL> Pnl(Expression<Func<RPT_890_DAILY, bool>> filter)
        {
            try
            {
                using (var db = new SolvaviaDailyEntities())
                {
                    // The filter and the RPT_KEY ordering run in the database. The copy into PNL
                    // happens in memory after ToList, where a null COMPANY_LEGER_BALANCE or
                    // CLIENTRISKVALUE becomes 0.
                    return db.RPT_890_DAILY.Where(filter).OrderBy(r => r.RPT_KEY).ToList().Select(r => new PNL
                    {
                        START_YEAR = r.START_YEAR,
                        TODATE = r.TODATE,
                        MARKET = r.MARKET,
                        EXCHANGE = r.EXCHANGE,
                        COMPANY_CODE = r.COMPANY_CODE,
                        CLIENT_ID = r.CLIENT_ID,
                        CLIENT_NAME = r.CLIENT_NAME,
                        SCRIP_SYMBOL = r.SCRIP_SYMBOL,
                        scrip_name = r.scrip_name,
                        TRADING_QUANTITY = r.TRADING_QUANTITY,
                        TRADING_AMOUNT = r.TRADING_AMOUNT,
                        BUY_QUANTITY = r.BUY_QUANTITY,
                        BUY_RATE = r.BUY_RATE,
                        BUY_AMOUNT = r.BUY_AMOUNT,
                        SALE_QUANTITY = r.SALE_QUANTITY,
                        SALE_RATE = r.SALE_RATE,
                        SALE_AMOUNT = r.SALE_AMOUNT,
                        NET_QUANTITY = r.NET_QUANTITY,
                        NET_RATE = r.NET_RATE,
                        NET_AMOUNT = r.NET_AMOUNT,
                        SR = r.SR,
                        CLOSING_PRICE = r.CLOSING_PRICE,
                        CLOSING_AMT = r.CLOSING_AMT,
                        NOT_PROFIT = r.NOT_PROFIT,
                        COMPANY_LEGER_BALANCE = r.COMPANY_LEGER_BALANCE ?? 0,
                        CLIENT_ID_FAX = r.CLIENT_ID_FAX,
                        CLIENT_ID_MAIL = r.CLIENT_ID_MAIL,
                        BRANCH_CODE_FAX = r.BRANCH_CODE_FAX,
                        BRANCH_CODE_MAIL = r.BRANCH_CODE_MAIL,
                        BRANCH_CODE = r.BRANCH_CODE,
                        BRANCH_NAME = r.BRANCH_NAME,
                        FAMILY_GROUP = r.FAMILY_GROUP,
                        FAMILY_GROUP_NAME = r.FAMILY_GROUP_NAME,
                        FAMILY_GROUP_MAIL = r.FAMILY_GROUP_MAIL,
                        FAMILY_GROUP_FAX = r.FAMILY_GROUP_FAX,
                        CLIENTRISKVALUE = r.CLIENTRISKVALUE ?? 0,
                        FULL_SCRIP_SYMBOL = r.FULL_SCRIP_SYMBOL,
                        BALANCEVALUE = r.BALANCEVALUE,
                        FROM_DATE = r.FROM_DATE,
                        TO_DATE = r.TO_DATE,
                        COMPCODE = r.COMPCODE,
                        ORG_SCRIP_SYMBOL = r.ORG_SCRIP_SYMBOL,
                        EXPIRY_DATE = r.EXPIRY_DATE,
                        ORG_CLIENT_ID = r.ORG_CLIENT_ID
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<PNL>();
            }
        }
    }
}
