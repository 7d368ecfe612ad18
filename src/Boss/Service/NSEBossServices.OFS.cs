using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public void FetchOFSMaster()
        {
            throw new NotImplementedException();
        }

        public OFSsResponse GetOFSMaster(string CLIENTCODE)
        {
            throw new NotImplementedException();
        }

        public bool SaveOFSOrder(string APPLICANTNAME, string PANNO, string CLIENTCODE, string SYMBOL, string QUANTITY, string CUT_OFF_PRICE, string SERIES, string AMOUNTPAYABLE, string PRICE, string ACTIONCODE, int CUT_OFF_LAG, string DPID, bool modify, string OFSORDER_ID, string APPLICATIONORDERNO)
        {
            throw new NotImplementedException();
        }

        public void OFSProcessOrderQueue()
        {
            throw new NotImplementedException();
        }

        public void OFSProcessOrderModify()
        {
            throw new NotImplementedException();
        }

        public void OFSProcessOrderDelete()
        {
            throw new NotImplementedException();
        }

        public void OFSProcessOrderById()
        {
            throw new NotImplementedException();
        }

        public void OFSProcessInvalidOrder()
        {
            throw new NotImplementedException();
        }
    }
}
