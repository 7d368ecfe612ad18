/*
 * Serves a client's IPO flows: issues open now with the client's latest order on each, past and
 * forthcoming listings, bid history, and saving a new or modified application. Saved orders wait
 * in tbl_IPO_Order_Status as PENDING until the BSE or NSE queue job posts them. The reply sets
 * STATUS to SUCCESS or FAILED. Status pollers then refresh OrderStatus on accepted applications
 * until it is neither null nor PENDING. All state is shared through these tables, so the order
 * matters: save, then queue, then poll. IpoCopy builds response objects by merging entities
 * property by property.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        /// <summary>
        /// Returns every issue open now, with this client's latest order on each, plus the client's
        /// most recently updated UPI id and its status. Any exception is logged and a response with
        /// nothing set is returned instead.
        /// </summary>
        public CurrentIPOsResponse GetCurrentIPOs(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    tbl_Customer_UPI upi = IpoClientUpi(db, CLIENTCODE);
                    return new CurrentIPOsResponse { ipos = IpoCurrentIssues(db, CLIENTCODE), UPIID = upi?.UPIID, UPISTATUS = upi?.Status };
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new CurrentIPOsResponse();
            }
        }

        /// <summary>
        /// Turns the client's latest order into a label and a colour type. No order gives "Not
        /// Applied"/"secondary", STATUS "SUCCESS" gives "Applied"/"success", and "FAILED" gives
        /// "Rejected"/"danger". Anything else, such as "PENDING" while the order waits in the
        /// queue, gives "Pending"/"warning".
        /// </summary>
        public List<BSEBrainIPOs> GetBrainCurrentIPOs(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return IpoCurrentIssues(db, CLIENTCODE).Select(i =>
                    {
                        var ipo = IpoCopy<BSEBrainIPOs>(i);
                        string[] state = !i.applied ? new[] { "Not Applied", "secondary" }
                            : i.STATUS == "SUCCESS" ? new[] { "Applied", "success" }
                            : i.STATUS == "FAILED" ? new[] { "Rejected", "danger" }
                            : new[] { "Pending", "warning" };
                        ipo.BidStatus = state[0];
                        ipo.BidStatusColorType = state[1];
                        return ipo;
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<BSEBrainIPOs>();
            }
        }

        /// <summary>
        /// Same issues as GetCurrentIPOs without the UPI fields, each copied by property name into
        /// the dashboard type.
        /// </summary>
        public List<BSEDashboardBrainIPOs> GetBrainDashboardCurrentIPOs(string CLIENTCODE)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return IpoCurrentIssues(db, CLIENTCODE).Select(i => IpoCopy<BSEDashboardBrainIPOs>(i)).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<BSEDashboardBrainIPOs>();
            }
        }

        /// <summary>
        /// Picks one issue by symbol and category from those open now; none matching, e.g. once the
        /// bidding window has closed, gives an empty object. If both exchanges list the same symbol
        /// and category, the first in table order is used.
        /// </summary>
        public BSEApplyBrainIPOs ApplyBrainIPOs(string CLIENTCODE, string SYMBOL, string CATEGORY)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    BSEIPOs issue = IpoCurrentIssues(db, CLIENTCODE).FirstOrDefault(i => i.symbol == SYMBOL && i.category == CATEGORY);
                    if (issue == null)
                    {
                        return new BSEApplyBrainIPOs();
                    }
                    var apply = IpoCopy<BSEApplyBrainIPOs>(issue);
                    tbl_Customer_UPI upi = IpoClientUpi(db, CLIENTCODE);
                    apply.UPIID = upi?.UPIID;
                    apply.UPISTATUS = upi?.Status;
                    return apply;
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new BSEApplyBrainIPOs();
            }
        }

        /// <summary>
        /// Listings whose CLOSEDATE falls before midnight today; an issue closing today is not yet
        /// past.
        /// </summary>
        public List<IPO> GetPastIPOs()
        {
            DateTime today = DateTime.Today;
            return IpoListings(t => t.CLOSEDATE < today);
        }

        /// <summary>
        /// OPENDATE at or after midnight tomorrow. Together with GetPastIPOs this leaves out any
        /// listing still open today, e.g. one that opened yesterday and closes tomorrow appears in
        /// neither.
        /// </summary>
        public List<IPO> GetFutureIPOs()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            return IpoListings(t => t.OPENDATE >= tomorrow);
        }

        /// <summary>
        /// Yields one entry per successful order, not per issue, so two successful orders on the
        /// same FINCODE list that issue twice. Orders whose listing has not closed before today are
        /// skipped.
        /// </summary>
        public List<IPO> GetPastIPO(string CLIENTCODE)
        {
            try
            {
                DateTime today = DateTime.Today;
                using (var db = new HRMEntities())
                {
                    var past = new List<IPO>();
                    // The orders are read in full first, so the per-order TBL_IPO query below runs
                    // after this query has finished.
                    foreach (var order in db.tbl_IPO_Order_Status.Where(o => o.CLIENTCODE == CLIENTCODE && o.STATUS == "SUCCESS" && o.FINCODE != null).ToList())
                    {
                        TBL_IPO listing = db.TBL_IPO.FirstOrDefault(t => t.FINCODE == order.FINCODE && t.CLOSEDATE < today);
                        if (listing != null)
                        {
                            IPO ipo = IpoListing(db, listing);
                            // The bid price shown is the order's first bid's RATE, parsed in
                            // invariant culture; no bids or an unparsable rate leaves it null.
                            ipo.BidPrice = IpoDecimal(order.tbl_IPO_Bids.Select(b => b.RATE).FirstOrDefault());
                            past.Add(ipo);
                        }
                    }
                    return past;
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<IPO>();
            }
        }

        public List<IPO> GetBrainPastIPO(string CLIENTCODE)
        {
            return GetPastIPO(CLIENTCODE);
        }

        /// <summary>
        /// Resets the order to PENDING so the queue job for its OrderListing picks it up. Returns
        /// false when anything throws, including a non-numeric IPOORDER_ID or an unknown id on
        /// modify. On modify, client, scrip and listing stay as first saved.
        /// </summary>
        public bool SaveIPOOrder(string APPLICANTNAME, string PANNO, string LISTING, string SCRIPID, string FINCODE, string COMPANYNAME, string CLIENTCODE, string DPID, string CATEGORY, string BIDTYPE, string UPI, List<IPOBid> bids, bool modify, string IPOORDER_ID, string ORDERNO, bool POLICYHOLDER, bool EMP)
        {
            try
            {
                DateTime now = DateTime.Now;
                using (var db = new HRMEntities())
                {
                    tbl_IPO_Order_Status order;
                    if (modify)
                    {
                        int id = int.Parse(IPOORDER_ID);
                        order = db.tbl_IPO_Order_Status.First(o => o.IPOORDER_ID == id);
                        // A modify replaces the whole bid set: old bid rows are removed and the
                        // incoming list added, so bids left out of the new list are gone.
                        db.tbl_IPO_Bids.RemoveRange(db.tbl_IPO_Bids.Where(b => b.IPOORDER_ID == id));
                        order.ORDERNO = ORDERNO;
                        order.MODIFIEDON = now;
                        order.MODIFIEDBY = CLIENTCODE;
                    }
                    else
                    {
                        order = db.tbl_IPO_Order_Status.Add(new tbl_IPO_Order_Status { CLIENTCODE = CLIENTCODE, SCRIPID = SCRIPID, OrderListing = LISTING, ADDEDON = now, ADDEDBY = CLIENTCODE });
                    }
                    order.APPLICANTNAME = APPLICANTNAME;
                    order.PANNO = PANNO;
                    order.FINCODE = FINCODE;
                    order.COMPANYNAME = COMPANYNAME;
                    order.DPID = DPID;
                    order.CATEGORY = CATEGORY;
                    order.BIDTYPE = BIDTYPE;
                    order.UPIID = UPI;
                    order.POLICYHOLDER = (byte)(POLICYHOLDER ? 1 : 0);
                    order.EMP = (byte)(EMP ? 1 : 0);
                    // Setting PENDING and clearing RejectedReason also lets a FAILED order be sent
                    // again by the queue.
                    order.STATUS = "PENDING";
                    order.RejectedReason = null;
                    order.OrderDatetime = now;
                    foreach (IPOBid bid in bids)
                    {
                        // A missing action code is stored as "N", and codes are upper-cased
                        // because the queue jobs compare against "D" and "M" exactly. For example
                        // "m" becomes "M" and reaches NSE as "modify".
                        order.tbl_IPO_Bids.Add(new tbl_IPO_Bids
                        {
                            QUANTITY = bid.quantity,
                            RATE = bid.rate,
                            CUTTOFFFLAG = bid.cuttoffflag,
                            DISCOUNT = bid.discount,
                            ACTIONCODE = (bid.actioncode ?? "n").ToUpper(),
                            SERVER_BID_REF_ID = bid.bidid,
                            Status = "PENDING",
                            ADDEDON = now,
                            ADDEDBY = CLIENTCODE
                        });
                    }
                    // The UPI id used on the order becomes the client's stored id. It is added
                    // when the client has none, otherwise replaced, with Status cleared so an
                    // earlier check result does not carry over to a different id. An unchanged id
                    // keeps its status.
                    tbl_Customer_UPI upi = IpoClientUpi(db, CLIENTCODE);
                    if (upi == null)
                    {
                        db.tbl_Customer_UPI.Add(new tbl_Customer_UPI { CustomerCode = CLIENTCODE, UPIID = UPI, LastUpdated = now });
                    }
                    else if (upi.UPIID != UPI)
                    {
                        upi.UPIID = UPI;
                        upi.Status = null;
                        upi.LastUpdated = now;
                    }
                    // One SaveChanges commits the order, its bids and the UPI change together, so
                    // a failure writes none of them.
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

        /// <summary>
        /// Posts every PENDING BSE order once per run. Each order is saved before the next is sent,
        /// so orders already handled keep their result if a later one throws. That throw still ends
        /// the run.
        /// </summary>
        public void ProcessOrderQueue()
        {
            string link = Setting("BSEApiUrl") + "ipo/order";
            try
            {
                string token = ExchangeLogin("BSE", "ProcessOrderQueue");
                // A null token ends the run with every order still PENDING for the next one.
                if (token == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (var order in db.tbl_IPO_Order_Status.Where(o => o.STATUS == "PENDING" && o.OrderListing == "BSE").ToList())
                    {
                        // Bids marked "D" are neither sent nor updated below; the reply's bids are
                        // matched to this filtered list by position.
                        List<tbl_IPO_Bids> bids = order.tbl_IPO_Bids.Where(b => b.ACTIONCODE != "D").ToList();
                        // orderno is empty on a first submission and carries the stored exchange
                        // order number on a resubmission.
                        var request = new EFormRequest
                        {
                            scripid = order.SCRIPID,
                            clientname = order.APPLICANTNAME,
                            panno = order.PANNO,
                            dpid = order.DPID,
                            category = order.CATEGORY,
                            bidtype = order.BIDTYPE,
                            bankcode = "UPI",
                            accountnumber = order.UPIID,
                            referencefield = order.IPOORDER_ID.ToString(),
                            orderno = order.ORDERNO ?? "",
                            bids = bids.Select(b => new EFormBids { quantity = b.QUANTITY, rate = b.RATE, discount = b.DISCOUNT, cuttoffflag = b.CUTTOFFFLAG }).ToList()
                        };
                        string reply = CallApi("POST", link, request, token);
                        var form = JsonConvert.DeserializeObject<EForm>(reply);
                        bool accepted = form.errorcode == "0";
                        if (accepted)
                        {
                            order.APPLICATIONNO = form.applicationno;
                            order.ORDERNO = form.orderno;
                            // The i-th bid of the reply gives bids[i] its exchange bid id, parsed
                            // as an integer.
                            for (int i = 0; i < bids.Count; i++)
                            {
                                bids[i].SERVER_BID_ID = int.Parse(form.bids[i].bidid);
                            }
                        }
                        else
                        {
                            LogExchangeError("BSE", link, form.errorcode + " " + form.message, "ProcessOrderQueue");
                        }
                        // The request and raw reply are stored whatever the outcome.
                        // IpoRecordReply then sets STATUS, which the sent bids copy.
                        order.OrderJson = JsonConvert.SerializeObject(request);
                        order.FormResponse = reply;
                        IpoRecordReply(order, accepted, form.message);
                        bids.ForEach(b => b.Status = order.STATUS);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("BSE", link, ex.Message, "ProcessOrderQueue");
            }
        }

        /// <summary>
        /// Same flow as the BSE job, but every bid is sent, cancelled ones included, each with an
        /// activity type. The reply sets per-bid references and statuses.
        /// </summary>
        public void NSEProcessOrderQueue()
        {
            string link = Setting("NSEApiUrl") + "ipo/order";
            try
            {
                string token = ExchangeLogin("NSE", "NSEProcessOrderQueue");
                if (token == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (var order in db.tbl_IPO_Order_Status.Where(o => o.STATUS == "PENDING" && o.OrderListing == "NSE").ToList())
                    {
                        List<tbl_IPO_Bids> bids = order.tbl_IPO_Bids.ToList();
                        // applicationNumber is null on a first submission and the number returned
                        // earlier on a resubmission. ACTIONCODE "M" maps to "modify", "D" to
                        // "cancel", else "new". amount is quantity times rate, e.g. "10" and
                        // "250.50" give 2505.00; if either fails to parse the amount is null.
                        var request = new NewNSEIPOOrder
                        {
                            symbol = order.SCRIPID,
                            applicationNumber = order.APPLICATIONNO,
                            category = order.CATEGORY,
                            clientName = order.APPLICANTNAME,
                            dpId = order.DPID,
                            pan = order.PANNO,
                            referenceNumber = order.IPOORDER_ID.ToString(),
                            upiFlag = "Y",
                            upi = order.UPIID,
                            timestamp = DateTime.Now,
                            bids = bids.Select(b => new NSEIPOBid
                            {
                                bidReferenceNumber = b.SERVER_BID_REF_ID,
                                activityType = b.ACTIONCODE == "M" ? "modify" : b.ACTIONCODE == "D" ? "cancel" : "new",
                                atCutOff = b.CUTTOFFFLAG == "1",
                                quantity = b.QUANTITY,
                                price = IpoDecimal(b.RATE),
                                amount = IpoDecimal(b.QUANTITY) * IpoDecimal(b.RATE)
                            }).ToList()
                        };
                        string reply = CallApi("POST", link, request, token);
                        var response = JsonConvert.DeserializeObject<NSENewIPOOrderResponse>(reply);
                        bool accepted = response.status == "success";
                        if (accepted)
                        {
                            order.APPLICATIONNO = response.applicationNumber;
                            // Bid references and statuses come from the reply by position, so the
                            // i-th reply bid belongs to the i-th stored bid.
                            for (int i = 0; i < bids.Count; i++)
                            {
                                bids[i].SERVER_BID_REF_ID = response.bids[i].bidReferenceNumber;
                                bids[i].Status = response.bids[i].status;
                            }
                        }
                        else
                        {
                            LogExchangeError("NSE", link, response.reason, "NSEProcessOrderQueue");
                            // A refusal marks every bid FAILED; on success the bids keep the
                            // per-bid statuses set above rather than the order's.
                            bids.ForEach(b => b.Status = "FAILED");
                        }
                        // The raw reply goes to OrderResponse here, where the BSE job uses
                        // FormResponse.
                        order.OrderJson = JsonConvert.SerializeObject(request);
                        order.OrderResponse = reply;
                        IpoRecordReply(order, accepted, response.reason);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("NSE", link, ex.Message, "NSEProcessOrderQueue");
            }
        }

        /// <summary>
        /// Polls a single BSE application on demand; with no token nothing is polled.
        /// </summary>
        public void FetchOrderStatus(string SCRIPID, string APPLICATIONNO)
        {
            string token = ExchangeLogin("BSE", "FetchOrderStatus");
            if (token != null)
            {
                IpoBseStatus(token, SCRIPID, new[] { APPLICATIONNO }, "FetchOrderStatus");
            }
        }

        /// <summary>
        /// Open BSE applications are read in a context that is disposed before any network call;
        /// IpoBseStatus writes through its own. Grouping by scrip sends one request per scrip with
        /// all its application numbers, e.g. three open applications on two scrips make two calls.
        /// </summary>
        public void GetAppStatus()
        {
            try
            {
                List<tbl_IPO_Order_Status> open;
                using (var db = new HRMEntities())
                {
                    open = IpoOpenApplications(db, "BSE");
                }
                string token = ExchangeLogin("BSE", "GetAppStatus");
                if (token == null)
                {
                    return;
                }
                foreach (var scrip in open.GroupBy(o => o.SCRIPID))
                {
                    IpoBseStatus(token, scrip.Key, scrip.Select(o => o.APPLICATIONNO).ToArray(), "GetAppStatus");
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Polls each open NSE application with its own request. A refused reply is logged and
        /// skipped, leaving the order open for the next run. Changes from all orders are saved
        /// together after the loop.
        /// </summary>
        public void FetchNSEOrderStatus()
        {
            string link = Setting("NSEApiUrl") + "ipo/orderstatus";
            try
            {
                string token = ExchangeLogin("NSE", "FetchNSEOrderStatus");
                if (token == null)
                {
                    return;
                }
                using (var db = new HRMEntities())
                {
                    foreach (var order in IpoOpenApplications(db, "NSE"))
                    {
                        string reply = CallApi("POST", link, new NSEOrderStatusRequest { symbol = order.SCRIPID, applicationNumber = order.APPLICATIONNO }, token);
                        var status = JsonConvert.DeserializeObject<NSEOrderStatusReponse>(reply);
                        if (status.status != "success")
                        {
                            LogExchangeError("NSE", link, status.reason, "FetchNSEOrderStatus");
                            continue;
                        }
                        NSEIPOtransactions application = status.transactions?.FirstOrDefault(t => t.applicationNumber == order.APPLICATIONNO);
                        order.StatusResponse = reply;
                        // With no transaction for this application, OrderStatus takes the overall
                        // status "success" and the reason is stored. Being neither null nor
                        // "PENDING", that ends polling through IpoOpenApplications.
                        order.OrderStatus = application?.status ?? status.status;
                        if (application == null)
                        {
                            order.RejectedReason = status.reason;
                            continue;
                        }
                        foreach (var bid in order.tbl_IPO_Bids)
                        {
                            // Each bid takes the status of the reply bid with the same reference
                            // number; bids with no match keep their stored status.
                            bid.Status = application.bids?.FirstOrDefault(b => b.bidReferenceNumber == bid.SERVER_BID_REF_ID)?.status ?? bid.Status;
                        }
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("NSE", link, ex.Message, "FetchNSEOrderStatus");
            }
        }

        /// <summary>
        /// int.MaxValue as the count means every bid of the client.
        /// </summary>
        public List<ClientBidResponse> GetIPOBidHistory(string CLIENTID)
        {
            return IpoBidHistory(CLIENTID, int.MaxValue);
        }

        public List<ClientBidResponse> GetIPOBidHistoryBrain(string CLIENTID, int TotalRecord)
        {
            return IpoBidHistory(CLIENTID, TotalRecord);
        }

        /// <summary>
        /// Newest bids first by BID_ID; Take runs in the database, then each bid looks up its
        /// listing and BSE issue one query at a time. Issue prices prefer TBL_IPO's ISSUEPRICE1/2
        /// and fall back to the issue's floor and ceiling. Invariant culture keeps "." as the
        /// decimal point.
        /// </summary>
        private static List<ClientBidResponse> IpoBidHistory(string client, int count)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.tbl_IPO_Bids.Where(b => b.tbl_IPO_Order_Status.CLIENTCODE == client).OrderByDescending(b => b.BID_ID).Take(count).ToList().Select(b =>
                    {
                        tbl_IPO_Order_Status order = b.tbl_IPO_Order_Status;
                        TBL_IPO listing = order.FINCODE == null ? null : db.TBL_IPO.FirstOrDefault(t => t.FINCODE == order.FINCODE);
                        tbl_BSE_IPO issue = db.tbl_BSE_IPO.FirstOrDefault(i => i.symbol == order.SCRIPID && i.category == order.CATEGORY);
                        return new ClientBidResponse
                        {
                            compname = order.COMPANYNAME,
                            applicationno = order.APPLICATIONNO,
                            symbol = order.SCRIPID,
                            quantity = b.QUANTITY,
                            price = b.RATE,
                            cuttoff = b.CUTTOFFFLAG == "1",
                            issueprice1 = (listing?.ISSUEPRICE1 ?? issue?.floorprice)?.ToString(CultureInfo.InvariantCulture),
                            issueprice2 = (listing?.ISSUEPRICE2 ?? issue?.ceilingprice)?.ToString(CultureInfo.InvariantCulture),
                            listprice = listing?.LISTPRICE?.ToString(CultureInfo.InvariantCulture)
                        };
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<ClientBidResponse>();
            }
        }

        /// <summary>
        /// The tbl_BSE_IPO issues open now with their listing, details, logo, GMP, rating and
        /// timings, the client's latest order on each and the totals over all orders on it.
        /// </summary>
        private static List<BSEIPOs> IpoCurrentIssues(HRMEntities db, string client)
        {
            // open and close are filled by TryParse below. The tbl_ExchangeTime row with the
            // highest EID decides exchangeopen for every issue.
            DateTime now = DateTime.Now, open, close;
            tbl_ExchangeTime exchange = db.tbl_ExchangeTime.OrderByDescending(e => e.EID).FirstOrDefault();
            var issues = new List<BSEIPOs>();
            // Every row is loaded and filtered in memory because the bidding window is stored as
            // text. A row is kept only when both texts parse in invariant culture and now falls
            // inside the window, ends included; an empty close text skips the row.
            foreach (tbl_BSE_IPO row in db.tbl_BSE_IPO.ToList())
            {
                if (!DateTime.TryParse(row.opendatetime, CultureInfo.InvariantCulture, DateTimeStyles.None, out open)
                    || !DateTime.TryParse(row.closedatetime, CultureInfo.InvariantCulture, DateTimeStyles.None, out close)
                    || open > now || close < now)
                {
                    continue;
                }
                TBL_IPO listing = row.FINCODE == null ? null : db.TBL_IPO.FirstOrDefault(t => t.FINCODE == row.FINCODE);
                TBL_IPO_DETAILS details = row.FINCODE == null ? null : db.TBL_IPO_DETAILS.FirstOrDefault(d => d.FINCODE == row.FINCODE);
                // Non-null row values override listing values, which override details values. The
                // assignments below set fields whose names differ between sources or that need a
                // fallback.
                var ipo = IpoCopy<BSEIPOs>(details, listing, row);
                ipo.IPOId = row.ipoid;
                ipo.issuetype = ipo.issueType = row.issuetype;
                ipo.issuetypetext = details?.IssueType;
                ipo.ListIPOName = listing?.S_NAME ?? row.name;
                ipo.COMPANYNAME = listing?.COMPNAME ?? row.name;
                // Without a TBL_IPO listing, the band is built from floor and ceiling, e.g. "100 -
                // 105".
                ipo.PriceBand = listing?.PriceBand ?? row.floorprice + " - " + row.ceilingprice;
                ipo.TotalEquity = details?.Total_Equity;
                ipo.prepromoter = details?.pre_promoterholder?.ToString();
                ipo.postpromoter = details?.post_promoterhold?.ToString();
                ipo.yearEnd1 = details?.YearEndDate1;
                ipo.assets1 = details?.TotalAssets1;
                ipo.revenue1 = details?.TotalRevenue1;
                ipo.pat1 = details?.PAT1;
                ipo.yearEnd2 = details?.YearEndDate2;
                ipo.assets2 = details?.TotalAssets2;
                ipo.revenue2 = details?.TotalRevenue2;
                ipo.pat2 = details?.PAT2;
                ipo.yearEnd3 = details?.YearEndDate3;
                ipo.assets3 = details?.TotalAssets3;
                ipo.revenue3 = details?.TotalRevenue3;
                ipo.pat3 = details?.PAT3;
                // The logo matches on ipoid or symbol, and the first match in table order is used.
                ipo.IPOLogo = ipo.Logo = db.tbl_BSE_IPO_LOGO.Where(l => l.ipoid == row.ipoid || l.symbol == row.symbol).Select(l => l.Logo).FirstOrDefault();
                // Active GMP rows are read oldest first; the newest supplies the figures, and
                // GMPValues lists every active GMP in that order, e.g. "20,25,30".
                List<tbl_IPO_GMP> gmps = db.tbl_IPO_GMP.Where(g => g.IPOId == row.ipoid && g.IsActive == 1).OrderBy(g => g.AddedOn).ToList();
                tbl_IPO_GMP gmp = gmps.LastOrDefault();
                if (gmp != null)
                {
                    ipo.IPOGMP = gmp.IPOGMP;
                    ipo.IPOPrice = gmp.IPOPrice;
                    ipo.IPOGMPListingGain = gmp.ListingGain;
                    ipo.Kostak = gmp.IPOKostak;
                    ipo.Sauda = gmp.IPOSauda;
                    ipo.GMPDate = gmp.AddedOn?.ToString("yyyy-MM-dd");
                    ipo.GMPValues = string.Join(",", gmps.Select(g => g.IPOGMP));
                }
                ipo.IPORating = db.tbl_IPO_GMP_Rating.Where(r => r.IPOId == row.ipoid && r.IsActive == 1).Select(r => r.Rating).FirstOrDefault();
                tbl_IssueOpenTime time = db.tbl_IssueOpenTime.FirstOrDefault(t => t.scripid == row.symbol && t.category == row.category && t.type == row.ListingRecievedFrom);
                if (time != null)
                {
                    ipo.issueopen = time.opendate + " " + time.opentime;
                    ipo.issueclose = time.closedate + " " + time.closetime;
                }
                if (exchange != null)
                {
                    // A null CLOSEDATE counts as still open, so "Y" then needs only OPENDATE to
                    // have passed.
                    ipo.exchangeopen = exchange.OPENDATE <= now && (exchange.CLOSEDATE ?? now) >= now ? "Y" : "N";
                }
                ipo.IPOMaxBidLimit = Setting("IPOMaxBidLimit");
                // The totals count orders from all clients and categories on this symbol and
                // exchange; totalapplied counts every order whatever its STATUS.
                List<string> states = db.tbl_IPO_Order_Status.Where(o => o.SCRIPID == row.symbol && o.OrderListing == row.ListingRecievedFrom).Select(o => o.STATUS).ToList();
                ipo.totalapplied = states.Count.ToString();
                ipo.totalsuccess = states.Count(s => s == "SUCCESS").ToString();
                ipo.totalfail = states.Count(s => s == "FAILED").ToString();
                // The client's latest order is the one with the highest IPOORDER_ID for this
                // symbol, category and exchange; earlier orders on the same issue are not shown.
                tbl_IPO_Order_Status order = db.tbl_IPO_Order_Status
                    .Where(o => o.CLIENTCODE == client && o.SCRIPID == row.symbol && o.CATEGORY == row.category && o.OrderListing == row.ListingRecievedFrom)
                    .OrderByDescending(o => o.IPOORDER_ID).FirstOrDefault();
                ipo.applied = order != null;
                if (order != null)
                {
                    ipo.STATUS = order.STATUS;
                    ipo.OrderStatus = order.OrderStatus;
                    ipo.RejectedReason = order.RejectedReason;
                    ipo.StatusResponse = order.StatusResponse;
                    // BID_ID is the exchange bid id, 0 until the BSE job sets one, while DB_BID_ID
                    // is the local key. A missing ADDEDON becomes DateTime.MinValue.
                    ipo.bids = order.tbl_IPO_Bids.Select(b => new IPOBids
                    {
                        DB_BID_ID = b.BID_ID,
                        BID_ID = b.SERVER_BID_ID ?? 0,
                        IPOORDER_ID = order.IPOORDER_ID,
                        QUANTITY = b.QUANTITY,
                        RATE = b.RATE,
                        CUTTOFFFLAG = b.CUTTOFFFLAG,
                        ADDEDON = b.ADDEDON ?? DateTime.MinValue,
                        ORDERNO = order.ORDERNO,
                        APPLICATIONNO = order.APPLICATIONNO,
                        SCRIPID = order.SCRIPID,
                        UPIID = order.UPIID,
                        STATUS = b.Status
                    }).ToList();
                }
                issues.Add(ipo);
            }
            return issues;
        }

        /// <summary>
        /// The filter is an expression so it runs as SQL. Rows come newest opening first and are
        /// read in full before IpoListing, whose per-row queries cannot join that SQL.
        /// </summary>
        private static List<IPO> IpoListings(Expression<Func<TBL_IPO, bool>> filter)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.TBL_IPO.Where(filter).OrderByDescending(t => t.OPENDATE).ToList().Select(t => IpoListing(db, t)).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<IPO>();
            }
        }

        private static IPO IpoListing(HRMEntities db, TBL_IPO listing)
        {
            // Details first, then the listing, so non-null listing values win over same-named
            // details values. Symbol falls back to NSEcode when SCRIPID is null, and the logo is
            // matched on the symbol chosen.
            var ipo = IpoCopy<IPO>(listing.FINCODE == null ? null : db.TBL_IPO_DETAILS.FirstOrDefault(d => d.FINCODE == listing.FINCODE), listing);
            ipo.Symbol = listing.SCRIPID ?? listing.NSEcode;
            ipo.COMPANYNAME = listing.COMPNAME;
            ipo.IPOLogo = db.tbl_BSE_IPO_LOGO.Where(l => l.symbol == ipo.Symbol).Select(l => l.Logo).FirstOrDefault();
            return ipo;
        }

        /// <summary>Accepted applications of one exchange whose payment status is not yet final.</summary>
        private static List<tbl_IPO_Order_Status> IpoOpenApplications(HRMEntities db, string listing)
        {
            // Open means accepted (STATUS "SUCCESS"), holding an application number, with
            // OrderStatus still null or "PENDING"; any other OrderStatus ends polling for the
            // order.
            return db.tbl_IPO_Order_Status
                .Where(o => o.OrderListing == listing && o.STATUS == "SUCCESS" && o.APPLICATIONNO != null && (o.OrderStatus == null || o.OrderStatus == "PENDING"))
                .ToList();
        }

        /// <summary>
        /// Each returned status is written to every BSE order with that scrip and application
        /// number, and an empty reject reason keeps the stored one. Errors are logged under the
        /// caller's function name.
        /// </summary>
        private static void IpoBseStatus(string token, string scripid, string[] applications, string functionName)
        {
            string link = Setting("BSEApiUrl") + "ipo/orderstatus";
            try
            {
                string reply = CallApi("POST", link, new OrderStatusRequest { scripid = scripid, appno = applications }, token);
                var statuses = JsonConvert.DeserializeObject<List<OrderStatusReponse>>(reply);
                using (var db = new HRMEntities())
                {
                    foreach (OrderStatusReponse status in statuses)
                    {
                        foreach (var order in db.tbl_IPO_Order_Status.Where(o => o.OrderListing == "BSE" && o.SCRIPID == scripid && o.APPLICATIONNO == status.applicationno).ToList())
                        {
                            order.OrderStatus = status.sponsorbankpaystatus;
                            order.StatusResponse = JsonConvert.SerializeObject(status);
                            order.RejectedReason = string.IsNullOrEmpty(status.rejectreason) ? order.RejectedReason : status.rejectreason;
                        }
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                LogExchangeError("BSE", link, ex.Message, functionName);
            }
        }

        private static void IpoRecordReply(tbl_IPO_Order_Status order, bool accepted, string reason)
        {
            // Acceptance clears any earlier rejection reason; a refusal stores the exchange's
            // reason.
            order.STATUS = accepted ? "SUCCESS" : "FAILED";
            order.RejectedReason = accepted ? null : reason;
            order.MODIFIEDON = DateTime.Now;
        }

        private static tbl_Customer_UPI IpoClientUpi(HRMEntities db, string client)
        {
            // A client can have several UPI rows; the most recently updated one is used.
            return db.tbl_Customer_UPI.Where(u => u.CustomerCode == client).OrderByDescending(u => u.LastUpdated).FirstOrDefault();
        }

        private static decimal? IpoDecimal(string text)
        {
            decimal value;
            // The number style allows thousands separators and a sign, e.g. "1,250.50" gives
            // 1250.50; null or unparsable text gives null instead of throwing.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : (decimal?)null;
        }

        /// <summary>
        /// A T built from the same-named properties of the sources; a later source's non-null value
        /// wins.
        /// </summary>
        private static T IpoCopy<T>(params object[] sources)
        {
            // Serialising with NullValueHandling.Ignore drops nulls, so they never overwrite.
            // Merge with default settings lets a later source replace an earlier value of the same
            // name, merges nested objects and concatenates arrays. If details has X = 5, listing X
            // null and row X = 7, the result has 7; without row it has 5.
            var json = new JObject();
            var nonNull = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            foreach (object source in sources.Where(s => s != null))
            {
                json.Merge(JObject.FromObject(source, nonNull));
            }
            return json.ToObject<T>();
        }
    }
}
