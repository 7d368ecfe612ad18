// Stand-in (see StandIn.cs): NSE tender offers: master, EPI block enquiry, tender orders and their status.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        /// <summary>Tender applications by application number.</summary>
        private static readonly Dictionary<string, JObject> TenderOrders = new Dictionary<string, JObject>();

        private static readonly object TenderUnauthorized = new { status = "error", reason = "Invalid or expired token" };

        /// <summary>The client's shares blocked at the depository for the offer, or null.</summary>
        private static JObject TenderBlock(JToken body)
        {
            return Data["tenders"]["blocks"].OfType<JObject>().FirstOrDefault(b => (string)b["dpId"] == (string)body["dpId"]
                && (string)b["clientBenId"] == (string)body["clientBenId"] && (string)b["symbol"] == (string)body["symbol"]);
        }

        [Route("GET", "nse/tender/master")]
        private static object TenderMaster(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return TenderUnauthorized;
            }
            return new
            {
                status = "success",
                data = Data["tenders"]["issues"].Select(i =>
                {
                    var issue = (JObject)i.DeepClone();
                    issue["biddingStartDate"] = DateTime.Today.AddDays((int)issue["openDays"]).ToString("dd-MM-yyyy");
                    issue["biddingEndDate"] = DateTime.Today.AddDays((int)issue["closeDays"]).ToString("dd-MM-yyyy");
                    return issue;
                }).ToList()
            };
        }

        [Route("POST", "nse/tender/epi")]
        private static object TenderEpi(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return TenderUnauthorized;
            }
            JToken b = call.Body;
            JObject block = TenderBlock(b);
            if (block == null)
            {
                return new { status = "failed", epitransactions = new[] { new { reason = "No shares blocked for this symbol", status = "failed" } } };
            }
            int qty = (int)block["qty"], blocked = (int)block["blockedQty"];
            return new
            {
                status = "success",
                epitransactions = new[] { new { symbol = (string)b["symbol"], dpID = (string)b["dpId"], clientBenId = (string)b["clientBenId"], qty, blockedQty = blocked, balanceQty = qty - blocked } }
            };
        }

        [Route("POST", "nse/tender/order")]
        private static object TenderOrder(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return TenderUnauthorized;
            }
            JToken b = call.Body;
            JObject issue = Data["tenders"]["issues"].OfType<JObject>().FirstOrDefault(i => (string)i["symbol"] == (string)b["symbol"] && (string)i["series"] == (string)b["series"]);
            JObject block = TenderBlock(b);
            string application = (string)b["applicationNumber"] ?? "";
            decimal price = (decimal?)b["price"] ?? 0;
            int quantity = (int?)b["bidQuantity"] ?? 0;
            string reason = null;
            if (issue == null)
            {
                reason = "Unknown symbol or series";
            }
            else if ((int)issue["openDays"] > 0 || (int)issue["closeDays"] < 0)
            {
                reason = "Tender offer is not open";
            }
            else if (application != "" && !TenderOrders.ContainsKey(application))
            {
                reason = "No such application";
            }
            else if (quantity <= 0 || block == null || quantity > (int)block["blockedQty"])
            {
                reason = "Bid quantity is more than the shares blocked";
            }
            else if (price < (decimal)issue["minPrice"] || price > (decimal)issue["maxPrice"] || price % (decimal)issue["tickSize"] != 0)
            {
                reason = "Price is outside the offer's price or tick size";
            }
            if (reason != null)
            {
                return new { status = "failed", reason };
            }
            var order = (JObject)b.DeepClone();
            order["applicationNumber"] = application == "" ? NextNumber() : application;
            order["orderNumber"] = NextNumber();
            order["amount"] = price * quantity;
            order["orderStatus"] = application == "" ? "ACCEPTED" : (string)b["activityType"] == "D" ? "CANCELLED" : "MODIFIED";
            order["rtaStatus"] = "PENDING";
            order["entryTime"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            order["status"] = "success";
            TenderOrders[(string)order["applicationNumber"]] = order;
            return order;
        }

        [Route("POST", "nse/tender/status")]
        private static object TenderStatus(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return TenderUnauthorized;
            }
            string application = (string)call.Body["applicationNumber"] ?? "";
            JObject order;
            if (!TenderOrders.TryGetValue(application, out order) || (string)order["symbol"] != (string)call.Body["symbol"])
            {
                return new { status = "failed", applicationno = application, reason = "No such application" };
            }
            return new { status = "success", applicationno = application, transactions = new[] { order } };
        }
    }
}
