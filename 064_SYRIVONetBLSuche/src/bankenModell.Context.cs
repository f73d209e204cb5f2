/*
 * Entity context for the bank-code model. Each of the three constructors opens the "Banken"
 * container on a different source and turns on lazy loading. The sBlz set is created on first
 * access and then reused.
 */
namespace SYRIVO.Net.BL.Suche
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    public class Banken : ObjectContext
    {
        private ObjectSet<sBlz> _sBlz;

        #region Konstruktoren
        public Banken()
            : base("name=Banken", "Banken")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public Banken(string connectionString)
            : base(connectionString, "Banken")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public Banken(EntityConnection connection)
            : base(connection, "Banken")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
        public ObjectSet<sBlz> sBlz
        {
            get
            {
                if ((_sBlz == null))
                {
                    _sBlz = base.CreateObjectSet<sBlz>("sBlz");
                }
                return _sBlz;
            }
        }

        public void AddTosBlz(sBlz sBlz)
        {
            // Only queues the entity for insertion in this context. Nothing is written until the
            // changes are saved.
            base.AddObject("sBlz", sBlz);
        }
    }
}
