/*
 * Tests the NCB and debt flow of NSEBossServices. Masters are fetched, orders are saved and
 * queued, exchange statuses are fetched, and the client views report each state. The constructor
 * makes sure BSE and NSE credentials exist and refetches both masters before every test, so each
 * test finds the same issues. Read opens a short-lived HRMEntities context to query the tables
 * directly. SaveNcb and SaveDebt fix every order field except the client, symbol, PAN or rate, and
 * Ncb and Debt assert that a client sees exactly one issue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using Newtonsoft.Json.Linq;
using Stubs.OutsideSystems;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class NCBDebtTests
    {
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        public NCBDebtTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            // Each string array is used as the object[] of parameters @p0–@p3. The NOT EXISTS on
            // LoginType keeps one credential per exchange.
            foreach (object[] c in new[] { new[] { "BSE", "1001", "bseuser", "Bse@1234" }, new[] { "NSE", "2001", "nseuser", "Nse@1234" } })
            {
                fixture.Execute("HRM", "INSERT INTO tbl_IPO_Login_Credential (LoginType, MemberCode, LoginId, Password) SELECT @p0, @p1, @p2, @p3 WHERE NOT EXISTS (SELECT 1 FROM tbl_IPO_Login_Credential WHERE LoginType = @p0)", c);
            }
            // Because the constructor runs before every test, the masters are fetched many times,
            // and the tables must not grow from it.
            service.FetchNCBMaster();
            service.FetchDEBTMaster();
        }

        private static T Read<T>(Func<HRMEntities, T> query)
        {
            // The query must produce its result, such as Count or Single, inside the block,
            // because the context is disposed on return.
            using (var db = new HRMEntities())
            {
                return query(db);
            }
        }

        private bool SaveNcb(string client, string symbol = "NGS2031", string pan = "ABCDE1234F")
        {
            // Passing false, null, null marks a new order; a modify passes true with the order id
            // and ORDERNO. 10000 and 10050 are the values later shown as INVESTED_VALUE and
            // TOTAL_AMT_PAYABLE.
            return service.SaveNCBOrder("N Name", pan, client, symbol, "10000", "100.25", "GS", "10050", "100.5", "N", 0, "IN30012345678901", false, null, null);
        }

        private bool SaveDebt(string client, string rate)
        {
            // One bid of 20 at the given rate in series S2. The debt's band is 995–1005, so 1000
            // is accepted and 1010 is refused.
            return service.SaveDEBTOrder("N Name", "ABCDE1234F", "NFINNCD", "N Finance NCD", client, "20", "1208160012345678", "IND", "S2", "UPI", "N", "n1@okbank",
                new List<DEBTBid> { new DEBTBid { quantity = "20", rate = rate } }, false, null, null);
        }

        private NCBs Ncb(string client)
        {
            return Assert.Single(service.GetNCBMaster(client).NCBs);
        }

        private DEBTs Debt(string client)
        {
            return Assert.Single(service.GetDEBTMaster(client));
        }

        [Fact]
        public void FetchNCBMaster_UpsertsIssuesWithParsedDates()
        {
            // The master holds two issues and must still hold two after another fetch, while the
            // client view shows one. NTB91 is refused as not open.
            service.FetchNCBMaster();

            Assert.Equal(2, Read(db => db.TBL_NCB_MASTER.Count()));
            NCBs ncb = Ncb("N100");
            // The bidding end date must be parsed into a DateTime two days from today.
            Assert.Equal(DateTime.Today.AddDays(2), ncb.BIDDING_END_DATE);
            Assert.Equal(100.25m, ncb.CUT_OFF_PRICE);
            Assert.Equal(100, ncb.MIN_BID_QUANTITY);
        }

        [Fact]
        public void GetNCBMaster_ShowsClientsPendingOrderTotalsAndOpenDebts()
        {
            Assert.True(SaveNcb("N101"));

            NCBResponse response = service.GetNCBMaster("N101");

            NCBs ncb = Assert.Single(response.NCBs);
            Assert.Equal("PENDING", ncb.STATUS);
            Assert.Equal(10000, ncb.INVESTED_VALUE);
            // Only a lower bound is checked, because other tests add orders on the same issue.
            Assert.True(int.Parse(ncb.totalapplied) >= 1);
            Assert.Equal("S2", Assert.Single(response.DEBTs).SERIES);
        }

        [Fact]
        public void NCBProcessOrderQueue_SendsPendingOrderAndRecordsApplication()
        {
            Assert.True(SaveNcb("N102"));

            service.NCBProcessOrderQueue();

            ApplyNCBs apply = service.ApplyBrainNCBMaster("N102", "NGS2031");
            Assert.True(apply.applied);
            Assert.False(string.IsNullOrEmpty(apply.APPLICATIONNO));
            // The total payable comes from the 10050 passed at save.
            Assert.Equal(10050d, apply.TOTAL_AMT_PAYABLE);
            BrainNCBs brain = Assert.Single(service.GetBrainNCBMaster("N102"));
            Assert.Equal(new[] { "Applied", "success" }, new[] { brain.BidStatus, brain.BidStatusColorType });
        }

        [Fact]
        public void NCBProcessOrderQueue_RefusedOrderEndsFailedWithReason()
        {
            Assert.True(SaveNcb("N103", "NTB91"));

            service.NCBProcessOrderQueue();

            var order = Read(db => db.tbl_NCB_Order_Status.Single(o => o.CLIENTCODE == "N103"));
            Assert.Equal(new[] { "FAILED", "Issue is not open for bidding" }, new[] { order.STATUS, order.Reason });
        }

        [Fact]
        public void SaveNCBOrder_ModifyIsResentUnderTheSameApplication()
        {
            Assert.True(SaveNcb("N104"));
            service.NCBProcessOrderQueue();
            NCBs placed = Ncb("N104");

            // The modify passes true with the placed order's id and ORDERNO and doubles the
            // amount. It must stay PENDING until it is resent.
            Assert.True(service.SaveNCBOrder("N Name", "ABCDE1234F", "N104", "NGS2031", "20000", "100.25", "GS", "20100", "100.5", "M", 0, "IN30012345678901", true, placed.NCBORDER_ID.ToString(), placed.ORDERNO));
            Assert.Equal("PENDING", Ncb("N104").STATUS);
            service.NCBProcessOrderQueue();

            NCBs modified = Ncb("N104");
            // After the resend the order keeps the same application number and ORDERNO and shows
            // the new amount.
            Assert.Equal(new[] { "SUCCESS", placed.APPLICATIONNO, placed.ORDERNO }, new[] { modified.STATUS, modified.APPLICATIONNO, modified.ORDERNO });
            Assert.Equal(20000, modified.INVESTED_VALUE);
        }

        [Fact]
        public void FetchNCBOrderStatus_RecordsVerificationClearingAndRejection()
        {
            Assert.True(SaveNcb("N105"));
            // BADPAN is expected to fail the depository check, unlike the valid PAN of N105.
            Assert.True(SaveNcb("N106", pan: "BADPAN"));
            service.NCBProcessOrderQueue();

            service.FetchNCBOrderStatus();

            NCBs verified = Ncb("N105"), rejected = Ncb("N106");
            Assert.Equal(new[] { "SUCCESS", "SUCCESS" }, new[] { verified.VerificationStatus, verified.ClearingStatus });
            Assert.NotNull(verified.LastActionTime);
            Assert.Equal(new[] { "FAILED", "FAILED", "PAN not found with the depository" }, new[] { rejected.VerificationStatus, rejected.ClearingStatus, rejected.RejectedReason });
        }

        [Fact]
        public void FetchDEBTMaster_ParsesTheTextIntoTypedColumns()
        {
            DEBTs debt = Debt("N200");

            // The opening time is parsed to yesterday at 10:00, while the prices and quantity are
            // kept as text.
            Assert.Equal(DateTime.Today.AddDays(-1).AddHours(10), debt.OPENDATETIME);
            Assert.Equal(new[] { "995", "1005", "0.5", "10" }, new[] { debt.FLOORPRICE, debt.CEILINGPRICE, debt.TICKPRICE, debt.MIN_BID_QUANTITY });
        }

        [Fact]
        public void FetchDEBTMaster_ReplyWithErrorCodeStoresNothing()
        {
            JToken debts = StandIn.Data["debts"];
            // An empty "debts" entry makes the reply carry an error. The original entry is
            // restored in finally before any assertion runs, so later tests get the data back.
            StandIn.Data["debts"] = new JArray();
            try
            {
                service.FetchDEBTMaster();
            }
            finally
            {
                StandIn.Data["debts"] = debts;
            }

            // The row from the constructor's fetch is neither removed nor joined by another, and
            // one error beginning with code 104 is logged.
            Assert.Equal(1, Read(db => db.tbl_Debt_Master.Count()));
            Assert.Equal(1, Read(db => db.tbl_IPO_Login_Error_Log.Count(l => l.FunctionName == "FetchDEBTMaster" && l.Message.StartsWith("104 "))));
        }

        [Fact]
        public void GetDEBTMaster_ShowsClientsOrderWithItsBids()
        {
            Assert.True(SaveDebt("N201", "1000"));

            DEBTs debt = Debt("N201");

            Assert.True(debt.applied);
            Assert.Equal("PENDING", debt.STATUS);
            DEBTBrainBids bid = Assert.Single(debt.bids);
            // The bid shows the saved quantity, the rate and the UPI address sent with the order.
            Assert.Equal(new[] { "20", "1000", "n1@okbank" }, new[] { bid.QUANTITY, bid.RATE, bid.UPIID });
        }

        [Fact]
        public void DEBTProcessOrderQueue_SendsPendingOrderAndRecordsApplication()
        {
            Assert.True(SaveDebt("N202", "1000"));

            service.DEBTProcessOrderQueue();

            ApplyNCBs apply = service.ApplyBrainDEBTMaster("N202", "NFINNCD", "IND", "S2");
            Assert.True(apply.applied);
            Assert.False(string.IsNullOrEmpty(apply.APPLICATIONNO));
            // MIN_PRICE is the debt's floor of 995, and after the queue runs the bid has a
            // non-zero BID_ID.
            Assert.Equal(995m, apply.MIN_PRICE);
            Assert.NotEqual(0, Assert.Single(apply.bids).BID_ID);
            BrainNCBs brain = Assert.Single(service.GetBrainDEBTMaster("N202"));
            Assert.Equal(new[] { "Applied", "success" }, new[] { brain.BidStatus, brain.BidStatusColorType });
        }

        [Fact]
        public void DEBTProcessOrderQueue_RefusedOrderEndsFailedWithReason()
        {
            Assert.True(SaveDebt("N203", "1010"));

            service.DEBTProcessOrderQueue();

            DEBTs debt = Debt("N203");
            // 1010 is above the 1005 ceiling, so the order must end FAILED with the band reason.
            Assert.Equal(new[] { "FAILED", "Rate outside the price band" }, new[] { debt.STATUS, debt.RejectedReason });
        }

        [Fact]
        public void GetBrainNCBAndDEBT_GivesBothListsNotAppliedForANewClient()
        {
            // N204 has no orders, so both lists show the not-applied label and colour.
            GetBrainNCBAndDEBT brain = service.GetBrainNCBAndDEBT("N204");

            Assert.Equal("Not Applied", Assert.Single(brain.BrainNCBs).BidStatus);
            Assert.Equal("secondary", Assert.Single(brain.BrainDEBTs).BidStatusColorType);
        }

        [Fact]
        public void GetAllIPOData_GivesTheClientsCurrentPastAndNCBViews()
        {
            Assert.True(SaveNcb("N205"));
            // NIPO opens yesterday and closes tomorrow, so it is current. NF1 closed yesterday, so
            // it is past. The two SUCCESS orders match one issue by SCRIPID, CATEGORY and listing
            // and the other by FINCODE alone.
            fixture.Execute("HRM", "INSERT INTO tbl_BSE_IPO (symbol, ListingRecievedFrom, category, opendatetime, closedatetime) VALUES ('NIPO', 'BSE', 'IND', @p0, @p1);"
                + "INSERT INTO TBL_IPO (FINCODE, CLOSEDATE) VALUES ('NF1', @p0);"
                + "INSERT INTO tbl_IPO_Order_Status (CLIENTCODE, SCRIPID, CATEGORY, OrderListing, FINCODE, STATUS) VALUES ('N205', 'NIPO', 'IND', 'BSE', NULL, 'SUCCESS'), ('N205', NULL, NULL, NULL, 'NF1', 'SUCCESS')",
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));

            GetAllIPOResponse all = service.GetAllIPOData("N205");

            Assert.Equal("PENDING", Assert.Single(all.NCBResponse.NCBs).STATUS);
            Assert.True(all.CurrentIPOsResponse.ipos.Single(i => i.symbol == "NIPO").applied);
            Assert.Equal("NF1", Assert.Single(all.PastIPO).FINCODE);
        }
    }
}
