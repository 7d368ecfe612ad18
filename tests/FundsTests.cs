/*
 * Checks offline deposits and withdrawal requests, both through direct calls and as JSON posted to
 * the running host. Each test uses its own client code, so rows left by one test never change the
 * counts read by another. The "service" collection shares its fixture with ClientTests and keeps
 * these tests from running alongside them.
 */
using System.Linq;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class FundsTests
    {
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        public FundsTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AddOfflineFunds_StoresPendingDepositThatGetOfflineFundsLists()
        {
            Assert.True(service.AddOfflineFunds("F001", "2026-12-01", "111", "HDFC", "CH1", "R1", 2500m, "slip.pdf", "Cheque"));
            Assert.True(service.AddOfflineFunds("F001", "2026-12-03", "111", "HDFC", "CH2", "R2", 100m, null, "NEFT"));

            var funds = service.GetOfflineFunds("F001");

            // The deposit with the later payment date is expected first. A new deposit gets the
            // status "Pending", and the date text parses to a DateTime.
            Assert.Equal(new[] { "R2", "R1" }, funds.Select(f => f.ReferenceNo));
            Assert.Equal(2500m, funds[1].Amount);
            Assert.Equal("Pending", funds[1].Status);
            Assert.Equal(new System.DateTime(2026, 12, 1), funds[1].PaymentDate);
        }

        [Fact]
        public void AddOfflineFunds_RefusesDateThatDoesNotParse()
        {
            // A slash-separated, day-first date is expected to be refused, and nothing is stored
            // for F002.
            Assert.False(service.AddOfflineFunds("F002", "01/12/2026", "1", "B", null, null, 10m, null, "Cash"));
            Assert.Empty(service.GetOfflineFunds("F002"));
        }

        [Fact]
        public void AddWithdrawRequest_IsListedThroughTheProcedure()
        {
            // The arguments are client, withdraw type, withdrawable amount and requested amount.
            // The checks below expect them stored in those roles, with status 0 for a new request.
            Assert.True(service.AddWithdrawRequest("W001", "Bank", 1000m, 400m));

            var request = Assert.Single(service.GetWithdrawalRequests("W001"));

            Assert.Equal(400m, request.RequestedAmount);
            Assert.Equal(1000m, request.WithdrawableAmount);
            Assert.Equal(0, request.Status);
            Assert.Equal("Bank", request.WithdrawType);
        }

        [Theory]
        [InlineData(1001)]
        [InlineData(0)]
        public void AddWithdrawRequest_RefusesAmountAboveWithdrawableOrNotAboveZero(int requested)
        {
            // 1001 is above the withdrawable 1000 and 0 is not above zero, so both cases are
            // expected to be refused with no row stored.
            Assert.False(service.AddWithdrawRequest("W002", "Bank", 1000m, requested));
            Assert.Empty(service.GetWithdrawalRequests("W002"));
        }

        [Fact]
        public void Host_BindsMultiParameterJsonBodyByName()
        {
            // Keys arrive in mixed case and in a different order, and one key matches no
            // parameter. The host is expected to bind by name, ignoring case, and to skip the
            // extra key.
            string reply = fixture.Post("AddWithdrawRequest",
                "{\"requestedAmount\":250.5,\"CLIENT\":\"W003\",\"unknown\":1,\"WithdrawableAmount\":300,\"withdrawType\":\"Bank\"}");

            Assert.Contains("true", reply);
            Assert.Contains("\"RequestedAmount\":250.5", fixture.Post("GetWithdrawalRequests", "{\"CLIENT\":\"W003\"}"));
        }

        [Fact]
        public void Host_AnswersEmptyBodyAndBodyLackingItsParameterThenGoesOn()
        {
            // An empty body and an empty JSON object each still get a result: a list for
            // ORIONTurnOver and false for CheckExist.
            Assert.Contains("\"ORIONTurnOverResult\":[", fixture.Post("ORIONTurnOver", "", null));
            Assert.Contains("\"CheckExistResult\":false", fixture.Post("CheckExist", "{}"));

            // A normal call after those two is expected to work, so the host keeps serving after
            // bodies that lack their parameters.
            Assert.Contains("\"GetWithdrawalRequestsResult\":[]", fixture.Post("GetWithdrawalRequests", "{\"CLIENT\":\"W004\"}"));
        }
    }
}
