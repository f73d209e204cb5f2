/*
 * Defines an Entity Framework link entity whose composite key is a ZebraRollen key plus a Kennung
 * key, with no other columns. Both key setters report a change only when the value differs.
 * ZebraRollen and ZebraRollenReference read and write one relationship through the
 * RelationshipManager. Only the role side can be navigated here; FK_Kennung is a plain integer.
 * CreateZebraRollenZuKennungen builds a detached instance from the two keys.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="ZebraRollenZuKennungen")]
    public class ZebraRollenZuKennungen : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_ZebraRolle
        {
            get
            {
                return _FK_ZebraRolle;
            }
            set
            {
                // An unchanged key skips ReportPropertyChanging, which Entity Framework rejects
                // for key members of attached entities.
                if (_FK_ZebraRolle != value)
                {
                    ReportPropertyChanging("FK_ZebraRolle");
                    _FK_ZebraRolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_ZebraRolle");
                }
            }
        }
        private int _FK_ZebraRolle;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Kennung
        {
            get
            {
                return _FK_Kennung;
            }
            set
            {
                if (_FK_Kennung != value)
                {
                    ReportPropertyChanging("FK_Kennung");
                    _FK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Kennung");
                }
            }
        }
        private int _FK_Kennung;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen")]
        public ZebraRollen ZebraRollen
        {
            get
            {
                // Returns null when no role is attached to this end. This value and
                // ZebraRollenReference come from the same EntityReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ZebraRollen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen").Value;
            }
            // Assigning a role here also updates that role's ZebraRollenZuKennungen collection,
            // since both ends share the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ZebraRollen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ZebraRollen> ZebraRollenReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ZebraRollen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen");
            }
            set
            {
                // A null reference is ignored and the existing one stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ZebraRollen>("BenutzerverwaltungSqlCE.FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen", value);
                }
            }
        }
    
        /// <summary>
        /// Sets only the keys; the role navigation stays empty until it is set or loaded.
        /// </summary>
        public static ZebraRollenZuKennungen CreateZebraRollenZuKennungen(int fK_ZebraRolle, int fK_Kennung)
        {
            ZebraRollenZuKennungen zebraRollenZuKennungen = new ZebraRollenZuKennungen();
            zebraRollenZuKennungen.FK_ZebraRolle = fK_ZebraRolle;
            zebraRollenZuKennungen.FK_Kennung = fK_Kennung;
            return zebraRollenZuKennungen;
        }
    }
}
