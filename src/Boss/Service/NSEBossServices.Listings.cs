/*
 * Keeps the IPO tables that the order code reads filled and its exchange logins working. A
 * credential job rotates passwords when due and logs in to each exchange. Other jobs fetch open
 * issues from BSE and NSE into tbl_BSE_IPO, issue and exchange timings into tbl_IssueOpenTime and
 * tbl_ExchangeTime, and past and forthcoming listings into TBL_IPO and TBL_IPO_DETAILS. Further
 * methods fetch the company list and news from a listings data service and validate UPI ids. Most
 * outbound calls go through Ask, which logs any failure and returns null, so callers only test for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        /// <summary>
        /// For each stored credential, the password is rotated when NextPasswordChange has passed,
        /// never for OFS rows, and then the login runs. Each step is saved at once, so a new
        /// password is stored before the login that uses it. Both steps log their own call
        /// failures.
        /// </summary>
        public void AutoLoginRun()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    foreach (var row in db.tbl_IPO_Login_Credential.ToList())
                    {
                        if (row.NextPasswordChange < DateTime.Now && row.LoginType != "OFS")
                        {
                            ChangePassword(row);
                            db.SaveChanges();
                        }
                        LoginRow(row);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        private static void ChangePassword(tbl_IPO_Login_Credential row)
        {
            // New password: "Ip@", eight hex characters from a new Guid, then "7", twelve
            // characters in all.
            string password = "Ip@" + Guid.NewGuid().ToString("N").Substring(0, 8) + "7";
            string link = Setting(row.LoginType + "ApiUrl") + "changepassword";
            // Body field names differ by exchange; anything not "BSE" gets the NSE shape, and OFS
            // rows never reach here. Ask returns null on any refusal or error, so changed means
            // the exchange accepted the change.
            bool changed = row.LoginType == "BSE"
                ? Ask<BSEChangePwdResponse>("BSE", link, new { membercode = row.MemberCode, loginid = row.LoginId, oldpassword = row.Password, newpassword = password },
                    null, "AutoLoginRun", r => r.errorcode == "0" ? null : r.errorcode + " " + r.message) != null
                : Ask<NSEChangePwdResponse>("NSE", link, new { member = row.MemberCode, loginId = row.LoginId, password = row.Password, newPassword = password },
                    null, "AutoLoginRun", r => r.status == "success" ? null : r.status + " " + r.reason) != null;
            if (changed)
            {
                row.Password = password;
                row.LastPasswordChanged = DateTime.Now;
                // A null Validity adds zero days, so the password is due again at the next run.
                row.NextPasswordChange = DateTime.Now.AddDays(row.Validity ?? 0);
            }
        }

        /// <summary>
        /// A type that is neither "BSE" nor "NSE" is handled as OFS. The raw reply is kept in
        /// JsonResponse, and ErrorMessage is cleared on success or holds the raw reply or exception
        /// message. Only a failure is logged.
        /// </summary>
        private static void LoginRow(tbl_IPO_Login_Credential row)
        {
            string link = Setting(row.LoginType + "ApiUrl") + "login";
            object body = row.LoginType == "BSE" ? new { membercode = row.MemberCode, loginid = row.LoginId, password = row.Password }
                : row.LoginType == "NSE" ? (object)new { member = row.MemberCode, loginId = row.LoginId, password = row.Password }
                : new OFSLoginRequest { memberId = row.MemberCode, username = row.LoginId, password = row.Password };
            try
            {
                row.JsonResponse = CallApi("POST", link, body);
                bool ok = row.LoginType == "BSE" ? JsonConvert.DeserializeObject<BSELogin>(row.JsonResponse).errorcode == "0"
                    : row.LoginType == "NSE" ? JsonConvert.DeserializeObject<NSELogin>(row.JsonResponse).status == "success"
                    : JsonConvert.DeserializeObject<OFSLogin>(row.JsonResponse).accessToken != null;
                row.ErrorMessage = ok ? null : row.JsonResponse;
            }
            catch (Exception ex)
            {
                row.ErrorMessage = ex.Message;
            }
            if (row.ErrorMessage != null)
            {
                LogExchangeError(row.LoginType, link, row.ErrorMessage, "AutoLoginRun");
            }
        }

        /// <summary>GET (POST with a body); null after logging a failure or what refusal finds.</summary>
        private static T Ask<T>(string type, string url, object body, string token, string functionName, Func<T, string> refusal) where T : class
        {
            try
            {
                // No body means GET. refusal returns a message to log, or null to accept the
                // reply. Every failure path returns null after logging.
                T reply = JsonConvert.DeserializeObject<T>(CallApi(body == null ? "GET" : "POST", url, body, token));
                string message = reply == null ? "Empty reply" : refusal(reply);
                if (message == null)
                {
                    return reply;
                }
                LogExchangeError(type, url, message, functionName);
            }
            catch (Exception ex)
            {
                LogExchangeError(type, url, ex.Message, functionName);
            }
            return null;
        }

        public List<BSEIPOs> GetOpenIssues()
        {
            try
            {
                string token;
                // Null from BseIssues, after a failed login or refused reply, becomes an empty
                // list.
                return BseIssues("GetOpenIssues", out token) ?? new List<BSEIPOs>();
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<BSEIPOs>();
            }
        }

        private static List<BSEIPOs> BseIssues(string functionName, out string token)
        {
            token = ExchangeLogin("BSE", functionName);
            // The list is refused when any issue has a non-zero errorcode, using the first such
            // issue's code and message; an empty list is accepted.
            var issues = token == null ? null : Ask<List<BSEIPOs>>("BSE", Setting("BSEApiUrl") + "openissues", null, token, functionName,
                l => l.Where(i => i.errorcode != 0).Select(i => i.errorcode + " " + i.message).FirstOrDefault());
            if (issues != null)
            {
                using (var db = new HRMEntities())
                {
                    foreach (var issue in issues)
                    {
                        // FINCODE comes from the company list by ISIN and is null when no company
                        // has that ISIN.
                        issue.FINCODE = db.tbl_All_Company_List.FirstOrDefault(c => c.ISIN == issue.isin)?.FinCode;
                    }
                }
            }
            return issues;
        }

        public List<NSEIPOs> GetOpenIssuesNSE()
        {
            try
            {
                return NseIssues("GetOpenIssuesNSE") ?? new List<NSEIPOs>();
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<NSEIPOs>();
            }
        }

        private static List<NSEIPOs> NseIssues(string functionName)
        {
            string token = ExchangeLogin("NSE", functionName);
            // Refused unless status is "success"; each issue then gets FINCODE and company name by
            // ISIN, both null with no match.
            var master = token == null ? null : Ask<Data>("NSE", Setting("NSEApiUrl") + "ipomaster", null, token, functionName,
                d => d.status == "success" ? null : "Status " + d.status);
            if (master == null)
            {
                return null;
            }
            using (var db = new HRMEntities())
            {
                foreach (var issue in master.data)
                {
                    var company = db.tbl_All_Company_List.FirstOrDefault(c => c.ISIN == issue.isin);
                    issue.FINCODE = company?.FinCode;
                    issue.compname = company?.CompanyName;
                }
            }
            return master.data.ToList();
        }

        /// <summary>
        /// Finds the row for symbol, category and exchange, or adds a blank one keyed by them; the
        /// caller fills it and saves.
        /// </summary>
        private static tbl_BSE_IPO ListingRow(HRMEntities db, string symbol, string category, string exchange)
        {
            return db.tbl_BSE_IPO.FirstOrDefault(r => r.symbol == symbol && r.category == category && r.ListingRecievedFrom == exchange)
                ?? db.tbl_BSE_IPO.Add(new tbl_BSE_IPO { symbol = symbol, category = category, ListingRecievedFrom = exchange });
        }

        /// <summary>Copies each issue onto its row by name; nulls keep the row's value.</summary>
        public void SaveIPOsCurrent()
        {
            try
            {
                var result = JsonConvert.DeserializeObject<IPOServiceResult>(CallApi("GET", Setting("IPOServiceUrl") + "GetOpenIssues", null));
                using (var db = new HRMEntities())
                {
                    foreach (var issue in result.GetOpenIssuesResult)
                    {
                        // IPOId is removed so the incoming id is never written onto the row. Every
                        // issue here is filed under "BSE", and a null result throws and is logged
                        // with nothing saved.
                        var values = JObject.FromObject(issue, JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
                        values.Remove("IPOId");
                        JsonConvert.PopulateObject(values.ToString(), ListingRow(db, issue.symbol, issue.category, "BSE"));
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Writes one tbl_BSE_IPO row per issue and category, filed under "NSE".
        /// </summary>
        public void SaveNSEIPOsCurrent()
        {
            try
            {
                var result = JsonConvert.DeserializeObject<NSEIPOServiceResult>(CallApi("GET", Setting("IPOServiceUrl") + "GetOpenIssuesNSE", null));
                using (var db = new HRMEntities())
                {
                    foreach (var issue in result.GetOpenIssuesNSEResult)
                    {
                        foreach (var category in issue.categoryDetails)
                        {
                            // Each category gets its own row with its own bidding times, and the
                            // joined "date time" texts are what IpoCurrentIssues parses later.
                            // FINCODE keeps its value when the new one is null; every other field
                            // is overwritten, nulls included.
                            var row = ListingRow(db, issue.symbol, category.code, "NSE");
                            row.name = issue.name;
                            row.isin = issue.isin;
                            row.issuetype = issue.issueType;
                            row.opendatetime = issue.biddingStartDate + " " + category.startTime;
                            row.closedatetime = issue.biddingEndDate + " " + category.endTime;
                            row.floorprice = issue.minPrice;
                            row.ceilingprice = issue.maxPrice;
                            row.cuttoff = issue.cutOffPrice;
                            row.tickprice = issue.tickSize;
                            row.minbidqty = issue.minBidQuantity;
                            row.tradinglot = issue.lotSize;
                            row.FINCODE = issue.FINCODE ?? row.FINCODE;
                        }
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Upserts the company list by fincode; name and symbol are overwritten on rows that
        /// already exist.
        /// </summary>
        public void GetIPOs()
        {
            try
            {
                var list = Ask<GetIPOCompanyList>("Accord", Setting("AccordApiUrl") + "ipocompanylist", null, null, "GetIPOs",
                    l => l.Status ? null : "Status false");
                if (list == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (var record in list.RecordSet)
                    {
                        var row = db.tbl_All_Company_List.FirstOrDefault(c => c.FinCode == record.fincode)
                            ?? db.tbl_All_Company_List.Add(new tbl_All_Company_List { FinCode = record.fincode });
                        row.CompanyName = record.compname;
                        row.Symbol = record.symbol;
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Stores listed issues with TYPE "PAST".
        /// </summary>
        public void SaveIPOs()
        {
            SaveAccordIPOs("listedipos", "PAST", "SaveIPOs");
        }

        /// <summary>
        /// Stores forthcoming issues with TYPE "FUTURE".
        /// </summary>
        public void SaveIPOsFuture()
        {
            SaveAccordIPOs("forthcomingipos", "FUTURE", "SaveIPOsFuture");
        }

        /// <summary>An Accord IPO record holds TBL_IPO and TBL_IPO_DETAILS columns by name.</summary>
        private void SaveAccordIPOs(string path, string type, string functionName)
        {
            try
            {
                // Refused when the reply has no "Table" entry. Existing rows are never updated: a
                // record is added to each table only when its FINCODE is absent there.
                var reply = Ask<Dictionary<string, List<IPO>>>("Accord", Setting("AccordApiUrl") + path, null, null, functionName,
                    d => d.ContainsKey("Table") ? null : "No Table");
                if (reply == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (var ipo in reply["Table"])
                    {
                        var record = JObject.FromObject(ipo);
                        if (!CheckExist(ipo.FINCODE))
                        {
                            // Both entities are read from the same record by property name;
                            // SCRIPID and listingPrice have no same-named field and are set by
                            // hand.
                            var row = record.ToObject<TBL_IPO>();
                            row.TYPE = type;
                            row.SCRIPID = ipo.Symbol;
                            db.TBL_IPO.Add(row);
                        }
                        if (!CheckExistDetails(ipo.FINCODE))
                        {
                            var details = record.ToObject<TBL_IPO_DETAILS>();
                            details.listingPrice = ipo.LISTPRICE;
                            db.TBL_IPO_DETAILS.Add(details);
                        }
                        // Saving after each record lets CheckExist, which queries through its own
                        // context, see rows added for earlier records, so a FINCODE repeated in
                        // one reply is inserted once.
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Returns false on error, which SaveAccordIPOs reads as absent.
        /// </summary>
        public bool CheckExist(string FINCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.TBL_IPO.Any(i => i.FINCODE == FINCODE);
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        public bool CheckExistDetails(string FINCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.TBL_IPO_DETAILS.Any(i => i.FINCODE == FINCODE);
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Takes a JSON list of fincode and company-name records and searches by each company name,
        /// keeping only the result whose FINCODE matches. Every tbl_BSE_IPO row with that result's
        /// ISIN then gets the FINCODE. Records with no match are skipped, and all changes are saved
        /// once at the end.
        /// </summary>
        public void FINCODEOTPSend(string jsonwithoutsymbol)
        {
            try
            {
                var records = JsonConvert.DeserializeObject<List<GetIPOCompanyListRecordSet>>(jsonwithoutsymbol);
                using (var db = new HRMEntities())
                {
                    foreach (var record in records)
                    {
                        var found = Ask<AccordResponse>("Accord", Setting("AccordApiUrl") + "search?text=" + Uri.EscapeDataString(record.compname),
                            null, null, "FINCODEOTPSend", a => a.Table == null ? "No Table" : null);
                        // found is null after a failed call; when it is set, the refusal check has
                        // ensured Table is not null.
                        var match = found?.Table.FirstOrDefault(s => s.FINCODE == record.fincode);
                        if (match == null)
                        {
                            continue;
                        }
                        foreach (var row in db.tbl_BSE_IPO.Where(r => r.isin == match.ISIN).ToList())
                        {
                            row.FINCODE = match.FINCODE;
                        }
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        public void FetchExchangeOpenClose()
        {
            try
            {
                string token = ExchangeLogin("BSE", "FetchExchangeOpenClose");
                // Refused when OPENDATE is missing. open joins date and time, parsed in invariant
                // culture, and the row with that open time is updated or added, so repeated runs
                // refresh one row. An unparsable close text throws, is logged and nothing is
                // saved.
                var timing = token == null ? null : Ask<ExchangeTimeResponse>("BSE", Setting("BSEApiUrl") + "exchangetiming", null, token,
                    "FetchExchangeOpenClose", t => t.OPENDATE == null ? "No date " + t.MESSAGE : null);
                if (timing == null)
                {
                    return;
                }
                DateTime open = DateTime.Parse(timing.OPENDATE + " " + timing.OPENTIME, CultureInfo.InvariantCulture);
                using (var db = new HRMEntities())
                {
                    var row = db.tbl_ExchangeTime.FirstOrDefault(e => e.OPENDATE == open) ?? db.tbl_ExchangeTime.Add(new tbl_ExchangeTime { OPENDATE = open });
                    row.CLOSEDATE = DateTime.Parse(timing.CLOSEDATE + " " + timing.CLOSETIME, CultureInfo.InvariantCulture);
                    row.MESSAGE = timing.MESSAGE;
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// BSE timings take one issuetiming call per open issue, reusing the token BseIssues
        /// returned; a failed login gives no issues and so no calls. NSE timings are built from
        /// each issue's category details without further calls. Everything is saved once at the
        /// end.
        /// </summary>
        public void FetchIssueOpenClose()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    string token;
                    foreach (var issue in BseIssues("FetchIssueOpenClose", out token) ?? new List<BSEIPOs>())
                    {
                        // Passing a body makes Ask send a POST.
                        var time = Ask<IssueTime>("BSE", Setting("BSEApiUrl") + "issuetiming", new { scripid = issue.symbol, category = issue.category }, token,
                            "FetchIssueOpenClose", t => t.opendate == null ? "No date " + t.message : null);
                        if (time != null)
                        {
                            time.type = "BSE";
                            SaveIssueTime(db, time);
                        }
                    }
                    foreach (var issue in NseIssues("FetchIssueOpenClose") ?? new List<NSEIPOs>())
                    {
                        foreach (var category in issue.categoryDetails)
                        {
                            SaveIssueTime(db, new IssueTime { scripid = issue.symbol, category = category.code, type = "NSE", opendate = issue.biddingStartDate,
                                opentime = category.startTime, closedate = issue.biddingEndDate, closetime = category.endTime });
                        }
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>tbl_IssueOpenTime columns bear IssueTime's names.</summary>
        private static void SaveIssueTime(HRMEntities db, IssueTime time)
        {
            // The row is found by scrip, category and type, or added blank. Default serialisation
            // keeps nulls, so a null field in time overwrites the stored column.
            var row = db.tbl_IssueOpenTime.FirstOrDefault(r => r.scripid == time.scripid && r.category == time.category && r.type == time.type)
                ?? db.tbl_IssueOpenTime.Add(new tbl_IssueOpenTime());
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(time), row);
        }

        /// <summary>
        /// Returns the newest news item for a FINCODE with its listing row attached; an empty
        /// response means no news or a failed call.
        /// </summary>
        public IPONewsResponse FetchIPODetails(string FINCODE)
        {
            try
            {
                var news = Ask<NewsReponse>("Accord", Setting("AccordApiUrl") + "news?fincode=" + Uri.EscapeDataString(FINCODE), null, null,
                    "FetchIPODetails", n => n.Table == null ? "No Table" : null);
                // The newest item is found by ordering the joined date and time texts as strings.
                var latest = news?.Table.OrderByDescending(n => n.Newsdate + " " + n.NewsTime).FirstOrDefault();
                if (latest == null)
                {
                    return new IPONewsResponse();
                }
                using (var db = new HRMEntities())
                {
                    var row = db.tbl_BSE_IPO.FirstOrDefault(r => r.FINCODE == FINCODE);
                    // The first tbl_BSE_IPO row with this FINCODE is copied onto BSEIPOs by
                    // property name; with no row, ipo stays null.
                    latest.ipo = row == null ? null : JObject.FromObject(row).ToObject<BSEIPOs>();
                }
                return latest;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new IPONewsResponse();
            }
        }

        /// <summary>
        /// Lists every allowed UPI extension row as stored, each possibly holding several handles.
        /// </summary>
        public List<UPIExtensions> IPOUPIExtensions()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.tbl_UPI_Extension.Select(u => new UPIExtensions { UPIExtensionId = u.UPIExtensionId, UPIs = u.UPIs }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<UPIExtensions>();
            }
        }

        /// <summary>A tbl_UPI_Extension row may hold several handles, comma separated.</summary>
        public VPAResponse UPIValidate(string virtual_address, string clientcode)
        {
            try
            {
                // The handle is the text after the first '@'; with no '@', IndexOf gives -1 and
                // the whole address is used. A null address throws and an empty response is
                // returned.
                string handle = virtual_address.Substring(virtual_address.IndexOf('@') + 1);
                using (var db = new HRMEntities())
                {
                    // Allowed handles are compared case-insensitively after trimming spaces and a
                    // leading '@', so a stored " @Bank" matches "bank".
                    if (!db.tbl_UPI_Extension.ToList().Any(u => u.UPIs.Split(',').Any(h => h.Trim().TrimStart('@').Equals(handle, StringComparison.OrdinalIgnoreCase))))
                    {
                        return new VPAResponse { virtual_address = virtual_address, status = "INVALID", status_description = "UPI handle not allowed" };
                    }
                    var reply = Ask<VPAResponse>("VPA", Setting("VpaApiUrl") + "validate", new VPARequest { virtual_address = virtual_address }, null,
                        "UPIValidate", v => v.status == null ? "No status" : null);
                    // Only a "VALID" reply is stored, on the client's first UPI row or a new one,
                    // and an invalid id leaves stored data unchanged. LastUpdated is set to now,
                    // so IpoClientUpi picks this row next. A failed call returns an empty
                    // response.
                    if (reply?.status == "VALID")
                    {
                        var row = db.tbl_Customer_UPI.FirstOrDefault(c => c.CustomerCode == clientcode)
                            ?? db.tbl_Customer_UPI.Add(new tbl_Customer_UPI { CustomerCode = clientcode });
                        row.UPIID = virtual_address;
                        row.Status = reply.status;
                        row.LastUpdated = DateTime.Now;
                        db.SaveChanges();
                    }
                    return reply ?? new VPAResponse();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new VPAResponse();
            }
        }
    }
}
