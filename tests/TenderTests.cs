/*
 * Drives the tender order path through the service. The constructor ensures an NSE login exists
 * and copies the tender master. Orders are saved with SaveTenderOrder, the EPI queue records how
 * many shares are blocked, and only then does the processing queue send them. Results are read
 * both from tbl_Tender_Order_Status and from the GetTenderMaster, GetBrainTenderMaster and
 * ApplyBrainTenderMaster views, and each test uses its own client code.
 */
using System;
using System.Linq;
using Boss.Service.Model;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class TenderTests
    {
        /// <summary>
        /// Depository id that the EPI test expects to find with 300 shares blocked, enough for the
        /// 100-share bids saved here.
        /// </summary>
        private const string Blocked300 = "1208160000001001";
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        public TenderTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            // Seeds the NSE credential through the entity model only when none exists, so repeated
            // construction adds at most one row.
            using (var db = new HRMEntities())
            {
                if (!db.tbl_IPO_Login_Credential.Any(c => c.LoginType == "NSE"))
                {
                    db.tbl_IPO_Login_Credential.Add(new tbl_IPO_Login_Credential { MemberCode = "2001", LoginId = "nseuser", Password = "Nse@1234", LoginType = "NSE" });
                    db.SaveChanges();
                }
            }
            service.FetchTenderMaster();
        }

        private bool Save(string client, string dpid, string price)
        {
            // A new order for 100 GAMMA shares at the given price. The dpid decides how many
            // blocked shares the EPI check finds.
            return service.SaveTenderOrder("Client " + client, "ABCDE1234F", client, "GAMMA", "100", "450", "EQ", "45000", price, "N", 0, dpid, false, "0", "");
        }

        private object Order(string column, string client)
        {
            object value = fixture.Scalar("HRM", "SELECT " + column + " FROM tbl_Tender_Order_Status WHERE CLIENTCODE = @p0", client);
            // DBNull becomes null so tests can compare empty columns with Assert.Null or a null
            // long?.
            return value is DBNull ? null : value;
        }

        private void RunQueues()
        {
            // The EPI check runs first because the processing queue does not send an order until
            // blocked shares are recorded for it.
            service.TenderEPIOrderQueue();
            service.TenderProcessOrderQueue();
        }

        [Fact]
        public void FetchTenderMaster_CopiesMasterOnce_ViewsListOpenOffersOnly()
        {
            // A second fetch after the one in the constructor still leaves two master rows, so
            // copying does not duplicate offers.
            service.FetchTenderMaster();

            Assert.Equal(2L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM TBL_TENDER_MASTER"));
            var tender = Assert.Single(service.GetTenderMaster("T001").TENDERs);
            Assert.Equal("GAMMA", tender.SYMBOL);
            Assert.Equal(450m, tender.MAX_PRICE);
            Assert.Equal(DateTime.Today.AddDays(3), tender.BIDDING_END_DATE);
            // A client with no order sees the offer with TENDERORDER_ID 0, and the brain view
            // shows Not Applied with the secondary colour.
            Assert.Equal(0, tender.TENDERORDER_ID);
            var brain = Assert.Single(service.GetBrainTenderMaster("T001"));
            Assert.Equal(new[] { "Not Applied", "secondary" }, new[] { brain.BidStatus, brain.BidStatusColorType });
        }

        [Fact]
        public void SaveTenderOrder_StoresPendingOrder_ModifyTakesCutOffPriceAndOwnOrdersOnly()
        {
            Assert.True(Save("T002", Blocked300, "450"));
            var brain = service.GetBrainTenderMaster("T002").Single();
            Assert.Equal(new[] { "Pending", "warning" }, new[] { brain.BidStatus, brain.BidStatusColorType });

            string id = brain.TENDERORDER_ID.ToString();
            // Modifying with an empty price and the cut-off argument set to 1 stores the offer's
            // maximum price of 450, with quantity 120.
            Assert.True(service.SaveTenderOrder("Client T002", "ABCDE1234F", "T002", "GAMMA", "120", "450", "EQ", "54000", "", "M", 1, Blocked300, true, id, ""));
            // The same order id under another client code is refused, so a client can change only
            // its own order.
            Assert.False(service.SaveTenderOrder("Other", "ABCDE1234F", "T009", "GAMMA", "1", "450", "EQ", "450", "450", "M", 0, Blocked300, true, id, ""));

            var apply = service.ApplyBrainTenderMaster("T002", "GAMMA");
            Assert.Equal(brain.TENDERORDER_ID, apply.TENDERORDER_ID);
            Assert.Equal(120, apply.BID_QUANTITY);
            Assert.Equal(450m, apply.PRICE);
            Assert.Equal("M", apply.ACTIONCODE);
        }

        [Fact]
        public void TenderQueues_SendEpiCheckedOrder_StatusIsRecordedAndShown()
        {
            Assert.True(Save("T003", Blocked300, "450"));

            service.TenderEPIOrderQueue();
            // After the EPI check alone, the order holds 500 total, 300 blocked and 200 balance,
            // and is still PENDING.
            Assert.Equal(new object[] { 500L, 300L, 200L, "PENDING" },
                new[] { Order("QTY", "T003"), Order("BLOCKED_QTY", "T003"), Order("BALANCE_QTY", "T003"), Order("STATUS", "T003") });

            service.TenderProcessOrderQueue();
            Assert.Equal("SUCCESS", Order("STATUS", "T003"));
            string application = (string)Order("APPLICATIONNO", "T003");
            Assert.False(string.IsNullOrEmpty(application));

            service.FetchTenderOrderStatus();
            Assert.Equal("PENDING", Order("rtaStatus", "T003"));
            // The raw status reply is stored as text containing the application number assigned on
            // submission.
            Assert.Contains("\"applicationno\":\"" + application + "\"", (string)Order("StatusResponse", "T003"));
            Assert.Equal(4L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_Tender_Log_Master WHERE ClientCode = 'T003'"));

            var tender = service.GetTenderMaster("T003").TENDERs.Single();
            Assert.Equal(application, tender.APPLICATIONNO);
            Assert.Equal("ACCEPTED", tender.OrderStatus);
            // totalapplied and totalsuccess are strings counting all clients' orders for the
            // symbol, so they are compared with live counts through ToString.
            Assert.Equal(fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_Tender_Order_Status WHERE SYMBOL = 'GAMMA'").ToString(), tender.totalapplied);
            Assert.Equal(fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_Tender_Order_Status WHERE SYMBOL = 'GAMMA' AND STATUS = 'SUCCESS'").ToString(), tender.totalsuccess);
            var brain = service.GetBrainTenderMaster("T003").Single();
            Assert.Equal(new[] { "Applied", "success" }, new[] { brain.BidStatus, brain.BidStatusColorType });
        }

        [Theory]
        [InlineData("T004", "1208160000001002", 50L)]
        [InlineData("T005", "1208160000009999", null)]
        public void TenderProcessOrderQueue_DoesNotSendOrderWhoseSharesAreNotBlocked(string client, string dpid, long? blocked)
        {
            Assert.True(Save(client, dpid, "450"));

            RunQueues();

            Assert.Equal(blocked, (long?)Order("BLOCKED_QTY", client));
            Assert.Equal("PENDING", Order("STATUS", client));
            Assert.Null(Order("APPLICATIONNO", client));
        }

        [Fact]
        public void TenderProcessOrderQueue_RecordsExchangeRefusalOfPrice()
        {
            // 449 is below the 450 used elsewhere. The exchange's refusal is stored as FAILED with
            // a price reason and also written to the error log.
            Assert.True(Save("T006", Blocked300, "449"));

            RunQueues();

            Assert.Equal("FAILED", Order("STATUS", "T006"));
            Assert.Contains("Price", (string)Order("REASON", "T006"));
            Assert.NotEqual(0L, fixture.Scalar("HRM", "SELECT COUNT(*) FROM tbl_IPO_Login_Error_Log WHERE FunctionName = 'TenderProcessOrderQueue' AND Message LIKE '%Price is outside%'"));
            var brain = service.GetBrainTenderMaster("T006").Single();
            Assert.Equal(new[] { "Rejected", "danger" }, new[] { brain.BidStatus, brain.BidStatusColorType });
        }
    }
}
