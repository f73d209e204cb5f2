/*
 * Defines an Entity Framework entity for a tariff with a key, a required Name, an optional
 * description and a row GUID. It also exposes two collections of link entities that point at it.
 * The scalar setters report every change to the context tracker, and the key setter ignores
 * same-value assignments. RechteZuTarife and RollenZuTarife are live EntityCollections from the
 * RelationshipManager; the second is the other end of the relationship that RollenZuTarife.Tarife
 * navigates.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Tarife")]
    public class Tarife : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Tarif
        {
            get
            {
                return _PK_Tarif;
            }
            set
            {
                // The guard prevents a notification for an unchanged key, which would be rejected
                // on a tracked entity.
                if (_PK_Tarif != value)
                {
                    ReportPropertyChanging("PK_Tarif");
                    _PK_Tarif = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Tarif");
                }
            }
        }
        private int _PK_Tarif;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // With false, SetValidValue throws a ConstraintException for null, so Name can be
                // set only to a non-null string.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                ReportPropertyChanging("Beschreibung");
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
            }
        }
        private string _Beschreibung;
    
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
                // The GUID is stored exactly as given; the setter does not generate a value.
                ReportPropertyChanging("rowguid");
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
            }
        }
        private global::System.Guid _rowguid;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Tarife", "RechteZuTarife")]
        public EntityCollection<RechteZuTarife> RechteZuTarife
        {
            get
            {
                // Adding RechteZuTarife items to this collection, or removing them, changes the
                // relationship itself. The collection stays empty until related objects are loaded
                // or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechteZuTarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "RechteZuTarife");
            }
            set
            {
                // A null collection is ignored, so the property cannot be set to null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechteZuTarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Tarife", "RechteZuTarife", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Tarife", "RollenZuTarife")]
        public EntityCollection<RollenZuTarife> RollenZuTarife
        {
            get
            {
                // This collection shares its relationship name with RollenZuTarife.Tarife, so the
                // RelationshipManager keeps it in step with those references.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuTarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "RollenZuTarife");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuTarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Tarife", "RollenZuTarife", value);
                }
            }
        }
    
        /// <summary>
        /// name must be non-null or the Name setter throws. Beschreibung stays null.
        /// </summary>
        public static Tarife CreateTarife(int pK_Tarif, string name, global::System.Guid rowguid)
        {
            Tarife tarife = new Tarife();
            tarife.PK_Tarif = pK_Tarif;
            tarife.Name = name;
            tarife.rowguid = rowguid;
            return tarife;
        }
    }
}
