namespace Boss.Service.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public class SolvaviaDailyEntities : DbContext
    {
        /// <summary>
        /// Needs the SolvaviaDailyEntities connection string in the config file; without it, the
        /// first query fails.
        /// </summary>
        public SolvaviaDailyEntities()
            : base("name=SolvaviaDailyEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The mapping comes from the designer model, so this throws if Entity Framework ever
            // tries to build the model from code.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The sets are virtual so tests can swap them for fakes. Each one maps to a table in the
        /// designer model.
        /// </summary>
        public virtual DbSet<tbl_HoldingTasks_Master> tbl_HoldingTasks_Master { get; set; }
        public virtual DbSet<Offline_Funds_Master> Offline_Funds_Master { get; set; }
        public virtual DbSet<RPT_890_DAILY> RPT_890_DAILY { get; set; }
    }
}
