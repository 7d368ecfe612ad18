/*
 * Tests the listing, login, exchange-timing and UPI functions of NSEBossServices, which read
 * exchange and data replies and write them into the "HRM" tables. The constructor seeds
 * credentials, two tbl_All_Company_List rows (FinCodes 900501 and 900502) and the allowed UPI
 * handles, only once per run. Most tests call one service method and then count matching rows with
 * dates derived from today. Tests that change shared rows, such as extra credentials or a broken
 * password, undo the change in finally, so later tests in the collection can still log in.
 */
using System;
using System.Linq;
using Xunit;

namespace Boss.Service.Tests
{
    [Collection("service")]
    public class ListingsTests
    {
        private readonly ServiceFixture fixture;
        private readonly NSEBossServices service = new NSEBossServices();

        /// <summary>
        /// The flag is static, so it survives the new instance xUnit creates for each test. It is
        /// set before the inserts, so a failing insert is not retried by the next test.
        /// </summary>
        private static bool seeded;

        public ListingsTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            if (!seeded)
            {
                seeded = true;
                Credential("BSE", "1001", "bseuser", "Bse@1234", null);
                Credential("NSE", "2001", "nseuser", "Nse@1234", null);
                fixture.Execute("HRM", "INSERT INTO tbl_All_Company_List (CompanyName, FinCode, ISIN) VALUES ('Alpha Industries Ltd', '900501', 'INE0ALP01011'), "
                    + "('Beta Tech Ltd', '900502', 'INE0BET01012')");
                fixture.Execute("HRM", "INSERT INTO tbl_UPI_Extension (UPIs) VALUES ('okicici, okhdfcbank')");
            }
        }

        private void Credential(string type, string member, string login, string password, string nextChange)
        {
            // Validity is fixed at 30 days. A null nextChange is bound as DBNull.Value, so the
            // column is stored as NULL.
            fixture.Execute("HRM", "INSERT INTO tbl_IPO_Login_Credential (LoginType, MemberCode, LoginId, Password, Validity, NextPasswordChange) VALUES (@p0, @p1, @p2, @p3, 30, @p4)",
                type, member, login, password, (object)nextChange ?? DBNull.Value);
        }

        private int Count(string from, params object[] values)
        {
            // from is placed after FROM unchanged, so it can carry a WHERE clause. values bind to
            // @p0, @p1 and onward in order.
            return Convert.ToInt32(fixture.Scalar("HRM", "SELECT COUNT(*) FROM " + from, values));
        }

        private static string Day(int offset)
        {
            // Gives the date only, so callers add a time of day or match with LIKE and a trailing
            // %.
            return DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");
        }

        [Fact]
        public void AutoLoginRun_ChangesDuePasswordsThenStoresEachLogin()
        {
            // These rows have a password change long past due, unlike the seeded rows, whose
            // NextPasswordChange is NULL.
            Credential("BSE", "1001", "bseauto", "Auto@1234", "2000-01-01 00:00:00");
            Credential("NSE", "2001", "nseauto", "Auto@1234", "2000-01-01 00:00:00");
            try
            {
                service.AutoLoginRun();

                // Both due logins must have a new password, a next change 30 days ahead to match
                // Validity, no error and a stored reply containing a token.
                Assert.Equal(2, Count("tbl_IPO_Login_Credential WHERE LoginId IN ('bseauto', 'nseauto') AND Password <> 'Auto@1234' "
                    + "AND NextPasswordChange LIKE @p0 AND ErrorMessage IS NULL AND JsonResponse LIKE '%token%'", Day(30) + "%"));
                // The seeded BSE login was not due, so its password must be unchanged.
                Assert.Equal("Bse@1234", fixture.Scalar("HRM", "SELECT Password FROM tbl_IPO_Login_Credential WHERE LoginId = 'bseuser'"));
            }
            finally
            {
                // The extra logins are removed even when an assertion fails, so other tests don't
                // pick them up.
                fixture.Execute("HRM", "DELETE FROM tbl_IPO_Login_Credential WHERE LoginId IN ('bseauto', 'nseauto')");
            }
        }

        [Fact]
        public void RefusedLogin_IsLoggedAndLeavesTablesAsTheyWere()
        {
            // A row count joined with every row's text, so any insert or change to
            // tbl_ExchangeTime alters the snapshot.
            const string times = "SELECT COUNT(*) || group_concat(OPENDATE || CLOSEDATE || MESSAGE) FROM tbl_ExchangeTime";
            object before = fixture.Scalar("HRM", times);
            const string log = "tbl_IPO_Login_Error_Log WHERE FunctionName = 'FetchExchangeOpenClose' AND Type = 'BSE'";
            int errors = Count(log);
            // Prefixing "x" makes the BSE login fail. The substr in finally removes exactly that
            // one character, so the two statements must stay paired.
            fixture.Execute("HRM", "UPDATE tbl_IPO_Login_Credential SET Password = 'x' || Password WHERE LoginType = 'BSE'");
            try
            {
                service.FetchExchangeOpenClose();

                // With the login refused, GetOpenIssues returns nothing, tbl_ExchangeTime is
                // unchanged, and exactly one more error row is logged.
                Assert.Empty(service.GetOpenIssues());
                Assert.Equal(before, fixture.Scalar("HRM", times));
                Assert.Equal(errors + 1, Count(log));
            }
            finally
            {
                fixture.Execute("HRM", "UPDATE tbl_IPO_Login_Credential SET Password = substr(Password, 2) WHERE LoginType = 'BSE'");
            }
        }

        [Fact]
        public void GetOpenIssues_AnswersOpenBseIssuesWithFincode()
        {
            var issues = service.GetOpenIssues();

            Assert.DoesNotContain(issues, i => i.symbol == "OLDCO");
            // ALPHA is listed once per category. After sorting, index 0 is EMP, and both rows
            // carry the company list's FinCode 900501.
            var alpha = issues.Where(i => i.symbol == "ALPHA").OrderBy(i => i.category).ToList();
            Assert.Equal(new[] { "EMP", "IND" }, alpha.Select(i => i.category));
            Assert.All(alpha, i => Assert.Equal("900501", i.FINCODE));
            Assert.Equal(Day(-1) + " 10:00:00", alpha[0].opendatetime);
        }

        [Fact]
        public void GetOpenIssuesNSE_AnswersMasterWithCompanyFromTheList()
        {
            var beta = Assert.Single(service.GetOpenIssuesNSE(), i => i.symbol == "BETA");

            Assert.Equal(new[] { "900502", "Beta Tech Ltd", Day(2) }, new[] { beta.FINCODE, beta.compname, beta.biddingEndDate });
            // Categories must come back in the order IND, EMP, SHA.
            Assert.Equal(new[] { "IND", "EMP", "SHA" }, beta.categoryDetails.Select(c => c.code));
        }

        [Fact]
        public void SaveIPOsCurrent_UpsertsBseRowsReadThroughTheHost()
        {
            service.SaveIPOsCurrent();
            // Running twice and still counting two rows (one per category) shows that rows are
            // updated in place, not added again.
            service.SaveIPOsCurrent();

            Assert.Equal(2, Count("tbl_BSE_IPO WHERE symbol = 'ALPHA' AND ListingRecievedFrom = 'BSE' AND FINCODE = '900501' AND closedatetime = @p0",
                Day(2) + " 17:00:00"));
        }

        [Fact]
        public void SaveNSEIPOsCurrent_StoresOneRowPerCategory()
        {
            service.SaveNSEIPOsCurrent();

            // Three rows: one for each of BETA's NSE categories.
            Assert.Equal(3, Count("tbl_BSE_IPO WHERE symbol = 'BETA' AND ListingRecievedFrom = 'NSE' AND FINCODE = '900502' AND opendatetime = @p0",
                Day(-1) + " 10:00:00"));
        }

        [Fact]
        public void GetIPOs_UpsertsAccordCompanyListByFincode()
        {
            service.GetIPOs();

            Assert.Equal("Delta Power Ltd", fixture.Scalar("HRM", "SELECT CompanyName FROM tbl_All_Company_List WHERE FinCode = '900701'"));
            // group_concat would give "ALPHA,ALPHA" if the FinCode were inserted twice, so this
            // checks both the symbol and that the row was updated, not duplicated.
            Assert.Equal("ALPHA", fixture.Scalar("HRM", "SELECT group_concat(Symbol) FROM tbl_All_Company_List WHERE FinCode = '900501'"));
        }

        [Fact]
        public void SaveIPOs_AddsListedIpoAndDetailsOnce()
        {
            service.SaveIPOs();
            // A second run must not add the listed IPO or its details again.
            service.SaveIPOs();

            Assert.Equal(1, Count("TBL_IPO WHERE FINCODE = '900480' AND TYPE = 'PAST' AND SCRIPID = 'OLDCO' AND LISTDATE LIKE @p0", Day(-3) + "%"));
            Assert.Equal(1, Count("TBL_IPO_DETAILS WHERE FINCODE = '900480' AND isin = 'INE0OLD01013' AND listingPrice = 82.5"));
        }

        [Fact]
        public void SaveIPOsFuture_AddsForthcomingIpoAndDetails()
        {
            service.SaveIPOsFuture();

            Assert.Equal(1, Count("TBL_IPO WHERE FINCODE = '900601' AND TYPE = 'FUTURE' AND OPENDATE LIKE @p0", Day(10) + "%"));
            Assert.Equal(1, Count("TBL_IPO_DETAILS WHERE FINCODE = '900601' AND IssueType = 'BB'"));
        }

        [Fact]
        public void CheckExistAndCheckExistDetails_LookAtTheirOwnTable()
        {
            fixture.Execute("HRM", "INSERT INTO TBL_IPO (FINCODE) VALUES ('CX1')");
            fixture.Execute("HRM", "INSERT INTO TBL_IPO_DETAILS (FINCODE) VALUES ('CX2')");

            // CX1 exists only in TBL_IPO and CX2 only in TBL_IPO_DETAILS. Each check must look at
            // its own table alone.
            Assert.Equal(new[] { true, false, true, false },
                new[] { service.CheckExist("CX1"), service.CheckExist("CX2"), service.CheckExistDetails("CX2"), service.CheckExistDetails("CX1") });
        }

        [Fact]
        public void FINCODEOTPSend_StoresSearchedFincodeOnRowsOfThatIsin()
        {
            fixture.Execute("HRM", "INSERT INTO tbl_BSE_IPO (symbol, category, isin) VALUES ('DELTA', 'IND', 'INE0DEL01015')");

            // The JSON carries only the fincode, name and an empty symbol. The row is expected to
            // be matched through its ISIN.
            service.FINCODEOTPSend("[{\"fincode\":\"900701\",\"compname\":\"Delta Power\",\"symbol\":\"\"}]");

            Assert.Equal("900701", fixture.Scalar("HRM", "SELECT FINCODE FROM tbl_BSE_IPO WHERE isin = 'INE0DEL01015'"));
        }

        [Fact]
        public void FetchExchangeOpenClose_StoresTodaysTiming()
        {
            service.FetchExchangeOpenClose();

            // LIKE with a trailing % accepts any seconds fraction stored after the time.
            Assert.Equal(1, Count("tbl_ExchangeTime WHERE OPENDATE LIKE @p0 AND CLOSEDATE LIKE @p1", Day(0) + " 10:00:00%", Day(0) + " 17:00:00%"));
        }

        [Fact]
        public void FetchIssueOpenClose_StoresEachBseAndNseCategory()
        {
            service.FetchIssueOpenClose();

            // BSE gives two rows for ALPHA and NSE gives three for BETA, one per category.
            Assert.Equal(2, Count("tbl_IssueOpenTime WHERE type = 'BSE' AND scripid = 'ALPHA' AND closedate = @p0 AND closetime = '17:00:00'", Day(2)));
            Assert.Equal(3, Count("tbl_IssueOpenTime WHERE type = 'NSE' AND scripid = 'BETA' AND opendate = @p0 AND opentime = '10:00:00'", Day(-1)));
        }

        [Fact]
        public void FetchIPODetails_AnswersLatestNewsWithListing()
        {
            // A second tbl_BSE_IPO row shares FinCode 900501, so the issue returned with the news
            // is looked up by FINCODE.
            fixture.Execute("HRM", "INSERT INTO tbl_BSE_IPO (symbol, category, FINCODE) VALUES ('ALPHANEWS', 'IND', '900501')");

            var news = service.FetchIPODetails("900501");

            Assert.Equal("Alpha IPO subscribed 2.1 times", news.Heading);
            Assert.Equal("900501", news.ipo.FINCODE);
        }

        [Fact]
        public void IPOUPIExtensions_ListsAllowedHandles()
        {
            Assert.Contains(service.IPOUPIExtensions(), u => u.UPIs == "okicici, okhdfcbank");
        }

        [Fact]
        public void UPIValidate_StoresBankConfirmedAddressForClient()
        {
            var reply = service.UPIValidate("ravi@okhdfcbank", "LST01");

            // A handle from the allowed list that the bank confirms is stored for the client as
            // VALID, together with the name the bank returns.
            Assert.Equal(new[] { "VALID", "Ravi Kumar" }, new[] { reply.status, reply.customer_name });
            Assert.Equal("ravi@okhdfcbank", fixture.Scalar("HRM", "SELECT UPIID FROM tbl_Customer_UPI WHERE CustomerCode = 'LST01' AND Status = 'VALID'"));
        }

        [Theory]
        [InlineData("meera@paytm")]
        [InlineData("nobody@okhdfcbank")]
        public void UPIValidate_AnswersInvalidForHandleNotAllowedOrAddressTheBankDoesNotKnow(string address)
        {
            // paytm is not an allowed handle, and nobody@okhdfcbank is allowed but unknown to the
            // bank. Both must be answered INVALID with nothing stored.
            Assert.Equal("INVALID", service.UPIValidate(address, "LST02").status);
            Assert.Null(fixture.Scalar("HRM", "SELECT UPIID FROM tbl_Customer_UPI WHERE CustomerCode = 'LST02'"));
        }
    }
}
