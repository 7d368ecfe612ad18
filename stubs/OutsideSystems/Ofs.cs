// Stand-in (see StandIn.cs): the exchange's offer-for-sale API: the offer master with its session
// configuration, orders added, modified, cancelled and read by id, and the refused (invalid) orders.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        private static readonly Dictionary<string, JObject> OfsOrders = new Dictionary<string, JObject>();
        private static readonly List<JObject> OfsInvalid = new List<JObject>();

        private static JObject Offer(string symbol)
        {
            return Data["ofs"].OfType<JObject>().FirstOrDefault(o => (string)o["symbol"] == symbol);
        }

        private static bool OfferOpen(JObject offer)
        {
            return (int)offer["configuration"]["openDays"] <= 0 && (int)offer["configuration"]["closeDays"] >= 0;
        }

        private static JObject OfsMessage(string key, int code, string text)
        {
            return new JObject { ["errorKey"] = key, ["errorCode"] = 400, ["errorText"] = text, ["reasonCode"] = code };
        }

        private static object OfsRefuse(Call call, JObject order, JObject message)
        {
            call.Status = 400;
            return new { messages = new[] { message }, order };
        }

        private static object OfsUnauthorized()
        {
            return new { messages = new[] { OfsMessage("UNAUTHORIZED", 15, "Invalid or expired access token") } };
        }

        /// <summary>
        /// The exchange's checks: offer known and open, the action allowed in the session and, for an
        /// order with quantity and price, lot, floor price, tick, value limit and the modification rules.
        /// </summary>
        private static JObject OfsCheck(JObject offer, string action, JObject order, JObject before)
        {
            if (offer == null)
            {
                return OfsMessage("SYMBOL_NOT_FOUND", 16, "No offer for this symbol");
            }
            JToken c = offer["configuration"];
            if (!OfferOpen(offer))
            {
                return OfsMessage("OFFER_CLOSED", 17, "The offer is not open");
            }
            if (!(bool)c[action])
            {
                return OfsMessage("ACTION_NOT_ALLOWED", 18, "This action is not allowed in the session");
            }
            if (order == null)
            {
                return null;
            }
            int quantity = (int?)order["quantity"] ?? 0;
            decimal price = (bool?)order["isMarketOrder"] == true ? (decimal)c["basePrice"] : (decimal?)order["price"] ?? 0;
            order["price"] = price;
            order["value"] = quantity * price;
            if (quantity <= 0 || quantity % (int)offer["regularLotSize"] != 0)
            {
                return OfsMessage("INVALID_QUANTITY", 21, "Quantity is not a multiple of the lot size");
            }
            if (price < (decimal)c["basePrice"])
            {
                return OfsMessage("PRICE_BELOW_FLOOR", 19, "Price is below the floor price");
            }
            if (price % (decimal)offer["tickSize"] != 0)
            {
                return OfsMessage("PRICE_NOT_TICK", 20, "Price is not a multiple of the tick size");
            }
            if (quantity * price > (long)c["orderValueUpperLimit"])
            {
                return OfsMessage("VALUE_ABOVE_LIMIT", 22, "Order value is above the limit");
            }
            if (before != null && (ModRefused((string)c["qtyModAllowed"], (decimal)before["quantity"], quantity)
                || ModRefused((string)c["priceModAllowed"], (decimal)before["price"], price)))
            {
                return OfsMessage("MODIFICATION_NOT_ALLOWED", 24, "This change of quantity or price is not allowed");
            }
            return null;
        }

        /// <summary>Rule N: no change; UP: no lowering; anything else: any change.</summary>
        private static bool ModRefused(string rule, decimal before, decimal after)
        {
            return (rule == "N" && after != before) || (rule == "UP" && after < before);
        }

        private static string OfsNow()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        [Route("GET", "ofs/master")]
        private static object OfsMaster(Call call)
        {
            if (!Authorized(call, "OFS"))
            {
                return OfsUnauthorized();
            }
            var offers = new JArray();
            foreach (JObject offer in Data["ofs"])
            {
                var listed = (JObject)offer.DeepClone();
                var c = (JObject)listed["configuration"];
                c["symbol"] = offer["symbol"];
                c["openOnDate"] = DateTime.Today.AddDays((int)c["openDays"]).ToString("s");
                foreach (string flag in new[] { "isNewOrderAllowed", "isModificationAllowed", "isCancellationAllowed" })
                {
                    c[flag] = OfferOpen(offer) && (bool)c[flag];
                }
                c.Remove("openDays");
                c.Remove("closeDays");
                offers.Add(listed);
            }
            return offers;
        }

        [Route("POST", "ofs/orders")]
        private static object OfsAdd(Call call)
        {
            if (!Authorized(call, "OFS"))
            {
                return OfsUnauthorized();
            }
            var order = (JObject)call.Body.DeepClone();
            order["orderId"] = NextNumber();
            order["placedDate"] = OfsNow();
            order["operationType"] = "NEW";
            JObject refusal = OfsCheck(Offer((string)order["symbol"]), "isNewOrderAllowed", order, null);
            if (refusal != null)
            {
                order["orderStatus"] = "REJECTED";
                var invalid = (JObject)order.DeepClone();
                invalid["messages"] = new JArray(refusal);
                OfsInvalid.Add(invalid);
                return OfsRefuse(call, order, refusal);
            }
            order["orderStatus"] = "PLACED";
            OfsOrders[(string)order["orderId"]] = order;
            return new { messages = new object[0], order };
        }

        [Route("PUT", "ofs/orders")]
        private static object OfsModify(Call call)
        {
            if (!Authorized(call, "OFS"))
            {
                return OfsUnauthorized();
            }
            JObject order = OfsLiveOrder((string)call.Body["orderId"]);
            if (order == null)
            {
                return OfsRefuse(call, null, OfsMessage("ORDER_NOT_FOUND", 23, "No open order with this id"));
            }
            var changed = (JObject)order.DeepClone();
            foreach (string field in new[] { "quantity", "price", "isMarketOrder", "apiEchoBack" })
            {
                changed[field] = call.Body[field];
            }
            changed["modifiedDate"] = OfsNow();
            changed["operationType"] = "MODIFY";
            changed["orderStatus"] = "MODIFIED";
            JObject refusal = OfsCheck(Offer((string)order["symbol"]), "isModificationAllowed", changed, order);
            if (refusal != null)
            {
                return OfsRefuse(call, order, refusal);
            }
            OfsOrders[(string)order["orderId"]] = changed;
            return new { messages = new object[0], order = changed };
        }

        [Route("DELETE", "ofs/orders")]
        private static object OfsDelete(Call call)
        {
            if (!Authorized(call, "OFS"))
            {
                return OfsUnauthorized();
            }
            JObject order = OfsLiveOrder((string)call.Body["orderId"]);
            if (order == null)
            {
                return OfsRefuse(call, null, OfsMessage("ORDER_NOT_FOUND", 23, "No open order with this id"));
            }
            JObject refusal = OfsCheck(Offer((string)order["symbol"]), "isCancellationAllowed", null, null);
            if (refusal != null)
            {
                return OfsRefuse(call, order, refusal);
            }
            order["deletedDate"] = OfsNow();
            order["operationType"] = "CANCEL";
            order["orderStatus"] = "CANCELLED";
            return new { messages = new object[0], order };
        }

        [Route("GET", "ofs/order")]
        private static object OfsOrderById(Call call)
        {
            if (!Authorized(call, "OFS"))
            {
                return OfsUnauthorized();
            }
            JObject order;
            return OfsOrders.TryGetValue(call.Query["orderId"] ?? "", out order)
                ? new { messages = new object[0], order }
                : OfsRefuse(call, null, OfsMessage("ORDER_NOT_FOUND", 23, "No order with this id"));
        }

        [Route("GET", "ofs/orders/invalid")]
        private static object OfsInvalidOrders(Call call)
        {
            return Authorized(call, "OFS") ? (object)OfsInvalid : OfsUnauthorized();
        }

        private static JObject OfsLiveOrder(string orderId)
        {
            JObject order;
            return orderId != null && OfsOrders.TryGetValue(orderId, out order) && (string)order["orderStatus"] != "CANCELLED" ? order : null;
        }
    }
}
