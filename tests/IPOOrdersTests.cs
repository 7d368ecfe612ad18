/*
 * Tests the IPO order flow of NSEBossServices against the "HRM" database of the shared
 * ServiceFixture. Orders are saved, passed through the BSE and NSE queues, and then read back
 * through status columns and the client views. The constructor seeds login credentials, three
 * tbl_BSE_IPO issues and a past and future TBL_IPO pair. Every insert is guarded, so running the
 * seed before each test adds no duplicates. Order is the common entry point: it returns the
 * client's newest IPOORDER_ID, and Column reads any column of that order or its bids. Each test
 * uses its own client code, so rows left by other tests don't disturb its assertions.
 */
using System;
using System.Linq;
using Boss.Service.Model.Entities;
using Xunit;

namespace Boss.Service.Tests
{
    /// <summary>
    /// Tests in the "service" collection run one after another and share one ServiceFixture, so the
    /// HRM rows seeded or changed here are visible to the other test classes in the collection.
    /// </summary>
    [Collection("service")]
    public class IPOOrdersTests
    {
        private readonly ServiceFixture fixture;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a new NSEBossServices,
        /// while the database behind it persists across tests.
        /// </summary>
        private readonly NSEBossServices service = new NSEBossServices();

        public IPOOrdersTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            // The parameters are @p0 = Day(-12), @p1 = Day(-9), @p2 = Day(9), @p3 = Day(12), @p4 =
            // Day(2). ALPHA (band 100–110, BSE) and BETA (band 200–210, NSE) opened twelve days
            // ago and close in two days. QOLD closed nine days ago. QPAST ran from twelve to nine
            // days ago and QFUT runs nine to twelve days ahead. column1 is SQLite's name for the
            // first VALUES column. The closing UPDATE links ALPHA to QA1, which supplies "Alpha
            // Ltd" as its company name, and it can be repeated harmlessly.
            fixture.Execute("HRM", "INSERT INTO tbl_IPO_Login_Credential (LoginType, MemberCode, LoginId, Password) SELECT * FROM (VALUES ('BSE', '1001', 'bseuser', 'Bse@1234'), ('NSE', '2001', 'nseuser', 'Nse@1234'))"
                + " WHERE column1 NOT IN (SELECT LoginType FROM tbl_IPO_Login_Credential);"
                + "INSERT INTO tbl_BSE_IPO (symbol, ListingRecievedFrom, floorprice, ceilingprice, closedatetime, category, opendatetime) SELECT *, 'IND', @p0 FROM (VALUES ('ALPHA', 'BSE', 100, 110, @p4), ('BETA', 'NSE', 200, 210, @p4), ('QOLD', 'BSE', 10, 12, @p1))"
                + " WHERE column1 NOT IN (SELECT symbol FROM tbl_BSE_IPO WHERE category = 'IND' AND symbol IS NOT NULL);"
                + "INSERT INTO TBL_IPO (FINCODE, SCRIPID, OPENDATE, CLOSEDATE) SELECT * FROM (VALUES ('QF1', 'QPAST', @p0, @p1), ('QF2', 'QFUT', @p2, @p3)) WHERE NOT EXISTS (SELECT 1 FROM TBL_IPO WHERE FINCODE = 'QF1');"
                + "INSERT INTO TBL_IPO_DETAILS (FINCODE, IssueSize) SELECT 'QF1', 'Q900 Cr' WHERE NOT EXISTS (SELECT 1 FROM TBL_IPO_DETAILS WHERE FINCODE = 'QF1');"
                + "INSERT INTO TBL_IPO (FINCODE, SCRIPID, COMPNAME) SELECT 'QA1', 'ALPHA', 'Alpha Ltd' WHERE NOT EXISTS (SELECT 1 FROM TBL_IPO WHERE FINCODE = 'QA1');"
                + "UPDATE tbl_BSE_IPO SET FINCODE = 'QA1' WHERE symbol = 'ALPHA';",
                Day(-12), Day(-9), Day(9), Day(12), Day(2));
        }

        /// <summary>
        /// Produces a date relative to today at 10:00:00. For example, Day(2) gives the date two
        /// days ahead with that time, and the seed uses it as ALPHA's and BETA's close.
        /// </summary>
        private static string Day(int offset)
        {
            return DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd") + " 10:00:00";
        }

        /// <summary>
        /// Saves an order and asserts that SaveIPOOrder accepted it. Only BETA is sent as an NSE
        /// listing, with 70 shares per bid; all other symbols go to BSE with 50. Each
        /// comma-separated rate becomes one bid, so "101,102" gives two bids. A positive id turns
        /// the call into a modify that carries that order's ORDERNO. The return value is the
        /// client's highest IPOORDER_ID, so a client that places a second order gets the new id.
        /// </summary>
        private int Order(string client, string symbol, string rates, bool queues = true, int id = 0, string fincode = null)
        {
            string listing = symbol == "BETA" ? "NSE" : "BSE";
            Assert.True(service.SaveIPOOrder("Q", "QPAN", listing, symbol, fincode, symbol + " Ltd", client, "QDP", "IND", "BB", client.ToLower() + "@okbank",
                rates.Split(',').Select(r => new IPOBid { quantity = listing == "NSE" ? "70" : "50", rate = r }).ToList(), id > 0, id.ToString(), id > 0 ? Column(id, "ORDERNO") : null, false, false));
            if (queues)
            {
                // Both queues run, so the order is processed whichever exchange its listing names.
                service.ProcessOrderQueue();
                service.NSEProcessOrderQueue();
            }
            return Convert.ToInt32(fixture.Scalar("HRM", "SELECT MAX(IPOORDER_ID) FROM tbl_IPO_Order_Status WHERE CLIENTCODE = @p0", client));
        }

        private string Column(int id, string column, string table = "tbl_IPO_Order_Status")
        {
            // MAX yields one value even when a table holds several rows per order, such as two
            // bids. A missing or NULL value comes back as "", because Convert.ToString turns null
            // and DBNull into an empty string.
            return Convert.ToString(fixture.Scalar("HRM", "SELECT MAX(" + column + ") FROM " + table + " WHERE IPOORDER_ID = @p0", id));
        }

        [Fact]
        public void SaveIPOOrder_StoresPendingOrderAndModifyReplacesItsBids()
        {
            // Without the queues the order is left PENDING, and saving it already records the
            // client's UPI address in tbl_Customer_UPI.
            int id = Order("Q001", "ALPHA", "105", false);
            Assert.Equal("PENDING", Column(id, "STATUS"));
            Assert.Equal("q001@okbank", fixture.Scalar("HRM", "SELECT UPIID FROM tbl_Customer_UPI WHERE CustomerCode = 'Q001'"));
            // The first queue pass gives the order its application number, which the modify must
            // keep.
            service.ProcessOrderQueue();
            string application = Column(id, "APPLICATIONNO");

            // The modify sends two new rates for the same id, which puts the order back to
            // PENDING.
            Order("Q001", "ALPHA", "101,102", false, id);
            Assert.Equal("PENDING", Column(id, "STATUS"));
            // Two bids and not three: a modify replaces the earlier bid instead of adding to it.
            Assert.Equal(2L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_IPO_Bids WHERE IPOORDER_ID = @p0", id));
            service.ProcessOrderQueue();

            Assert.Equal("SUCCESS", Column(id, "STATUS"));
            // After the modified order is resent, it keeps the application number it received on
            // the first pass.
            Assert.Equal(application, Column(id, "APPLICATIONNO"));
        }

        [Fact]
        public void ProcessOrderQueue_RecordsBseApplicationOrderAndBidIds()
        {
            // A BSE order is expected to return an application number plus a server bid id on its
            // bid row.
            int id = Order("Q002", "ALPHA", "104");

            Assert.Equal("SUCCESS", Column(id, "STATUS"));
            Assert.NotEmpty(Column(id, "APPLICATIONNO"));
            Assert.NotEmpty(Column(id, "SERVER_BID_ID", "tbl_IPO_Bids"));
        }

        [Fact]
        public void NSEProcessOrderQueue_RecordsApplicationAndBidReferences()
        {
            // An NSE order records a server bid reference on the bid, in SERVER_BID_REF_ID instead
            // of SERVER_BID_ID.
            int id = Order("Q003", "BETA", "205");

            Assert.Equal("SUCCESS", Column(id, "STATUS"));
            Assert.NotEmpty(Column(id, "APPLICATIONNO"));
            Assert.NotEmpty(Column(id, "SERVER_BID_REF_ID", "tbl_IPO_Bids"));
        }

        [Theory]
        [InlineData("Q004", "ALPHA", "120")]
        [InlineData("Q005", "BETA", "250")]
        public void Queues_RecordExchangeRefusalOfPriceOffTheBand(string client, string symbol, string rate)
        {
            // 120 is above ALPHA's ceiling of 110, and 250 is above BETA's ceiling of 210. Both
            // exchanges must refuse the order, mark it FAILED with the reason, and log a message
            // naming the rate.
            int id = Order(client, symbol, rate);

            Assert.Equal("FAILED", Column(id, "STATUS"));
            Assert.Contains("outside the price band", Column(id, "RejectedReason"));
            Assert.NotEqual(0L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_IPO_Login_Error_Log WHERE Message LIKE @p0", "%Rate " + rate + " is outside%"));
        }

        [Fact]
        public void FetchOrderStatus_RecordsPaymentStatus()
        {
            int id = Order("Q006", "ALPHA", "105");
            // FetchOrderStatus takes the symbol and the application number, stores the exchange's
            // order state, and keeps the raw reply, which contains that number, in StatusResponse.
            service.FetchOrderStatus("ALPHA", Column(id, "APPLICATIONNO"));

            Assert.Equal("PENDING", Column(id, "OrderStatus"));
            Assert.Contains(Column(id, "APPLICATIONNO"), Column(id, "StatusResponse"));
        }

        [Fact]
        public void GetAppStatus_RecordsOpenApplicationsStatusOrReason()
        {
            int known = Order("Q007", "ALPHA", "105"), unknown = Order("Q008", "ALPHA", "105");
            // Overwriting the second order's application number makes the exchange lookup fail for
            // that order only.
            fixture.Execute("HRM", "UPDATE tbl_IPO_Order_Status SET APPLICATIONNO = 'Q8' WHERE IPOORDER_ID = @p0", unknown);
            // GetAppStatus scans open applications by itself. The known one gets OrderStatus, and
            // the unknown one gets the exchange's reason in RejectedReason.
            service.GetAppStatus();

            Assert.Equal("PENDING", Column(known, "OrderStatus"));
            Assert.Equal("Application not found", Column(unknown, "RejectedReason"));
        }

        [Fact]
        public void FetchNSEOrderStatus_RecordsApplicationStatusAndLogsFailedReply()
        {
            int id = Order("Q009", "BETA", "210"), unknown = Order("Q017", "BETA", "210");
            // As in the BSE case, one application is made unknown to the exchange.
            fixture.Execute("HRM", "UPDATE tbl_IPO_Order_Status SET APPLICATIONNO = 'Q17' WHERE IPOORDER_ID = @p0", unknown);
            service.FetchNSEOrderStatus();

            Assert.Equal("PENDING", Column(id, "OrderStatus"));
            Assert.Contains(Column(id, "APPLICATIONNO"), Column(id, "StatusResponse"));
            // For NSE an unknown application leaves all three columns NULL, which Column turns
            // into "", and the failure goes only to the error log.
            Assert.Equal("", Column(unknown, "OrderStatus") + Column(unknown, "StatusResponse") + Column(unknown, "RejectedReason"));
            Assert.NotEqual(0L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_IPO_Login_Error_Log WHERE FunctionName = 'FetchNSEOrderStatus' AND Message = 'Application not found'"));
        }

        [Fact]
        public void GetCurrentIPOs_ShowsOpenIssuesWithOrderBidsTotalsAndUpi()
        {
            Order("Q010", "ALPHA", "105");
            var current = service.GetCurrentIPOs("Q010");
            var alpha = current.ipos.First(i => i.symbol == "ALPHA");

            Assert.Equal("Alpha Ltd", alpha.COMPANYNAME);
            Assert.True(alpha.applied);
            Assert.Equal("SUCCESS", alpha.STATUS);
            Assert.Equal("105", Assert.Single(alpha.bids).RATE);
            // Only a lower bound is checked, because other tests also place successful ALPHA
            // orders.
            Assert.True(int.Parse(alpha.totalsuccess) >= 1);
            Assert.Equal("500000", alpha.IPOMaxBidLimit);
            Assert.False(current.ipos.First(i => i.symbol == "BETA").applied);
            // QOLD closed nine days ago, so it must not count as current.
            Assert.DoesNotContain(current.ipos, i => i.symbol == "QOLD");
            Assert.Equal("q010@okbank", current.UPIID);
        }

        [Fact]
        public void GetBrainCurrentIPOs_GivesBidStatusOfEachOrderState()
        {
            Order("Q011", "ALPHA", "105");
            // 250 is outside BETA's band, so this order ends refused.
            Order("Q011", "BETA", "250");
            // Left unqueued, so it stays pending.
            Order("Q012", "ALPHA", "105", false);
            Func<string, string, string> state = (client, symbol) =>
            {
                var ipo = service.GetBrainCurrentIPOs(client).First(i => i.symbol == symbol);
                return ipo.BidStatus + "/" + ipo.BidStatusColorType;
            };

            Assert.Equal("Applied/success", state("Q011", "ALPHA"));
            Assert.Equal("Rejected/danger", state("Q011", "BETA"));
            Assert.Equal("Pending/warning", state("Q012", "ALPHA"));
            // Each state maps to a label and a colour. Q012 never ordered BETA, which gives the
            // not-applied pair.
            Assert.Equal("Not Applied/secondary", state("Q012", "BETA"));
        }

        [Fact]
        public void GetBrainDashboardCurrentIPOs_MarksAppliedIssues()
        {
            Order("Q013", "ALPHA", "105", false);
            var dashboard = service.GetBrainDashboardCurrentIPOs("Q013");

            // A saved order marks the issue as applied even before any queue has run.
            Assert.True(dashboard.First(i => i.symbol == "ALPHA").applied);
            Assert.False(dashboard.First(i => i.symbol == "BETA").applied);
        }

        [Fact]
        public void ApplyBrainIPOs_GivesIssueWithClientBidsAndUpi()
        {
            Order("Q014", "ALPHA", "105", false);
            var apply = service.ApplyBrainIPOs("Q014", "ALPHA", "IND");

            Assert.Equal("105", Assert.Single(apply.bids).RATE);
            // 100 is ALPHA's seeded floor price.
            Assert.Equal(100m, apply.floorprice);
            Assert.Equal("q014@okbank", apply.UPIID);
        }

        [Fact]
        public void GetPastIPOs_AndGetFutureIPOs_SplitListingsByToday()
        {
            // The QF prefix picks out the seeded rows. QF1 ended nine days ago and must be past,
            // carrying its TBL_IPO_DETAILS issue size. QF2 opens in nine days and must be future.
            Assert.Equal("Q900 Cr", service.GetPastIPOs().Single(i => i.FINCODE?.StartsWith("QF") == true).IssueSize);
            Assert.Equal("QFUT", service.GetFutureIPOs().Single(i => i.FINCODE?.StartsWith("QF") == true).Symbol);
        }

        [Fact]
        public void GetPastIPO_ListsClosedIssuesAppliedToWithBidPrice()
        {
            // A SUCCESS order on the closed QF1 with one bid at 75 is written directly.
            // last_insert_rowid() ties the bid to the order row inserted just before it.
            fixture.Execute("HRM", "INSERT INTO tbl_IPO_Order_Status (CLIENTCODE, FINCODE, STATUS) VALUES ('Q015', 'QF1', 'SUCCESS');"
                + "INSERT INTO tbl_IPO_Bids (IPOORDER_ID, RATE) VALUES (last_insert_rowid(), '75')");
            // This order is tagged with the future QF2, so the past views must leave it out and
            // show only the QF1 order.
            Order("Q015", "ALPHA", "105", fincode: "QF2");

            Assert.Equal(75m, Assert.Single(service.GetPastIPO("Q015")).BidPrice);
            Assert.Equal("QF1", Assert.Single(service.GetBrainPastIPO("Q015")).FINCODE);
        }

        [Fact]
        public void GetIPOBidHistory_ListsBidsNewestFirstWithIssuePrices()
        {
            Order("Q016", "ALPHA", "105");
            Order("Q016", "BETA", "205");
            var history = service.GetIPOBidHistory("Q016");

            // ALPHA was ordered first, so newest-first places BETA before it.
            Assert.Equal(new[] { "BETA", "ALPHA" }, history.Select(b => b.symbol));
            // 110 is ALPHA's seeded ceiling price.
            Assert.Equal(110m, decimal.Parse(history[1].issueprice2));
            // Passing 1 returns just the newest bid, BETA.
            Assert.Equal("BETA", Assert.Single(service.GetIPOBidHistoryBrain("Q016", 1)).symbol);
        }
    }
}
