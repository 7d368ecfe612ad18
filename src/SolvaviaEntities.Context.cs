/*
 * Gives database-first access to Live_Portfolio rows through the SolvaviaEntities connection
 * string, and OnModelCreating throws so that Code First never builds a model from the class.
 */
namespace Boss.Service.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public class SolvaviaEntities : DbContext
    {
        public SolvaviaEntities()
            : base("name=SolvaviaEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Live_Portfolio> Live_Portfolio { get; set; }
    }
}
