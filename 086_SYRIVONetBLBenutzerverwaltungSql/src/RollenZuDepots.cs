/*
 * Maps one row linking a Rollen entry to a depot as an Entity Framework entity object, with
 * FK_Rolle and FK_Depot together as the key. The factory writes both key parts and the rowguid
 * through the setters, so each value that differs from its default raises the change reports. A
 * single navigation pair, Depots with DepotsReference, reaches the related depot through one
 * shared RelationshipManager end. This class has no navigation back to Rollen.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RollenZuDepots")]
    [global::System.SerializableAttribute()]
    public class RollenZuDepots : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RollenZuDepots object.
        /// </summary>
        /// <param name="fK_Rolle">Initial value of the FK_Rolle property.</param>
        /// <param name="fK_Depot">Initial value of the FK_Depot property.</param>
        /// <param name="rowguid">Initial value of the rowguid property.</param>
        public static RollenZuDepots CreateRollenZuDepots(int fK_Rolle, int fK_Depot, global::System.Guid rowguid)
        {
            // The key fields start at 0, so a factory call such as CreateRollenZuDepots(0, 7, g)
            // reports changes only for FK_Depot and rowguid. FK_Rolle stays 0 with no report.
            RollenZuDepots rollenZuDepots = new RollenZuDepots();
            rollenZuDepots.FK_Rolle = fK_Rolle;
            rollenZuDepots.FK_Depot = fK_Depot;
            rollenZuDepots.rowguid = rowguid;
            return rollenZuDepots;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int FK_Rolle
        {
            get
            {
                return this._FK_Rolle;
            }
            set
            {
                // A same-value write is skipped without reports. On a tracked entity, the
                // framework throws inside ReportPropertyChanging when a key part really changes.
                if (this._FK_Rolle != value)
                {
                    this.ReportPropertyChanging("FK_Rolle");
                    this._FK_Rolle = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Rolle");
                }
            }
        }
        private int _FK_Rolle;
    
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
                // FK_Depot is the second key part, so two instances with equal FK_Rolle and
                // FK_Depot values map to the same row and clash in one context.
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
                // No equality guard here, so assigning the same rowguid still raises both reports
                // and can mark a tracked entity as modified.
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuDepots_Depot", "Depots")]
        public Depots Depots
        {
            get
            {
                // Reads the depot through association FK_RollenZuDepots_Depot and role Depots. The
                // result is null while that end holds nothing.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "Depots").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "Depots").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Depots> DepotsReference
        {
            get
            {
                // Returns the EntityReference for the depot end, which is the same end the Depots
                // property reads and writes.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "Depots");
            }
            set
            {
                // A null reference is ignored and the current end stays in place. A non-null one
                // is installed through InitializeRelatedReference under the same association and
                // role names.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Depots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "Depots", value);
                }
            }
        }

        #endregion
    
    }
}
