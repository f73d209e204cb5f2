/*
 * Rechte is a tracked Entity Framework entity keyed by PK_Recht. It has a required Name,
 * Beschreibung and StandardRecht, an optional BTplusId and BTplusName, and eight collection
 * navigation properties. CreateRechte sets the four non-nullable members through their setters, so
 * a null name or description throws there. Scalar setters wrap the field write in change reports,
 * and the collections come from the RelationshipManager by relationship and role name. Three
 * collections use FK_-prefixed relationships to types named ...ZuRechte. The Depots and Kennungen
 * collections are the far ends of the Rechte collections on Depots and on Kennungen.
 */
namespace SYRIVO.Net.DB
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Rechte")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Rechte : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Rechte object.
        /// </summary>
        /// <param name="pK_Recht">Initial value of the PK_Recht property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        /// <param name="standardRecht">Initial value of the StandardRecht property.</param>
        public static Rechte CreateRechte(global::System.Int32 pK_Recht, global::System.String name, global::System.String beschreibung, global::System.Boolean standardRecht)
        {
            // Example: CreateRechte(12, "n", "b", false) gives PK_Recht 12, StandardRecht false,
            // and null for both BTplusId and BTplusName. StandardRecht is still reported as
            // changed even though false equals its default, because only the key setter compares
            // values.
            Rechte rechte = new Rechte();
            rechte.PK_Recht = pK_Recht;
            rechte.Name = name;
            rechte.Beschreibung = beschreibung;
            rechte.StandardRecht = standardRecht;
            return rechte;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Recht
        {
            get
            {
                return this._PK_Recht;
            }
            set
            {
                // Only the key compares before reporting. A factory call with pK_Recht 0 therefore
                // leaves the key silent, since it already holds 0.
                if (this._PK_Recht != value)
                {
                    // The change report comes before the write so the tracker records the old key,
                    // and the changed report comes after it. This order is the same in every
                    // scalar setter.
                    this.ReportPropertyChanging("PK_Recht");
                    this._PK_Recht = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Recht");
                }
            }
        }
        private global::System.Int32 _PK_Recht;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Name is required: passing false makes SetValidValue throw on null, so a Rechte
                // without a name cannot be built in memory. An empty string is still accepted.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return this._Beschreibung;
            }
            set
            {
                this.ReportPropertyChanging("Beschreibung");
                // Beschreibung is required here as well. This matches Kennungen but differs from
                // the nullable Beschreibung on Depots.
                this._Beschreibung = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean StandardRecht
        {
            get
            {
                return this._StandardRecht;
            }
            set
            {
                this.ReportPropertyChanging("StandardRecht");
                // A bool needs no null check, so SetValidValue returns it unchanged. The reports
                // fire on every write, even when the value stays the same.
                this._StandardRecht = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StandardRecht");
            }
        }
        private global::System.Boolean _StandardRecht;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> BTplusId
        {
            get
            {
                return this._BTplusId;
            }
            set
            {
                this.ReportPropertyChanging("BTplusId");
                // Nullable<int> goes through the nullable overload, so null is kept as null rather
                // than being turned into 0.
                this._BTplusId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BTplusId");
            }
        }
        private Nullable<global::System.Int32> _BTplusId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String BTplusName
        {
            get
            {
                return this._BTplusName;
            }
            set
            {
                this.ReportPropertyChanging("BTplusName");
                // Passing true permits null, which matches IsNullable = true on BTplusName.
                this._BTplusName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BTplusName");
            }
        }
        private global::System.String _BTplusName;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte")]
        public EntityCollection<AgenturnummernZuRechte> AgenturnummernZuRechte
        {
            get
            {
                // Each item is an AgenturnummernZuRechte entity linked to this Rechte through
                // FK_AgenturnummernZuRechte_Rechte.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgenturnummernZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte");
            }
            set
            {
                // A null assignment leaves the current collection in place, and only a non-null
                // collection is attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgenturnummernZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte")]
        public EntityCollection<RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                // This collection is reached through FK_RechtegruppenZuRechte_Rechte, with
                // RechtegruppenZuRechte as the role name of the far end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechtegruppenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechtegruppenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuRechte_Rechte", "RollenZuRechte")]
        public EntityCollection<RollenZuRechte> RollenZuRechte
        {
            get
            {
                // This is the same pattern for RollenZuRechte, using its own FK_-prefixed
                // relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "RollenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "RollenZuRechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "KennungenZuRechte", "Kennungen")]
        public EntityCollection<Kennungen> Kennungen
        {
            get
            {
                // This is the opposite end of Kennungen.Rechte, so both properties describe the
                // same KennungenZuRechte link. Since both ends are collections, it is
                // many-to-many.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRechte", "Kennungen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRechte", "Kennungen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen
        {
            get
            {
                // The relationship name here puts Rechte first (RechteZuBerechtigungsstufen), and
                // the lookup needs that exact string together with the role name
                // Berechtigungsstufen.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.RechteZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.RechteZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuDepots", "Depots")]
        public EntityCollection<Depots> Depots
        {
            get
            {
                // This is the opposite end of Depots.Rechte in RechteZuDepots. Both ends are
                // collections, so a Rechte can cover many Depots and the reverse.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Depots>("SYRIVO.NET.DBModel_Bnv.RechteZuDepots", "Depots");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Depots>("SYRIVO.NET.DBModel_Bnv.RechteZuDepots", "Depots", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuTarife", "Tarife")]
        public EntityCollection<Tarife> Tarife
        {
            get
            {
                // Tarife is reached through RechteZuTarife, using the same lookup and
                // null-skipping setter as the other collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Tarife>("SYRIVO.NET.DBModel_Bnv.RechteZuTarife", "Tarife");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Tarife>("SYRIVO.NET.DBModel_Bnv.RechteZuTarife", "Tarife", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuWergibtFrei", "WergibtFrei")]
        public EntityCollection<WergibtFrei> WergibtFrei
        {
            get
            {
                // This WergibtFrei collection uses RechteZuWergibtFrei. That is a different
                // relationship from the FK_KennungenZuFreigaben_WergibtFrei reference on
                // KennungenZuFreigaben.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.RechteZuWergibtFrei", "WergibtFrei");
            }
            set
            {
                // As in every collection setter of these entities, a null value is ignored and the
                // existing collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.RechteZuWergibtFrei", "WergibtFrei", value);
                }
            }
        }

        #endregion
    
    }
}
