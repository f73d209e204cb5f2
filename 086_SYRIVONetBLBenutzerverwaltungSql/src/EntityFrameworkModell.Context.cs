/*
 * Defines the ObjectContext through which the BenutzerverwaltungSqlCE entities are queried, added
 * and saved. Every constructor binds to the Entities container and turns lazy loading on, so
 * navigation properties on tracked entities load on first read. Each entity set is created on
 * demand by its property and cached in a private field for the life of the context. Each AddTo
 * method places a new entity into the set with the same name, where it waits in the Added state
 * until SaveChanges. The set name strings used by the properties and the AddTo methods must match
 * the container's set names exactly.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    /// <summary>
    /// Each instance owns its own change tracker and cached sets, so entities read through one
    /// Entities instance are not tracked by another.
    /// </summary>
    public class Entities : ObjectContext {
        /// <summary>
        /// The "name=Entities" form looks up a connection string named Entities in the application
        /// configuration; the second argument names the default container, so set names can be
        /// given without a prefix.
        /// </summary>
        public Entities()
            : base("name=Entities", "Entities")
        {
            // Lazy loading is set in every constructor, so each way of creating the context
            // behaves the same when a navigation property is first read.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Takes either a full entity connection string or another name= reference; the container
        /// name stays Entities regardless.
        /// </summary>
        public Entities(string connectionString)
            : base(connectionString, "Entities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Uses a connection the caller already built; the container name is still Entities.
        /// </summary>
        public Entities(EntityConnection connection)
            : base(connection, "Entities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Cache for the Admin set; null until the Admin property is first read, then reused by
        /// later reads on this instance.
        /// </summary>
        private ObjectSet<Admin> _Admin;
        private ObjectSet<Agenturnummern> _Agenturnummern;
        private ObjectSet<AgenturnummernZuKennungen> _AgenturnummernZuKennungen;
        private ObjectSet<AgenturnummernZuRechte> _AgenturnummernZuRechte;
        private ObjectSet<Benutzer> _Benutzer;
        private ObjectSet<BenutzerZuKennungen> _BenutzerZuKennungen;
        private ObjectSet<Berechtigungsstufen> _Berechtigungsstufen;
        private ObjectSet<Depots> _Depots;
        private ObjectSet<Kennungen> _Kennungen;
        private ObjectSet<KennungenZuFreigaben> _KennungenZuFreigaben;
        private ObjectSet<KennungenZuRechte> _KennungenZuRechte;
        private ObjectSet<KennungenZuRollen> _KennungenZuRollen;
        private ObjectSet<Rechte> _Rechte;
        private ObjectSet<Rechtegruppen> _Rechtegruppen;
        private ObjectSet<RechtegruppenZuRechte> _RechtegruppenZuRechte;
        private ObjectSet<RechteZuDepots> _RechteZuDepots;
        private ObjectSet<RechteZuTarife> _RechteZuTarife;
        private ObjectSet<Rollen> _Rollen;
        private ObjectSet<RollenZuDepots> _RollenZuDepots;
        private ObjectSet<RollenZuRechte> _RollenZuRechte;
        private ObjectSet<RollenZuTarife> _RollenZuTarife;
        private ObjectSet<StandardDepots> _StandardDepots;
        private ObjectSet<Tarife> _Tarife;
        private ObjectSet<WergibtFrei> _WergibtFrei;
        private ObjectSet<ZebraRollen> _ZebraRollen;
        private ObjectSet<ZebraRollenZuKennungen> _ZebraRollenZuKennungen;

        public ObjectSet<Admin> Admin
        {
            get
            {
                // The null check runs on every read but CreateObjectSet runs once per context, so
                // repeated reads of Admin return the same ObjectSet object.
                if ((this._Admin == null))
                {
                    // "Admin" is the entity set name in the container; it must match, or
                    // CreateObjectSet throws on first access.
                    this._Admin = base.CreateObjectSet<Admin>("Admin");
                }
                return this._Admin;
            }
        }

        /// <summary>
        /// Agenturnummern queries run through this set; tracked entities returned from it load
        /// their six navigation collections lazily.
        /// </summary>
        public ObjectSet<Agenturnummern> Agenturnummern
        {
            get
            {
                if ((this._Agenturnummern == null))
                {
                    this._Agenturnummern = base.CreateObjectSet<Agenturnummern>("Agenturnummern");
                }
                return this._Agenturnummern;
            }
        }

        /// <summary>
        /// Rows here are identified by FK_Agenturnummer and FK_Kennung together, so a lookup by key
        /// needs both values.
        /// </summary>
        public ObjectSet<AgenturnummernZuKennungen> AgenturnummernZuKennungen
        {
            get
            {
                if ((this._AgenturnummernZuKennungen == null))
                {
                    this._AgenturnummernZuKennungen = base.CreateObjectSet<AgenturnummernZuKennungen>("AgenturnummernZuKennungen");
                }
                return this._AgenturnummernZuKennungen;
            }
        }

        public ObjectSet<AgenturnummernZuRechte> AgenturnummernZuRechte
        {
            get
            {
                if ((this._AgenturnummernZuRechte == null))
                {
                    this._AgenturnummernZuRechte = base.CreateObjectSet<AgenturnummernZuRechte>("AgenturnummernZuRechte");
                }
                return this._AgenturnummernZuRechte;
            }
        }

        /// <summary>
        /// Benutzer rows linked to an Agenturnummern through FK_Benutzer_Agenturnummern can be
        /// queried here directly or reached from that entity's Benutzer collection.
        /// </summary>
        public ObjectSet<Benutzer> Benutzer
        {
            get
            {
                if ((this._Benutzer == null))
                {
                    this._Benutzer = base.CreateObjectSet<Benutzer>("Benutzer");
                }
                return this._Benutzer;
            }
        }

        public ObjectSet<BenutzerZuKennungen> BenutzerZuKennungen
        {
            get
            {
                if ((this._BenutzerZuKennungen == null))
                {
                    this._BenutzerZuKennungen = base.CreateObjectSet<BenutzerZuKennungen>("BenutzerZuKennungen");
                }
                return this._BenutzerZuKennungen;
            }
        }

        /// <summary>
        /// Berechtigungsstufen is reachable from both Admin and Agenturnummern through their
        /// collections; querying this set returns the rows without going through either.
        /// </summary>
        public ObjectSet<Berechtigungsstufen> Berechtigungsstufen
        {
            get
            {
                if ((this._Berechtigungsstufen == null))
                {
                    this._Berechtigungsstufen = base.CreateObjectSet<Berechtigungsstufen>("Berechtigungsstufen");
                }
                return this._Berechtigungsstufen;
            }
        }

        /// <summary>
        /// The same Depots rows are also reachable through Agenturnummern.Depots via the
        /// AgenturnummernZuDepots association.
        /// </summary>
        public ObjectSet<Depots> Depots
        {
            get
            {
                if ((this._Depots == null))
                {
                    this._Depots = base.CreateObjectSet<Depots>("Depots");
                }
                return this._Depots;
            }
        }

        public ObjectSet<Kennungen> Kennungen
        {
            get
            {
                if ((this._Kennungen == null))
                {
                    // Creating the set issues no query; a database round trip happens only when
                    // the set is enumerated or a query over it runs.
                    this._Kennungen = base.CreateObjectSet<Kennungen>("Kennungen");
                }
                return this._Kennungen;
            }
        }

        public ObjectSet<KennungenZuFreigaben> KennungenZuFreigaben
        {
            get
            {
                if ((this._KennungenZuFreigaben == null))
                {
                    this._KennungenZuFreigaben = base.CreateObjectSet<KennungenZuFreigaben>("KennungenZuFreigaben");
                }
                return this._KennungenZuFreigaben;
            }
        }

        public ObjectSet<KennungenZuRechte> KennungenZuRechte
        {
            get
            {
                if ((this._KennungenZuRechte == null))
                {
                    this._KennungenZuRechte = base.CreateObjectSet<KennungenZuRechte>("KennungenZuRechte");
                }
                return this._KennungenZuRechte;
            }
        }

        public ObjectSet<KennungenZuRollen> KennungenZuRollen
        {
            get
            {
                if ((this._KennungenZuRollen == null))
                {
                    this._KennungenZuRollen = base.CreateObjectSet<KennungenZuRollen>("KennungenZuRollen");
                }
                return this._KennungenZuRollen;
            }
        }

        public ObjectSet<Rechte> Rechte
        {
            get
            {
                if ((this._Rechte == null))
                {
                    this._Rechte = base.CreateObjectSet<Rechte>("Rechte");
                }
                return this._Rechte;
            }
        }

        public ObjectSet<Rechtegruppen> Rechtegruppen
        {
            get
            {
                if ((this._Rechtegruppen == null))
                {
                    this._Rechtegruppen = base.CreateObjectSet<Rechtegruppen>("Rechtegruppen");
                }
                return this._Rechtegruppen;
            }
        }

        public ObjectSet<RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                if ((this._RechtegruppenZuRechte == null))
                {
                    this._RechtegruppenZuRechte = base.CreateObjectSet<RechtegruppenZuRechte>("RechtegruppenZuRechte");
                }
                return this._RechtegruppenZuRechte;
            }
        }

        public ObjectSet<RechteZuDepots> RechteZuDepots
        {
            get
            {
                if ((this._RechteZuDepots == null))
                {
                    this._RechteZuDepots = base.CreateObjectSet<RechteZuDepots>("RechteZuDepots");
                }
                return this._RechteZuDepots;
            }
        }

        public ObjectSet<RechteZuTarife> RechteZuTarife
        {
            get
            {
                if ((this._RechteZuTarife == null))
                {
                    this._RechteZuTarife = base.CreateObjectSet<RechteZuTarife>("RechteZuTarife");
                }
                return this._RechteZuTarife;
            }
        }

        /// <summary>
        /// Rollen rows are also reachable from Agenturnummern.Rollen via the AgenturnummernZuRollen
        /// association.
        /// </summary>
        public ObjectSet<Rollen> Rollen
        {
            get
            {
                if ((this._Rollen == null))
                {
                    this._Rollen = base.CreateObjectSet<Rollen>("Rollen");
                }
                return this._Rollen;
            }
        }

        public ObjectSet<RollenZuDepots> RollenZuDepots
        {
            get
            {
                if ((this._RollenZuDepots == null))
                {
                    this._RollenZuDepots = base.CreateObjectSet<RollenZuDepots>("RollenZuDepots");
                }
                return this._RollenZuDepots;
            }
        }

        public ObjectSet<RollenZuRechte> RollenZuRechte
        {
            get
            {
                if ((this._RollenZuRechte == null))
                {
                    this._RollenZuRechte = base.CreateObjectSet<RollenZuRechte>("RollenZuRechte");
                }
                return this._RollenZuRechte;
            }
        }

        public ObjectSet<RollenZuTarife> RollenZuTarife
        {
            get
            {
                if ((this._RollenZuTarife == null))
                {
                    this._RollenZuTarife = base.CreateObjectSet<RollenZuTarife>("RollenZuTarife");
                }
                return this._RollenZuTarife;
            }
        }

        /// <summary>
        /// StandardDepots has its own field and set, separate from Depots, so reading one property
        /// does not create the other.
        /// </summary>
        public ObjectSet<StandardDepots> StandardDepots
        {
            get
            {
                if ((this._StandardDepots == null))
                {
                    this._StandardDepots = base.CreateObjectSet<StandardDepots>("StandardDepots");
                }
                return this._StandardDepots;
            }
        }

        public ObjectSet<Tarife> Tarife
        {
            get
            {
                if ((this._Tarife == null))
                {
                    this._Tarife = base.CreateObjectSet<Tarife>("Tarife");
                }
                return this._Tarife;
            }
        }

        public ObjectSet<WergibtFrei> WergibtFrei
        {
            get
            {
                if ((this._WergibtFrei == null))
                {
                    this._WergibtFrei = base.CreateObjectSet<WergibtFrei>("WergibtFrei");
                }
                return this._WergibtFrei;
            }
        }

        public ObjectSet<ZebraRollen> ZebraRollen
        {
            get
            {
                if ((this._ZebraRollen == null))
                {
                    this._ZebraRollen = base.CreateObjectSet<ZebraRollen>("ZebraRollen");
                }
                return this._ZebraRollen;
            }
        }

        /// <summary>
        /// Last of the cached sets; a new entity set in the model needs a matching field, property
        /// and AddTo method in this same pattern.
        /// </summary>
        public ObjectSet<ZebraRollenZuKennungen> ZebraRollenZuKennungen
        {
            get
            {
                if ((this._ZebraRollenZuKennungen == null))
                {
                    this._ZebraRollenZuKennungen = base.CreateObjectSet<ZebraRollenZuKennungen>("ZebraRollenZuKennungen");
                }
                return this._ZebraRollenZuKennungen;
            }
        }

        /// <summary>
        /// Attaches admin to the Admin set in the Added state; nothing reaches the database until
        /// SaveChanges is called on this context.
        /// </summary>
        public void AddToAdmin(Admin admin)
        {
            // An unprefixed set name is accepted here because the default container was given in
            // the constructor.
            base.AddObject("Admin", admin);
        }

        /// <summary>
        /// An Agenturnummern built with CreateAgenturnummern and passed here is saved with its key
        /// and required strings; a null Bezeichnung would already have failed in the factory.
        /// </summary>
        public void AddToAgenturnummern(Agenturnummern agenturnummern)
        {
            base.AddObject("Agenturnummern", agenturnummern);
        }

        /// <summary>
        /// AddObject also adds related entities reachable from the new one that the context does
        /// not yet track, so an Agenturnummern assigned to the linking row's reference is added
        /// too.
        /// </summary>
        public void AddToAgenturnummernZuKennungen(AgenturnummernZuKennungen agenturnummernZuKennungen)
        {
            base.AddObject("AgenturnummernZuKennungen", agenturnummernZuKennungen);
        }

        public void AddToAgenturnummernZuRechte(AgenturnummernZuRechte agenturnummernZuRechte)
        {
            base.AddObject("AgenturnummernZuRechte", agenturnummernZuRechte);
        }

        /// <summary>
        /// For a Benutzer already loaded through this context, edits are tracked without calling
        /// this method.
        /// </summary>
        public void AddToBenutzer(Benutzer benutzer)
        {
            base.AddObject("Benutzer", benutzer);
        }

        public void AddToBenutzerZuKennungen(BenutzerZuKennungen benutzerZuKennungen)
        {
            base.AddObject("BenutzerZuKennungen", benutzerZuKennungen);
        }

        public void AddToBerechtigungsstufen(Berechtigungsstufen berechtigungsstufen)
        {
            base.AddObject("Berechtigungsstufen", berechtigungsstufen);
        }

        /// <summary>
        /// Depots added here can be linked to an Agenturnummern before or after this call; the
        /// relationship is saved with the entity when SaveChanges runs.
        /// </summary>
        public void AddToDepots(Depots depots)
        {
            base.AddObject("Depots", depots);
        }

        public void AddToKennungen(Kennungen kennungen)
        {
            base.AddObject("Kennungen", kennungen);
        }

        public void AddToKennungenZuFreigaben(KennungenZuFreigaben kennungenZuFreigaben)
        {
            base.AddObject("KennungenZuFreigaben", kennungenZuFreigaben);
        }

        public void AddToKennungenZuRechte(KennungenZuRechte kennungenZuRechte)
        {
            base.AddObject("KennungenZuRechte", kennungenZuRechte);
        }

        public void AddToKennungenZuRollen(KennungenZuRollen kennungenZuRollen)
        {
            base.AddObject("KennungenZuRollen", kennungenZuRollen);
        }

        /// <summary>
        /// Rechte added here stay in the Added state if SaveChanges fails, so the save can be
        /// retried without adding them again.
        /// </summary>
        public void AddToRechte(Rechte rechte)
        {
            base.AddObject("Rechte", rechte);
        }

        public void AddToRechtegruppen(Rechtegruppen rechtegruppen)
        {
            base.AddObject("Rechtegruppen", rechtegruppen);
        }

        public void AddToRechtegruppenZuRechte(RechtegruppenZuRechte rechtegruppenZuRechte)
        {
            base.AddObject("RechtegruppenZuRechte", rechtegruppenZuRechte);
        }

        public void AddToRechteZuDepots(RechteZuDepots rechteZuDepots)
        {
            base.AddObject("RechteZuDepots", rechteZuDepots);
        }

        public void AddToRechteZuTarife(RechteZuTarife rechteZuTarife)
        {
            base.AddObject("RechteZuTarife", rechteZuTarife);
        }

        public void AddToRollen(Rollen rollen)
        {
            base.AddObject("Rollen", rollen);
        }

        public void AddToRollenZuDepots(RollenZuDepots rollenZuDepots)
        {
            base.AddObject("RollenZuDepots", rollenZuDepots);
        }

        public void AddToRollenZuRechte(RollenZuRechte rollenZuRechte)
        {
            base.AddObject("RollenZuRechte", rollenZuRechte);
        }

        public void AddToRollenZuTarife(RollenZuTarife rollenZuTarife)
        {
            base.AddObject("RollenZuTarife", rollenZuTarife);
        }

        public void AddToStandardDepots(StandardDepots standardDepots)
        {
            base.AddObject("StandardDepots", standardDepots);
        }

        public void AddToTarife(Tarife tarife)
        {
            base.AddObject("Tarife", tarife);
        }

        public void AddToWergibtFrei(WergibtFrei wergibtFrei)
        {
            base.AddObject("WergibtFrei", wergibtFrei);
        }

        public void AddToZebraRollen(ZebraRollen zebraRollen)
        {
            base.AddObject("ZebraRollen", zebraRollen);
        }

        /// <summary>
        /// As with every AddTo method, the set name string must match the one used by the
        /// ZebraRollenZuKennungen property, since both resolve the same entity set.
        /// </summary>
        public void AddToZebraRollenZuKennungen(ZebraRollenZuKennungen zebraRollenZuKennungen)
        {
            base.AddObject("ZebraRollenZuKennungen", zebraRollenZuKennungen);
        }
    }
}
