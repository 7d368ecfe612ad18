/*
 * Keeps offer-for-sale listings from the exchange API in tbl_OFS_Master, shows them to a client
 * with their bids, and carries client bids to the exchange through tbl_OFS_Order_Status.
 * SaveOFSOrder only records a request: it sets Status to PENDING and ActionCode to N, M or D. The
 * three queue jobs later send the PENDING rows of their own code and set Status to SUCCESS or
 * FAILED. OFSProcessOrderById then refreshes sent rows from the exchange, and
 * OFSProcessInvalidOrder marks rows the exchange reports as invalid. Status is the local send
 * state, while orderStatus holds the exchange's own order state.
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
        public void FetchOFSMaster()
        {
            // The link is built before the try so the catch can log it.
            string link = Setting("OFSApiUrl") + "master";
            try
            {
                // A null token ends the run without touching the table.
                string token = ExchangeLogin("OFS", "FetchOFSMaster");
                if (token == null)
                {
                    return;
                }
                var offers = JsonConvert.DeserializeObject<List<OFSMaster>>(CallApi("GET", link, null, token));
                using (var db = new HRMEntities())
                {
                    // All master rows are loaded once and matched by Symbol in memory. A symbol
                    // missing from the feed keeps its row unchanged.
                    var rows = db.tbl_OFS_Master.ToList();
                    foreach (OFSMaster offer in offers)
                    {
                        // A missing configuration block is replaced by a default instance, so the
                        // fields below need no null checks and receive that instance's defaults.
                        Configurations c = offer.configuration ?? new Configurations();
                        var row = rows.FirstOrDefault(m => m.Symbol == offer.symbol);
                        if (row == null)
                        {
                            row = new tbl_OFS_Master { Symbol = offer.symbol };
                            db.tbl_OFS_Master.Add(row);
                        }
                        row.SecurityName = offer.securityName;
                        row.FaceValue = offer.faceValue;
                        row.isinCode = offer.isinCode;
                        row.TickSize = offer.tickSize;
                        row.RegularLotSize = offer.regularLotSize;
                        row.Minimum_Percentage_Day = offer.minimumPercentageDay;
                        row.MaximumPercentageDay = offer.maximumPercentageDay;
                        row.Series = c.series;
                        row.IssueSize = c.issueSize;
                        row.BasePrice = c.basePrice;
                        row.openOnDate = c.openOnDate;
                        row.mktOpenTime = c.mktOpenTime;
                        row.mktCloseTime = c.mktCloseTime;
                        row.mktModCxlOpenTime = c.mktModCxlOpenTime;
                        row.mktModCxlCloseTime = c.mktModCxlCloseTime;
                        // Boolean flags are stored as 1 or 0. GetOFSMaster filters on these
                        // values.
                        row.isNewOrderAllowed = c.isNewOrderAllowed ? 1 : 0;
                        row.isModificationAllowed = c.isModificationAllowed ? 1 : 0;
                        row.isCancellationAllowed = c.isCancellationAllowed ? 1 : 0;
                        row.qtyModAllowed = c.qtyModAllowed;
                        row.priceModAllowed = c.priceModAllowed;
                        row.isAccountNoModAllowed = c.isAccountNoModAllowed ? 1 : 0;
                        row.isCpCodeModAllowed = c.isCpCodeModAllowed ? 1 : 0;
                        row.orderValueUpperLimit = c.orderValueUpperLimit;
                    }
                    // One SaveChanges writes every insert and update together. An exception
                    // anywhere is logged against the master link.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                LogExchangeError("OFS", link, ex.Message, "FetchOFSMaster");
            }
        }

        public OFSsResponse GetOFSMaster(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // An offer is listed only while at least one of the new, modify or cancel
                    // flags is 1.
                    var offers = db.tbl_OFS_Master
                        .Where(m => m.isNewOrderAllowed == 1 || m.isModificationAllowed == 1 || m.isCancellationAllowed == 1)
                        .ToList();
                    var symbols = offers.Select(m => m.Symbol).ToList();
                    // One query fetches the orders for all listed symbols, and each offer's orders
                    // are then picked out in memory.
                    var orders = db.tbl_OFS_Order_Status.Where(o => symbols.Contains(o.Symbol)).ToList();
                    var response = new OFSsResponse { OFSs = new List<OFSs>(), OFSBids = new List<OFSBids>() };
                    foreach (var offer in offers)
                    {
                        var all = orders.Where(o => o.Symbol == offer.Symbol).ToList();
                        // The client's orders are sorted newest first by OFSORDER_ID. With orders
                        // 12 and 15, the summary row carries order 15's fields and OFSBids gets
                        // both.
                        var mine = all.Where(o => o.CLIENTCODE == CLIENTCODE).OrderByDescending(o => o.OFSORDER_ID).ToList();
                        OFSs row = OfsRow<OFSs>(offer, mine.FirstOrDefault());
                        // The totals count every client's orders for the symbol. A PENDING order
                        // adds to totalapplied only.
                        row.totalapplied = all.Count.ToString();
                        row.totalsuccess = all.Count(o => o.Status == "SUCCESS").ToString();
                        row.totalfail = all.Count(o => o.Status == "FAILED").ToString();
                        response.OFSs.Add(row);
                        response.OFSBids.AddRange(mine.Select(o => OfsRow<OFSBids>(offer, o)));
                    }
                    return response;
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                // On error the response's lists are left null, not empty.
                return new OFSsResponse();
            }
        }

        public bool SaveOFSOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string OFSORDER_ID, string APPLICATIONORDERNO)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    tbl_OFS_Order_Status order;
                    // A modification must name an existing OFSORDER_ID owned by this CLIENTCODE. A
                    // non-numeric id or a foreign order returns false.
                    if (modify)
                    {
                        int id;
                        order = int.TryParse(OFSORDER_ID, out id)
                            ? db.tbl_OFS_Order_Status.FirstOrDefault(o => o.OFSORDER_ID == id && o.CLIENTCODE == CLIENTCODE)
                            : null;
                        if (order == null)
                        {
                            return false;
                        }
                        order.ModifiedOn = DateTime.Now;
                    }
                    else
                    {
                        // The row is only added to the context, so a false return below saves
                        // nothing.
                        order = new tbl_OFS_Order_Status { CLIENTCODE = CLIENTCODE, Symbol = SYMBOL, ApplicantNo = APPLICATIONORDERNO, AddedOn = DateTime.Now };
                        db.tbl_OFS_Order_Status.Add(order);
                    }
                    // For a delete ("D") only the action code and status change, and the stored
                    // quantity and price stay as they were.
                    if (ACTIONCODE != "D")
                    {
                        int quantity;
                        decimal price, amount;
                        // A cut-off bid (CUT_OFF_LAG 1) takes its price from CUT_OFF_PRICE, and
                        // any other bid from PRICE. With the invariant culture and
                        // NumberStyles.Number, "1,234.50" parses as 1234.50.
                        if (!int.TryParse(QUANTITY, out quantity) || !decimal.TryParse(CUT_OFF_LAG == 1 ? CUT_OFF_PRICE : PRICE, NumberStyles.Number, CultureInfo.InvariantCulture, out price))
                        {
                            return false;
                        }
                        order.Quantity = quantity;
                        order.Price = price;
                        // An unparsable amount payable leaves Value null instead of failing the
                        // save.
                        order.Value = decimal.TryParse(AMOUNTPAYABLE, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : (decimal?)null;
                        order.isMarketOrder = CUT_OFF_LAG == 1 ? 1 : 0;
                        order.CuttOfffLag = CUT_OFF_LAG;
                        order.ApplicantName = APPLICANTNAME;
                        order.PanNo = PANNO;
                        order.Series = SERIES;
                        order.DPID = DPID;
                    }
                    order.ActionCode = ACTIONCODE;
                    // Resetting Status to PENDING queues the row again for the job whose action
                    // code matches ACTIONCODE.
                    order.Status = "PENDING";
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        public void OFSProcessOrderQueue()
        {
            // New bids are POSTed. apiEchoBack carries the local OFSORDER_ID, and
            // OFSProcessInvalidOrder matches the exchange's invalid-order list on it.
            OfsProcess("N", "POST", o => new OFSRequestAdd
            {
                symbol = o.Symbol,
                series = o.Series,
                clientId = o.CLIENTCODE,
                isMarketOrder = o.isMarketOrder == 1,
                quantity = o.Quantity,
                price = o.Price,
                apiEchoBack = o.OFSORDER_ID
            }, "OFSProcessOrderQueue");
        }

        public void OFSProcessOrderModify()
        {
            // Modifications are PUT and refer to the exchange order through SERVER_ORDER_NO, which
            // an earlier reply stored.
            OfsProcess("M", "PUT", o => new OFSRequestModify
            {
                orderId = o.SERVER_ORDER_NO,
                symbol = o.Symbol,
                series = o.Series,
                clientId = o.CLIENTCODE,
                isMarketOrder = o.isMarketOrder == 1,
                quantity = o.Quantity,
                price = o.Price,
                apiEchoBack = o.OFSORDER_ID
            }, "OFSProcessOrderModify");
        }

        public void OFSProcessOrderDelete()
        {
            // Cancellations send only the exchange order id and the echo-back id.
            OfsProcess("D", "DELETE", o => new OFSRequestDelete { orderId = o.SERVER_ORDER_NO, apiEchoBack = o.OFSORDER_ID }, "OFSProcessOrderDelete");
        }

        public void OFSProcessOrderById()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // Only orders the exchange has numbered, that are not CANCELLED or REJECTED,
                    // and that are not waiting to be sent are polled.
                    var orders = db.tbl_OFS_Order_Status
                        .Where(o => o.SERVER_ORDER_NO != null && o.orderStatus != "CANCELLED" && o.orderStatus != "REJECTED" && o.Status != "PENDING")
                        .ToList();
                    // The exchange login is skipped when nothing needs polling.
                    string token = orders.Count == 0 ? null : ExchangeLogin("OFS", "OFSProcessOrderById");
                    if (token == null)
                    {
                        return;
                    }
                    foreach (var order in orders)
                    {
                        string link = Setting("OFSApiUrl") + "order?orderId=" + Uri.EscapeDataString(order.SERVER_ORDER_NO);
                        OFSResponse reply = OfsSend("GET", link, null, token, "OFSProcessOrderById");
                        // Each refreshed order is saved on its own, so earlier updates persist if
                        // a later one throws. A reply without an order logs its first message. A
                        // null reply was already logged by OfsSend.
                        if (reply?.order != null)
                        {
                            OfsFill(order, reply.order);
                            db.SaveChanges();
                        }
                        else if (reply != null)
                        {
                            LogExchangeError("OFS", link, reply.messages?.FirstOrDefault()?.errorText, "OFSProcessOrderById");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        public void OFSProcessInvalidOrder()
        {
            string link = Setting("OFSApiUrl") + "orders/invalid";
            try
            {
                string token = ExchangeLogin("OFS", "OFSProcessInvalidOrder");
                if (token == null)
                {
                    return;
                }
                var invalids = JsonConvert.DeserializeObject<List<OFSInvalidOrderResponse>>(CallApi("GET", link, null, token));
                using (var db = new HRMEntities())
                {
                    foreach (OFSInvalidOrderResponse invalid in invalids)
                    {
                        // An echo-back id with no local row is ignored, and so is an order already
                        // FAILED, so the same rejection is not recorded and logged twice.
                        var order = db.tbl_OFS_Order_Status.FirstOrDefault(o => o.OFSORDER_ID == invalid.apiEchoBack);
                        if (order == null || order.Status == "FAILED")
                        {
                            continue;
                        }
                        order.SERVER_ORDER_NO = order.OrderNo = invalid.orderId;
                        order.orderStatus = invalid.orderStatus;
                        // With no messages the order is marked SUCCESS, otherwise FAILED with the
                        // first message.
                        OfsStatus(order, invalid.messages, link, "OFSProcessInvalidOrder");
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                LogExchangeError("OFS", link, ex.Message, "OFSProcessInvalidOrder");
            }
        }

        /// <summary>Sends each PENDING order of that action code and records the exchange's reply.</summary>
        private static void OfsProcess(string actionCode, string method, Func<tbl_OFS_Order_Status, object> request, string functionName)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // Only PENDING rows with this action code are picked up. Each job therefore
                    // handles only the requests SaveOFSOrder queued under its code.
                    var orders = db.tbl_OFS_Order_Status.Where(o => o.Status == "PENDING" && o.ActionCode == actionCode).ToList();
                    string token = orders.Count == 0 ? null : ExchangeLogin("OFS", functionName);
                    if (token == null)
                    {
                        return;
                    }
                    string link = Setting("OFSApiUrl") + "orders";
                    foreach (var order in orders)
                    {
                        // A null reply means the send failed and was logged. The row stays PENDING
                        // and is sent again on the next run.
                        OFSResponse reply = OfsSend(method, link, request(order), token, functionName);
                        if (reply == null)
                        {
                            continue;
                        }
                        if (reply.order != null)
                        {
                            // A reply may carry messages without an order, in which case only the
                            // status fields change.
                            OfsFill(order, reply.order);
                        }
                        OfsStatus(order, reply.messages, link, functionName);
                        // Saving after each order keeps the results already recorded if a later
                        // send throws.
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        private static OFSResponse OfsSend(string method, string link, object body, string token, string functionName)
        {
            try
            {
                // Any exception, whether from the call or from deserializing, is logged against
                // the link and answers null.
                return JsonConvert.DeserializeObject<OFSResponse>(CallApi(method, link, body, token));
            }
            catch (Exception ex)
            {
                LogExchangeError("OFS", link, ex.Message, functionName);
                return null;
            }
        }

        private static void OfsFill(tbl_OFS_Order_Status row, OFSResponseAddorder order)
        {
            // The exchange's order id goes into both SERVER_ORDER_NO and OrderNo. Quantity, price
            // and value are overwritten with the exchange's figures.
            row.SERVER_ORDER_NO = row.OrderNo = order.orderId;
            row.orderStatus = order.orderStatus;
            row.Quantity = order.quantity;
            row.Price = order.price;
            row.Value = order.value;
            row.isMarketOrder = order.isMarketOrder ? 1 : 0;
            row.placedDate = OfsDate(order.placedDate);
            row.modifiedDate = OfsDate(order.modifiedDate);
            row.deletedDate = OfsDate(order.deletedDate);
            row.operationType = order.operationType;
        }

        /// <summary>SUCCESS without messages; else FAILED with the first message's reason (logged).</summary>
        private static void OfsStatus(tbl_OFS_Order_Status row, OFSResponseAddmessages[] messages, string link, string functionName)
        {
            OFSResponseAddmessages message = messages?.FirstOrDefault();
            if (message != null)
            {
                LogExchangeError("OFS", link, message.errorText, functionName);
            }
            row.Status = message == null ? "SUCCESS" : "FAILED";
            row.Reason = message?.errorText;
            // reasonCode is used when present, and errorCode otherwise. Both absent leaves
            // ReasonCode null.
            row.ReasonCode = (message?.reasonCode ?? message?.errorCode)?.ToString();
        }

        private static DateTime? OfsDate(string text)
        {
            DateTime date;
            // Null or unparsable text gives null instead of throwing.
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        /// <summary>The offer's listing fields with the order's fields (if any) in one flat row.</summary>
        private static T OfsRow<T>(tbl_OFS_Master offer, tbl_OFS_Order_Status order)
        {
            // The offer and the order are flattened into one JSON object. Merge lets the order's
            // properties replace the offer's properties of the same name.
            JObject row = JObject.FromObject(offer);
            if (order != null)
            {
                row.Merge(JObject.FromObject(order));
            }
            // These keys are set after the merge, so the offer's symbol, series and minimum day
            // percentage win over anything the order supplied.
            row["symbol"] = offer.Symbol;
            row["series"] = offer.Series;
            row["minimumPercentageDay"] = offer.Minimum_Percentage_Day;
            return row.ToObject<T>();
        }
    }
}
