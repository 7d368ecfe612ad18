using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public void FetchTenderMaster()
        {
            throw new NotImplementedException();
        }

        public TENDERResponse GetTenderMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public bool SaveTenderOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string TENDERORDER_ID, string APPLICATIONORDERNO)
        {
            throw new NotImplementedException();
        }

        public void TenderEPIOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void TenderProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void FetchTenderOrderStatus()
        {
            throw new NotImplementedException();
        }

        public List<BrainTENDERs> GetBrainTenderMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public ApplyTENDERs ApplyBrainTenderMaster(string CLIENTCODE, string SYMBOL)
        {
            throw new NotImplementedException();
        }
    }
}
