using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public CurrentIPOsResponse GetCurrentIPOs(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public List<BSEBrainIPOs> GetBrainCurrentIPOs(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public List<BSEDashboardBrainIPOs> GetBrainDashboardCurrentIPOs(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public BSEApplyBrainIPOs ApplyBrainIPOs(string CLIENTCODE, string SYMBOL, string CATEGORY)
        {
            throw new NotImplementedException();
        }

        public List<IPO> GetPastIPOs()
        {
            throw new NotImplementedException();
        }

        public List<IPO> GetFutureIPOs()
        {
            throw new NotImplementedException();
        }

        public List<IPO> GetPastIPO(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public List<IPO> GetBrainPastIPO(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public bool SaveIPOOrder(string APPLICANTNAME, string PANNO, string LISTING, string SCRIPID, string FINCODE, string COMPANYNAME, string CLIENTCODE, string DPID, string CATEGORY, string BIDTYPE, string UPI, List<IPOBid> bids, bool modify, string IPOORDER_ID, string ORDERNO, bool POLICYHOLDER, bool EMP)
        {
            throw new NotImplementedException();
        }

        public void ProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void NSEProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void FetchOrderStatus(string SCRIPID, string APPLICATIONNO)
        {
            throw new NotImplementedException();
        }

        public void GetAppStatus()
        {
            throw new NotImplementedException();
        }

        public void FetchNSEOrderStatus()
        {
            throw new NotImplementedException();
        }

        public List<ClientBidResponse> GetIPOBidHistory(string CLIENTID)
        {
            throw new NotImplementedException();
        }

        public List<ClientBidResponse> GetIPOBidHistoryBrain(string CLIENTID, int TotalRecord)
        {
            throw new NotImplementedException();
        }
    }
}
