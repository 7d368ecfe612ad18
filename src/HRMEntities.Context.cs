/*
 * Gives Entity Framework access to the database named by the HRMEntities connection string,
 * through one DbSet per mapped table and two methods that run stored procedures. The mapping is
 * database-first, and OnModelCreating throws so that Code First never builds a schema from these
 * classes. Each instance tracks the entities it loads until it is disposed.
 */
namespace Boss.Service.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public class HRMEntities : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework look the value up only among the configured
        /// connection strings and never treat it as a database name.
        /// </summary>
        public HRMEntities()
            : base("name=HRMEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it would build the model by Code First, which
        /// happens when the connection string has no model metadata. Throwing then stops the
        /// context from guessing a schema.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is virtual, so a subclass can replace it with its own implementation.
        /// </summary>
        public virtual DbSet<tbl_BSE_IPO> tbl_BSE_IPO { get; set; }
        public virtual DbSet<TBL_IPO> TBL_IPO { get; set; }
        public virtual DbSet<TBL_IPO_DETAILS> TBL_IPO_DETAILS { get; set; }
        public virtual DbSet<tbl_Withdraw_Request> tbl_Withdraw_Request { get; set; }
        public virtual DbSet<tbl_Customer_UPI> tbl_Customer_UPI { get; set; }
        public virtual DbSet<tbl_ExchangeTime> tbl_ExchangeTime { get; set; }
        public virtual DbSet<tbl_IssueOpenTime> tbl_IssueOpenTime { get; set; }
        public virtual DbSet<tbl_Reverse_Client> tbl_Reverse_Client { get; set; }
        public virtual DbSet<tbl_Position_Settlements> tbl_Position_Settlements { get; set; }
        public virtual DbSet<tbl_Bill_Date_Master> tbl_Bill_Date_Master { get; set; }
        public virtual DbSet<tbl_Company_Listed_Master> tbl_Company_Listed_Master { get; set; }
        public virtual DbSet<tbl_NCB_Order_Status> tbl_NCB_Order_Status { get; set; }
        public virtual DbSet<TBL_TENDER_MASTER> TBL_TENDER_MASTER { get; set; }
        public virtual DbSet<tbl_Tender_Order_Status> tbl_Tender_Order_Status { get; set; }
        public virtual DbSet<tbl_OFS_Master> tbl_OFS_Master { get; set; }
        public virtual DbSet<tbl_IPO_Order_Status> tbl_IPO_Order_Status { get; set; }
        public virtual DbSet<tbl_Tender_Log_Master> tbl_Tender_Log_Master { get; set; }
        public virtual DbSet<tbl_OFS_Order_Status> tbl_OFS_Order_Status { get; set; }
        public virtual DbSet<tbl_IPO_Login_Credential> tbl_IPO_Login_Credential { get; set; }
        public virtual DbSet<tbl_IPO_Login_Error_Log> tbl_IPO_Login_Error_Log { get; set; }
        public virtual DbSet<TBL_NCB_MASTER> TBL_NCB_MASTER { get; set; }
        public virtual DbSet<tbl_All_Company_List> tbl_All_Company_List { get; set; }
        public virtual DbSet<tbl_IPO_Bids> tbl_IPO_Bids { get; set; }
        public virtual DbSet<tbl_ExpiryErrorLog> tbl_ExpiryErrorLog { get; set; }
        public virtual DbSet<tbl_Brain_Login_Logs> tbl_Brain_Login_Logs { get; set; }
        public virtual DbSet<tbl_BSE_IPO_LOGO> tbl_BSE_IPO_LOGO { get; set; }
        public virtual DbSet<tbl_IPO_GMP> tbl_IPO_GMP { get; set; }
        public virtual DbSet<tbl_IPO_GMP_Rating> tbl_IPO_GMP_Rating { get; set; }
        public virtual DbSet<tbl_UPI_Extension> tbl_UPI_Extension { get; set; }
        public virtual DbSet<tbl_Holiday_Master> tbl_Holiday_Master { get; set; }
        public virtual DbSet<tbl_Debt_Master> tbl_Debt_Master { get; set; }
        public virtual DbSet<tbl_Debt_Bids> tbl_Debt_Bids { get; set; }
        public virtual DbSet<tbl_Debt_Order_Status> tbl_Debt_Order_Status { get; set; }
    
        public virtual ObjectResult<SP_COMMON_FETCH_WITHDRAWALS_Result> SP_COMMON_FETCH_WITHDRAWALS(string cLIENT)
        {
            // ObjectParameter cannot get a type from a null value, so when cLIENT is null the
            // parameter is typed as string with no value, and the procedure receives a database
            // NULL. When cLIENT is "A1", CLIENT is sent as "A1".
            var cLIENTParameter = cLIENT != null ?
                new ObjectParameter("CLIENT", cLIENT) :
                new ObjectParameter("CLIENT", typeof(string));
    
            // Runs the procedure when called. The name must match the function import in the
            // model, and the returned ObjectResult can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<SP_COMMON_FETCH_WITHDRAWALS_Result>("SP_COMMON_FETCH_WITHDRAWALS", cLIENTParameter);
        }
    
        /// <summary>
        /// Takes no parameters and maps every row the procedure returns into an
        /// SP_COMMON_GET_BRANCHES_Result.
        /// </summary>
        public virtual ObjectResult<SP_COMMON_GET_BRANCHES_Result> SP_COMMON_GET_BRANCHES()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<SP_COMMON_GET_BRANCHES_Result>("SP_COMMON_GET_BRANCHES");
        }
    }
}
