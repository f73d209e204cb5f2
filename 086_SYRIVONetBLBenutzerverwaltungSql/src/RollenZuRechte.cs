/*
 * Defines an Entity Framework entity that pairs a role key with a right key and stores a
 * RechtVorhanden flag and a row GUID for that pair. Each scalar setter wraps its assignment in
 * ReportPropertyChanging, SetValidValue and ReportPropertyChanged so the object context's change
 * tracker records it. The two key setters do nothing when the value is unchanged. Rechte and
 * RechteReference both resolve one relationship through the RelationshipManager.
 * CreateRollenZuRechte builds a detached instance with every non-nullable scalar filled in.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RollenZuRechte")]
    public class RollenZuRechte : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Rolle
        {
            get
            {
                return _FK_Rolle;
            }
            set
            {
                // Entity Framework refuses changes to the key values of an attached entity, so
                // this equality guard stops a same-value assignment from ever reaching
                // ReportPropertyChanging.
                if (_FK_Rolle != value)
                {
                    ReportPropertyChanging("FK_Rolle");
                    _FK_Rolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Rolle");
                }
            }
        }
        private int _FK_Rolle;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Recht
        {
            get
            {
                return _FK_Recht;
            }
            set
            {
                if (_FK_Recht != value)
                {
                    ReportPropertyChanging("FK_Recht");
                    _FK_Recht = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Recht");
                }
            }
        }
        private int _FK_Recht;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool RechtVorhanden
        {
            get
            {
                return _RechtVorhanden;
            }
            set
            {
                // Unlike the key setters, there is no equality check here, so every assignment
                // reports a change, including one that leaves the value as it was.
                ReportPropertyChanging("RechtVorhanden");
                _RechtVorhanden = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RechtVorhanden");
            }
        }
        private bool _RechtVorhanden;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid rowguid
        {
            get
            {
                return _rowguid;
            }
            set
            {
                ReportPropertyChanging("rowguid");
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
            }
        }
        private global::System.Guid _rowguid;
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuRechte_Rechte", "Rechte")]
        public Rechte Rechte
        {
            get
            {
                // Value is null when nothing is attached to this end of the relationship, for
                // example before it is loaded. The string must equal the namespace and
                // relationship name in the attribute, or the RelationshipManager cannot find the
                // relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rechte> RechteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "Rechte");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the relationship;
                // assigning null to Rechte clears it through the reference's Value.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// Sets all four non-nullable scalars on a new, detached object, so the key guards and
        /// change notifications have nothing tracked to conflict with. The Rechte navigation stays
        /// unset.
        /// </summary>
        public static RollenZuRechte CreateRollenZuRechte(int fK_Rolle, int fK_Recht, bool rechtVorhanden, global::System.Guid rowguid)
        {
            RollenZuRechte rollenZuRechte = new RollenZuRechte();
            rollenZuRechte.FK_Rolle = fK_Rolle;
            rollenZuRechte.FK_Recht = fK_Recht;
            rollenZuRechte.RechtVorhanden = rechtVorhanden;
            rollenZuRechte.rowguid = rowguid;
            return rollenZuRechte;
        }
    }
}
