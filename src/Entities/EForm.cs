/*
 * Holds an e-form response: a scrip id, a list of IPOBid entries, an error code, and client, bank,
 * depository and broker fields. Every string after errorcode starts as an empty string, so an
 * unfilled field reads as "" rather than null. The fields clientname through orderno match
 * EFormRequest by name, and categorygrp, asbachq, partialflag, imid, applicationno and message are
 * extra.
 */
using System.Collections.Generic;
using System.Data.OracleClient;

namespace Boss.Service.Model.Entities
{
    public class EForm
    {
        //Response
        public string scripid { get; set; }
        /// <summary>
        /// bids uses IPOBid, while the request uses EFormBids, so request bids have to be mapped
        /// rather than assigned. The list is null until it is set.
        /// </summary>
        public List<IPOBid> bids { get; set; }

        /// <summary>
        /// errorcode has no initialiser and stays null when not set, unlike the empty-string
        /// defaults below it.
        /// </summary>
        public string errorcode { get; set; }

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
        public string orderno { get; set; } = "";
        /// <summary>
        /// This field and those after it exist only on the response, not on EFormRequest.
        /// </summary>
        public string categorygrp { get; set; } = "";
        public string asbachq { get; set; } = "";
        public string partialflag { get; set; } = "";
        public string imid { get; set; } = "";
        public string applicationno { get; set; } = "";
        public string message { get; set; } = "";
    }
}
