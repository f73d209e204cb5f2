namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class TarifrechnerOBRENIXEntitäten : DbContext
    {
        public TarifrechnerOBRENIXEntitäten()
            : base("name=TarifrechnerOBRENIXEntitäten")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<BEITRAG> BEITRAG { get; set; }
        public virtual DbSet<BEITRAGSSET> BEITRAGSSET { get; set; }
        public virtual DbSet<KONZERNGESELLSCHAFT> KONZERNGESELLSCHAFT { get; set; }
        public virtual DbSet<TARIFGENERATION> TARIFGENERATION { get; set; }
        public virtual DbSet<TARIFJAHR> TARIFJAHR { get; set; }
        public virtual DbSet<KFZ_GRUNDBEITRAG> KFZ_GRUNDBEITRAG { get; set; }
        public virtual DbSet<TARIFVARIANTE> TARIFVARIANTE { get; set; }
        public virtual DbSet<KFZ_STEUERUNGSTABELLE> KFZ_STEUERUNGSTABELLE { get; set; }
        public virtual DbSet<EXCEPTION_LOG> EXCEPTION_LOG { get; set; }
    }
}
