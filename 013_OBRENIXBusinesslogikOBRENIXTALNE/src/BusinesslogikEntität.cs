/*
 * Declares the Entity Framework context for the database-first model, with one table set per
 * entity type. Its model must come from the mapping metadata the named connection points to, not
 * from code conventions.
 */
namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class TALNETIX_BLEntität : DbContext
    {
        /// <summary>
        /// Opens the connection named TALNETIX_BLEntität from the application configuration file rather
        /// than building a connection string here.
        /// </summary>
        public TALNETIX_BLEntität()
            : base("name=TALNETIX_BLEntität")
        {
        }
    
        /// <summary>
        /// Throwing here stops Entity Framework from deriving a model from the entity classes. Such
        /// a model could silently differ from the mapped database, so a context whose connection
        /// lacks the mapping metadata fails at once.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is virtual so test doubles or proxies can override it, and EF fills it when the
        /// context is built.
        /// </summary>
        public virtual DbSet<Hersteller> HERSTELLER { get; set; }
        public virtual DbSet<Regionalklasse> REGIONALKLASSE { get; set; }
        public virtual DbSet<Typklasse> TYPKLASSE { get; set; }
        public virtual DbSet<Fahrzeugtyp> FAHRZEUGTYP { get; set; }
        public virtual DbSet<Postleitzahl> POSTLEITZAHL { get; set; }
        public virtual DbSet<Schadenfreiheitsklasse> SCHADENFREIHEITSKLASSE { get; set; }
        public virtual DbSet<Verwaltungsbezirk> VERWALTUNGSBEZIRK { get; set; }
        public virtual DbSet<Konzern> KONZERN { get; set; }
    }
}
