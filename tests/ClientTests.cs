/*
 * Checks the client-facing service methods against rows seeded into the Solvavia and SolvaviaDaily
 * databases. The checks cover login, profile, ledger, holdings, trades, P&L, dashboard, downloads
 * and avatar upload. The seed data fixes exact counts and sums, so the assertions compare literal
 * numbers. Most tests call a service object directly. Some also query a database through the
 * shared fixture to see side effects, or go through the hosted service's URL. The "service"
 * collection shares one ServiceFixture with FundsTests, and xUnit runs tests of one collection one
 * after another.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class ClientTests
    {
        /// <summary>
        /// xUnit builds a new ClientTests for every test, so the flag is static to make the seed
        /// inserts run once per process. An instance field would insert the rows again for each
        /// test and break checks such as Assert.Single and the exact sums below.
        /// </summary>
        private static bool seeded;
        private readonly ServiceFixture fixture;
        /// <summary>
        /// Each test instance gets its own service object and calls its methods in process. Only
        /// Downloads_AreListedAndServed also reaches the service through fixture.ServiceUrl.
        /// </summary>
        private readonly NSEBossServices service = new NSEBossServices();

        public ClientTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            if (!seeded)
            {
                seeded = true;
                // Each block of rows feeds one test. K001 has two KBSE ledger rows, one CLIENT and
                // one MARGIN, plus two KNSE credits; the second KNSE credit falls in the next
                // year. K002 has one KBSE row with a null account kind. K003 has KIN1 holdings on
                // two dates and KIN2 only on the later one. K005 has two trades on one day and one
                // on the next. K006 has one equity sale in each of two years.
                fixture.Execute("Solvavia", @"
INSERT INTO CLIENT_MASTER (CLIENT_ID,PASSWORD,CLIENT_NAME,CITY) VALUES ('K001','pw','Kiran','Pune');
INSERT INTO FINANCIAL_YEAR VALUES (2091,2092,'2091-04-01','2092-03-31');
INSERT INTO CLIENT_BANK (CLIENT_ID,Bank_AcNo,Bank_Name) VALUES ('K001','111','HDFC');
INSERT INTO CLIENT_NOMINEE (CLIENT_ID,NomineeName,DOB) VALUES ('K001','Asha','2000-01-02');
INSERT INTO KYC_TRACKER VALUES ('K001','NSE_CASH','Y'),('K001','BSE_FNO','N'),('K001','CD_BSE','Y');
INSERT INTO LEDGER (COCD,ACCOUNTCODE,KINDOFACCOUNT,DR_AMT,CR_AMT,VOUCHERDATE) VALUES ('KBSE','K001','CLIENT',100,0,'2091-05-01'),
('KBSE','K001','MARGIN',0,40,'2091-06-01'),('KBSE','K002',NULL,5,0,'2091-05-01'),('KNSE','K001','CLIENT',0,500,'2091-07-01 10:00:00'),
('KNSE','K001','CLIENT',0,9,'2092-05-01');
INSERT INTO MARGIN VALUES ('K001','KBSE',25);
INSERT INTO DUES (ACCOUNTCODE,DYNET) VALUES ('K001',10),('K001',5);
INSERT INTO DEMAT_HOLDINGS (HOLDING_DATE,CLIENTCODE,ISIN,SCRIP_NAME,NET) VALUES ('2091-06-30','K003','KIN1','A',10),
('2091-09-30','K003','KIN1','A',15),('2091-09-30','K003','KIN2','B',5),('2091-09-30','K001','KIN2','B',3);
INSERT INTO SCRIP_PRICE VALUES ('KIN1',20,'Steel','Metals');
INSERT INTO Live_Portfolio (Client_id,ISIN,QUANTITY) VALUES ('K003','KIN1',5);
INSERT INTO TRADES (CLIENT_ID,Company_Code,MKT_TYPE,SETTLEMENT_NO,TRADE_NUMBER,TRADE_DATE) VALUES
('K005','KBSE','N',2091001,'T1','2091-05-02'),('K005','KBSE','N',2091001,'T2','2091-05-02'),('K005','KBSE','N',2091002,'T3','2091-05-03');
INSERT INTO CASH_BILL (COMPANY_CODE,MKT_TYPE,SETTLEMENT_NO,CLIENT_ID,REPORT_TYPE,TRADE_DATE,TYPE,MARKET,EXCHANGE,NETAMT) VALUES
('KBSE','N','2091001','K005','B','2091-05-02','T','CM','BSE',99.5);
INSERT INTO TAX_PNL_EQ (CLIENT_ID,SCRIP_SYMBOL,SALE_TRADE_DATE) VALUES ('K006','S1','2091-05-01'),('K006','S2','2092-05-01');
INSERT INTO EXPENSES (Client_Id,TODATE,Brokerage) VALUES ('K006','2091-05-10',12.5);
INSERT INTO DOWNLOADS (recno,Client_Id,DocType,Generate_date,DocFileName) VALUES (9101,'K007','CN','2091-05-05 09:00:00','k7.txt');");
                // K006 daily rows are two FO rows on one day and one CD row a month later. The P&L
                // test expects per-date counts of 2 and 1, two derivative rows and a single
                // currency row, C1.
                fixture.Execute("SolvaviaDaily", @"INSERT INTO RPT_890_DAILY (CLIENT_ID,TODATE,MARKET,START_YEAR,SCRIP_SYMBOL) VALUES
('K006','2091-05-10','FO','2091','F1'),('K006','2091-05-10','FO','2091','F2'),('K006','2091-06-10','CD','2091','C1');");
           }
        }

        [Fact]
        public void UserLogin_AnswersClientAndIsLogged()
        {
            var result = service.UserLogin("K001", "pw");

            Assert.True(result.success);
            Assert.Equal("client", result.role);
            Assert.Equal("Kiran", result.username);
            Assert.Equal("manage", Assert.Single(result.ability).action);
            Assert.Contains(result.years, y => y.FINSTART == 2091);
            // Counts exactly one success row. Any other successful K001 login made anywhere in the
            // shared collection would raise the count to 2 and fail this check.
            Assert.Equal(1L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_Brain_Login_Logs WHERE ClientCode = 'K001' AND Status = 'Success'"));
        }

        [Theory]
        [InlineData("K001", "bad", "Wrong password")]
        [InlineData("K099", "pw", "Unknown client code")]
        public void UserLogin_RefusesWrongPasswordOrUnknownClient(string client, string password, string error)
        {
            var result = service.UserLogin(client, password);

            Assert.False(result.success);
            Assert.Equal(error, result.error);
            // Each theory case uses its own client code, so each expects exactly one Failed row.
            // K001's failed row does not touch the Success count checked in the test above.
            Assert.Equal(1L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_Brain_Login_Logs WHERE ClientCode = @p0 AND Status = 'Failed'", client));
        }

        [Fact]
        public void Profile_HasBanksNomineesAndSegments()
        {
            var user = service.FetchClientProfile("K001").user;

            Assert.Equal("Pune", user.CITY);
            Assert.Equal("HDFC", Assert.Single(user.Banks).Bank_Name);
            Assert.Equal(2000, Assert.Single(user.nominees).DOB.Value.Year);
            // The seeded KYC rows are NSE_CASH and CD_BSE with 'Y' and BSE_FNO with 'N'. The test
            // expects Equities and Currency to be set from the 'Y' rows and Derivatives to stay
            // false from the 'N' row.
            Assert.True(user.segments.NSE_CASH && user.segments.Equities && user.segments.Currency);
            Assert.False(user.segments.BSE_FNO || user.segments.Derivatives);
            Assert.False(service.FetchClientProfile("K099").success);
            Assert.Equal("111", Assert.Single(service.GetBankDetails("K001")).Bank_AcNo);
        }

        [Fact]
        public void GetLedgerDetails_LeavesMarginAccountsOutOnN()
        {
            // The KBSE rows for K001 and K002 are three; KNSE rows are left out by the company
            // code. With "N" the count drops to 2: only the MARGIN row goes, and K002's row with a
            // null kind stays. The client list "K001, K002" has a space after the comma and is
            // expected to match both codes.
            Assert.Equal(3, service.GetLedgerDetails("KBSE", "2091", "2091-04-01", "2092-12-31", "K001, K002", "Y").Count);
            Assert.Equal(2, service.GetLedgerDetails("KBSE", "2091", "2091-04-01", "2092-12-31", "K001, K002", "N").Count);
            // A day-first start date is expected to give an empty list, not an exception.
            Assert.Empty(service.GetLedgerDetails("KBSE", "2091", "01-04-2091", "2092-12-31", "K001", "Y"));
        }

        [Fact]
        public void GetExchangeNames_ListsEachCompanyOnce()
        {
            var names = service.GetExchangeNames().Select(n => n.COMPANY_CODE);

            // This overload of Assert.Single checks that "KBSE" occurs exactly once among the
            // codes, while other codes may appear. KBSE appears in several ledger rows, so the
            // method must list each code only once.
            Assert.Single(names, "KBSE");
        }

        [Fact]
        public void ManualHolding_IsGeneratedReportedAndDeleted()
        {
            // Month 13 does not parse, so the save is expected to fail and leave nothing behind
            // for the report below.
            Assert.False(service.SaveHoldingRecords("KIN1", "K003", "A", "KA", "2091-13-01", "12.5", "10", "gift"));
            Assert.True(service.SaveHoldingRecords("KIN1", "K003", "A", "KA", "2091-07-01", "12.5", "10", "gift"));
            // The report checks that follow expect the manual holding only after GenerateReport
            // has run.
            service.GenerateReport();

            var report = service.GetSecurityHoldingsReport("K003", "2091-12-31", "2091");
            var held = report[0];
            var manual = held.livePortfolio.Single(p => p.Manual);
            Assert.Equal(new[] { "KIN1", "KIN2" }, report.Select(h => h.ISIN));
            // For the year-end date, the latest KIN1 holding row is the later one, with NET 15. At
            // 20 per share in SCRIP_PRICE, GROSSTOTAL is 15 × 20 = 300. qty is the seeded live
            // position of 5 plus the manual 10, which is 15. That equals the holding, so QTYMATCH
            // is true. KIN2 has a holding of 5 but no live position, so it does not match.
            Assert.Equal(300m, held.GROSSTOTAL);
            Assert.Equal(15m, held.qty);
            Assert.True(held.QTYMATCH);
            Assert.False(report[1].QTYMATCH);
            // The manual entry's RECID is expected to be the ROW_ID of its Live_Portfolio row,
            // which keeps the description passed to SaveHoldingRecords.
            Assert.Equal("gift", fixture.Scalar("Solvavia", "SELECT Description FROM Live_Portfolio WHERE ROW_ID = @p0", manual.RECID));
            // At the earlier date only the first KIN1 holding row applies, so NET is 10.
            Assert.Equal(10m, service.GetSecurityHoldingsReport("K003", "2091-07-31", "2091")[0].NET);

            Assert.True(service.DeleteManualHolding(manual.LivePortfolioId, manual.RECID));
            // Once the manual row is deleted, qty falls back to the seeded live position of 5.
            Assert.Equal(5m, service.GetSecurityHoldingsReport("K003", "2091-12-31", "2091")[0].qty);
        }

        [Fact]
        public void GetLivePortfolio_ListsPositions()
        {
            // K004 appears nowhere else, so Assert.Single sees only the position inserted here.
            fixture.Execute("HRM", "INSERT INTO tbl_Position_Settlements (ClientId, QUANTITY) VALUES ('K004', 50)");

            Assert.Equal(50m, Assert.Single(service.GetLivePortfolio("K004")).QUANTITY);
        }

        [Fact]
        public void Trades_AreCountedAndListed()
        {
            var dates = service.GetTradeDates("K005");

            // K005 has one trade on the later day and two on the earlier day. The counts {1, 2}
            // and a first date on day 3 mean the dates are expected newest first.
            Assert.Equal(new[] { 1, 2 }, dates.Select(d => d.TRADECOUNT));
            Assert.Equal(3, dates[0].TRADEDATE.Value.Day);
            Assert.Equal(new[] { "T1", "T2" }, service.GetTrades("K005", "2091-05-02").Select(t => t.TRADE_NUMBER));
            // The same day written without zero padding is expected to match nothing, so the date
            // text must be sent in the padded form.
            Assert.Empty(service.GetTrades("K005", "2091-5-2"));
            // Settlement 2091001 holds trades T1 and T2. Trade T3 belongs to the next settlement.
            Assert.Equal(2, service.GetCashBillNew("2091001", "K005", "KBSE", "N").Count);
            Assert.Equal(99.5m, Assert.Single(service.GetCashBill("KBSE", "N", "2091001", "K005", "B", "2091-05-02", "T", "CM", "BSE")).NETAMT);
        }

        [Fact]
        public void Pnl_IsReadByDateAndMarket()
        {
            var dates = service.GetPNLDates("K006");

            // The daily rows fall on two dates: one row on the later date and two on the earlier.
            // Newest first, this gives {1, 2}.
            Assert.Equal(new[] { 1, 2 }, dates.Select(d => d.TRADECOUNT));
            Assert.Equal(2, service.GetPNL("K006", "2091-05-10").Count);
            Assert.Equal(2, service.GetTaxPNLDerivatives("K006", "2091-12-31", "2091-04-01", 2091).Count);
            Assert.Equal("C1", Assert.Single(service.GetTaxPNLCurrencies("K006", "2091-12-31", "2091-04-01", 2091)).SCRIP_SYMBOL);
            // Only S1 is sold on or before the year-end date passed in. S2's sale falls in the
            // next year.
            Assert.Equal("S1", Assert.Single(service.GetTaxPNLEq("K006", "2091-12-31")).SCRIP_SYMBOL);
            Assert.Equal(12.5m, service.GetPNLExpenses("K006", "2091-05-10").Brokerage);
        }

        [Fact]
        public void DashboardAndDues_AreSummed()
        {
            var dashboard = service.GetDashboard("K001", "2091");

            Assert.Equal(25m, Assert.Single(dashboard.margins).Dr_amt);
            // KBSE for K001 sums credits minus debits: 40 − 100 = −60, the MARGIN row included.
            // KNSE gives 500, because the credit of 9 falls after the year end. KBSE is expected
            // first.
            Assert.Equal(new decimal?[] { -60m, 500m }, dashboard.cash.Select(c => c.Year_End_Balance));
            Assert.Equal(3m, Assert.Single(dashboard.stocks).NET);
            // The two DUES rows for K001, 10 and 5, add up to the expected 15.
            Assert.Equal(15m, service.GetDues("K001").DYNET);
            // For an unknown client the method is expected to return an object with empty fields,
            // not null.
            Assert.Null(service.GetDues("K099").ACCOUNTCODE);
        }

        [Fact]
        public void Downloads_AreListedAndServed()
        {
            string documents = ConfigurationManager.AppSettings["DocumentsPath"];
            Directory.CreateDirectory(documents);
            // The DOWNLOADS row 9101 names k7.txt, so the file must exist under the configured
            // DocumentsPath before the service serves it.
            File.WriteAllText(Path.Combine(documents, "k7.txt"), "note");

            Assert.Equal(9101m, Assert.Single(service.GetDownloads("2091-05-01", "2091-05-31", "K007", "CN")).recno);
            using (var client = new WebClient())
            {
                // Goes through the running host by HTTP. It expects the file's text back and a
                // text/plain content type for the .txt name.
                Assert.Equal("note", client.DownloadString(fixture.ServiceUrl + "GetFile/9101"));
                Assert.Equal("text/plain", client.ResponseHeaders[HttpResponseHeader.ContentType]);
            }
        }

        [Fact]
        public void UploadAvatar_StripsPathPartsAndRefusesEmptyFile()
        {
            // The name carries parent-directory parts. The file is expected to land directly in
            // AvatarPath as k8.png, holding the two bytes sent.
            Assert.True(service.UploadAvatar(new byte[] { 1, 2 }, @"..\..\k8.png"));
            Assert.Equal(2, File.ReadAllBytes(Path.Combine(ConfigurationManager.AppSettings["AvatarPath"], "k8.png")).Length);
            // An empty byte array is expected to be refused.
            Assert.False(service.UploadAvatar(new byte[0], "k9.png"));
        }
    }
}
