/*
 * KennungenZuFreigaben links a Kennungen to a WergibtFrei. It is identified by the pair FK_Kennung
 * and FK_WergibtFrei, both marked as entity key properties, and its only other data is the
 * optional string Antwort. The factory sets both key parts through their guarded setters. Each
 * side of the link appears twice: once as the related entity, read from an EntityReference's
 * Value, and once as that EntityReference object itself, which carries the reference-level
 * operations such as Load. The Kennungen end belongs to the same relationship as the
 * KennungenZuFreigaben collection on Kennungen.
 */
namespace SYRIVO.Net.DB
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="KennungenZuFreigaben")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class KennungenZuFreigaben : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new KennungenZuFreigaben object.
        /// </summary>
        /// <param name="fK_Kennung">Initial value of the FK_Kennung property.</param>
        /// <param name="fK_WergibtFrei">Initial value of the FK_WergibtFrei property.</param>
        public static KennungenZuFreigaben CreateKennungenZuFreigaben(global::System.Int32 fK_Kennung, global::System.Int32 fK_WergibtFrei)
        {
            // Example: CreateKennungenZuFreigaben(3, 9) yields the key (3, 9) and a null Antwort.
            // By contrast, CreateKennungenZuFreigaben(0, 0) raises no change reports at all,
            // because both key guards see the default 0 already in place.
            KennungenZuFreigaben kennungenZuFreigaben = new KennungenZuFreigaben();
            kennungenZuFreigaben.FK_Kennung = fK_Kennung;
            kennungenZuFreigaben.FK_WergibtFrei = fK_WergibtFrei;
            return kennungenZuFreigaben;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Kennung
        {
            get
            {
                return this._FK_Kennung;
            }
            set
            {
                // This is one half of a two-part key, so changing it changes the entity's identity
                // together with FK_WergibtFrei. The guard keeps a no-op write from being reported.
                if (this._FK_Kennung != value)
                {
                    this.ReportPropertyChanging("FK_Kennung");
                    this._FK_Kennung = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Kennung");
                }
            }
        }
        private global::System.Int32 _FK_Kennung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_WergibtFrei
        {
            get
            {
                return this._FK_WergibtFrei;
            }
            set
            {
                // This has the same guard as FK_Kennung. The pair (FK_Kennung, FK_WergibtFrei)
                // forms the key, so each pair can identify only one KennungenZuFreigaben.
                if (this._FK_WergibtFrei != value)
                {
                    this.ReportPropertyChanging("FK_WergibtFrei");
                    this._FK_WergibtFrei = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_WergibtFrei");
                }
            }
        }
        private global::System.Int32 _FK_WergibtFrei;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Antwort
        {
            get
            {
                return this._Antwort;
            }
            set
            {
                this.ReportPropertyChanging("Antwort");
                // Antwort accepts null. Because it is not part of the key, changing it alters the
                // entity's data but not its identity.
                this._Antwort = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Antwort");
            }
        }
        private global::System.String _Antwort;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_KennungenZuFreigaben_Kennungen", "Kennungen")]
        public Kennungen Kennungen
        {
            get
            {
                // This returns the reference's Value, which is null when no related Kennungen is
                // present in the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "Kennungen").Value;
            }
            // Unlike the collection setters, this assigns through Value with no null check, so
            // assigning null clears the related Kennungen instead of being ignored.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "Kennungen").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Kennungen> KennungenReference
        {
            get
            {
                // This hands out the EntityReference itself. BrowsableAttribute(false) hides it
                // from designer property grids, while DataMember keeps it in DataContract
                // serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "Kennungen");
            }
            set
            {
                // Null is skipped, and a non-null reference is attached with
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_Kennungen", "Kennungen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei")]
        public WergibtFrei WergibtFrei
        {
            get
            {
                // This reads the WergibtFrei end of FK_KennungenZuFreigaben_WergibtFrei. That
                // relationship is different from RechteZuWergibtFrei, which Rechte uses for its
                // WergibtFrei collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei").Value;
            }
            // Like the Kennungen setter, this writes Value directly, so assigning null removes the
            // link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WergibtFrei> WergibtFreiReference
        {
            get
            {
                // This is the same reference object from which the WergibtFrei property reads its
                // Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei");
            }
            set
            {
                // A null assignment is ignored here, unlike the WergibtFrei setter, which accepts
                // null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WergibtFrei>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei", value);
                }
            }
        }

        #endregion
    }
}
