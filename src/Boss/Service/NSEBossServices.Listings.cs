using System;
using System.Collections.Generic;
using System.IO;
using Boss.Service.Model;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public void AutoLoginRun()
        {
            throw new NotImplementedException();
        }

        public List<BSEIPOs> GetOpenIssues()
        {
            throw new NotImplementedException();
        }

        public List<NSEIPOs> GetOpenIssuesNSE()
        {
            throw new NotImplementedException();
        }

        public void SaveIPOsCurrent()
        {
            throw new NotImplementedException();
        }

        public void SaveNSEIPOsCurrent()
        {
            throw new NotImplementedException();
        }

        public void GetIPOs()
        {
            throw new NotImplementedException();
        }

        public void SaveIPOs()
        {
            throw new NotImplementedException();
        }

        public void SaveIPOsFuture()
        {
            throw new NotImplementedException();
        }

        public bool CheckExist(string FINCODE)
        {
            throw new NotImplementedException();
        }

        public bool CheckExistDetails(string FINCODE)
        {
            throw new NotImplementedException();
        }

        public void FINCODEOTPSend(string jsonwithoutsymbol)
        {
            throw new NotImplementedException();
        }

        public void FetchExchangeOpenClose()
        {
            throw new NotImplementedException();
        }

        public void FetchIssueOpenClose()
        {
            throw new NotImplementedException();
        }

        public IPONewsResponse FetchIPODetails(string FINCODE)
        {
            throw new NotImplementedException();
        }

        public List<UPIExtensions> IPOUPIExtensions()
        {
            throw new NotImplementedException();
        }

        public VPAResponse UPIValidate(string virtual_address, string clientcode)
        {
            throw new NotImplementedException();
        }
    }
}
