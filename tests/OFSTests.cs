/*
 * Exercises the offer-for-sale order flow end to end against the shared service database. Orders
 * are saved through SaveOFSOrder, sent by the queue processors, and read back from
 * tbl_OFS_Order_Status with raw SQL through the fixture. Each test uses its own client code so
 * rows from other tests do not interfere. Before every test the constructor seeds an OFS login and
 * refreshes the offer master, which placement and the value limits depend on.
 */
using System.Linq;
using Xunit;

namespace Boss.Service.Tests
{
    /// <summary>
    /// Tests in the service collection share one ServiceFixture and do not run in parallel. This
    /// matters because they edit the same credential and order tables.
    /// </summary>
    [Collection("service")]
    public class OFSTests
    {
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        public OFSTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            // Adds the OFS login only when none exists, so running the constructor for every test
            // still leaves a single credential row.
            fixture.Execute("HRM", "INSERT INTO tbl_IPO_Login_Credential (MemberCode, LoginId, Password, LoginType) SELECT '2001', 'ofsuser', 'Ofs@1234', 'OFS' WHERE NOT EXISTS (SELECT 1 FROM tbl_IPO_Login_Credential WHERE LoginType = 'OFS')");
            service.FetchOFSMaster();
        }

        private string Field(long id, string column)
        {
            // column is spliced into the SELECT text, so callers pass whole expressions such as
            // Status || ' ' || orderStatus to read several columns as one space-separated string.
            // A missing row gives null.
            return fixture.Scalar("HRM", "SELECT " + column + " FROM tbl_OFS_Order_Status WHERE OFSORDER_ID = @p0", id)?.ToString();
        }

        private bool Save(string client, string quantity, string price, string action, long id = 0)
        {
            // A nonzero id marks the save as a change to that existing order and is passed as
            // text. A new order passes false and "0". Quantity, price and action are the only
            // order fields the tests vary.
            return service.SaveOFSOrder("Om Rao", "ABCDE1234F", client, "OMEGA", quantity, "500", "OF", "0", price, action, 0, "IN300001", id > 0, id.ToString(), null);
        }

        /// <summary>
        /// Saves a new order, runs the placement queue, and returns the client's highest order id.
        /// That is the order just placed, because tests that reuse a client place their orders one
        /// after another.
        /// </summary>
        private long Place(string client, string quantity, string price)
        {
            Assert.True(Save(client, quantity, price, "N"));
            service.OFSProcessOrderQueue();
            return (long)fixture.Scalar("HRM", "SELECT MAX(OFSORDER_ID) FROM tbl_OFS_Order_Status WHERE CLIENTCODE = @p0", client);
        }

        [Fact]
        public void FetchOFSMaster_CopiesOffersWithConfiguration()
        {
            // The copied master keeps the 200000 order value limit that the refusal test relies
            // on. The offer OLDOFS is stored with new orders disallowed.
            Assert.Equal("OF 200000 1 Y UP", fixture.Scalar("HRM", "SELECT Series || ' ' || orderValueUpperLimit || ' ' || isNewOrderAllowed || ' ' || qtyModAllowed || ' ' || priceModAllowed FROM tbl_OFS_Master WHERE Symbol = 'OMEGA'"));
            Assert.Equal(0L, fixture.Scalar("HRM", "SELECT isNewOrderAllowed FROM tbl_OFS_Master WHERE Symbol = 'OLDOFS'"));
        }

        [Fact]
        public void OFSProcessOrderQueue_PlacesOrderWithExchangeOrderId()
        {
            long id = Place("O001", "10", "500.05");

            Assert.Equal("SUCCESS", Field(id, "Status"));
            Assert.Equal("PLACED", Field(id, "orderStatus"));
            Assert.NotNull(Field(id, "SERVER_ORDER_NO"));
        }

        [Fact]
        public void OFSProcessOrderModify_ChangesPlacedOrder()
        {
            long id = Place("O002", "10", "500");
            string orderNo = Field(id, "SERVER_ORDER_NO");
            Assert.True(Save("O002", "20", "501", "M", id));

            service.OFSProcessOrderModify();

            // Raising quantity from 10 to 20 and price from 500 to 501 is accepted, and the
            // exchange order number stays the one assigned at placement.
            Assert.Equal("SUCCESS MODIFIED 20 " + orderNo, Field(id, "Status || ' ' || orderStatus || ' ' || Quantity || ' ' || SERVER_ORDER_NO"));
        }

        [Fact]
        public void OFSProcessOrderDelete_CancelsPlacedOrder()
        {
            long id = Place("O003", "10", "500");
            Assert.True(Save("O003", null, null, "D", id));

            service.OFSProcessOrderDelete();

            Assert.Equal("SUCCESS CANCELLED", Field(id, "Status || ' ' || orderStatus"));
        }

        [Fact]
        public void OFSProcessOrderById_RecordsOrderAsExchangeHoldsIt()
        {
            long id = Place("O004", "10", "500");
            // Blanks the status and corrupts the quantity locally, so the by-id refresh has to
            // restore both from the exchange's copy of the order.
            fixture.Execute("HRM", "UPDATE tbl_OFS_Order_Status SET orderStatus = NULL, Quantity = 1 WHERE OFSORDER_ID = @p0", id);

            service.OFSProcessOrderById();

            Assert.Equal("PLACED 10", Field(id, "orderStatus || ' ' || Quantity"));
        }

        [Fact]
        public void GetOFSMaster_AnswersOpenOfferWithClientOrders()
        {
            Place("O005", "10", "500");
            // Two orders for one client: the offer carries the id of the later one, and bids are
            // listed newest first, 20 before 10.
            long last = Place("O005", "20", "502");

            var response = service.GetOFSMaster("O005");

            // Single shows that OLDOFS, which disallows new orders, is left out.
            var offer = Assert.Single(response.OFSs);
            Assert.Equal("OMEGA", offer.symbol);
            Assert.Equal(500m, offer.basePrice);
            Assert.True(offer.isNewOrderAllowed);
            Assert.Equal(last, offer.OFSORDER_ID);
            Assert.Equal(new[] { 20, 10 }, response.OFSBids.Select(b => b.Quantity.Value));
        }

        [Fact]
        public void Refusals_EndFailedWithReasonAndCode()
        {
            // 401 at 500 is 200500, over the 200000 limit from the master, so the order ends
            // FAILED with code 22.
            long added = Place("O006", "401", "500");
            Assert.Equal("FAILED 22 Order value is above the limit", Field(added, "Status || ' ' || ReasonCode || ' ' || Reason"));

            long modified = Place("O006", "10", "510");
            // Lowering the price from 510 to 505 is refused with code 24 and the stored price
            // stays 510. The master row lists priceModAllowed as UP.
            Assert.True(Save("O006", "10", "505", "M", modified));
            service.OFSProcessOrderModify();
            Assert.Equal("FAILED 24 510", Field(modified, "Status || ' ' || ReasonCode || ' ' || Price"));
        }

        [Fact]
        public void OFSProcessInvalidOrder_RecordsRefusalWhoseReplyWasLost()
        {
            long id = Place("O007", "10", "499");
            // The 499 order is refused at placement. Clearing its outcome columns leaves it
            // looking unanswered, so OFSProcessInvalidOrder has to fetch and record the refusal,
            // including the exchange order number.
            fixture.Execute("HRM", "UPDATE tbl_OFS_Order_Status SET Status = NULL, Reason = NULL, ReasonCode = NULL, SERVER_ORDER_NO = NULL WHERE OFSORDER_ID = @p0", id);

            service.OFSProcessInvalidOrder();

            Assert.Equal("FAILED 19 REJECTED", Field(id, "Status || ' ' || ReasonCode || ' ' || orderStatus"));
            Assert.NotNull(Field(id, "SERVER_ORDER_NO"));
        }

        [Fact]
        public void WrongLogin_LeavesOrderPendingAndLogsError()
        {
            const string logged = "SELECT COUNT(*) FROM tbl_IPO_Login_Error_Log WHERE Type = 'OFS' AND FunctionName = 'OFSProcessOrderQueue'";
            long before = (long)fixture.Scalar("HRM", logged);
            fixture.Execute("HRM", "UPDATE tbl_IPO_Login_Credential SET Password = 'wrong' WHERE LoginType = 'OFS'");
            try
            {
                long id = Place("O008", "10", "500");
                // A failed login leaves the order PENDING rather than FAILED, and the attempt is
                // counted in the error log under the queue's function name.
                Assert.Equal("PENDING", Field(id, "Status"));
                Assert.True((long)fixture.Scalar("HRM", logged) > before);
            }
            finally
            {
                // The restore runs in finally because every test in the collection shares the
                // credential row. Leaving it wrong would keep later placements pending.
                fixture.Execute("HRM", "UPDATE tbl_IPO_Login_Credential SET Password = 'Ofs@1234' WHERE LoginType = 'OFS'");
            }
        }
    }
}
