/*
 * Depots is an Entity Framework ObjectContext entity keyed by PK_Depot, with a required
 * Depotnummer, two optional strings and three collection navigation properties. CreateDepots fills
 * the two non-nullable scalars through the public setters. Every scalar setter wraps its field
 * write in ReportPropertyChanging and ReportPropertyChanged, so the tracking context records the
 * edit. Every collection is fetched from the entity's RelationshipManager by relationship name and
 * target role name. The Rechte collection and the Depots collection on Rechte are the two ends of
 * the same RechteZuDepots relationship.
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
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Depots")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Depots : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Depots object.
        /// </summary>
        /// <param name="pK_Depot">Initial value of the PK_Depot property.</param>
        /// <param name="depotnummer">Initial value of the Depotnummer property.</param>
        public static Depots CreateDepots(global::System.Int32 pK_Depot, global::System.Int64 depotnummer)
        {
            // Creation goes through the setters rather than the fields, so the change reports fire
            // here too. Example: CreateDepots(0, 42) leaves PK_Depot unreported, because 0 already
            // equals the field's default and the key guard skips the write. Depotnummer becomes 42
            // with both reports. Beschreibung and Depottext stay null.
            Depots depots = new Depots();
            depots.PK_Depot = pK_Depot;
            depots.Depotnummer = depotnummer;
            return depots;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Depot
        {
            get
            {
                return this._PK_Depot;
            }
            set
            {
                // Only the key setter compares first. Assigning the value it already holds returns
                // without any report, so re-setting an unchanged key never flags it as modified.
                if (this._PK_Depot != value)
                {
                    // ReportPropertyChanging has to run before the field write so the tracker can
                    // still see the old value, and ReportPropertyChanged follows the write.
                    // Dropping or swapping either call leaves the tracker out of step with the
                    // field.
                    this.ReportPropertyChanging("PK_Depot");
                    this._PK_Depot = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Depot");
                }
            }
        }
        private global::System.Int32 _PK_Depot;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int64 Depotnummer
        {
            get
            {
                return this._Depotnummer;
            }
            set
            {
                // Unlike the key setter, this one reports on every write. Assigning the same
                // number again still flags Depotnummer as changed.
                this.ReportPropertyChanging("Depotnummer");
                this._Depotnummer = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Depotnummer");
            }
        }
        private global::System.Int64 _Depotnummer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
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
                // Passing true lets SetValidValue accept null, which matches IsNullable = true.
                // Null and empty strings are both stored as given.
                this._Beschreibung = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Depottext
        {
            get
            {
                return this._Depottext;
            }
            set
            {
                this.ReportPropertyChanging("Depottext");
                // This uses the same nullable handling as Beschreibung, so assigning null clears
                // the text without an error.
                this._Depottext = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Depottext");
            }
        }
        private global::System.String _Depottext;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuDepots", "Agenturnummern")]
        public EntityCollection<Agenturnummern> Agenturnummern
        {
            get
            {
                // The relationship name and the role name of the far end pick the collection. Both
                // strings must match the model names exactly, or the lookup fails when it runs.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuDepots", "Agenturnummern");
            }
            set
            {
                // A null assignment is ignored and the current collection stays in place. A
                // non-null collection is attached through InitializeRelatedCollection, which is
                // also where a DataContract deserializer's value lands through this setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuDepots", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuDepots", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            get
            {
                // This reads the Depots end of RechteZuDepots. Rechte.Depots reads the other end,
                // and since both ends are collections, one Depots can hold many Rechte and one
                // Rechte can hold many Depots.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuDepots", "Rechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuDepots", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuDepots_Depot", "RollenZuDepots")]
        public EntityCollection<RollenZuDepots> RollenZuDepots
        {
            get
            {
                // The relationship here has an FK_ prefix and its target, RollenZuDepots, is
                // itself an entity type, so each entry of this link is a separate tracked object
                // rather than a bare pairing.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuDepots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "RollenZuDepots");
            }
            set
            {
                // As with the other collection setters, null is skipped and only a real collection
                // is handed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuDepots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "RollenZuDepots", value);
                }
            }
        }

        #endregion
    
    }
}
