namespace SYRIVO.Net.DB {
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class BenutzerverwaltungEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new BenutzerverwaltungEntities object using the connection string found in the 'BenutzerverwaltungEntities' section of the application configuration file.
        /// </summary>
        public BenutzerverwaltungEntities() : 
                base("name=BenutzerverwaltungEntities", "BenutzerverwaltungEntities")
        {
            // With lazy loading on, reading a navigation property such as
            // Admin.Berechtigungsstufen queries the database on first access. That only works
            // while this context is not yet disposed. MELTENEXMapperEntities sets no such option.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new BenutzerverwaltungEntities object.
        /// </summary>
        public BenutzerverwaltungEntities(string connectionString) : 
                base(connectionString, "BenutzerverwaltungEntities")
        {
            // This constructor turns on lazy loading like the parameterless one, so every
            // construction path behaves the same.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new BenutzerverwaltungEntities object.
        /// </summary>
        public BenutzerverwaltungEntities(EntityConnection connection) : 
                base(connection, "BenutzerverwaltungEntities")
        {
            // An EntityConnection passed in here gets the same lazy-loading setting as the other
            // constructors.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Admin> Admin
        {
            get
            {
                if ((_Admin == null))
                {
                    // The string must match the entity set name in the container. Each set is
                    // created once per context and then reused.
                    _Admin = base.CreateObjectSet<Admin>("Admin");
                }
                return _Admin;
            }
        }
        private ObjectSet<Admin> _Admin;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Agenturnummern> Agenturnummern
        {
            get
            {
                if ((_Agenturnummern == null))
                {
                    _Agenturnummern = base.CreateObjectSet<Agenturnummern>("Agenturnummern");
                }
                return _Agenturnummern;
            }
        }
        private ObjectSet<Agenturnummern> _Agenturnummern;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<AgenturnummernZuRechte> AgenturnummernZuRechte
        {
            get
            {
                if ((_AgenturnummernZuRechte == null))
                {
                    _AgenturnummernZuRechte = base.CreateObjectSet<AgenturnummernZuRechte>("AgenturnummernZuRechte");
                }
                return _AgenturnummernZuRechte;
            }
        }
        private ObjectSet<AgenturnummernZuRechte> _AgenturnummernZuRechte;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Benutzer> Benutzer
        {
            get
            {
                if ((_Benutzer == null))
                {
                    // The same caching applies to this set. The name given in quotes here must
                    // also match the name used in AddToBenutzer.
                    _Benutzer = base.CreateObjectSet<Benutzer>("Benutzer");
                }
                return _Benutzer;
            }
        }
        private ObjectSet<Benutzer> _Benutzer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Berechtigungsstufen> Berechtigungsstufen
        {
            get
            {
                if ((_Berechtigungsstufen == null))
                {
                    _Berechtigungsstufen = base.CreateObjectSet<Berechtigungsstufen>("Berechtigungsstufen");
                }
                return _Berechtigungsstufen;
            }
        }
        private ObjectSet<Berechtigungsstufen> _Berechtigungsstufen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Depots> Depots
        {
            get
            {
                if ((_Depots == null))
                {
                    _Depots = base.CreateObjectSet<Depots>("Depots");
                }
                return _Depots;
            }
        }
        private ObjectSet<Depots> _Depots;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Kennungen> Kennungen
        {
            get
            {
                if ((_Kennungen == null))
                {
                    _Kennungen = base.CreateObjectSet<Kennungen>("Kennungen");
                }
                return _Kennungen;
            }
        }
        private ObjectSet<Kennungen> _Kennungen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Rechte> Rechte
        {
            get
            {
                if ((_Rechte == null))
                {
                    _Rechte = base.CreateObjectSet<Rechte>("Rechte");
                }
                return _Rechte;
            }
        }
        private ObjectSet<Rechte> _Rechte;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Rechtegruppen> Rechtegruppen
        {
            get
            {
                if ((_Rechtegruppen == null))
                {
                    _Rechtegruppen = base.CreateObjectSet<Rechtegruppen>("Rechtegruppen");
                }
                return _Rechtegruppen;
            }
        }
        private ObjectSet<Rechtegruppen> _Rechtegruppen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                if ((_RechtegruppenZuRechte == null))
                {
                    _RechtegruppenZuRechte = base.CreateObjectSet<RechtegruppenZuRechte>("RechtegruppenZuRechte");
                }
                return _RechtegruppenZuRechte;
            }
        }
        private ObjectSet<RechtegruppenZuRechte> _RechtegruppenZuRechte;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Rollen> Rollen
        {
            get
            {
                if ((_Rollen == null))
                {
                    _Rollen = base.CreateObjectSet<Rollen>("Rollen");
                }
                return _Rollen;
            }
        }
        private ObjectSet<Rollen> _Rollen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<RollenZuRechte> RollenZuRechte
        {
            get
            {
                if ((_RollenZuRechte == null))
                {
                    _RollenZuRechte = base.CreateObjectSet<RollenZuRechte>("RollenZuRechte");
                }
                return _RollenZuRechte;
            }
        }
        private ObjectSet<RollenZuRechte> _RollenZuRechte;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<StandardDepots> StandardDepots
        {
            get
            {
                if ((_StandardDepots == null))
                {
                    _StandardDepots = base.CreateObjectSet<StandardDepots>("StandardDepots");
                }
                return _StandardDepots;
            }
        }
        private ObjectSet<StandardDepots> _StandardDepots;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Tarife> Tarife
        {
            get
            {
                if ((_Tarife == null))
                {
                    _Tarife = base.CreateObjectSet<Tarife>("Tarife");
                }
                return _Tarife;
            }
        }
        private ObjectSet<Tarife> _Tarife;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<WergibtFrei> WergibtFrei
        {
            get
            {
                if ((_WergibtFrei == null))
                {
                    _WergibtFrei = base.CreateObjectSet<WergibtFrei>("WergibtFrei");
                }
                return _WergibtFrei;
            }
        }
        private ObjectSet<WergibtFrei> _WergibtFrei;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<ZebraRollen> ZebraRollen
        {
            get
            {
                if ((_ZebraRollen == null))
                {
                    _ZebraRollen = base.CreateObjectSet<ZebraRollen>("ZebraRollen");
                }
                return _ZebraRollen;
            }
        }
        private ObjectSet<ZebraRollen> _ZebraRollen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<RechteUnterBerucksichtigungDerKennung> RechteUnterBerucksichtigungDerKennung
        {
            get
            {
                if ((_RechteUnterBerucksichtigungDerKennung == null))
                {
                    // The type name and the set name must stay identical to the model. A rename on
                    // only one side makes CreateObjectSet throw.
                    _RechteUnterBerucksichtigungDerKennung = base.CreateObjectSet<RechteUnterBerucksichtigungDerKennung>("RechteUnterBerucksichtigungDerKennung");
                }
                return _RechteUnterBerucksichtigungDerKennung;
            }
        }
        private ObjectSet<RechteUnterBerucksichtigungDerKennung> _RechteUnterBerucksichtigungDerKennung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<RollenUnterBerucksichtigungDerKennung> RollenUnterBerucksichtigungDerKennung
        {
            get
            {
                if ((_RollenUnterBerucksichtigungDerKennung == null))
                {
                    _RollenUnterBerucksichtigungDerKennung = base.CreateObjectSet<RollenUnterBerucksichtigungDerKennung>("RollenUnterBerucksichtigungDerKennung");
                }
                return _RollenUnterBerucksichtigungDerKennung;
            }
        }
        private ObjectSet<RollenUnterBerucksichtigungDerKennung> _RollenUnterBerucksichtigungDerKennung;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Rollen1> Rollen1
        {
            get
            {
                if ((_Rollen1 == null))
                {
                    // The set name "Rollen1" is distinct from "Rollen". Each string selects its
                    // own set and entity type, so do not merge the two.
                    _Rollen1 = base.CreateObjectSet<Rollen1>("Rollen1");
                }
                return _Rollen1;
            }
        }
        private ObjectSet<Rollen1> _Rollen1;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<KennungenZuFreigaben> KennungenZuFreigaben
        {
            get
            {
                if ((_KennungenZuFreigaben == null))
                {
                    _KennungenZuFreigaben = base.CreateObjectSet<KennungenZuFreigaben>("KennungenZuFreigaben");
                }
                return _KennungenZuFreigaben;
            }
        }
        private ObjectSet<KennungenZuFreigaben> _KennungenZuFreigaben;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<RollenZuDepots> RollenZuDepots
        {
            get
            {
                if ((_RollenZuDepots == null))
                {
                    _RollenZuDepots = base.CreateObjectSet<RollenZuDepots>("RollenZuDepots");
                }
                return _RollenZuDepots;
            }
        }
        private ObjectSet<RollenZuDepots> _RollenZuDepots;


        #endregion


        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Admin EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAdmin(Admin admin)
        {
            // The string names the entity set and must match the set name used in the Admin
            // getter. The call has the same effect as Admin.AddObject(admin).
            base.AddObject("Admin", admin);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Agenturnummern EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgenturnummern(Agenturnummern agenturnummern)
        {
            base.AddObject("Agenturnummern", agenturnummern);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AgenturnummernZuRechte EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgenturnummernZuRechte(AgenturnummernZuRechte agenturnummernZuRechte)
        {
            base.AddObject("AgenturnummernZuRechte", agenturnummernZuRechte);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Benutzer EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToBenutzer(Benutzer benutzer)
        {
            base.AddObject("Benutzer", benutzer);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Berechtigungsstufen EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToBerechtigungsstufen(Berechtigungsstufen berechtigungsstufen)
        {
            base.AddObject("Berechtigungsstufen", berechtigungsstufen);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Depots EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDepots(Depots depots)
        {
            base.AddObject("Depots", depots);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Kennungen EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToKennungen(Kennungen kennungen)
        {
            base.AddObject("Kennungen", kennungen);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Rechte EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRechte(Rechte rechte)
        {
            base.AddObject("Rechte", rechte);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Rechtegruppen EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRechtegruppen(Rechtegruppen rechtegruppen)
        {
            base.AddObject("Rechtegruppen", rechtegruppen);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RechtegruppenZuRechte EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRechtegruppenZuRechte(RechtegruppenZuRechte rechtegruppenZuRechte)
        {
            base.AddObject("RechtegruppenZuRechte", rechtegruppenZuRechte);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Rollen EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRollen(Rollen rollen)
        {
            base.AddObject("Rollen", rollen);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RollenZuRechte EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRollenZuRechte(RollenZuRechte rollenZuRechte)
        {
            base.AddObject("RollenZuRechte", rollenZuRechte);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the StandardDepots EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToStandardDepots(StandardDepots standardDepots)
        {
            base.AddObject("StandardDepots", standardDepots);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Tarife EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTarife(Tarife tarife)
        {
            base.AddObject("Tarife", tarife);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the WergibtFrei EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWergibtFrei(WergibtFrei wergibtFrei)
        {
            base.AddObject("WergibtFrei", wergibtFrei);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ZebraRollen EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToZebraRollen(ZebraRollen zebraRollen)
        {
            base.AddObject("ZebraRollen", zebraRollen);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RechteUnterBerucksichtigungDerKennung EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRechteUnterBerucksichtigungDerKennung(RechteUnterBerucksichtigungDerKennung rechteUnterBerucksichtigungDerKennung)
        {
            base.AddObject("RechteUnterBerucksichtigungDerKennung", rechteUnterBerucksichtigungDerKennung);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RollenUnterBerucksichtigungDerKennung EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRollenUnterBerucksichtigungDerKennung(RollenUnterBerucksichtigungDerKennung rollenUnterBerucksichtigungDerKennung)
        {
            base.AddObject("RollenUnterBerucksichtigungDerKennung", rollenUnterBerucksichtigungDerKennung);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Rollen1 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRollen1(Rollen1 rollen1)
        {
            // The string must match "Rollen1" and not "Rollen", or the object goes to the wrong
            // set or the call throws.
            base.AddObject("Rollen1", rollen1);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the KennungenZuFreigaben EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToKennungenZuFreigaben(KennungenZuFreigaben kennungenZuFreigaben)
        {
            base.AddObject("KennungenZuFreigaben", kennungenZuFreigaben);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the RollenZuDepots EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRollenZuDepots(RollenZuDepots rollenZuDepots)
        {
            base.AddObject("RollenZuDepots", rollenZuDepots);
        }

        #endregion

    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Admin")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Admin : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Admin object.
        /// </summary>
        /// <param name="pK_Admin">Initial value of the PK_Admin property.</param>
        /// <param name="admin_Bnummer">Initial value of the Admin_Bnummer property.</param>
        public static Admin CreateAdmin(global::System.Int32 pK_Admin, global::System.String admin_Bnummer)
        {
            // This returns a detached Admin with both required values set. A null admin_Bnummer
            // throws in the setter.
            Admin admin = new Admin();
            admin.PK_Admin = pK_Admin;
            admin.Admin_Bnummer = admin_Bnummer;
            return admin;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Admin
        {
            get
            {
                return _PK_Admin;
            }
            set
            {
                // Reassigning the same key is a no-op. Changing the key of a tracked Admin throws
                // in ReportPropertyChanging.
                if (_PK_Admin != value)
                {
                    ReportPropertyChanging("PK_Admin");
                    _PK_Admin = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Admin");
                }
            }
        }
        private global::System.Int32 _PK_Admin;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Admin_Bnummer
        {
            get
            {
                return _Admin_Bnummer;
            }
            set
            {
                // There is no equality guard here, so every assignment marks Admin_Bnummer as
                // changed, even when the value is unchanged.
                ReportPropertyChanging("Admin_Bnummer");
                // Null is rejected with a ConstraintException, matching IsNullable=false.
                _Admin_Bnummer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Admin_Bnummer");
            }
        }
        private global::System.String _Admin_Bnummer;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AdminZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen
        {
            get
            {
                // Because lazy loading is on in this context, the first read of this collection on
                // a tracked Admin issues a query. Reading it after the context is disposed throws
                // instead.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.AdminZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set
            {
                // Null is ignored. A non-null value only initializes the collection for a detached
                // or deserializing entity. Use Add and Remove to change membership.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.AdminZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }

        #endregion

    }

    #endregion
}
