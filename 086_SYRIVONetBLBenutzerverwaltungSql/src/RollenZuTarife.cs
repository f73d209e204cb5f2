/*
 * Defines an Entity Framework entity whose composite identity is a role key plus a tariff key,
 * plus one nullable string column named dummy. Each scalar setter passes the value through
 * ReportPropertyChanging, SetValidValue and ReportPropertyChanged so the context tracks it, and
 * the key setters do nothing when the value is unchanged. Two navigation pairs,
 * Rollen/RollenReference and Tarife/TarifeReference, read and write their relationships through
 * the RelationshipManager. Tarife exposes the matching RollenZuTarife collection on its side.
 * CreateRollenZuTarife fills in only the two keys.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="RollenZuTarife")]
    public class RollenZuTarife : EntityObject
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
                // A same-value assignment skips the change notifications, which Entity Framework
                // would reject for a key member of an attached entity.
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
        public int FK_Tarif
        {
            get
            {
                return _FK_Tarif;
            }
            set
            {
                if (_FK_Tarif != value)
                {
                    ReportPropertyChanging("FK_Tarif");
                    _FK_Tarif = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Tarif");
                }
            }
        }
        private int _FK_Tarif;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string dummy
        {
            get
            {
                return _dummy;
            }
            set
            {
                ReportPropertyChanging("dummy");
                // The true argument lets null pass through SetValidValue. With false, as for
                // Tarife.Name, a null would throw a ConstraintException instead.
                _dummy = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("dummy");
            }
        }
        private string _dummy;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Rollen", "Rollen")]
        public Rollen Rollen
        {
            get
            {
                // Reads the Value of the same EntityReference that RollenReference returns, so the
                // two properties always show the same related role, or null when none is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "Rollen").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "Rollen").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rollen> RollenReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "Rollen");
            }
            set
            {
                // A null argument is ignored rather than clearing the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rollen>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "Rollen", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Tarife", "Tarife")]
        public Tarife Tarife
        {
            get
            {
                // Both ends use the relationship name FK_RollenZuTarife_Tarife, so the
                // RelationshipManager keeps this reference in step with that tariff's
                // RollenZuTarife collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "Tarife").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "Tarife").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Tarife> TarifeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "Tarife");
            }
            set
            {
                // As with RollenReference, a null EntityReference is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "Tarife", value);
                }
            }
        }
    
        /// <summary>
        /// dummy is not a parameter and stays null, which the model allows. Both related objects
        /// also stay unset.
        /// </summary>
        public static RollenZuTarife CreateRollenZuTarife(int fK_Rolle, int fK_Tarif)
        {
            RollenZuTarife rollenZuTarife = new RollenZuTarife();
            rollenZuTarife.FK_Rolle = fK_Rolle;
            rollenZuTarife.FK_Tarif = fK_Tarif;
            return rollenZuTarife;
        }
    }
}
