/*
 * Maps one row linking a Rechtegruppen entry to a Rechte entry as an Entity Framework entity
 * object. FK_Rechtegruppe and FK_Recht together form the key, and the non-key flag RechtVorhanden
 * is the only other scalar. Unlike the other link types in this model, it carries no rowguid, so
 * the factory takes the two key parts and the flag. Key setters raise change reports only on a
 * real change, while the flag reports on every write. Two navigation pairs reach the Rechte and
 * Rechtegruppen objects through named RelationshipManager ends.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RechtegruppenZuRechte")]
    [global::System.SerializableAttribute()]
    public class RechtegruppenZuRechte : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RechtegruppenZuRechte object.
        /// </summary>
        /// <param name="fK_Rechtegruppe">Initial value of the FK_Rechtegruppe property.</param>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="rechtVorhanden">Initial value of the RechtVorhanden property.</param>
        public static RechtegruppenZuRechte CreateRechtegruppenZuRechte(int fK_Rechtegruppe, int fK_Recht, bool rechtVorhanden)
        {
            // The factory assigns through the setters, so a key argument equal to the default 0
            // raises no report. RechtVorhanden raises its reports even when false is passed,
            // because its setter has no check.
            RechtegruppenZuRechte rechtegruppenZuRechte = new RechtegruppenZuRechte();
            rechtegruppenZuRechte.FK_Rechtegruppe = fK_Rechtegruppe;
            rechtegruppenZuRechte.FK_Recht = fK_Recht;
            rechtegruppenZuRechte.RechtVorhanden = rechtVorhanden;
            return rechtegruppenZuRechte;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int FK_Rechtegruppe
        {
            get
            {
                return this._FK_Rechtegruppe;
            }
            set
            {
                // The comparison keeps a same-value write silent. On an attached entity, a
                // differing write to this key part is refused by the framework when
                // ReportPropertyChanging runs.
                if (this._FK_Rechtegruppe != value)
                {
                    this.ReportPropertyChanging("FK_Rechtegruppe");
                    this._FK_Rechtegruppe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Rechtegruppe");
                }
            }
        }
        private int _FK_Rechtegruppe;
    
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
                // FK_Recht is the second key part. Together with FK_Rechtegruppe it makes each
                // group and Rechte pair unique among the tracked instances of this type.
                if (this._FK_Recht != value)
                {
                    this.ReportPropertyChanging("FK_Recht");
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool RechtVorhanden
        {
            get
            {
                return this._RechtVorhanden;
            }
            set
            {
                // The flag setter has no equality check, so writing the same bool again still
                // marks the property as changing and changed. On a tracked entity this can flag a
                // modification without a new value.
                this.ReportPropertyChanging("RechtVorhanden");
                this._RechtVorhanden = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RechtVorhanden");
            }
        }
        private bool _RechtVorhanden;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechte", "Rechte")]
        public Rechte Rechte
        {
            get
            {
                // Looks up the Rechte end by association FK_RechtegruppenZuRechte_Rechte and role
                // Rechte and returns its Value, or null when nothing is attached or loaded.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "Rechte").Value = value;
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
                // Returns the same Rechte end as an EntityReference, so state set through the
                // Rechte property shows up here and the reverse.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "Rechte");
            }
            set
            {
                // A null reference is dropped without effect. A non-null one is installed as this
                // end, which lets a reference restored by DataContract serialization attach to
                // this entity.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "Rechte", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen")]
        public Rechtegruppen Rechtegruppen
        {
            get
            {
                // Reads the Rechtegruppen side through association
                // FK_RechtegruppenZuRechte_Rechtegruppen and role Rechtegruppen. These strings
                // must match the model exactly, or the lookup fails at run time.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechtegruppen>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechtegruppen>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Rechtegruppen> RechtegruppenReference
        {
            get
            {
                // Gives the EntityReference behind the Rechtegruppen property, so callers can load
                // or inspect that side directly.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechtegruppen>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen");
            }
            set
            {
                // Same null rule as RechteReference: null keeps the current end, and a non-null
                // value replaces the initialization through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechtegruppen>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen", value);
                }
            }
        }

        #endregion
    
    }
}
