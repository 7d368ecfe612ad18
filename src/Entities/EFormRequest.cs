/*
 * Carries the input for an e-form: a scrip id, a list of EFormBids, and client, bank, depository
 * and broker fields. Every string after bids starts as an empty string, so omitted values read as
 * "" rather than null, while scripid and bids have no initialiser and stay null.
 */
using System.Collections.Generic;
using System.Data.OracleClient;
using static Boss.Service.Model.Entities.IPOBid;

namespace Boss.Service.Model.Entities
{
    public class EFormRequest
    { 
        public string scripid { get; set; }
        /// <summary>
        /// bids is null until assigned, so iterating it without a check throws
        /// NullReferenceException when a request carries no bids.
        /// </summary>
        public List<EFormBids> bids { get; set; }

        public string clientname { get; set; } = "";
        public string panno { get; set; } = "";
        public string depository { get; set; } = "";
        public string dpid { get; set; } = "";
        public string clientbenfid { get; set; } = "";
        public string bankname { get; set; } = "";
        public string bankbranch { get; set; } = "";
        public string bankcode { get; set; } = "";
        public string location { get; set; } = "";
        public string ifsccode { get; set; } = "";
        public string accountnumber { get; set; } = "";
        public string filler1 { get; set; } = "";
        public string category { get; set; } = "";
        public string address { get; set; } = "";
        public string email { get; set; } = "";
        public string contact { get; set; } = "";
        public string bidtype { get; set; } = "";
        public string filler2 { get; set; } = "";
        public string syndicatemembercode { get; set; } = "";
        public string brokercode { get; set; } = "";
        public string subbrokercode { get; set; } = "";
        public string referencefield { get; set; } = "";
        public string repartitiontype { get; set; } = "";
        /// <summary>
        /// orderno is the last field shared with EForm, and the response adds further fields after
        /// it.
        /// </summary>
        public string orderno { get; set; } = "";
    }
}
