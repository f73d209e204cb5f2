/*
 * Maps the ZebraRollen entity onto an Entity Framework EntityObject keyed by PK_ZebraRolle, with a
 * required Name, an optional Beschreibung and a collection of related Kennungen. Setters report
 * each change to the tracker around StructuralObject.SetValidValue, whose nullability flag follows
 * the IsNullable value on each property's attribute. The Kennungen collection comes from the
 * RelationshipManager under the association ZebraRollenZuKennungen.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="ZebraRollen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ZebraRollen : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues ZebraRollen-Objekt.
        /// </summary>
        /// <param name="pK_ZebraRolle">Initialisierter Wert der PK_ZebraRolle-Eigenschaft.</param>
        /// <param name="name">Initialisierter Wert der Name-Eigenschaft.</param>
        public static ZebraRollen CreateZebraRollen(global::System.Int32 pK_ZebraRolle, global::System.String name)
        {
            // Beschreibung is not a factory parameter, so it stays null.
            ZebraRollen zebraRollen = new ZebraRollen();
            zebraRollen.PK_ZebraRolle = pK_ZebraRolle;
            zebraRollen.Name = name;
            return zebraRollen;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// PK_ZebraRolle is the only key member. Unchanged values are skipped, so no notification
        /// is raised for them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_ZebraRolle
        {
            get
            {
                return _PK_ZebraRolle;
            }
            set
            {
                if (_PK_ZebraRolle != value)
                {
                    OnPK_ZebraRolleChanging(value);
                    ReportPropertyChanging("PK_ZebraRolle");
                    _PK_ZebraRolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_ZebraRolle");
                    OnPK_ZebraRolleChanged();
                }
            }
        }
        private global::System.Int32 _PK_ZebraRolle;
        partial void OnPK_ZebraRolleChanging(global::System.Int32 value);
        partial void OnPK_ZebraRolleChanged();
    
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
                // There is no equality check, so every assignment raises both notifications and
                // calls both hooks.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Null is rejected with a ConstraintException; an empty string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                OnBeschreibungChanging(value);
                ReportPropertyChanging("Beschreibung");
                // Beschreibung is nullable, so null is stored as it is.
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();

        #endregion

        #region Navigationseigenschaften
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "ZebraRollenZuKennungen", "Kennungen")]
        public EntityCollection<Kennungen> Kennungen
        {
            get
            {
                // Returns the EntityCollection of Kennungen related through
                // ZebraRollenZuKennungen. Adding or removing entries changes that relationship in
                // the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.ZebraRollenZuKennungen", "Kennungen");
            }
            set
            {
                // Null is ignored and the current collection stays. A non-null collection goes to
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.ZebraRollenZuKennungen", "Kennungen", value);
                }
            }
        }

        #endregion
    }
}
