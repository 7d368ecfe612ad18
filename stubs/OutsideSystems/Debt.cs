// Stand-in (see StandIn.cs): BSE debt issues: the debt master (every value as text) and bid entry.
// Issues come from data.json "debts" (one entry per symbol, category and series); orders are kept
// in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        private static readonly Dictionary<string, JObject> DebtOrders = new Dictionary<string, JObject>();

        private static object DebtRefusal(string code, string message)
        {
            return new { errorcode = code, message };
        }

        private static string DebtTime(JToken issue, string days, int hour)
        {
            return DateTime.Today.AddDays((int)issue[days]).AddHours(hour).ToString("dd/MM/yyyy HH:mm:ss");
        }

        [Route("GET", "bse/debt/master")]
        private static object DebtMaster(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return new[] { DebtRefusal("101", "Invalid session token") };
            }
            var open = Data["debts"].Where(i => (int)i["closeDays"] >= 0).ToList();
            if (open.Count == 0)
            {
                return new[] { DebtRefusal("104", "No debt issue open") };
            }
            return open.Select(i =>
            {
                JObject master = WithoutDays(i, true);
                master["opendatetime"] = DebtTime(i, "openDays", 10);
                master["closedatetime"] = DebtTime(i, "closeDays", 17);
                master["tplusmodificationfrom"] = DebtTime(i, "closeDays", 34);
                master["tplusmodificationto"] = DebtTime(i, "closeDays", 37);
                master["errorcode"] = "0";
                master["message"] = "";
                return master;
            }).ToList();
        }

        [Route("POST", "bse/debt/order")]
        private static object DebtOrder(Call call)
        {
            if (!Authorized(call, "BSE"))
            {
                return DebtRefusal("101", "Invalid session token");
            }
            JToken b = call.Body;
            JToken issue = Data["debts"].FirstOrDefault(i => (string)i["symbol"] == (string)b["scripid"]
                && (string)i["category"] == (string)b["category"] && (string)i["series"] == (string)b["series"]);
            if (!IssueOpen(issue))
            {
                return DebtRefusal("102", "No open issue of that scrip, category and series");
            }
            if ((string)b["bidtype"] == "UPI" && !Regex.IsMatch((string)b["upi"] ?? "", @"^[\w.\-]{2,}@[A-Za-z]{2,}$"))
            {
                return DebtRefusal("105", "Invalid UPI id");
            }
            bool added = (string)b["actioncode"] == "N";
            if (!added && !DebtOrders.ContainsKey((string)b["orderno"] ?? ""))
            {
                return DebtRefusal("106", "Order not found");
            }
            decimal total = 0, value = 0;
            foreach (JToken bid in b["bids"])
            {
                decimal quantity = (decimal?)bid["quantity"] ?? 0;
                decimal rate = (string)bid["cuttoffflag"] == "1" ? (decimal)issue["cuttoff"] : (decimal?)bid["rate"] ?? 0;
                if (quantity < (decimal)issue["minbidqty"] || quantity > (decimal)issue["maxbidqty"] || quantity % (decimal)issue["tradinglot"] != 0)
                {
                    return DebtRefusal("107", "Bid quantity outside the limits or not a lot multiple");
                }
                if (rate < (decimal)issue["floorprice"] || rate > (decimal)issue["ceilingprice"])
                {
                    return DebtRefusal("108", "Rate outside the price band");
                }
                total += quantity;
                value += quantity * rate;
            }
            if (total < (decimal)issue["mintotalqty"] || value < (decimal)issue["minvalue"] || value > (decimal)issue["maxvalue"])
            {
                return DebtRefusal("109", "Total quantity or value outside the issue limits");
            }
            var order = (JObject)b.DeepClone();
            order["orderno"] = added ? NextNumber() : (string)b["orderno"];
            order["applicationno"] = added ? NextNumber() : (string)b["applicationno"];
            foreach (JToken bid in order["bids"])
            {
                bid["bidid"] = NextNumber();
                bid["orderno"] = order["orderno"];
            }
            order["errorcode"] = "0";
            order["message"] = (string)b["actioncode"] == "D" ? "Order cancelled" : "Order accepted";
            DebtOrders[(string)order["orderno"]] = order;
            return order;
        }
    }
}
