using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public List<ORIONTrades> ORIONTrades(string AccountID, string Symbol, string FromDate, string ToDate, bool BUY, bool SELL, bool FNO, bool CD, bool CM, bool COMM)
        {
            throw new NotImplementedException();
        }

        public List<ORIONLedgerBill> ORIONLedgerBill(string SettlementNo, string SettlementType, string Segment, string Exchange, string VoucherDate, string AccountID, string VoucherType)
        {
            throw new NotImplementedException();
        }

        public List<ORIONClientGroup> ORIONClientGroup()
        {
            throw new NotImplementedException();
        }

        public List<ORIONAccountMaster> ORIONAccountMaster()
        {
            throw new NotImplementedException();
        }

        public List<ORIONAccountMasterForIPO> ORIONAccountMasterForIPO()
        {
            throw new NotImplementedException();
        }

        public List<ORIONTurnOver> ORIONTurnOver()
        {
            throw new NotImplementedException();
        }
    }
}
