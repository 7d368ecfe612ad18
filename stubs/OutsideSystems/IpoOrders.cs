// Stand-in (see StandIn.cs): BSE and NSE IPO orders (new and modified) and their status, checked
// against the issues of data.json (bseIpos, nseIpos) and kept in memory.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        /// <summary>Accepted applications: the accepted request with its numbers, exchange and paystatus.</summary>
        private static readonly List<JObject> IpoApplications = new List<JObject>();
        private static readonly Regex IpoUpiForm = new Regex(@"^[A-Za-z0-9._-]{2,256}@[A-Za-z]{2,64}$");
        private static readonly string[] BseIpoKeys = { "tradinglot", "minbidqty", "floorprice", "ceilingprice", "cuttoff" };
        private static readonly string[] NseIpoKeys = { "lotSize", "minBidQuantity", "minPrice", "maxPrice", "cutOffPrice" };

        private static bool IpoIssueOpen(JToken issue)
        {
            return (int)issue["openDays"] <= 0 && (int)issue["closeDays"] >= 0;
        }

        /// <summary>A number sent as text or number; -1 when it is none.</summary>
        private static decimal IpoNumber(JToken value)
        {
            decimal number;
            return decimal.TryParse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? number : -1;
        }

        /// <summary>Why a bid is refused (lot, quantity, price band or cut-off, value limits), or null.</summary>
        private static string IpoBidRefusal(JToken issue, string[] keys, decimal quantity, decimal rate, bool cutOff)
        {
            decimal lot = (decimal)issue[keys[0]], floor = (decimal)issue[keys[2]], ceiling = (decimal)issue[keys[3]];
            decimal price = cutOff ? (decimal)issue[keys[4]] : rate;
            if (quantity < (decimal)issue[keys[1]] || quantity % lot != 0 || quantity > ((decimal?)issue["maxbidqty"] ?? quantity))
            {
                return "Quantity " + quantity + " is not a multiple of the lot " + lot + " within the bid quantity limits";
            }
            if (!cutOff && (rate < floor || rate > ceiling))
            {
                return "Rate " + rate + " is outside the price band " + floor + "-" + ceiling;
            }
            if (quantity * price < ((decimal?)issue["minvalue"] ?? 0) || quantity * price > ((decimal?)issue["maxvalue"] ?? quantity * price))
            {
                return "Bid value " + quantity * price + " is outside the value limits";
            }
            return null;
        }

        private static JObject IpoApplication(string exchange, string scripKey, JToken scrip, string numberKey, JToken number)
        {
            return IpoApplications.FirstOrDefault(a => (string)a["exchange"] == exchange && (string)a[scripKey] == (string)scrip && (string)a[numberKey] == (string)number);
        }

        [Route("POST", "bse/ipo/order")]
        private static object BseIpoOrder(Call call)
        {
            JObject body = (JObject)call.Body, reply = (JObject)body.DeepClone();
            JToken issue = Data["bseIpos"].FirstOrDefault(i => (string)i["symbol"] == (string)body["scripid"] && (string)i["category"] == (string)body["category"]);
            string orderno = (string)body["orderno"];
            JObject held = IpoApplication("BSE", "scripid", body["scripid"], "orderno", orderno);
            List<JToken> bids = (body["bids"] ?? new JArray()).ToList();
            string[] refusal = !Authorized(call, "BSE") ? new[] { "101", "Invalid or expired token" }
                : issue == null ? new[] { "102", "No such issue or category" }
                : !IpoIssueOpen(issue) ? new[] { "103", "Issue is not open" }
                : !string.IsNullOrEmpty(orderno) && held == null ? new[] { "104", "No such order" }
                : (string)body["bankcode"] != "UPI" || !IpoUpiForm.IsMatch((string)body["accountnumber"] ?? "") ? new[] { "105", "Invalid UPI ID" }
                : bids.Count == 0 ? new[] { "106", "No bids" }
                : bids.Select(b => IpoBidRefusal(issue, BseIpoKeys, IpoNumber(b["quantity"]), IpoNumber(b["rate"]), (string)b["cuttoffflag"] == "1"))
                    .Where(r => r != null).Select(r => new[] { "107", r }).FirstOrDefault();
            if (refusal != null)
            {
                reply["errorcode"] = refusal[0];
                reply["message"] = refusal[1];
                return reply;
            }
            reply["errorcode"] = "0";
            reply["message"] = "Order accepted";
            reply["applicationno"] = held == null ? NextNumber() : held["applicationno"];
            reply["orderno"] = held == null ? NextNumber() : orderno;
            reply["bids"] = new JArray(bids.Select(b => new JObject
            {
                ["bidid"] = NextNumber(), ["quantity"] = b["quantity"], ["rate"] = b["rate"], ["cuttoffflag"] = b["cuttoffflag"],
                ["discount"] = b["discount"], ["orderno"] = reply["orderno"], ["actioncode"] = held == null ? "n" : "m"
            }));
            IpoApplications.Remove(held);
            held = (JObject)reply.DeepClone();
            held["exchange"] = "BSE";
            held["paystatus"] = "PENDING";
            IpoApplications.Add(held);
            return reply;
        }

        [Route("POST", "bse/ipo/orderstatus")]
        private static object BseIpoOrderStatus(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return new { errorcode = "101", message = "Invalid or expired token" };
            }
            return (call.Body["appno"] ?? new JArray()).Select(n =>
            {
                JObject held = IpoApplication("BSE", "scripid", call.Body["scripid"], "applicationno", n);
                return new
                {
                    applicationno = (string)n,
                    sponsorbankpaystatus = held == null ? "" : (string)held["paystatus"],
                    rejectreason = held == null ? "Application not found" : ""
                };
            }).ToList();
        }

        [Route("POST", "nse/ipo/order")]
        private static object NseIpoOrder(Call call)
        {
            JObject body = (JObject)call.Body, reply = (JObject)body.DeepClone();
            JToken issue = Data["nseIpos"].FirstOrDefault(i => (string)i["symbol"] == (string)body["symbol"]);
            string number = (string)body["applicationNumber"];
            JObject held = IpoApplication("NSE", "symbol", body["symbol"], "applicationNumber", number);
            List<JToken> bids = (body["bids"] ?? new JArray()).Where(b => (string)b["activityType"] != "cancel").ToList();
            string refusal = !Authorized(call, "NSE") ? "Invalid or expired token"
                : issue == null || !issue["categories"].Values<string>().Contains((string)body["category"]) ? "No such issue or category"
                : !IpoIssueOpen(issue) ? "Issue is not open"
                : !string.IsNullOrEmpty(number) && held == null ? "No such application"
                : (string)body["upiFlag"] != "Y" || !IpoUpiForm.IsMatch((string)body["upi"] ?? "") ? "Invalid UPI ID"
                : bids.Count == 0 ? "No bids"
                : bids.Select(b => IpoBidRefusal(issue, NseIpoKeys, IpoNumber(b["quantity"]), IpoNumber(b["price"]), (bool?)b["atCutOff"] == true)).FirstOrDefault(r => r != null);
            reply["status"] = refusal == null ? "success" : "failed";
            reply["reason"] = refusal ?? "";
            if (refusal != null)
            {
                return reply;
            }
            foreach (JToken bid in reply["bids"])
            {
                string activity = (string)bid["activityType"];
                bid["bidReferenceNumber"] = activity == "new" ? NextNumber() : (string)bid["bidReferenceNumber"];
                bid["status"] = activity == "cancel" ? "cancelled" : "success";
            }
            reply["applicationNumber"] = held == null ? NextNumber() : number;
            IpoApplications.Remove(held);
            held = (JObject)reply.DeepClone();
            held["exchange"] = "NSE";
            held["paystatus"] = "PENDING";
            held["bids"] = new JArray(reply["bids"].Where(b => (string)b["activityType"] != "cancel"));
            IpoApplications.Add(held);
            return reply;
        }

        [Route("POST", "nse/ipo/orderstatus")]
        private static object NseIpoOrderStatus(Call call)
        {
            if (!Authorized(call, "NSE"))
            {
                return new { status = "failed", reason = "Invalid or expired token" };
            }
            JObject held = IpoApplication("NSE", "symbol", call.Body["symbol"], "applicationNumber", call.Body["applicationNumber"]);
            if (held == null)
            {
                return new { status = "failed", reason = "Application not found", transactions = new object[0] };
            }
            var transaction = (JObject)held.DeepClone();
            transaction["status"] = held["paystatus"];
            return new { status = "success", reason = "", transactions = new[] { transaction } };
        }
    }
}
