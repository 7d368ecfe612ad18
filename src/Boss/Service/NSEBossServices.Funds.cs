/*
 * Records and lists a client's fund movements: offline payments the client reports, stored in
 * SolvaviaDailyEntities with status Pending, and withdrawal requests stored in HRMEntities with
 * status 0. Each method opens its own context, logs any exception through Common.WriteLog, and
 * returns false or an empty list rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        /// <summary>
        /// Stores a reported offline payment. Returns false when tdate cannot be parsed, before
        /// anything is written, or when the insert fails.
        /// </summary>
        public bool AddOfflineFunds(string CLIENT, string tdate, string acno, string bankname, string chequeno, string refno, decimal? amount, string attachment, string paymentmode)
        {
            try
            {
                DateTime paymentDate;
                if (!TryParseDate(tdate, out paymentDate))
                {
                    return false;
                }
                using (var db = new SolvaviaDailyEntities())
                {
                    // Every new entry starts as "Pending", and Reason is not set here.
                    db.Offline_Funds_Master.Add(new Offline_Funds_Master
                    {
                        Client_Id = CLIENT,
                        PaymentDate = paymentDate,
                        BankAccountNo = acno,
                        BankName = bankname,
                        ChequeNo = chequeno,
                        ReferenceNo = refno,
                        Amount = amount,
                        Attachment = attachment,
                        PaymentMode = paymentmode,
                        Status = "Pending"
                    });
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
        /// Returns the client's offline payments newest first, with Fund_Id descending breaking
        /// ties between payments on the same date.
        /// </summary>
        public List<OfflineFunds> GetOfflineFunds(string CLIENT)
        {
            try
            {
                using (var db = new SolvaviaDailyEntities())
                {
                    // Sorting runs in the database; ToList then materializes the rows, and the
                    // copy into OfflineFunds happens in memory.
                    return db.Offline_Funds_Master
                        .Where(f => f.Client_Id == CLIENT)
                        .OrderByDescending(f => f.PaymentDate)
                        .ThenByDescending(f => f.Fund_Id)
                        .ToList()
                        .Select(f => new OfflineFunds
                        {
                            BankAccountNo = f.BankAccountNo,
                            BankName = f.BankName,
                            PaymentMode = f.PaymentMode,
                            ChequeNo = f.ChequeNo,
                            ReferenceNo = f.ReferenceNo,
                            Amount = f.Amount,
                            PaymentDate = f.PaymentDate,
                            Attachment = f.Attachment,
                            Client_Id = f.Client_Id,
                            Status = f.Status,
                            Reason = f.Reason
                        })
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<OfflineFunds>();
            }
        }

        /// <summary>
        /// Records a withdrawal request with status 0. Returns false without writing when the
        /// amount is not positive or exceeds WithdrawableAmount, and also when the insert fails.
        /// </summary>
        public bool AddWithdrawRequest(string CLIENT, string withdrawType, decimal WithdrawableAmount, decimal requestedAmount)
        {
            // With WithdrawableAmount 1000, a request of 1000 is accepted, while 0 or 1000.01 is
            // rejected; the limit is whatever value the caller passes.
            if (requestedAmount <= 0 || requestedAmount > WithdrawableAmount)
            {
                return false;
            }
            try
            {
                using (var db = new HRMEntities())
                {
                    db.tbl_Withdraw_Request.Add(new tbl_Withdraw_Request
                    {
                        CLIENTCODE = CLIENT,
                        RequestDate = DateTime.Now,
                        WithdrawType = withdrawType,
                        WithdrawableAmount = WithdrawableAmount,
                        RequestedAmount = requestedAmount,
                        Status = 0
                    });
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
        /// Returns the client's withdrawal requests as produced by SP_COMMON_FETCH_WITHDRAWALS,
        /// copied field by field into new tbl_Withdraw_Request objects that are not added to any
        /// context.
        /// </summary>
        public List<tbl_Withdraw_Request> GetWithdrawalRequests(string CLIENT)
        {
            try
            {
                using (var db = new HRMEntities())
                {
                    return db.SP_COMMON_FETCH_WITHDRAWALS(CLIENT)
                        .Select(r => new tbl_Withdraw_Request
                        {
                            RequestId = r.RequestId,
                            CLIENTCODE = r.CLIENTCODE,
                            RequestDate = r.RequestDate,
                            WithdrawType = r.WithdrawType,
                            WithdrawableAmount = r.WithdrawableAmount,
                            RequestedAmount = r.RequestedAmount,
                            Status = r.Status
                        })
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                return new List<tbl_Withdraw_Request>();
            }
        }
    }
}
