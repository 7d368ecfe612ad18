/*
 * Checks the read-only queries the service runs against the ORION database by inserting rows
 * directly through the fixture and comparing what comes back. The trade and ledger tests pin down
 * filter behaviour: inclusive date ranges given as ISO text, null or empty arguments that drop a
 * filter, and boolean flags that choose sides and segments. The list queries are checked by
 * picking the inserted row out of whatever else the shared database holds.
 */
using System;
using System.Linq;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class OrionTests
    {
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        public OrionTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        private void Trade(string no, string account, string symbol, string date, string buySell, string segment)
        {
            // The six values map in order to positional parameters @p0 to @p5. Dates are passed as
            // ISO text.
            fixture.Execute("ORION", "INSERT INTO TRADES (TRADENO, ACCOUNTID, SYMBOL, TRADEDATE, BUYSELL, SEG_ID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                no, account, symbol, date, buySell, segment);
        }

        [Fact]
        public void ORIONTrades_SelectsAccountSymbolAndDates()
        {
            Trade("T1", "OT1", "INFY", "2026-03-02", "B", "CM");
            Trade("T2", "OT1", "INFY", "2026-03-05", "S", "CM");
            Trade("T3", "OT1", "TCS", "2026-03-03", "B", "CM");
            Trade("T4", "OT1", "INFY", "2026-03-06", "B", "CM");
            Trade("T5", "OT2", "INFY", "2026-03-03", "B", "CM");

            // The range 2026-03-02 to 2026-03-05 is inclusive at both ends. T1 and T2 come back,
            // T4 on the 6th does not, T3 has another symbol and T5 another account.
            var trades = service.ORIONTrades("OT1", "INFY", "2026-03-02", "2026-03-05", true, true, true, true, true, true);

            Assert.Equal(new[] { "T1", "T2" }, trades.Select(t => t.TRADENO));
            // The stored text date is read back as a DateTime at midnight.
            Assert.Equal(new DateTime(2026, 3, 2), trades[0].TRADEDATE);
            // An empty symbol drops the symbol filter, and rows come in trade date order: T1 on
            // the 2nd, T3 on the 3rd, T2 on the 5th.
            Assert.Equal(new[] { "T1", "T3", "T2" }, service.ORIONTrades("OT1", "", "2026-03-02", "2026-03-05", true, true, true, true, true, true).Select(t => t.TRADENO));
            // A day/month/year date matches nothing, so callers must pass yyyy-MM-dd.
            Assert.Empty(service.ORIONTrades("OT1", "", "02/03/2026", "2026-03-05", true, true, true, true, true, true));
        }

        [Fact]
        public void ORIONTrades_SelectsOnlyTheFlaggedSidesAndSegments()
        {
            foreach (string segment in new[] { "FNO", "CD", "CM", "COMM" })
            {
                // One buy and one sell per segment. The trade number carries side and segment, so
                // results can be read off by name.
                Trade("B" + segment, "OT3", "X", "2026-04-01", "B", segment);
                Trade("S" + segment, "OT3", "X", "2026-04-01", "S", segment);
            }

            // The first two flags pick buy and sell. Of the last four, the two calls show that the
            // third and fifth select CM and FNO, and the fourth and sixth select CD and COMM.
            var buys = service.ORIONTrades("OT3", null, "2026-04-01", "2026-04-01", true, false, false, true, false, true);
            var sells = service.ORIONTrades("OT3", null, "2026-04-01", "2026-04-01", false, true, true, false, true, false);

            // Results are sorted here because the order across segments is not what is being
            // checked.
            Assert.Equal(new[] { "BCD", "BCOMM" }, buys.Select(t => t.TRADENO).OrderBy(n => n));
            Assert.Equal(new[] { "SCM", "SFNO" }, sells.Select(t => t.TRADENO).OrderBy(n => n));
        }

        [Fact]
        public void ORIONLedgerBill_SelectsByEachGivenParameter()
        {
            string sql = "INSERT INTO LEDGER_BILL (SETT_NO, SETT_TYPE, SEG_ID, EX_ID, TRADEDATE, BILLTYPE, SCRIP_NAME, ACCOUNTID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'OL1')";
            fixture.Execute("ORION", sql, "101", "N", "CM", "NSE", "2026-05-04", "BILL", "A");
            // Trade dates are stored both bare and with a midnight time, showing the date filter
            // matches the day in either form.
            fixture.Execute("ORION", sql, "101", "N", "CM", "NSE", "2026-05-05 00:00:00", "BILL", "B");
            fixture.Execute("ORION", sql, "102", "T", "FNO", "BSE", "2026-05-04 00:00:00", "JV", "C");

            // With every filter given only A matches, since C differs in settlement, type,
            // segment, exchange and bill type.
            Assert.Equal("A", Assert.Single(service.ORIONLedgerBill("101", "N", "CM", "NSE", "2026-05-04", "OL1", "BILL")).SCRIP_NAME);
            // Null and empty arguments both drop their filter, leaving date and account. These
            // match A and C but not B, which is dated the 5th.
            Assert.Equal(new[] { "A", "C" }, service.ORIONLedgerBill(null, "", null, null, "2026-05-04", "OL1", null).Select(b => b.SCRIP_NAME));
        }

        [Fact]
        public void ORIONClientGroup_ListsTheGroups()
        {
            fixture.Execute("ORION", "INSERT INTO CLIENT_GROUP VALUES ('OG1', 'Retail')");

            // Single with a predicate tolerates other groups already present in the shared
            // database.
            Assert.Equal("Retail", Assert.Single(service.ORIONClientGroup(), g => g.CODE == "OG1").NAME);
        }

        [Fact]
        public void ORIONAccountMaster_ListsTheAccounts()
        {
            fixture.Execute("ORION", "INSERT INTO ACCOUNT_MASTER (AccountID, AccountName, PermanentPINCod) VALUES ('OA1', 'Asha', '400001')");

            Assert.Equal("400001", Assert.Single(service.ORIONAccountMaster(), a => a.AccountID == "OA1" && a.AccountName == "Asha").PermanentPINCod);
        }

        [Fact]
        public void ORIONAccountMasterForIPO_ListsIdNameBOIDAndPAN()
        {
            fixture.Execute("ORION", "INSERT INTO ACCOUNT_MASTER (AccountID, AccountName, BOID, PANNo) VALUES ('OA2', 'Ravi', '1201', 'ABCDE1234F')");

            var account = Assert.Single(service.ORIONAccountMasterForIPO(), a => a.ACCOUNTID == "OA2");

            Assert.Equal(new[] { "Ravi", "1201", "ABCDE1234F" }, new[] { account.ACCOUNTNAME, account.BOID, account.PANNO });
        }

        [Fact]
        public void ORIONTurnOver_ListsTheRows()
        {
            fixture.Execute("ORION", "INSERT INTO TURNOVER (ACCOUNTID, INSTRUMENT) VALUES ('OV1', 'FUTSTK')");

            Assert.Equal("FUTSTK", Assert.Single(service.ORIONTurnOver(), t => t.ACCOUNTID == "OV1").INSTRUMENT);
        }
    }
}
