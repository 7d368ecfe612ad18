/*
 * Appends error entries to a fixed text log and declares the plain data classes that the entity
 * contexts fill. Each WriteLog overload makes sure the log file exists, opens it for appending,
 * and writes a block framed by dashed lines followed by a local timestamp. The file is closed
 * before the method returns, so no handle stays open between calls. The model classes hold no
 * logic: the contexts set their properties when they run queries or procedures, and nullable types
 * mark values that can be absent. NSEBossServices appears here as a partial class with only an
 * empty constructor.
 */
using Boss.Service.Model;
using Newtonsoft.Json;
using Boss.Service;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Boss.Service
{
    public static class Common
    {
        /// <summary>
        /// Writes one entry for ex in this order: dashes, the top-level message, the stack trace,
        /// dashes, then DateTime.Now in the current culture's format. Only ex itself is written,
        /// not its InnerException, and a null ex throws NullReferenceException at ex.Message.
        /// Nothing is caught here, so an IO error such as a missing folder or denied access reaches
        /// the caller.
        /// </summary>
        public static void WriteLog(Exception ex)
        {
            // Creates the file empty when it is absent, and Close releases the handle from
            // File.Create so that File.Open below can take the file.
            if (!System.IO.File.Exists("C:\\Web\\Error.txt"))
            {
                System.IO.File.Create("C:\\Web\\Error.txt").Close();
            }
            // FileMode.Append places the new lines after earlier entries. This File.Open overload
            // allows no sharing, so a call made while the file is already open gets an
            // IOException. The using blocks close the writer and the stream even if a write
            // throws.
            using (System.IO.FileStream fs = System.IO.File.Open("C:\\Web\\Error.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write))
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
            {
                sw.WriteLine("-----------------------------------------------");
                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
                sw.WriteLine("-----------------------------------------------");
                // The timestamp comes after the closing dashes, so in the file each time sits just
                // below the entry it belongs to.
                sw.WriteLine(DateTime.Now.ToString());
                sw.Flush();
            }

        }

        /// <summary>
        /// Uses the same layout as the exception overload but has no stack trace. A null text
        /// writes an empty line instead of throwing.
        /// </summary>
        public static void WriteLog(string text)
        {
            if (!System.IO.File.Exists("C:\\Web\\Error.txt"))
            {
                System.IO.File.Create("C:\\Web\\Error.txt").Close();
            }
            using (System.IO.FileStream fs = System.IO.File.Open("C:\\Web\\Error.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write))
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
            {
                sw.WriteLine("-----------------------------------------------");
                sw.WriteLine(text);
                sw.WriteLine("-----------------------------------------------");
                sw.WriteLine(DateTime.Now.ToString());
                sw.Flush();
            }

        }
    }

    public partial class NSEBossServices : IBossService
    {
        public NSEBossServices()
        {
        }
    }
}

namespace Boss.Service.Model
{
    using System;

    /// <summary>
    /// Rows of the Live_Portfolio set in SolvaviaEntities. The nullable members come back null when
    /// a row has no value, but ROW_ID cannot be null.
    /// </summary>
    public class Live_Portfolio
    {
        public string Exchange { get; set; }
        public string Client_id { get; set; }
        public string ISIN { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public Nullable<decimal> QUANTITY { get; set; }
        public Nullable<decimal> PRICE_PREMIUM { get; set; }
        public Nullable<System.DateTime> PUR_DATE { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> Sell { get; set; }
        public decimal ROW_ID { get; set; }
    }

    /// <summary>
    /// Rows of the Offline_Funds_Master set in SolvaviaDailyEntities. Status and Reason are free
    /// text, so this class enforces no fixed set of values.
    /// </summary>
    public class Offline_Funds_Master
    {
        public int Fund_Id { get; set; }
        public string BankAccountNo { get; set; }
        public string BankName { get; set; }
        public string PaymentMode { get; set; }
        public string ChequeNo { get; set; }
        public string ReferenceNo { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<System.DateTime> PaymentDate { get; set; }
        public string Attachment { get; set; }
        public string Client_Id { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>
    /// Rows of the RPT_890_DAILY set in SolvaviaDailyEntities. START_YEAR, TODATE, FROM_DATE and
    /// TO_DATE are strings, unlike the DateTime EXPIRY_DATE, so comparing or sorting them goes by
    /// character and not by date.
    /// </summary>
    public class RPT_890_DAILY
    {
        public int RPT_KEY { get; set; }
        public string START_YEAR { get; set; }
        public string TODATE { get; set; }
        public string MARKET { get; set; }
        public string EXCHANGE { get; set; }
        public string COMPANY_CODE { get; set; }
        public string CLIENT_ID { get; set; }
        public string CLIENT_NAME { get; set; }
        public string SCRIP_SYMBOL { get; set; }
        public string scrip_name { get; set; }
        public Nullable<decimal> TRADING_QUANTITY { get; set; }
        public Nullable<decimal> TRADING_AMOUNT { get; set; }
        public Nullable<decimal> BUY_QUANTITY { get; set; }
        public Nullable<decimal> BUY_RATE { get; set; }
        public Nullable<decimal> BUY_AMOUNT { get; set; }
        public Nullable<decimal> SALE_QUANTITY { get; set; }
        public Nullable<decimal> SALE_RATE { get; set; }
        public Nullable<decimal> SALE_AMOUNT { get; set; }
        public Nullable<decimal> NET_QUANTITY { get; set; }
        public Nullable<decimal> NET_RATE { get; set; }
        public Nullable<decimal> NET_AMOUNT { get; set; }
        public Nullable<int> SR { get; set; }
        public Nullable<decimal> CLOSING_PRICE { get; set; }
        public Nullable<decimal> CLOSING_AMT { get; set; }
        public Nullable<decimal> NOT_PROFIT { get; set; }
        public Nullable<int> COMPANY_LEGER_BALANCE { get; set; }
        public string CLIENT_ID_FAX { get; set; }
        public string CLIENT_ID_MAIL { get; set; }
        public string BRANCH_CODE_FAX { get; set; }
        public string BRANCH_CODE_MAIL { get; set; }
        public string BRANCH_CODE { get; set; }
        public string BRANCH_NAME { get; set; }
        public string FAMILY_GROUP { get; set; }
        public string FAMILY_GROUP_NAME { get; set; }
        public string FAMILY_GROUP_MAIL { get; set; }
        public string FAMILY_GROUP_FAX { get; set; }
        public Nullable<int> CLIENTRISKVALUE { get; set; }
        public string FULL_SCRIP_SYMBOL { get; set; }
        public string BALANCEVALUE { get; set; }
        public string FROM_DATE { get; set; }
        public string TO_DATE { get; set; }
        public string COMPCODE { get; set; }
        public string ORG_SCRIP_SYMBOL { get; set; }
        public Nullable<System.DateTime> EXPIRY_DATE { get; set; }
        public string ORG_CLIENT_ID { get; set; }
    }

    /// <summary>
    /// HRMEntities.SP_COMMON_FETCH_WITHDRAWALS creates one of these for each row the procedure
    /// returns. Status is a nullable int, not text.
    /// </summary>
    public class SP_COMMON_FETCH_WITHDRAWALS_Result
    {
        public int RequestId { get; set; }
        public string CLIENTCODE { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public string WithdrawType { get; set; }
        public Nullable<decimal> WithdrawableAmount { get; set; }
        public Nullable<decimal> RequestedAmount { get; set; }
        public Nullable<int> Status { get; set; }
    }

    /// <summary>
    /// HRMEntities.SP_COMMON_GET_BRANCHES fills one per branch row. IsActive is a nullable byte, so
    /// callers must test a number rather than a bool.
    /// </summary>
    public class SP_COMMON_GET_BRANCHES_Result
    {
        public int Branch_Id { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string BranchDetails { get; set; }
        public string LandlineNo { get; set; }
        public string Address { get; set; }
        public string Landmark { get; set; }
        public Nullable<int> CityId { get; set; }
        public Nullable<int> StateId { get; set; }
        public Nullable<byte> IsActive { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<int> ModifiedById { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string AddedLog { get; set; }
        public string ModifiedLog { get; set; }
    }

    public class tbl_All_Company_List
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string FinCode { get; set; }
        public string ScriptCode { get; set; }
        public string Symbol { get; set; }
        public string ISIN { get; set; }
    }

    public class tbl_Bill_Date_Master
    {
        public int BillDateId { get; set; }
        public Nullable<System.DateTime> BillDate { get; set; }
        public string BillCM { get; set; }
        public string BillFO { get; set; }
        public string BillCD { get; set; }
        public string BillComodity { get; set; }
        public string BillNCDX { get; set; }
        public string AddedBy { get; set; }
        public Nullable<int> AddedById { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
    }

    /// <summary>
    /// Rows of tbl_Brain_Login_Logs in HRMEntities. Date is nullable, so a log row can have no
    /// time.
    /// </summary>
    public class tbl_Brain_Login_Logs
    {
        public int LoginLogId { get; set; }
        public string Browser { get; set; }
        public string Devices { get; set; }
        public string Location { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Status { get; set; }
        public string IPAddress { get; set; }
        public string ClientCode { get; set; }
        public string ActiveStatus { get; set; }
        public string access_token { get; set; }
        public string DeviceDetector { get; set; }
    }
}
