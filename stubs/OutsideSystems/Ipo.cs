// Stand-in (see StandIn.cs): BSE and NSE IPO masters (open issues), BSE exchange and issue timing (10:00 to 17:00).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        private static string ListingDay(JToken offset)
        {
            return DateTime.Today.AddDays((int)offset).ToString("yyyy-MM-dd");
        }

        private const string OpenTime = "10:00:00", CloseTime = "17:00:00";

        private static bool ListingOpen(JToken issue)
        {
            return (int)issue["openDays"] <= 0 && (int)issue["closeDays"] >= 0;
        }

        /// <summary>Open issues of a master, day offsets replaced by set with the dates.</summary>
        private static JObject[] OpenListings(string master, Action<JObject, string, string> set)
        {
            return Data[master].Where(ListingOpen).Select(i =>
            {
                var issue = (JObject)i.DeepClone();
                issue.Remove("openDays");
                issue.Remove("closeDays");
                set(issue, ListingDay(i["openDays"]), ListingDay(i["closeDays"]));
                return issue;
            }).ToArray();
        }

        [Route("GET", "bse/openissues")]
        private static object BseOpenIssues(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return new[] { new { errorcode = 1, message = "Invalid token" } };
            }
            return OpenListings("bseIpos", (issue, open, close) =>
            {
                issue["opendatetime"] = open + " " + OpenTime;
                issue["closedatetime"] = close + " " + CloseTime;
                issue["errorcode"] = 0;
            });
        }

        [Route("GET", "nse/ipomaster")]
        private static object NseIpoMaster(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return new { status = "failed" };
            }
            return new
            {
                status = "success",
                data = OpenListings("nseIpos", (issue, open, close) =>
                {
                    issue["biddingStartDate"] = open;
                    issue["biddingEndDate"] = close;
                    issue["categoryDetails"] = new JArray(issue["categories"].Select(c =>
                        new JObject { ["code"] = c, ["startTime"] = OpenTime, ["endTime"] = CloseTime }));
                    issue.Remove("categories");
                })
            };
        }

        [Route("GET", "bse/exchangetiming")]
        private static object BseExchangeTiming(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return new { MESSAGE = "Invalid token" };
            }
            TimeSpan now = DateTime.Now.TimeOfDay;
            bool open = now >= TimeSpan.Parse(OpenTime) && now < TimeSpan.Parse(CloseTime);
            return new { OPENDATE = ListingDay(0), OPENTIME = OpenTime, CLOSEDATE = ListingDay(0), CLOSETIME = CloseTime, MESSAGE = open ? "Market open" : "Market closed" };
        }

        [Route("POST", "bse/issuetiming")]
        private static object BseIssueTiming(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return new { message = "Invalid token" };
            }
            JToken issue = Data["bseIpos"].FirstOrDefault(i => i["symbol"].Equals(call.Body["scripid"]) && i["category"].Equals(call.Body["category"]));
            if (issue == null)
            {
                call.Status = 404;
                return new { message = "Unknown issue or category" };
            }
            return new
            {
                scripid = issue["symbol"], category = issue["category"], opendate = ListingDay(issue["openDays"]), opentime = OpenTime,
                closedate = ListingDay(issue["closeDays"]), closetime = CloseTime, message = ListingOpen(issue) ? "Open" : "Closed"
            };
        }
    }
}
