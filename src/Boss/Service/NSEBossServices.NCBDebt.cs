/*
 * Mirrors the NSE NCB and BSE debt issue lists into local tables, queues client orders on those
 * issues and pushes the orders to the exchanges. The save methods store an order as PENDING. The
 * process-queue methods send each PENDING order and mark it SUCCESS or FAILED with the exchange's
 * numbers, and FetchNCBOrderStatus keeps polling accepted NCB orders. The read methods pick the
 * issues open right now and build views through Fill and Shape, which merge the master row, the
 * client's newest order and the totals by property name. Every public method logs and swallows its
 * own exceptions, returning an empty result or false.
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
        /// <summary>Copies values by property name; text to numbers and dates (BSE debt times dd/MM/yyyy).</summary>
        private static readonly JsonSerializer Shapes = new JsonSerializer { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, DateFormatString = "dd/MM/yyyy HH:mm:ss" };

        /// <summary>
        /// Pulls the NSE NCB issue list and upserts each issue into TBL_NCB_MASTER keyed on symbol
        /// and series; nothing is written when the send fails or the reply is not a success.
        /// </summary>
        public void FetchNCBMaster()
        {
            try
            {
                string link = Setting("NSEApiUrl") + "ncb/master";
                string reply = ExchangeSend("NSE", "GET", link, null, "FetchNCBMaster");
                // ExchangeSend has already logged the failure, so a null reply just ends the run.
                if (reply == null)
                {
                    return;
                }
                var master = JsonConvert.DeserializeObject<NCBMaster>(reply);
                // A reply with a non-success status or no data is logged with its reason, or with
                // the whole reply when no reason is given, and leaves the table untouched.
                if (master.status != "success" || master.data == null)
                {
                    LogExchangeError("NSE", link, master.reason ?? reply, "FetchNCBMaster");
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (NCBdata d in master.data)
                    {
                        // An existing row for the symbol and series is updated in place, otherwise
                        // a new one is added. d is applied first and its fields are matched by
                        // name (Json.NET matches case-insensitively, so symbol sets SYMBOL). The
                        // anonymous object then supplies the columns whose names differ from the
                        // camel-case fields. A null in either part leaves the stored column as it
                        // was.
                        Fill(db.TBL_NCB_MASTER.FirstOrDefault(m => m.SYMBOL == d.symbol && m.SERIES == d.series) ?? db.TBL_NCB_MASTER.Add(new TBL_NCB_MASTER()), d, new
                        {
                            MIN_BID_QUANTITY = d.minBidQuantity,
                            MIN_PRICE = d.minPrice,
                            MAX_PRICE = d.maxPrice,
                            TICK_SIZE = d.tickSize,
                            CUT_OFF_PRICE = d.cutoffPrice,
                            BIDDING_START_DATE = d.biddingStartDate,
                            BIDDING_END_DATE = d.biddingEndDate,
                            DAILY_START_TIME = d.dailyStartTime,
                            DAILY_END_TIME = d.dailyEndTime,
                            T1_MOD_START_DATE = d.t1ModStartDate,
                            T1_MOD_END_DATE = d.t1ModEndDate,
                            T1_MOD_STAR_TIME = d.t1ModStartTime,
                            T1_MOD_END_TIME = d.t1ModEndTime,
                            ISSUE_VALUE_SIZE = d.issueValueSize,
                            MAX_QUANTITY = d.maxQuantity,
                            ALLOTMENT_DATE = d.allotmentDate,
                            LAST_DAY_BIDDING_END_TIME = d.lastDayBiddingEndTime
                        });
                    }
                    // One SaveChanges after the loop, so the whole list is written together or, on
                    // an exception, not at all.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Errors end here with only a log entry; the caller gets no signal.
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Builds the client's NCB screen: every open issue with the client's latest order on it
        /// and issue-wide totals, plus the open debt issues.
        /// </summary>
        public NCBResponse GetNCBMaster(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // GetDEBTMaster opens its own context and catches its own errors, so a debt
                    // failure yields an empty DEBTs list without losing the NCBs.
                    return new NCBResponse { NCBs = OpenNcbs(db).Select(m => NcbView(db, m, CLIENTCODE)).ToList(), DEBTs = GetDEBTMaster(CLIENTCODE) };
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                // On any failure an empty response goes back, not null.
                return new NCBResponse();
            }
        }

        /// <summary>
        /// Creates or edits a client's NCB order and marks it PENDING so that NCBProcessOrderQueue
        /// sends it; returns false when the order to edit is missing or anything throws.
        /// </summary>
        public bool SaveNCBOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string INVESTMENTVALUE, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string NCBORDER_ID, string ORDERNO)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // An NCBORDER_ID that is not an integer throws here and ends in false through
                    // the catch.
                    int id = modify ? int.Parse(NCBORDER_ID) : 0;
                    // An edit finds only an order held under the same client code, so another
                    // client's ID gives null and false.
                    var order = modify
                        ? db.tbl_NCB_Order_Status.FirstOrDefault(o => o.NCBORDER_ID == id && o.CLIENTCODE == CLIENTCODE)
                        : db.tbl_NCB_Order_Status.Add(new tbl_NCB_Order_Status { CLIENTCODE = CLIENTCODE, ADDEDBY = CLIENTCODE, ADDEDON = DateTime.Now });
                    if (order == null)
                    {
                        return false;
                    }
                    // With CUT_OFF_LAG 1 the issue's cut-off price is stored instead of the bid
                    // price: PRICE 101.5 and CUT_OFF_PRICE 102 store 102. A null ORDERNO keeps the
                    // stored number, which a modify needs to address the exchange order.
                    Fill(order, new
                    {
                        APPLICANTNAME,
                        PANNO,
                        SYMBOL,
                        SERIES,
                        INVESTED_VALUE = INVESTMENTVALUE,
                        PRICE = CUT_OFF_LAG == 1 ? CUT_OFF_PRICE : PRICE,
                        TOTAL_AMT_PAYABLE = AMOUNTPAYABLE,
                        CUTTOFFFLAG = CUT_OFF_LAG,
                        ACTIONCODE,
                        DPID,
                        ORDERNO = ORDERNO ?? order.ORDERNO,
                        STATUS = "PENDING"
                    });
                    // Fill drops null values, so rejection text from a previous attempt has to be
                    // cleared by direct assignment.
                    order.Reason = order.RejectedReason = null;
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends every PENDING NCB order to NSE and records the outcome on the order as SUCCESS or
        /// FAILED.
        /// </summary>
        public void NCBProcessOrderQueue()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    string link = Setting("NSEApiUrl") + "ncb/order";
                    // ToList loads the queue first, so status changes saved inside the loop do not
                    // disturb the enumeration.
                    foreach (var o in db.tbl_NCB_Order_Status.Where(o => o.STATUS == "PENDING").ToList())
                    {
                        // Padding to eight characters keeps Substring(0, 8) from throwing. The
                        // first eight characters become dpId and the rest become the beneficiary
                        // ID: IN12345678901234 gives IN123456 and 78901234 with NSDL,
                        // 1234567812345678 gives 12345678 and 12345678 with CDSL, and a null DPID
                        // gives two empty strings with CDSL.
                        string dp = (o.DPID ?? "").PadRight(8);
                        long number;
                        // A missing or non-numeric ORDERNO sends orderNumber 0, as for a new
                        // order. ACTIONCODE M maps to modify, D to cancel and any other code to
                        // new.
                        var request = new NCBFormRequest
                        {
                            symbol = o.SYMBOL,
                            applicationNumber = o.APPLICATIONNO ?? "",
                            orderNumber = long.TryParse(o.ORDERNO, out number) ? number : 0,
                            investmentValue = o.INVESTED_VALUE,
                            price = o.PRICE,
                            pan = o.PANNO,
                            depository = dp.StartsWith("IN") ? "NSDL" : "CDSL",
                            dpId = dp.Substring(0, 8).Trim(),
                            clientBenId = dp.Substring(8),
                            clientRefNumber = o.CLIENTCODE,
                            activityType = o.ACTIONCODE == "M" ? "modify" : o.ACTIONCODE == "D" ? "cancel" : "new"
                        };
                        string reply = ExchangeSend("NSE", "POST", link, request, "NCBProcessOrderQueue");
                        // A failed send ends the whole pass; this order and the remaining ones
                        // stay PENDING for the next run.
                        if (reply == null)
                        {
                            return;
                        }
                        var form = JsonConvert.DeserializeObject<NCBFormResponse>(reply);
                        // The request and the raw reply are kept on the order in both outcomes.
                        o.OrderJson = JsonConvert.SerializeObject(request);
                        o.FormResponse = reply;
                        o.MODIFIEDON = DateTime.Now;
                        if (form.status == "success")
                        {
                            o.STATUS = "SUCCESS";
                            o.APPLICATIONNO = form.applicationNumber;
                            // The exchange's order number replaces the local one and is also kept
                            // as SERVER_ORDER_NO; FetchNCBOrderStatus later matches transactions
                            // on ORDERNO.
                            o.ORDERNO = o.SERVER_ORDER_NO = form.orderNumber;
                            o.OrderStatus = form.orderStatus;
                            o.VerificationStatus = form.verificationStatus;
                            o.ClearingStatus = form.clearingStatus;
                        }
                        else
                        {
                            o.STATUS = "FAILED";
                            // This is the only place where the reason fields get set; SaveNCBOrder
                            // clears them when the order is resubmitted.
                            o.Reason = o.RejectedReason = form.reason;
                            LogExchangeError("NSE", link, form.reason, "NCBProcessOrderQueue");
                        }
                        // Saved per order, so orders already sent keep their result even if a
                        // later one throws.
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
        /// Polls NSE for accepted NCB orders until their clearing status moves off null or PENDING,
        /// which drops them from the query.
        /// </summary>
        public void FetchNCBOrderStatus()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    string link = Setting("NSEApiUrl") + "ncb/status";
                    foreach (var o in db.tbl_NCB_Order_Status.Where(o => o.STATUS == "SUCCESS" && (o.ClearingStatus == null || o.ClearingStatus == "PENDING")).ToList())
                    {
                        string reply = ExchangeSend("NSE", "POST", link, new NSEOrderStatusRequest { symbol = o.SYMBOL, applicationNumber = o.APPLICATIONNO }, "FetchNCBOrderStatus");
                        if (reply == null)
                        {
                            return;
                        }
                        var status = JsonConvert.DeserializeObject<NCBOrderResponse>(reply);
                        // The reply may list several transactions for one application; only the
                        // one whose orderNumber equals the stored ORDERNO is used.
                        var t = status.transactions?.FirstOrDefault(x => x.orderNumber == o.ORDERNO);
                        // No match or a non-success reply is logged and the order is left for the
                        // next run. A failed send, by contrast, ends the whole pass.
                        if (t == null || status.status != "success")
                        {
                            LogExchangeError("NSE", link, reply, "FetchNCBOrderStatus");
                            continue;
                        }
                        o.StatusResponse = reply;
                        o.OrderStatus = t.orderStatus;
                        o.VerificationStatus = t.verificationStatus;
                        o.ClearingStatus = t.clearingStatus;
                        o.ClearingReason = t.clearingReason;
                        // The rejection reason wins; the verification reason fills in when it is
                        // empty.
                        o.RejectedReason = string.IsNullOrEmpty(t.rejectionReason) ? t.verificationReason : t.rejectionReason;
                        // A time not in dd-MM-yyyy HH:mm:ss throws. That skips the save for this
                        // order and ends the pass through the outer catch.
                        o.LastActionTime = DateTime.ParseExact(t.LastActionTime, "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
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
        /// Lists the same open issues as GetNCBMaster, each reshaped into BrainNCBs with a display
        /// status.
        /// </summary>
        public List<BrainNCBs> GetBrainNCBMaster(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // BidState is merged last, so its BidStatus fields override any same-named
                    // values from the view.
                    return OpenNcbs(db).Select(m => NcbView(db, m, CLIENTCODE)).Select(v => Shape<BrainNCBs>(v, BidState(v.STATUS))).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<BrainNCBs>();
            }
        }

        /// <summary>
        /// Returns one open NCB issue for the apply form, together with the client's latest UPI
        /// record.
        /// </summary>
        public ApplyNCBs ApplyBrainNCBMaster(string CLIENTCODE, string SYMBOL)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    var master = OpenNcbs(db).FirstOrDefault(m => m.SYMBOL == SYMBOL);
                    var upi = CustomerUpi(db, CLIENTCODE);
                    NCBs view = master == null ? null : NcbView(db, master, CLIENTCODE);
                    // With no open issue the view is null and Fill skips it, so only the extra
                    // fields are set. applied uses a lifted comparison: null > 0 is false, and so
                    // is an order ID of 0.
                    return Shape<ApplyNCBs>(view, new { applied = view?.NCBORDER_ID > 0, IPOMaxBidLimit = Setting("IPOMaxBidLimit"), upi?.UPIID, UPISTATUS = upi?.Status });
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new ApplyNCBs();
            }
        }

        /// <summary>
        /// Pulls the BSE debt issue list and upserts it into tbl_Debt_Master keyed on symbol,
        /// category and series.
        /// </summary>
        public void FetchDEBTMaster()
        {
            try
            {
                string link = Setting("BSEApiUrl") + "debt/master";
                string reply = ExchangeSend("BSE", "GET", link, null, "FetchDEBTMaster");
                if (reply == null)
                {
                    return;
                }
                var issues = JsonConvert.DeserializeObject<List<DEBTMaster>>(reply);
                // Any entry with an error code other than 0 rejects the whole list, which is
                // logged with that entry's code and message.
                var refusal = issues.FirstOrDefault(d => d.errorcode != "0");
                if (refusal != null)
                {
                    LogExchangeError("BSE", link, refusal.errorcode + " " + refusal.message, "FetchDEBTMaster");
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (DEBTMaster d in issues)
                    {
                        // Only d is applied, so only columns whose names match its fields are set.
                        Fill(db.tbl_Debt_Master.FirstOrDefault(m => m.symbol == d.symbol && m.category == d.category && m.series == d.series) ?? db.tbl_Debt_Master.Add(new tbl_Debt_Master()), d);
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
        /// Lists the open debt issues with the client's latest order on each; the UPI record is
        /// read once and shared across all of them.
        /// </summary>
        public List<DEBTs> GetDEBTMaster(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    var upi = CustomerUpi(db, CLIENTCODE);
                    return OpenDebts(db).Select(m => DebtView(db, m, CLIENTCODE, upi)).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<DEBTs>();
            }
        }

        public List<BrainNCBs> GetBrainDEBTMaster(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // No UPI record is passed, so UPIID comes only from the client's own order.
                    return OpenDebts(db).Select(m => DebtAsNcb<BrainNCBs>(m, DebtView(db, m, CLIENTCODE, null), null)).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<BrainNCBs>();
            }
        }

        /// <summary>
        /// Looks up one open debt issue by its full key; a missing issue gives an empty ApplyNCBs.
        /// </summary>
        public ApplyNCBs ApplyBrainDEBTMaster(string CLIENTCODE, string SYMBOL, string CATEGORY, string SERIES)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    var master = OpenDebts(db).FirstOrDefault(m => m.symbol == SYMBOL && m.category == CATEGORY && m.series == SERIES);
                    var upi = CustomerUpi(db, CLIENTCODE);
                    return master == null ? new ApplyNCBs() : DebtAsNcb<ApplyNCBs>(master, DebtView(db, master, CLIENTCODE, upi), upi);
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new ApplyNCBs();
            }
        }

        /// <summary>
        /// Creates or edits a client's debt order with its bid lines and marks everything PENDING
        /// for DEBTProcessOrderQueue; returns false on a missing order or any exception.
        /// </summary>
        public bool SaveDEBTOrder(string APPLICANTNAME, string PANNO, string SCRIPID, string COMPANYNAME, string CLIENTCODE, string MIN_TOTAL_QTY, string DPID, string CATEGORY, string SERIES, string BIDTYPE, string ACTIONCODE, string UPI, List<DEBTBid> bids, bool modify, string DEBTORDER_ID, string ORDERNO)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    // A non-integer DEBTORDER_ID throws and returns false.
                    int id = modify ? int.Parse(DEBTORDER_ID) : 0;
                    var order = modify
                        ? db.tbl_Debt_Order_Status.FirstOrDefault(o => o.DEBTORDER_ID == id && o.CLIENTCODE == CLIENTCODE)
                        : db.tbl_Debt_Order_Status.Add(new tbl_Debt_Order_Status { CLIENTCODE = CLIENTCODE, ADDEDBY = CLIENTCODE, ADDEDON = DateTime.Now });
                    if (order == null)
                    {
                        return false;
                    }
                    // The old bid lines are deleted first, so the given bids replace the stored
                    // ones rather than add to them, and a modify must resend every bid.
                    db.tbl_Debt_Bids.RemoveRange(order.tbl_Debt_Bids.ToList());
                    Fill(order, new
                    {
                        APPLICANTNAME,
                        PANNO,
                        SCRIPID,
                        COMPANYNAME,
                        TOTAL_QUANTITY = MIN_TOTAL_QTY,
                        DPID,
                        CATEGORY,
                        SERIES,
                        BIDTYPE,
                        ACTIONCODE,
                        UPIID = UPI,
                        ORDERNO = ORDERNO ?? order.ORDERNO,
                        STATUS = "PENDING"
                    });
                    // Cleared directly because Fill ignores nulls.
                    order.RejectedReason = null;
                    // A null bids list leaves the order with no bid lines; a bid without a series
                    // takes the order's series.
                    foreach (DEBTBid bid in bids ?? new List<DEBTBid>())
                    {
                        order.tbl_Debt_Bids.Add(new tbl_Debt_Bids { QUANTITY = bid.quantity, RATE = bid.rate, CUTTOFFLAG = bid.cuttoffflag, SERIES = string.IsNullOrEmpty(bid.series) ? SERIES : bid.series, STATUS = "PENDING", ADDEDON = DateTime.Now });
                    }
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends every PENDING debt order with its bid lines to BSE and records the result on the
        /// order and on each bid.
        /// </summary>
        public void DEBTProcessOrderQueue()
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    string link = Setting("BSEApiUrl") + "debt/order";
                    foreach (var o in db.tbl_Debt_Order_Status.Where(o => o.STATUS == "PENDING").ToList())
                    {
                        var bids = o.tbl_Debt_Bids.ToList();
                        // Every bid carries the order's current number, which is empty for a first
                        // submission.
                        var request = new
                        {
                            scripid = o.SCRIPID,
                            clientname = o.APPLICANTNAME,
                            panno = o.PANNO,
                            dpid = o.DPID,
                            category = o.CATEGORY,
                            series = o.SERIES,
                            bidtype = o.BIDTYPE,
                            upi = o.UPIID,
                            actioncode = o.ACTIONCODE,
                            orderno = o.ORDERNO ?? "",
                            applicationno = o.APPLICATIONNO ?? "",
                            bids = bids.Select(b => new DEBTBid { quantity = b.QUANTITY, rate = b.RATE, cuttoffflag = b.CUTTOFFLAG, orderno = o.ORDERNO ?? "", series = b.SERIES })
                        };
                        string reply = ExchangeSend("BSE", "POST", link, request, "DEBTProcessOrderQueue");
                        // A failed send ends the pass, leaving this order and later ones PENDING.
                        if (reply == null)
                        {
                            return;
                        }
                        var form = JsonConvert.DeserializeObject<EForm>(reply);
                        o.OrderJson = JsonConvert.SerializeObject(request);
                        o.FormResponse = reply;
                        o.MODIFIEDON = DateTime.Now;
                        // Error code 0 means accepted; any other code marks the order FAILED.
                        o.STATUS = form.errorcode == "0" ? "SUCCESS" : "FAILED";
                        if (form.errorcode == "0")
                        {
                            o.APPLICATIONNO = form.applicationno;
                            o.ORDERNO = form.orderno;
                            o.OrderStatus = form.message;
                            o.OrderDatetime = DateTime.Now;
                            // Response bids are paired with the stored bids by position, so the
                            // i-th bid returned gives the i-th stored bid its SERVER_BID_ID. A
                            // shorter list or a non-numeric bidid throws, nothing of this order is
                            // saved, and the pass ends.
                            for (int i = 0; i < bids.Count; i++)
                            {
                                bids[i].SERVER_BID_ID = int.Parse(form.bids[i].bidid);
                            }
                        }
                        else
                        {
                            o.RejectedReason = form.message;
                            LogExchangeError("BSE", link, form.errorcode + " " + form.message, "DEBTProcessOrderQueue");
                        }
                        // Each bid line takes the order's final status, so bid lines match their
                        // order after every send.
                        bids.ForEach(b => b.STATUS = o.STATUS);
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
        /// Both lists come from methods that catch their own errors, so one failing leaves the
        /// other intact.
        /// </summary>
        public GetBrainNCBAndDEBT GetBrainNCBAndDEBT(string CLIENTCODE)
        {
            return new GetBrainNCBAndDEBT { BrainNCBs = GetBrainNCBMaster(CLIENTCODE), BrainDEBTs = GetBrainDEBTMaster(CLIENTCODE) };
        }

        /// <summary>
        /// Gathers the client's current IPO, tender, NCB and past IPO data into one response.
        /// </summary>
        public GetAllIPOResponse GetAllIPOData(string CLIENTCODE)
        {
            return new GetAllIPOResponse
            {
                CurrentIPOsResponse = GetCurrentIPOs(CLIENTCODE),
                TENDERResponse = GetTenderMaster(CLIENTCODE),
                NCBResponse = GetNCBMaster(CLIENTCODE),
                PastIPO = GetPastIPO(CLIENTCODE)
            };
        }

        /// <summary>Logs in and sends; null after a logged failure.</summary>
        private static string ExchangeSend(string exchange, string method, string link, object body, string functionName)
        {
            // Login runs outside the try, so an exception thrown there reaches the caller's own
            // handler instead of being logged here.
            string token = ExchangeLogin(exchange, functionName);
            try
            {
                // A null token returns null without calling the API.
                return token == null ? null : CallApi(method, link, body, token);
            }
            catch (Exception ex)
            {
                LogExchangeError(exchange, link, ex.Message, functionName);
                return null;
            }
        }

        /// <summary>Sets target's properties from the parts'; a later part's null does not replace an earlier value.</summary>
        private static void Fill(object target, params object[] parts)
        {
            // All parts are merged into one JObject before populating, so later parts override
            // earlier non-null values. For example, Shape<NCBs>(master, order, totals) takes
            // SYMBOL from the master, any same-named column from the order, and then the totals.
            // Any null property is dropped by the merge, so Fill can never clear a value.
            var json = new JObject();
            foreach (object part in parts.Where(p => p != null))
            {
                json.Merge(JObject.FromObject(part, Shapes));
            }
            // Populate sets only the properties present in the JSON and ignores names the target
            // lacks, so partial shapes work. Strings become numbers or dates where the target's
            // types need it.
            Shapes.Populate(json.CreateReader(), target);
        }

        private static T Shape<T>(params object[] parts) where T : new()
        {
            // Starts from a default T, so members that no part supplies keep their defaults.
            var shape = new T();
            Fill(shape, parts);
            return shape;
        }

        private static object BidState(string status)
        {
            // PENDING gives Pending/warning, SUCCESS gives Applied/success, FAILED gives
            // Rejected/danger, and anything else, null included, gives Not Applied/secondary.
            string[] state = status == "PENDING" ? new[] { "Pending", "warning" }
                : status == "SUCCESS" ? new[] { "Applied", "success" }
                : status == "FAILED" ? new[] { "Rejected", "danger" }
                : new[] { "Not Applied", "secondary" };
            return new { BidStatus = state[0], BidStatusColorType = state[1] };
        }

        private static tbl_Customer_UPI CustomerUpi(HRMEntities db, string client)
        {
            // The newest UPI record is the one with the highest UID; the result is null when the
            // client has none.
            return db.tbl_Customer_UPI.Where(u => u.CustomerCode == client).OrderByDescending(u => u.UID).FirstOrDefault();
        }

        private static IEnumerable<TBL_NCB_MASTER> OpenNcbs(HRMEntities db)
        {
            // The whole table is loaded and filtered in memory. The start is compared with the
            // current time but the end only with today's date, so an issue ending at 15:00 today
            // is still listed at 18:00.
            return db.TBL_NCB_MASTER.ToList().Where(m => m.BIDDING_START_DATE <= DateTime.Now && m.BIDDING_END_DATE >= DateTime.Today);
        }

        private static IEnumerable<tbl_Debt_Master> OpenDebts(HRMEntities db)
        {
            // Debt issues use the current time at both ends, so they drop out at the exact close
            // time.
            return db.tbl_Debt_Master.ToList().Where(m => m.opendatetime <= DateTime.Now && m.closedatetime >= DateTime.Now);
        }

        /// <summary>The issue with the client's newest order on it and the totals over all orders.</summary>
        private static NCBs NcbView(HRMEntities db, TBL_NCB_MASTER master, string client)
        {
            // Orders from all clients on the issue are sorted oldest ID first, so LastOrDefault
            // picks the client's newest order while the counts and sums cover everyone. Three
            // orders, two SUCCESS paying 100 and 200 and one FAILED paying 50, give totals of 3
            // applied, 2 success and 1 fail, with 350 placed and 300 successful.
            var orders = db.tbl_NCB_Order_Status.Where(o => o.SYMBOL == master.SYMBOL && o.SERIES == master.SERIES).OrderBy(o => o.NCBORDER_ID).ToList();
            var success = orders.Where(o => o.STATUS == "SUCCESS").ToList();
            return Shape<NCBs>(master, orders.LastOrDefault(o => o.CLIENTCODE == client), new
            {
                ListIPOName = "NCB",
                totalapplied = orders.Count.ToString(),
                totalsuccess = success.Count.ToString(),
                totalfail = orders.Count(o => o.STATUS == "FAILED").ToString(),
                TotalBidPlacedAmount = orders.Sum(o => o.TOTAL_AMT_PAYABLE).ToString(),
                TotalBidSuccessfullAmount = success.Sum(o => o.TOTAL_AMT_PAYABLE).ToString()
            });
        }

        private static DEBTs DebtView(HRMEntities db, tbl_Debt_Master master, string client, tbl_Customer_UPI upi)
        {
            // Debt orders are matched on scrip ID, category and series, the same key the master is
            // upserted on.
            var orders = db.tbl_Debt_Order_Status.Where(o => o.SCRIPID == master.symbol && o.CATEGORY == master.category && o.SERIES == master.series).OrderBy(o => o.DEBTORDER_ID).ToList();
            var order = orders.LastOrDefault(o => o.CLIENTCODE == client);
            // The client's order is applied over the master, and then the explicit mappings give
            // lower-case master columns their upper-case DEBTs names. Each bid line is shaped from
            // the order and then the bid, so bid columns such as STATUS override the order's. The
            // bids sequence is enumerated inside Fill while the context is still open, and it is
            // null when the client has no order.
            return Shape<DEBTs>(master, order, new
            {
                MIN_BID_QUANTITY = master.minbidqty,
                MAX_BID_QUANTITY = master.maxbidqty,
                MIN_TOTAL_QUANTITY = master.mintotalqty,
                MIN_VALUE = master.minvalue,
                MAX_VALUE = master.maxvalue,
                DISCOUNT_TYPE = master.discounttype,
                DISCOUNT_VALUE = master.discountvalue,
                TPLUSMODIFICATIONFRTO = master.tplusmodificationto,
                ListIPOName = "DEBT",
                applied = order != null,
                IPOMaxBidLimit = Setting("IPOMaxBidLimit"),
                UPISTATUS = upi?.Status,
                bids = order?.tbl_Debt_Bids.Select(b => Shape<DEBTBrainBids>(order, b, new { DB_BID_ID = b.DEBT_BID_ID, BID_ID = b.SERVER_BID_ID ?? 0, CUTTOFFFLAG = b.CUTTOFFLAG })),
                totalapplied = orders.Count.ToString(),
                totalsuccess = orders.Count(o => o.STATUS == "SUCCESS").ToString(),
                totalfail = orders.Count(o => o.STATUS == "FAILED").ToString()
            });
        }

        /// <summary>A debt issue and the client's order on it in an NCB shape (BrainNCBs, ApplyNCBs).</summary>
        private static T DebtAsNcb<T>(tbl_Debt_Master master, DEBTs view, tbl_Customer_UPI upi) where T : new()
        {
            // The view goes first, then the display status, then NCB-named copies of master
            // columns, so NCB_ID holds the debt ID and NCBORDER_ID holds the debt order ID. UPIID
            // prefers the one on the client's order and falls back to the customer's latest
            // record.
            return Shape<T>(view, BidState(view.STATUS), new
            {
                NCB_ID = master.DebtId,
                LOTSIZE = master.tradinglot,
                MIN_BID_QUANTITY = master.minbidqty,
                MIN_PRICE = master.floorprice,
                MAX_PRICE = master.ceilingprice,
                CUT_OFF_PRICE = master.cuttoff,
                BIDDING_START_DATE = master.opendatetime,
                BIDDING_END_DATE = master.closedatetime,
                T1_MOD_START_DATE = master.tplusmodificationfrom,
                T1_MOD_END_DATE = master.tplusmodificationto,
                MAX_QUANTITY = master.maxbidqty,
                NCBORDER_ID = view.DEBTORDER_ID,
                UPIID = view.UPIID ?? upi?.UPIID
            });
        }
    }
}
