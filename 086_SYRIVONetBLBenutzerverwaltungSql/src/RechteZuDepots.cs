/*
 * Maps one row linking a Rechte entry to a depot as an Entity Framework entity object. The pair
 * FK_Recht and FK_Depot together forms the entity key, so one tracked instance stands for each
 * pair. The static factory fills the three required values through the public setters, and each
 * setter wraps its field write in ReportPropertyChanging and ReportPropertyChanged so the change
 * tracker sees it. The Rechte navigation and RechteReference both resolve the same
 * RelationshipManager end from the same association and role strings, so they read and write one
 * shared related object.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RechteZuDepots")]
    [global::System.SerializableAttribute()]
    public class RechteZuDepots : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RechteZuDepots object.
        /// </summary>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="fK_Depot">Initial value of the FK_Depot property.</param>
        /// <param name="rowguid">Initial value of the rowguid property.</param>
        public static RechteZuDepots CreateRechteZuDepots(int fK_Recht, int fK_Depot, global::System.Guid rowguid)
        {
            // The new object starts with every field at its default, and the assignments below go
            // through the setters. For example, with fK_Recht = 0 the FK_Recht guard finds no
            // difference from the default 0, so it skips both change reports and leaves the field
            // at 0.
            RechteZuDepots rechteZuDepots = new RechteZuDepots();
            rechteZuDepots.FK_Recht = fK_Recht;
            rechteZuDepots.FK_Depot = fK_Depot;
            rechteZuDepots.rowguid = rowguid;
            return rechteZuDepots;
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
                // The equality check turns a write of the current key value into a no-op with no
                // change reports. On an entity already tracked by a context, a real key change
                // reaches ReportPropertyChanging, and the framework rejects it there.
                if (this._FK_Recht != value)
                {
                    this.ReportPropertyChanging("FK_Recht");
                    // SetValidValue returns a plain int unchanged, so every scalar write takes the
                    // same path whether or not its type needs checking.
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
        public int FK_Depot
        {
            get
            {
                return this._FK_Depot;
            }
            set
            {
                // This is the other half of the composite key and uses the same guard as FK_Recht,
                // so two instances with equal FK_Recht and FK_Depot values name the same row.
                if (this._FK_Depot != value)
                {
                    this.ReportPropertyChanging("FK_Depot");
                    this._FK_Depot = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Depot");
                }
            }
        }
        private int _FK_Depot;
    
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
                // Unlike the key setters, this one has no equality check. Assigning the Guid it
                // already holds still raises both reports, so a tracked entity can end up marked
                // modified by a write that changes nothing.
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuDepots_Rechte", "Rechte")]
        public Rechte Rechte
        {
            // Reads Value from the end named by association FK_RechteZuDepots_Rechte and role
            // Rechte, which is null when no Rechte object is attached or loaded. The strings must
            // match the model's names exactly, or the lookup fails at run time.
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "Rechte").Value;
            }
            // Writing Value re-points the same end that RechteReference exposes, and assigning
            // null clears the link to the related Rechte.
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "Rechte").Value = value;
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
                // Hands out the EntityReference itself, so callers can load or inspect the
                // relationship instead of only reading the related object.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "Rechte");
            }
            set
            {
                // A null assignment is ignored and leaves the current end in place. A non-null
                // reference is installed through InitializeRelatedReference, which lets a
                // reference restored by DataContract serialization be joined to this entity.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "Rechte", value);
                }
            }
        }

        #endregion
    
    }
}
