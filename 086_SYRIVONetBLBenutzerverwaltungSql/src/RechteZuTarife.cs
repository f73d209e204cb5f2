/*
 * Maps one row linking a Rechte entry to a Tarife entry as an Entity Framework entity object,
 * keyed by FK_Recht and FK_Tarif together. The factory sets both key parts and the rowguid through
 * the setters, so the usual change reports fire for every value that differs from its default. Two
 * navigation pairs expose the related objects: Rechte with RechteReference and Tarife with
 * TarifeReference. Within each pair, both properties look up the same RelationshipManager end by
 * association and role name, so a write through one is visible through the other.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RechteZuTarife")]
    [global::System.SerializableAttribute()]
    public class RechteZuTarife : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RechteZuTarife object.
        /// </summary>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="fK_Tarif">Initial value of the FK_Tarif property.</param>
        /// <param name="rowguid">Initial value of the rowguid property.</param>
        public static RechteZuTarife CreateRechteZuTarife(int fK_Recht, int fK_Tarif, global::System.Guid rowguid)
        {
            // Default construction leaves FK_Recht and FK_Tarif at 0 and rowguid at its default
            // before the setters run. Passing 0 for a key part therefore causes no change report
            // for that part, because its guard sees an equal value.
            RechteZuTarife rechteZuTarife = new RechteZuTarife();
            rechteZuTarife.FK_Recht = fK_Recht;
            rechteZuTarife.FK_Tarif = fK_Tarif;
            rechteZuTarife.rowguid = rowguid;
            return rechteZuTarife;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int FK_Recht
        {
            get
            {
                return this._FK_Recht;
            }
            set
            {
                // A key part only reports a change when the value actually differs. On a tracked
                // entity, the framework refuses the change inside ReportPropertyChanging because
                // the member belongs to the key.
                if (this._FK_Recht != value)
                {
                    this.ReportPropertyChanging("FK_Recht");
                    // For an int, SetValidValue returns the value as given, so nothing is clamped
                    // or converted here.
                    this._FK_Recht = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Recht");
                }
            }
        }
        private int _FK_Recht;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int FK_Tarif
        {
            get
            {
                return this._FK_Tarif;
            }
            set
            {
                // FK_Tarif completes the composite key. Two objects with the same FK_Recht and
                // FK_Tarif describe the same row and cannot both be tracked by one context.
                if (this._FK_Tarif != value)
                {
                    this.ReportPropertyChanging("FK_Tarif");
                    this._FK_Tarif = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Tarif");
                }
            }
        }
        private int _FK_Tarif;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid rowguid
        {
            get
            {
                return this._rowguid;
            }
            set
            {
                // No equality check here, so rewriting the same Guid still raises Changing and
                // Changed. The property is not part of the key, so a tracked entity may change it
                // freely.
                this.ReportPropertyChanging("rowguid");
                this._rowguid = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("rowguid");
            }
        }
        private global::System.Guid _rowguid;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Rechte", "Rechte")]
        public Rechte Rechte
        {
            get
            {
                // The end is found by the full association name FK_RechteZuTarife_Rechte and the
                // role Rechte. Its Value is null while nothing is attached or loaded for that end.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "Rechte").Value;
            }
            // Assigning through Value changes which Rechte this row points at, and null removes
            // the link. RechteReference sees the result at once because it returns the same end.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "Rechte").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Rechte> RechteReference
        {
            get
            {
                // Exposes the reference object so callers can work with the relationship state
                // directly, for example to load the Rechte side explicitly.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "Rechte");
            }
            set
            {
                // Null is silently ignored and keeps the existing end. A non-null reference is
                // installed through InitializeRelatedReference under the same association and role
                // as the getter.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "Rechte", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Tarife", "Tarife")]
        public Tarife Tarife
        {
            get
            {
                // Reads the Tarife side through association FK_RechteZuTarife_Tarife and role
                // Tarife, and yields null when that end holds nothing.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "Tarife").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "Tarife").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Tarife> TarifeReference
        {
            get
            {
                // Returns the EntityReference for the Tarife side, which shares its end with the
                // Tarife property above.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "Tarife");
            }
            set
            {
                // As with RechteReference, a null value changes nothing, and only a non-null
                // reference is initialized into the relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "Tarife", value);
                }
            }
        }

        #endregion
    
    }
}
