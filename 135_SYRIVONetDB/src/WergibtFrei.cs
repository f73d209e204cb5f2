/*
 * Maps the WergibtFrei entity onto an Entity Framework EntityObject keyed by PK_WergibtFrei, with
 * three required strings: Bnummer, Benutzername and Email. Scalar setters pass each value through
 * StructuralObject.SetValidValue with nullability false, so none of the strings may be null, and
 * report the change before and after storing it. Two collection navigations use the
 * RelationshipManager: related Rechte through RechteZuWergibtFrei, and KennungenZuFreigaben
 * through FK_KennungenZuFreigaben_WergibtFrei.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="WergibtFrei")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WergibtFrei : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues WergibtFrei-Objekt.
        /// </summary>
        /// <param name="pK_WergibtFrei">Initialisierter Wert der PK_WergibtFrei-Eigenschaft.</param>
        /// <param name="bnummer">Initialisierter Wert der Bnummer-Eigenschaft.</param>
        /// <param name="benutzername">Initialisierter Wert der Benutzername-Eigenschaft.</param>
        /// <param name="email">Initialisierter Wert der Email-Eigenschaft.</param>
        public static WergibtFrei CreateWergibtFrei(global::System.Int32 pK_WergibtFrei, global::System.String bnummer, global::System.String benutzername, global::System.String email)
        {
            // The factory sets all four required values through their setters, so a null string
            // argument throws before the instance is returned.
            WergibtFrei wergibtFrei = new WergibtFrei();
            wergibtFrei.PK_WergibtFrei = pK_WergibtFrei;
            wergibtFrei.Bnummer = bnummer;
            wergibtFrei.Benutzername = benutzername;
            wergibtFrei.Email = email;
            return wergibtFrei;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// PK_WergibtFrei is a single-column key. The setter skips unchanged values, so no
        /// key-change notification is raised for them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_WergibtFrei
        {
            get
            {
                return _PK_WergibtFrei;
            }
            set
            {
                if (_PK_WergibtFrei != value)
                {
                    OnPK_WergibtFreiChanging(value);
                    ReportPropertyChanging("PK_WergibtFrei");
                    _PK_WergibtFrei = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_WergibtFrei");
                    OnPK_WergibtFreiChanged();
                }
            }
        }
        private global::System.Int32 _PK_WergibtFrei;
        partial void OnPK_WergibtFreiChanging(global::System.Int32 value);
        partial void OnPK_WergibtFreiChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bnummer
        {
            get
            {
                return _Bnummer;
            }
            set
            {
                // There is no equality check, so each assignment reports a change even when the
                // value is the same.
                OnBnummerChanging(value);
                ReportPropertyChanging("Bnummer");
                // false rejects null with a ConstraintException; no format or length check happens
                // here.
                _Bnummer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bnummer");
                OnBnummerChanged();
            }
        }
        private global::System.String _Bnummer;
        partial void OnBnummerChanging(global::System.String value);
        partial void OnBnummerChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Benutzername
        {
            get
            {
                return _Benutzername;
            }
            set
            {
                OnBenutzernameChanging(value);
                ReportPropertyChanging("Benutzername");
                // Same null-only rule as Bnummer.
                _Benutzername = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Benutzername");
                OnBenutzernameChanged();
            }
        }
        private global::System.String _Benutzername;
        partial void OnBenutzernameChanging(global::System.String value);
        partial void OnBenutzernameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return _Email;
            }
            set
            {
                OnEmailChanging(value);
                ReportPropertyChanging("Email");
                // Email gets the same null-only check, and the value is stored as given without
                // address validation.
                _Email = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Email");
                OnEmailChanged();
            }
        }
        private global::System.String _Email;
        partial void OnEmailChanging(global::System.String value);
        partial void OnEmailChanged();

        #endregion

        #region Navigationseigenschaften
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuWergibtFrei", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            get
            {
                // Returns the EntityCollection of related Rechte; changes to it alter the
                // RechteZuWergibtFrei association in the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuWergibtFrei", "Rechte");
            }
            set
            {
                // Null is ignored. A non-null collection goes to InitializeRelatedCollection,
                // which is meant for a collection not yet bound to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuWergibtFrei", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben")]
        public EntityCollection<KennungenZuFreigaben> KennungenZuFreigaben
        {
            get
            {
                // Each KennungenZuFreigaben in this collection is tied to this WergibtFrei through
                // the FK_KennungenZuFreigaben_WergibtFrei association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KennungenZuFreigaben>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben");
            }
            set
            {
                // Same null rule as the Rechte setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KennungenZuFreigaben>("SYRIVO.NET.DBModel_Bnv.FK_KennungenZuFreigaben_WergibtFrei", "KennungenZuFreigaben", value);
                }
            }
        }

        #endregion
    }
}
