using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public void FetchNCBMaster()
        {
            throw new NotImplementedException();
        }

        public NCBResponse GetNCBMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public bool SaveNCBOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string INVESTMENTVALUE, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string NCBORDER_ID, string ORDERNO)
        {
            throw new NotImplementedException();
        }

        public void NCBProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void FetchNCBOrderStatus()
        {
            throw new NotImplementedException();
        }

        public List<BrainNCBs> GetBrainNCBMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public ApplyNCBs ApplyBrainNCBMaster(string CLIENTCODE, string SYMBOL)
        {
            throw new NotImplementedException();
        }

        public void FetchDEBTMaster()
        {
            throw new NotImplementedException();
        }

        public List<DEBTs> GetDEBTMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public List<BrainNCBs> GetBrainDEBTMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public ApplyNCBs ApplyBrainDEBTMaster(string CLIENTCODE, string SYMBOL, string CATEGORY, string SERIES)
        {
            throw new NotImplementedException();
        }

        public bool SaveDEBTOrder(string APPLICANTNAME, string PANNO, string SCRIPID, string COMPANYNAME, string CLIENTCODE, string MIN_TOTAL_QTY, string DPID, string CATEGORY, string SERIES, string BIDTYPE, string ACTIONCODE, string UPI, List<DEBTBid> bids, bool modify, string DEBTORDER_ID, string ORDERNO)
        {
            throw new NotImplementedException();
        }

        public void DEBTProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public GetBrainNCBAndDEBT GetBrainNCBAndDEBT(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public GetAllIPOResponse GetAllIPOData(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }
    }
}
