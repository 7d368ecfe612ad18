/*
 * Describes a symbol's identifiers, face value, tick and lot sizes in OFSMaster, with its session
 * times and permission flags nested in a Configurations object.
 */
using System;


namespace Boss.Service.Model.Entities
{
    public class Configurations
    {
        public string symbol { get; set; }
        public string series { get; set; }
        public int? issueSize { get; set; }
        public decimal? basePrice { get; set; }
        /// <summary>
        /// Non-nullable, unlike OFSs.openOnDate, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime openOnDate { get; set; }
        public string mktOpenTime { get; set; }
        public string mktCloseTime { get; set; }
        public string mktModCxlOpenTime { get; set; }
        public string mktModCxlCloseTime { get; set; }
        public bool isNewOrderAllowed { get; set; }
        public bool isModificationAllowed { get; set; }
        public bool isCancellationAllowed { get; set; }
        public string qtyModAllowed { get; set; }
        public string priceModAllowed { get; set; }
        public bool isAccountNoModAllowed { get; set; }
        public bool isCpCodeModAllowed { get; set; }
        public long? orderValueUpperLimit { get; set; }
    }
    public class OFSMaster
    {
        public string symbol { get; set; }
        public string securityName { get; set; }
        public string isinCode { get; set; }
        public int? faceValue { get; set; }
        public decimal? tickSize { get; set; }
        public int? regularLotSize { get; set; }
        public decimal? minimumPercentageDay { get; set; }
        public decimal? maximumPercentageDay { get; set; }
        /// <summary>
        /// Null until assigned; OFSs carries these same fields flat, beside symbol and the other
        /// master fields.
        /// </summary>
        public Configurations configuration { get; set; }
    }

}
