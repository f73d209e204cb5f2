/*
 * Defines an Entity Framework entity with an integer key and three required strings, Bnummer,
 * Benutzername and Email. It relates to two collections, KennungenZuFreigaben link objects and
 * Rechte. The string setters pass false to SetValidValue, so each rejects null with a
 * ConstraintException. Every scalar setter reports the change to the context tracker around the
 * assignment. Both collections come from the RelationshipManager under their relationship names,
 * and CreateWergibtFrei fills all four scalars in one call.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="WergibtFrei")]
    public class WergibtFrei : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_WergibtFrei
        {
            get
            {
                return _PK_WergibtFrei;
            }
            set
            {
                // The key guard makes same-value assignments skip the notifications that Entity
                // Framework forbids for keys of attached entities.
                if (_PK_WergibtFrei != value)
                {
                    ReportPropertyChanging("PK_WergibtFrei");
                    _PK_WergibtFrei = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_WergibtFrei");
                }
            }
        }
        private int _PK_WergibtFrei;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Bnummer
        {
            get
            {
                return _Bnummer;
            }
            set
            {
                ReportPropertyChanging("Bnummer");
                // Null throws here. Any other value is stored as given, with no length or format
                // check.
                _Bnummer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bnummer");
            }
        }
        private string _Bnummer;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Benutzername
        {
            get
            {
                return _Benutzername;
            }
            set
            {
                ReportPropertyChanging("Benutzername");
                _Benutzername = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Benutzername");
            }
        }
        private string _Benutzername;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                ReportPropertyChanging("Email");
                // Email follows the same rule: only the null test applies, with no format check.
                _Email = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Email");
            }
        }
        private string _Email;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben")]
        public EntityCollection<KennungenZuFreigaben> KennungenZuFreigaben
        {
            get
            {
                // Adding objects to this collection, or removing them, changes the relationship.
                // The collection stays empty until related objects are loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KennungenZuFreigaben>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KennungenZuFreigaben>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechteZuWergibtFrei", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            get
            {
                // The relationship name RechteZuWergibtFrei has no FK_ prefix, unlike the other
                // relationships here. The string must match the attribute for the lookup to
                // succeed.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("BenutzerverwaltungSqlCE.RechteZuWergibtFrei", "Rechte");
            }
            set
            {
                // Null is ignored, so the collection itself is never replaced by null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("BenutzerverwaltungSqlCE.RechteZuWergibtFrei", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// Each string argument must be non-null, or the matching setter throws before the object
        /// is returned.
        /// </summary>
        public static WergibtFrei CreateWergibtFrei(int pK_WergibtFrei, string bnummer, string benutzername, string email)
        {
            WergibtFrei wergibtFrei = new WergibtFrei();
            wergibtFrei.PK_WergibtFrei = pK_WergibtFrei;
            wergibtFrei.Bnummer = bnummer;
            wergibtFrei.Benutzername = benutzername;
            wergibtFrei.Email = email;
            return wergibtFrei;
        }
    }
}
