/*
 * Defines an Entity Framework entity for a role with an integer key, a required Name and an
 * optional description. It exposes its ZebraRollenZuKennungen link objects as a collection.
 * Setters report every change to the context tracker, and the key setter skips unchanged values.
 * The collection is the other end of the relationship that ZebraRollenZuKennungen.ZebraRollen
 * navigates.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="ZebraRollen")]
    public class ZebraRollen : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_ZebraRolle
        {
            get
            {
                return _PK_ZebraRolle;
            }
            set
            {
                // Skips the notifications for an unchanged key, since Entity Framework rejects key
                // changes on an attached entity.
                if (_PK_ZebraRolle != value)
                {
                    ReportPropertyChanging("PK_ZebraRolle");
                    _PK_ZebraRolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_ZebraRolle");
                }
            }
        }
        private int _PK_ZebraRolle;
    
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
                // With false, null is rejected with a ConstraintException. Beschreibung below
                // passes true and accepts null.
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
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollenZuKennungen")]
        public EntityCollection<ZebraRollenZuKennungen> ZebraRollenZuKennungen
        {
            get
            {
                // This collection shares its relationship name with
                // ZebraRollenZuKennungen.ZebraRollen, so the RelationshipManager keeps the two in
                // step. It stays empty until the links are loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ZebraRollenZuKennungen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollenZuKennungen");
            }
            set
            {
                // A null value leaves the current collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ZebraRollenZuKennungen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollenZuKennungen", value);
                }
            }
        }
    
        /// <summary>
        /// name must be non-null. Beschreibung starts as null.
        /// </summary>
        public static ZebraRollen CreateZebraRollen(int pK_ZebraRolle, string name)
        {
            ZebraRollen zebraRollen = new ZebraRollen();
            zebraRollen.PK_ZebraRolle = pK_ZebraRolle;
            zebraRollen.Name = name;
            return zebraRollen;
        }
    }
}
