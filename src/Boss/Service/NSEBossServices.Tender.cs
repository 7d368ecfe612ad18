/*
 * Runs the NSE tender-offer flow over TBL_TENDER_MASTER and tbl_Tender_Order_Status.
 * FetchTenderMaster upserts offers from the exchange. SaveTenderOrder stores a client order as
 * PENDING. Three polling jobs then move orders on in order: TenderEPIOrderQueue records the
 * blocked share quantities, TenderProcessOrderQueue submits orders whose block covers the bid, and
 * FetchTenderOrderStatus re-reads successful ones. Each job goes through TenderQueue, which logs
 * in once, posts per order, saves after each reply and appends a tbl_Tender_Log_Master row. The
 * read methods build views from TenderRows by layering properties with TenderCopy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using Newtonsoft.Json;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public void FetchTenderMaster()
        {
            string link = Setting("NSEApiUrl") + "tender/master";
            try
            {
                string token = ExchangeLogin("NSE", "FetchTenderMaster");
                if (token == null)
                {
                    return;
                }
                string reply = CallApi("GET", link, null, token);
                var master = JsonConvert.DeserializeObject<TenderMaster>(reply);
                if (master.status != "success" || master.data == null)
                {
                    LogExchangeError("NSE", link, master.reason ?? reply, "FetchTenderMaster");
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (Tenderdata d in master.data)
                    {
                        // The lookup hits the database by SYMBOL and SERIES, so an existing offer
                        // is updated in place and a new one is added; TenderCopy then fills every
                        // same-named, same-typed field.
                        var row = TenderCopy(d, db.TBL_TENDER_MASTER.FirstOrDefault(t => t.SYMBOL == d.symbol && t.SERIES == d.series)
                            ?? db.TBL_TENDER_MASTER.Add(new TBL_TENDER_MASTER()));
                        // The lot size and the two dates differ in type from the reply, so
                        // TenderCopy skips them and they are converted here; a date not in
                        // day-month-year form throws, and SaveChanges is then never reached, so
                        // nothing from this run is stored.
                        row.LOTSIZE = d.lotSize?.ToString();
                        row.BIDDING_START_DATE = DateTime.ParseExact(d.biddingStartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        row.BIDDING_END_DATE = DateTime.ParseExact(d.biddingEndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("NSE", link, ex.Message, "FetchTenderMaster");
            }
        }

        public TENDERResponse GetTenderMaster(string CLIENTCODE)
        {
            return new TENDERResponse { TENDERs = TenderRows(CLIENTCODE, null) };
        }

        public bool SaveTenderOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string TENDERORDER_ID, string APPLICATIONORDERNO)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    tbl_Tender_Order_Status order;
                    // An order can be modified only by the client that owns it; an unknown id or
                    // another client's id answers false, and a non-numeric id throws and is
                    // caught.
                    if (modify)
                    {
                        int id = int.Parse(TENDERORDER_ID);
                        order = db.tbl_Tender_Order_Status.FirstOrDefault(o => o.TENDERORDER_ID == id && o.CLIENTCODE == CLIENTCODE);
                        if (order == null)
                        {
                            return false;
                        }
                        order.MODIFIEDBY = CLIENTCODE;
                        order.MODIFIEDON = DateTime.Now;
                        // A blank application number keeps the one the exchange already assigned.
                        order.APPLICATIONNO = string.IsNullOrEmpty(APPLICATIONORDERNO) ? order.APPLICATIONNO : APPLICATIONORDERNO;
                    }
                    else
                    {
                        order = db.tbl_Tender_Order_Status.Add(new tbl_Tender_Order_Status
                        {
                            SYMBOL = SYMBOL,
                            SERIES = SERIES,
                            CLIENTCODE = CLIENTCODE,
                            ADDEDBY = CLIENTCODE,
                            ADDEDON = DateTime.Now
                        });
                    }
                    order.CLIENTNAME = APPLICANTNAME;
                    order.PANNO = PANNO;
                    order.DPID = DPID;
                    order.BID_QUANTITY = int.Parse(QUANTITY);
                    order.CUTTOFFFLAG = CUT_OFF_LAG;
                    // With cut-off flag 1 the cut-off price is stored instead of the entered
                    // price; parsing is invariant, so "101.50" works but "101,50" throws and the
                    // method answers false.
                    order.PRICE = decimal.Parse(CUT_OFF_LAG == 1 ? CUT_OFF_PRICE : PRICE, CultureInfo.InvariantCulture);
                    order.ACTIONCODE = ACTIONCODE;
                    // Every save, new or modified, goes back to PENDING with its blocked
                    // quantities cleared, so the EPI queue must confirm the block again before the
                    // order queue will resend it.
                    order.STATUS = "PENDING";
                    order.QTY = order.BLOCKED_QTY = order.BALANCE_QTY = null;
                    // The order is saved before the log row is added, so a failure while writing
                    // the log still leaves the order stored.
                    db.SaveChanges();
                    TenderLog(db, order, JsonConvert.SerializeObject(order), "SaveTenderOrder");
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

        public void TenderEPIOrderQueue()
        {
            // Picks every PENDING order, even ones already blocked, and refreshes their quantities
            // from the first EPI transaction; STATUS is left PENDING for TenderProcessOrderQueue.
            TenderQueue("TenderEPIOrderQueue", "tender/epi", o => o.STATUS == "PENDING", o =>
            {
                string[] account = TenderAccount(o.DPID);
                return new TenderepiRequest { dpId = account[0], clientBenId = account[1], symbol = o.SYMBOL };
            }, (o, json, reply) =>
            {
                var epi = JsonConvert.DeserializeObject<TenderEPIResponse>(reply);
                EpiTransactions t = epi.epitransactions?.FirstOrDefault();
                if (epi.status != "success" || t == null)
                {
                    return false;
                }
                o.QTY = t.qty;
                o.BLOCKED_QTY = t.blockedQty;
                o.BALANCE_QTY = t.balanceQty;
                o.EpiResponse = reply;
                return true;
            });
        }

        public void TenderProcessOrderQueue()
        {
            // Only orders whose blocked quantity covers the bid are sent; a null BLOCKED_QTY makes
            // the comparison false, so unblocked orders wait.
            TenderQueue("TenderProcessOrderQueue", "tender/order", o => o.STATUS == "PENDING" && o.BLOCKED_QTY >= o.BID_QUANTITY, o =>
            {
                string[] account = TenderAccount(o.DPID);
                return new TenderFormRequest
                {
                    series = o.SERIES,
                    symbol = o.SYMBOL,
                    orderNumber = o.SERVER_ORDER_NO,
                    applicationNumber = o.APPLICATIONNO ?? "",
                    clientName = o.CLIENTNAME,
                    clientCode = o.CLIENTCODE,
                    price = o.PRICE,
                    bidQuantity = o.BID_QUANTITY,
                    clientBenId = account[1],
                    pan = o.PANNO,
                    depository = account[0].StartsWith("IN") ? "NSDL" : "CDSL",
                    dpId = account[0],
                    referenceNumber = o.TENDERORDER_ID.ToString(),
                    activityType = o.ACTIONCODE
                };
            }, (o, json, reply) =>
            {
                var form = JsonConvert.DeserializeObject<TenderFormResponse>(reply);
                // Any status other than "success" or "failed" leaves the order untouched and
                // PENDING for the next run.
                if (form.status != "success" && form.status != "failed")
                {
                    return false;
                }
                o.STATUS = form.status == "success" ? "SUCCESS" : "FAILED";
                o.APPLICATIONNO = form.applicationNumber ?? o.APPLICATIONNO;
                o.SERVER_ORDER_NO = form.orderNumber ?? o.SERVER_ORDER_NO;
                o.OrderStatus = form.orderStatus;
                o.REASON = form.reason;
                o.Rejectionreason = form.rejectionReason;
                o.OrderJson = json;
                o.StatusResponse = reply;
                // A "failed" reply still marks the order FAILED above, but it answers false, so
                // TenderQueue also writes it to the exchange error log.
                return form.status == "success";
            });
        }

        public void FetchTenderOrderStatus()
        {
            // Every SUCCESS order with an application number is polled again on each run; STATUS
            // itself is not changed here, only the exchange, registrar and custodian fields.
            TenderQueue("FetchTenderOrderStatus", "tender/status", o => o.STATUS == "SUCCESS" && o.APPLICATIONNO != null,
                o => new NSEOrderStatusRequest { symbol = o.SYMBOL, applicationNumber = o.APPLICATIONNO }, (o, json, reply) =>
            {
                var status = JsonConvert.DeserializeObject<TenderOrderResponse>(reply);
                Tendertransactions t = status.transactions?.FirstOrDefault();
                if (status.status != "success" || t == null)
                {
                    return false;
                }
                o.OrderStatus = t.orderStatus;
                o.rtaStatus = t.rtaStatus;
                o.rtaRejectionreason = t.rtaRejectionReason;
                o.custodian = t.custodian;
                o.custodianstatus = t.custodianStatus;
                o.Rejectionreason = t.rejectionReason;
                o.StatusResponse = reply;
                return true;
            });
        }

        public List<BrainTENDERs> GetBrainTenderMaster(string CLIENTCODE)
        {
            return TenderRows(CLIENTCODE, null).Select(t => TenderCopy(t, new BrainTENDERs
            {
                BidStatus = TenderBidStatus(t.STATUS)[0],
                BidStatusColorType = TenderBidStatus(t.STATUS)[1]
            })).ToList();
        }

        public ApplyTENDERs ApplyBrainTenderMaster(string CLIENTCODE, string SYMBOL)
        {
            // A null symbol becomes "", which matches no offer, unlike TenderRows' null meaning
            // all; with no open offer for the symbol, a blank ApplyTENDERs is answered.
            return TenderRows(CLIENTCODE, SYMBOL ?? "").Select(t => TenderCopy(t, new ApplyTENDERs())).FirstOrDefault() ?? new ApplyTENDERs();
        }

        /// <summary>
        /// Open tender offers (all, or the one symbol), each with the client's latest order and
        /// the counts and amounts over every order on it.
        /// </summary>
        private static List<TENDERs> TenderRows(string client, string symbol)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    DateTime now = DateTime.Now;
                    // The symbol filter runs in the database and the date window in memory.
                    // Bidding start is compared with the current time, but bidding end is compared
                    // with today's midnight, so an offer stays open through the whole of its end
                    // day.
                    var issues = db.TBL_TENDER_MASTER.Where(t => symbol == null || t.SYMBOL == symbol).ToList()
                        .Where(t => t.BIDDING_START_DATE <= now && t.BIDDING_END_DATE >= now.Date).ToList();
                    var symbols = issues.Select(t => t.SYMBOL).ToList();
                    // All orders for the open symbols are loaded in one query and then grouped in
                    // memory by symbol and series.
                    var orders = db.tbl_Tender_Order_Status.Where(o => symbols.Contains(o.SYMBOL)).ToList();
                    return issues.Select(t =>
                    {
                        var all = orders.Where(o => o.SYMBOL == t.SYMBOL && o.SERIES == t.SERIES).ToList();
                        var success = all.Where(o => o.STATUS == "SUCCESS").ToList();
                        // The client's newest order is the one with the highest id; a blank order
                        // stands in when there is none, so the client fields come only from
                        // defaults.
                        var order = all.Where(o => o.CLIENTCODE == client).OrderByDescending(o => o.TENDERORDER_ID).FirstOrDefault()
                            ?? new tbl_Tender_Order_Status();
                        // The master is copied first and the order over it, so the order's
                        // non-null values win wherever both have a property of the same name.
                        return TenderCopy(order, TenderCopy(t, new TENDERs
                        {
                            totalapplied = all.Count.ToString(),
                            EpiPending = all.Count(o => o.STATUS == "PENDING" && !(o.BLOCKED_QTY >= o.BID_QUANTITY)).ToString(),
                            totalsuccess = success.Count.ToString(),
                            totalfail = all.Count(o => o.STATUS == "FAILED").ToString(),
                            TotalBidPlacedAmount = all.Sum(o => o.BID_QUANTITY * o.PRICE)?.ToString(CultureInfo.InvariantCulture),
                            TotalBidSuccessfullAmount = success.Sum(o => o.BID_QUANTITY * o.PRICE)?.ToString(CultureInfo.InvariantCulture),
                            ListIPOName = t.NAME
                        }));
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any failure gives the caller an empty list, not an exception.
                Common.WriteLog(ex);
                return new List<TENDERs>();
            }
        }

        /// <summary>
        /// Logs in to NSE, then for each order that pick selects sends request's JSON to path and
        /// lets record take the reply (false: an exchange failure, order left as it was).
        /// </summary>
        private static void TenderQueue(string functionName, string path, Expression<Func<tbl_Tender_Order_Status, bool>> pick,
            Func<tbl_Tender_Order_Status, object> request, Func<tbl_Tender_Order_Status, string, string, bool> record)
        {
            string link = Setting("NSEApiUrl") + path;
            try
            {
                string token = ExchangeLogin("NSE", functionName);
                if (token == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    // pick is an expression, so the filter runs in the database; ToList loads all
                    // matches before the loop, so the per-order SaveChanges does not run while a
                    // reader is still open.
                    foreach (var order in db.tbl_Tender_Order_Status.Where(pick).ToList())
                    {
                        string json = JsonConvert.SerializeObject(request(order));
                        // The already-serialized JSON is sent as is by CallApi, and the same text
                        // is kept for the order record.
                        string reply = CallApi("POST", link, json, token);
                        if (!record(order, json, reply))
                        {
                            LogExchangeError("NSE", link, reply, functionName);
                        }
                        // A log row is written for every reply, accepted or not, and each order is
                        // saved before the next call, so an exception midway stops the run but
                        // keeps the earlier orders.
                        TenderLog(db, order, reply, functionName);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("NSE", link, ex.Message, functionName);
            }
        }

        /// <summary>
        /// Copies the non-null properties of from onto those of to of the same type and name
        /// (case and underscores aside).
        /// </summary>
        private static T TenderCopy<T>(object from, T to)
        {
            // Names match once underscores are removed and case is ignored, so LOT_SIZE and
            // LotSize pair, and the first such target wins. Types must be identical, so int and
            // int? are not paired. Null values are skipped, which lets later copies layer over
            // earlier ones without erasing them.
            foreach (var source in from.GetType().GetProperties())
            {
                var target = typeof(T).GetProperties().FirstOrDefault(p =>
                    string.Equals(p.Name.Replace("_", ""), source.Name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
                object value = source.GetValue(from);
                if (target != null && value != null && target.PropertyType == source.PropertyType)
                {
                    target.SetValue(to, value);
                }
            }
            return to;
        }

        /// <summary>
        /// Only adds the row; the caller's SaveChanges stores it.
        /// </summary>
        private static void TenderLog(HRMEntities db, tbl_Tender_Order_Status order, string json, string step)
        {
            db.tbl_Tender_Log_Master.Add(new tbl_Tender_Log_Master
            {
                Symbol = order.SYMBOL,
                Series = order.SERIES,
                ApplicationNo = order.APPLICATIONNO,
                ClientName = order.CLIENTNAME,
                ClientCode = order.CLIENTCODE,
                PANNO = order.PANNO,
                ORDERJSON = json,
                ORDERSTATUS = order.OrderStatus,
                STATUS = order.STATUS,
                ResponseName = step,
                AddedOn = DateTime.Now
            });
        }

        /// <summary>Splits a 16-character demat account into its DP id and beneficiary id.</summary>
        private static string[] TenderAccount(string dpid)
        {
            string account = dpid ?? "";
            // The first eight characters are the DP id and the rest is the beneficiary id; eight
            // characters or fewer give the whole text as DP id and an empty beneficiary id, and
            // null gives two empty strings.
            return account.Length > 8 ? new[] { account.Substring(0, 8), account.Substring(8) } : new[] { account, "" };
        }

        private static string[] TenderBidStatus(string status)
        {
            // Answers a display label and a colour word; a null or unknown status is shown as not
            // applied.
            return status == "PENDING" ? new[] { "Pending", "warning" } : status == "SUCCESS" ? new[] { "Applied", "success" }
                : status == "FAILED" ? new[] { "Rejected", "danger" } : new[] { "Not Applied", "secondary" };
        }
    }
}
