// Stand-in (see StandIn.cs): NSE non-competitive bidding (NCB): issue master, bid entry and
// application status. Issues come from data.json "ncbs"; bids are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        private static readonly Dictionary<string, JObject> NcbOrders = new Dictionary<string, JObject>();

        private static object NcbRefusal(string reason)
        {
            return new { status = "failed", reason };
        }

        [Route("GET", "nse/ncb/master")]
        private static object NcbMaster(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return NcbRefusal("Invalid or expired token");
            }
            return new
            {
                status = "success",
                data = Data["ncbs"].Select(i =>
                {
                    DateTime end = DateTime.Today.AddDays((int)i["closeDays"]);
                    JObject issue = WithoutDays(i);
                    issue["biddingStartDate"] = DateTime.Today.AddDays((int)i["openDays"]).ToString("yyyy-MM-dd");
                    issue["biddingEndDate"] = end.ToString("yyyy-MM-dd");
                    issue["t1ModStartDate"] = issue["t1ModEndDate"] = end.AddDays(1).ToString("yyyy-MM-dd");
                    issue["allotmentDate"] = end.AddDays(3).ToString("yyyy-MM-dd");
                    issue["lastDayBiddingEndTime"] = end.AddHours(17);
                    return issue;
                })
            };
        }

        /// <summary>An issue of data.json as the exchange gives it: without its day offsets, values as they are or as text.</summary>
        private static JObject WithoutDays(JToken issue, bool text = false)
        {
            return new JObject(((JObject)issue).Properties().Where(p => !p.Name.EndsWith("Days")).Select(p => new JProperty(p.Name, text ? (string)p.Value : p.Value)));
        }

        private static bool IssueOpen(JToken issue)
        {
            return issue != null && (int)issue["openDays"] <= 0 && (int)issue["closeDays"] >= 0;
        }

        [Route("POST", "nse/ncb/order")]
        private static object NcbOrder(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return NcbRefusal("Invalid or expired token");
            }
            JToken b = call.Body;
            JToken issue = Data["ncbs"].FirstOrDefault(i => (string)i["symbol"] == (string)b["symbol"]);
            if (!IssueOpen(issue))
            {
                return NcbRefusal("Issue is not open for bidding");
            }
            string activity = (string)b["activityType"];
            JObject order = null;
            if (activity != "new" && (!NcbOrders.TryGetValue((string)b["orderNumber"], out order) || (string)order["applicationNumber"] != (string)b["applicationNumber"]))
            {
                return NcbRefusal("Order not found");
            }
            decimal price = (decimal?)b["price"] ?? 0, units = ((decimal?)b["investmentValue"] ?? 0) / (decimal)issue["faceValue"];
            if (price < (decimal)issue["minPrice"] || price > (decimal)issue["maxPrice"])
            {
                return NcbRefusal("Price outside the issue range");
            }
            if (units % (int)issue["lotSize"] != 0 || units < (int)issue["minBidQuantity"] || units > (decimal)issue["maxQuantity"])
            {
                return NcbRefusal("Investment value below the minimum or not a lot multiple");
            }
            order = (JObject)b.DeepClone();
            order["series"] = issue["series"];
            order["orderNumber"] = activity == "new" ? NextNumber() : (string)b["orderNumber"];
            order["applicationNumber"] = activity == "new" ? NextNumber() : (string)b["applicationNumber"];
            order["orderStatus"] = activity == "cancel" ? "CANCELLED" : "ACTIVE";
            order["verificationStatus"] = order["clearingStatus"] = "PENDING";
            order["totalAmountPayable"] = units * price;
            order["entryTime"] = order["LastActionTime"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            order["status"] = "success";
            NcbOrders[(string)order["orderNumber"]] = order;
            return order;
        }

        [Route("POST", "nse/ncb/status")]
        private static object NcbStatus(Call call)
        {
            string application = (string)call.Body["applicationNumber"];
            var orders = NcbOrders.Values.Where(o => (string)o["applicationNumber"] == application && (string)o["symbol"] == (string)call.Body["symbol"]).ToList();
            if (!Authorized(call, "NSE") || orders.Count == 0)
            {
                return new { status = "failed", applicationno = application, reason = call.Status == 401 ? "Invalid or expired token" : "Application not found" };
            }
            foreach (JObject order in orders.Where(o => (string)o["verificationStatus"] == "PENDING"))
            {
                bool verified = Regex.IsMatch((string)order["pan"] ?? "", "^[A-Z]{5}[0-9]{4}[A-Z]$");
                order["verificationStatus"] = order["clearingStatus"] = verified ? "SUCCESS" : "FAILED";
                order["verificationReason"] = verified ? "" : "PAN not found with the depository";
                order["clearingReason"] = verified ? "" : "Verification failed";
                order["LastActionTime"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            }
            return new { status = "success", applicationno = application, reason = "", transactions = orders };
        }
    }
}
