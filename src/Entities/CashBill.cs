/*
 * Holds two plain record shapes with no behavior. CashBill holds per-scrip buy, sell and net
 * quantities, amounts and rates, and CashBillNew holds one row per trade with its time and side.
 * Every numeric field is decimal?, so an absent value stays null rather than becoming zero.
 */
using System;

namespace Boss.Service.Model.Entities
{
	public class CashBill
	{
		public string SCRIP_SYMBOL { get; set; }
		public string SYMBOL { get; set; }
		public decimal? BILL_NO { get; set; }
		public decimal? BQTY { get; set; }
		public decimal? BAMT { get; set; }
		public decimal? SQTY { get; set; }
		public decimal? SAMT { get; set; }
		public decimal? BRATE { get; set; }
		public decimal? SRATE { get; set; }
		public decimal? BRATE_A { get; set; }
		public decimal? SRATE_A { get; set; }
		public decimal? NETQTY { get; set; }
		public decimal? NETAMT { get; set; }
		public decimal? NETRATE { get; set; }
		public decimal? NETRATE_A { get; set; }
		public decimal? SCRIPBRK { get; set; }
		public decimal? SCRIPBRK1 { get; set; }
		public decimal? SCRIPBRK2 { get; set; }
		public decimal? SCRIPBRKd { get; set; }
	}

	public class CashBillNew
	{
		public string SCRIP_SYMBOL { get; set; }
		public string TRADE_NUMBER { get; set; }
		public string ORDER_NO { get; set; }
		/// <summary>
		/// TRADE_DATETIME is nullable, so a row with no trade time keeps null instead of
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? TRADE_DATETIME { get; set; }
		public string BUY_SALE { get; set; }
		public decimal? QUANTITY { get; set; }
		public decimal? PRICE_PREMIUM { get; set; }
	}
}
