/*
 * Maps the Tarife entity onto an Entity Framework EntityObject keyed by PK_Tarif, with required
 * Name and Beschreibung strings and two collection navigations, Rechte and Rollen. Scalar setters
 * report changes around StructuralObject.SetValidValue, which rejects null for both strings. The
 * collections come from the RelationshipManager under the association names RechteZuTarife and
 * RollenZuTarife. Here Beschreibung and Name are not key members, so unlike the key setter theirs
 * have no equality check.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Tarife")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Tarife : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues Tarife-Objekt.
        /// </summary>
        /// <param name="pK_Tarif">Initialisierter Wert der PK_Tarif-Eigenschaft.</param>
        /// <param name="beschreibung">Initialisierter Wert der Beschreibung-Eigenschaft.</param>
        /// <param name="name">Initialisierter Wert der Name-Eigenschaft.</param>
        public static Tarife CreateTarife(global::System.Int32 pK_Tarif, global::System.String beschreibung, global::System.String name)
        {
            // Both strings are required, so a null beschreibung or name throws here, before the
            // object is returned.
            Tarife tarife = new Tarife();
            tarife.PK_Tarif = pK_Tarif;
            tarife.Beschreibung = beschreibung;
            tarife.Name = name;
            return tarife;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// PK_Tarif is the only key member. The equality check keeps an unchanged key from
        /// producing notifications on a tracked entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Tarif
        {
            get
            {
                return _PK_Tarif;
            }
            set
            {
                if (_PK_Tarif != value)
                {
                    OnPK_TarifChanging(value);
                    ReportPropertyChanging("PK_Tarif");
                    _PK_Tarif = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Tarif");
                    OnPK_TarifChanged();
                }
            }
        }
        private global::System.Int32 _PK_Tarif;
        partial void OnPK_TarifChanging(global::System.Int32 value);
        partial void OnPK_TarifChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                // Every assignment runs the hooks and notifications, even with the current value.
                OnBeschreibungChanging(value);
                ReportPropertyChanging("Beschreibung");
                // SetValidValue is called with false here because the column is marked
                // IsNullable=false, so null is rejected immediately on assignment.
                _Beschreibung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Same non-null rule as Beschreibung: an empty string passes, only null is
                // rejected.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        #endregion

        #region Navigationseigenschaften
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuTarife", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            // Returns the live EntityCollection of this tariff's rights. Adding to it or removing
            // from it changes the relationship in the context.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuTarife", "Rechte");
            }
            set
            {
                // A null collection is ignored. Otherwise InitializeRelatedCollection binds the
                // given collection, which is meant for one created outside the context, such as by
                // deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuTarife", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RollenZuTarife", "Rollen")]
        public EntityCollection<Rollen> Rollen
        {
            get
            {
                // Uses the association RollenZuTarife and the role name Rollen; both strings must
                // match the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.RollenZuTarife", "Rollen");
            }
            set
            {
                // Same null rule as the Rechte setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.RollenZuTarife", "Rollen", value);
                }
            }
        }

        #endregion
    }
}
