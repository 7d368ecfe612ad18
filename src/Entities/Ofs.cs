/*
 * Defines the shapes for OFS symbols, the orders placed against them and the add, modify and
 * delete requests for those orders. OFSs and OFSBids each combine a symbol's trading settings,
 * symbol through orderValueUpperLimit, the same fields OFSMaster and its Configurations hold in
 * nested form, with one order's details from OFSORDER_ID on; OFSs also adds three summary strings.
 * OFSsResponse carries one list of each. The request types are separate, smaller shapes: modify is
 * add plus orderId, and delete carries only orderId and apiEchoBack.
 */
using System;
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    /// <summary>
    /// A flat row of settings plus one order; OFSID and OFSORDER_ID are plain int, so an unset
    /// value reads 0, while most other numbers are nullable and read null.
    /// </summary>
    public class OFSs
    {
        public int OFSID { get; set; }
      /// <summary>
      /// symbol and Symbol, and series and Series further down, are distinct properties that differ
      /// only in case; assigning one leaves the other untouched, so a source must set the one it
      /// means.
      /// </summary>
      public string symbol { get; set; }
      public string securityName { get; set; }
      public string isinCode { get; set; }
      public int? faceValue { get; set; }
      public decimal? tickSize { get; set; }
      public int? regularLotSize { get; set; }
      public decimal? minimumPercentageDay { get; set; }
      public decimal? maximumPercentageDay { get; set; }
      public string series { get; set; }
      public int? issueSize { get; set; }
      public decimal? basePrice { get; set; }
      public DateTime? openOnDate { get; set; }
      public string mktOpenTime { get; set; }
      public string mktCloseTime { get; set; }
      public string mktModCxlOpenTime { get; set; }
      public string mktModCxlCloseTime { get; set; }
      /// <summary>
      /// These bools are non-nullable and default to false, while qtyModAllowed and priceModAllowed
      /// are strings, so the two kinds of permission are read differently.
      /// </summary>
      public bool isNewOrderAllowed { get; set; }
      public bool isModificationAllowed { get; set; }
      public bool isCancellationAllowed { get; set; }
      public string qtyModAllowed { get; set; }
      public string priceModAllowed { get; set; }
      public bool isAccountNoModAllowed { get; set; }
      public bool isCpCodeModAllowed { get; set; }
      /// <summary>
      /// long? here and in Configurations, so the limit may exceed int range, and it stays null
      /// when unset.
      /// </summary>
      public long? orderValueUpperLimit { get; set; }
      public int OFSORDER_ID { get; set; }
      public string Symbol { get; set; }
      public string OrderNo { get; set; }
      public string ApplicantName { get; set; }
      public string PanNo { get; set; }
      public string CompanyCode { get; set; }
      public string CLIENTCODE { get; set; }
      public string DPID { get; set; }
      public string Series { get; set; }
      public string ClientType { get; set; }
      public int? Quantity { get; set; }
      public decimal? Price { get; set; }
      public string ActionCode { get; set; }
      public string orderStatus { get; set; }
      public string Status { get; set; }
      public string Reason { get; set; }
      public string ReasonCode { get; set; }
      public string MarginType { get; set; }
      public decimal? Value { get; set; }
      /// <summary>
      /// int? here but bool in OFSRequestAdd and OFSRequestModify, so copying between a stored
      /// order and a request needs an explicit conversion.
      /// </summary>
      public int? isMarketOrder { get; set; }
      public int? branchId { get; set; }
      public DateTime? placedDate { get; set; }
      public int? tradingMemberId { get; set; }
      public string AddedBy { get; set; }
      public int? AddedById { get; set; }
      public DateTime? modifiedDate { get; set; }
      public string modifiedBy { get; set; }
      public int? ModifiedById { get; set; }
      public string batchId { get; set; }
      public int? batchSerialNo { get; set; }
      public string operationType { get; set; }
      public int? apiEchoBack { get; set; }
      public string SERVER_ORDER_NO { get; set; }
      public string ApplicantNo { get; set; }
      /// <summary>
      /// Name-based mapping binds only this exact spelling, CuttOfffLag.
      /// </summary>
      public int? CuttOfffLag { get; set; }
      /// <summary>
      /// totalapplied, totalsuccess and totalfail exist only on OFSs, not OFSBids, and are strings,
      /// so any count must be parsed.
      /// </summary>
      public string totalapplied { get; set; }
        public string totalsuccess { get; set; }
        public string totalfail { get; set; }
    }

    /// <summary>
    /// Same members as OFSs up to CuttOfffLag, without the three totals; the two types share no
    /// base, so converting one to the other means copying each property.
    /// </summary>
    public class OFSBids
    {
        public int OFSID { get; set; }
        public string symbol { get; set; }
        public string securityName { get; set; }
        public string isinCode { get; set; }
        public int? faceValue { get; set; }
        public decimal? tickSize { get; set; }
        public int? regularLotSize { get; set; }
        public decimal? minimumPercentageDay { get; set; }
        public decimal? maximumPercentageDay { get; set; }
        public string series { get; set; }
        public int? issueSize { get; set; }
        public decimal? basePrice { get; set; }
        public DateTime? openOnDate { get; set; }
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
        public int OFSORDER_ID { get; set; }
        public string Symbol { get; set; }
        public string OrderNo { get; set; }
        public string ApplicantName { get; set; }
        public string PanNo { get; set; }
        public string CompanyCode { get; set; }
        public string CLIENTCODE { get; set; }
        public string DPID { get; set; }
        public string Series { get; set; }
        public string ClientType { get; set; }
        public int? Quantity { get; set; }
        public decimal? Price { get; set; }
        public string ActionCode { get; set; }
        public string orderStatus { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
        public string ReasonCode { get; set; }
        public string MarginType { get; set; }
        public decimal? Value { get; set; }
        public int? isMarketOrder { get; set; }
        public int? branchId { get; set; }
        public DateTime? placedDate { get; set; }
        public int? tradingMemberId { get; set; }
        public string AddedBy { get; set; }
        public int? AddedById { get; set; }
        public DateTime? modifiedDate { get; set; }
        public string modifiedBy { get; set; }
        public int? ModifiedById { get; set; }
        public string batchId { get; set; }
        public int? batchSerialNo { get; set; }
        public string operationType { get; set; }
        public int? apiEchoBack { get; set; }
        public string SERVER_ORDER_NO { get; set; }
        public string ApplicantNo { get; set; }
        public int? CuttOfffLag { get; set; }
    }

    /// <summary>
    /// Neither list has an initializer, so both start null and a caller must check before
    /// iterating.
    /// </summary>
    public class OFSsResponse
    {
        public List<OFSs> OFSs { get; set; }
        public List<OFSBids> OFSBids  { get; set; }
    }


    /// <summary>
    /// Unlike OFSs, isMarketOrder is a bool here, defaulting to false, and quantity and price are
    /// nullable, so an unset value stays null rather than 0.
    /// </summary>
    public class OFSRequestAdd
    {
        public string symbol { get; set; }
        public string series { get; set; }
        public string clientType { get; set; }
        public string clientId { get; set; }
        public string participantId { get; set; }
        public bool isMarketOrder { get; set; }
        public int? quantity { get; set; }
        public decimal? price { get; set; }
        public string marginType { get; set; }
        public int? apiEchoBack { get; set; }
    }
    /// <summary>
    /// Same members as OFSRequestAdd with orderId first; the types are unrelated, so building one
    /// from the other copies each field.
    /// </summary>
    public class OFSRequestModify
    {
        public string orderId { get; set; }
        public string symbol { get; set; }
        public string series { get; set; }
        public string clientType { get; set; }
        public string clientId { get; set; }
        public string participantId { get; set; }
        public bool isMarketOrder { get; set; }
        public int? quantity { get; set; }
        public decimal? price { get; set; }
        public string marginType { get; set; }
        public int? apiEchoBack { get; set; }
    }

    /// <summary>
    /// Only the order identifier and apiEchoBack; nothing else about the order is carried.
    /// </summary>
    public class OFSRequestDelete
    {
        public string orderId { get; set; }
        public int? apiEchoBack { get; set; }
    }
}
