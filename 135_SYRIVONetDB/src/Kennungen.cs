/*
 * Kennungen is a tracked Entity Framework entity with an integer key, two required strings, an
 * optional Status and six collection navigation properties. CreateKennungen fills the key and both
 * required strings through their setters, so a null kennung or beschreibung throws before the
 * object is returned. Each scalar setter reports the change around its field write. Each
 * collection is looked up in the entity's RelationshipManager by relationship and role name. The
 * Rechte collection is one end of KennungenZuRechte, whose other end is the Kennungen collection
 * on Rechte. The KennungenZuFreigaben collection is the many side of the relationship behind the
 * single Kennungen reference on KennungenZuFreigaben.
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
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Kennungen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Kennungen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Kennungen object.
        /// </summary>
        /// <param name="pK_Kennung">Initial value of the PK_Kennung property.</param>
        /// <param name="kennung">Initial value of the Kennung property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        public static Kennungen CreateKennungen(global::System.Int32 pK_Kennung, global::System.String kennung, global::System.String beschreibung)
        {
            // Each assignment runs through a setter on a fresh, detached object, and Status is
            // left null. Example: CreateKennungen(7, "A", "B") gives PK_Kennung 7, Kennung "A",
            // Beschreibung "B" and Status null. Passing null for either string makes SetValidValue
            // throw, so no half-filled object is returned.
            Kennungen kennungen = new Kennungen();
            kennungen.PK_Kennung = pK_Kennung;
            kennungen.Kennung = kennung;
            kennungen.Beschreibung = beschreibung;
            return kennungen;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Kennung
        {
            get
            {
                return this._PK_Kennung;
            }
            set
            {
                // This is the key guard: writing the value already held skips both reports. For
                // example, the factory called with 0 leaves the key exactly as the default and
                // raises nothing for it.
                if (this._PK_Kennung != value)
                {
                    // Reporting before the write lets the tracker capture the original key value
                    // while it can still be read.
                    this.ReportPropertyChanging("PK_Kennung");
                    this._PK_Kennung = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Kennung");
                }
            }
        }
        private global::System.Int32 _PK_Kennung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String Kennung
        {
            get
            {
                return this._Kennung;
            }
            set
            {
                this.ReportPropertyChanging("Kennung");
                // Passing false makes SetValidValue reject null with an exception, which enforces
                // IsNullable = false in memory before any save. An empty string is not null, so it
                // still passes.
                this._Kennung = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Kennung");
            }
        }
        private global::System.String _Kennung;
    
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
                // This uses the same required-string check as Kennung, so this Beschreibung can
                // never be set to null, unlike the nullable Beschreibung on Depots.
                this._Beschreibung = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this.ReportPropertyChanging("Status");
                // Passing true lets Status hold null. No check is made on the content of a
                // non-null value.
                this._Status = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Status");
            }
        }
        private global::System.String _Status;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuKennungen", "Agenturnummern")]
        public EntityCollection<Agenturnummern> Agenturnummern
        {
            get
            {
                // The lookup uses the relationship name plus the role of the far end. The strings
                // are only resolved when the code runs, so they must match the model names
                // exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuKennungen", "Agenturnummern");
            }
            set
            {
                // Null assignments are dropped, and only a real collection is attached through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuKennungen", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "BenutzerZuKennungen", "Benutzer")]
        public EntityCollection<Benutzer> Benutzer
        {
            get
            {
                // Benutzer is reached through BenutzerZuKennungen, a relationship without an FK_
                // prefix or an intermediate entity type in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Benutzer>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Benutzer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Benutzer>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Benutzer", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "KennungenZuRechte", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            get
            {
                // This is the Kennungen end of KennungenZuRechte, and Rechte.Kennungen is the
                // opposite end. Because both sides are collections, the link is many-to-many.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.KennungenZuRechte", "Rechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.KennungenZuRechte", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "KennungenZuRollen", "Rollen")]
        public EntityCollection<Rollen> Rollen
        {
            get
            {
                // Rollen and ZebraRollen use separate relationships, KennungenZuRollen and
                // ZebraRollenZuKennungen. Membership in one collection therefore says nothing
                // about the other.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRollen", "Rollen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRollen", "Rollen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "ZebraRollenZuKennungen", "ZebraRollen")]
        public EntityCollection<ZebraRollen> ZebraRollen
        {
            get
            {
                // Note that the relationship name puts ZebraRollen first, while KennungenZuRollen
                // above puts Kennungen first. Each name has to be copied exactly as written when a
                // lookup like this one is added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ZebraRollen>("SYRIVO.NET.DBModel_Bnv.ZebraRollenZuKennungen", "ZebraRollen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ZebraRollen>("SYRIVO.NET.DBModel_Bnv.ZebraRollenZuKennungen", "ZebraRollen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_KennungenZuFreigaben_Kennungen", "KennungenZuFreigaben")]
        public EntityCollection<KennungenZuFreigaben> KennungenZuFreigaben
        {
            get
            {
                // Each item is a KennungenZuFreigaben entity whose Kennungen reference points back
                // to this object, because both properties use FK_KennungenZuFreigaben_Kennungen.
                // The items are keyed by FK_Kennung together with FK_WergibtFrei.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KennungenZuFreigaben>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "KennungenZuFreigaben");
            }
            set
            {
                // A null value leaves the existing collection untouched, which is the same rule as
                // in every other collection setter here.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KennungenZuFreigaben>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "KennungenZuFreigaben", value);
                }
            }
        }

        #endregion
    
    }
}
