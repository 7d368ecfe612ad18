/*
 * Defines plain data shapes for a client's profile. ClientDetails gathers contact, depository and
 * address strings with a list of ClientBankDetails, a ClientSegments flag set and nominee data,
 * while ClientLogin and ClientBidResponse are smaller separate records. None of the types has
 * methods or validation, so every value is set from outside.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
	public class ClientBankDetails
	{
		public string Bank_AcNo { get; set; }
		public string Bank_Name { get; set; }
		public string Bank_Address { get; set; }
		public string Default_Ac { get; set; }
		public string IFSC_Code { get; set; }
	}
	public class ClientBidResponse
	{
		public string compname { get; set; }
		public string applicationno { get; set; }
		public string symbol { get; set; }
		public string quantity { get; set; }
		public string price { get; set; }
		public bool cuttoff { get; set; }
		public string issueprice1 { get; set; }
		public string issueprice2 { get; set; }
		public string listprice { get; set; }
	}
	public class ClientDetails
	{
		public string MOBILE_NO { get; set; }
		public string CLIENT_ID_MAIL { get; set; }
		public string CLIENT_DP_CODE { get; set; }
		public string PAN_NO { get; set; }
		/// <summary>
		/// Banks starts as an empty list, so callers can add or enumerate banks without a null
		/// check; nominees below has no initializer and is null until assigned.
		/// </summary>
		public List<ClientBankDetails> Banks { get; set; } = new List<ClientBankDetails>();
		public string DP_ID { get; set; }
		public string DP_NAME { get; set; }
		public string DEPOSITORY { get; set; }
		public string RESI_ADDRESS { get; set; }
		public string CITY { get; set; }
		public string STATE { get; set; }
		public string COUNTRY { get; set; }
		public string PIN_CODE { get; set; }
		public ClientSegments segments { get; set; }
		public List<NomineeDetails> nominees { get; set; }	
		/// <summary>
		/// The nominees list and the single Nominee_Name, Nominee_Relation and Nominee_phone fields
		/// are independent; setting one does not fill the other.
		/// </summary>
		public string Nominee_Name { get; set; }
		public string Nominee_Relation { get; set; }
		public string Nominee_phone { get; set; }
	}
	public class ClientLogin
	{
		public string CLIENT_NAME { get; set; }
		public string CATEGORY { get; set; }
		public string CLIENT_DP_CODE { get; set; }
		public string PAN_NO { get; set; }
		public string DP_ID { get; set; }
		public string MOBILE_NO { get; set; }
		public string EMAIL_ID { get; set; }
	}
    public class ClientSegments
    {
        public bool BSE_CASH { get; set; }
        public bool BSE_FNO { get; set; }
        public bool CD_BSE { get; set; }
        public bool CD_NSE { get; set; }
        public bool MF_BSE { get; set; }
        public bool MF_NSE { get; set; }
        public bool NSE_CASH { get; set; }
        public bool NSE_FNO { get; set; }

        /// <summary>
        /// These four grouped flags are separate properties; nothing here derives them from the
        /// eight exchange flags above, so each must be set on its own.
        /// </summary>
        public bool Equities { get; set; }
        public bool Derivatives { get; set; }
        public bool Currency { get; set; }
        public bool MutualFunds { get; set; }
    }
}
