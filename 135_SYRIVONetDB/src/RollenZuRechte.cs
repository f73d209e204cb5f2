/*
 * Holds one pairing of a role and a right as an Entity Framework EntityObject keyed by FK_Rolle
 * and FK_Recht. RechtVorhanden is a required boolean stored for that pair. Scalar setters report
 * each change to the change tracker around StructuralObject.SetValidValue. The Rechte and Rollen
 * navigations go through the RelationshipManager with the associations FK_RollenZuRechte_Rechte
 * and FK_RollenZuRechte_Rollen. Because the flag is a separate value, a pair can be stored with
 * RechtVorhanden set to false.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="RollenZuRechte")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RollenZuRechte : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues RollenZuRechte-Objekt.
        /// </summary>
        /// <param name="fK_Rolle">Initialisierter Wert der FK_Rolle-Eigenschaft.</param>
        /// <param name="fK_Recht">Initialisierter Wert der FK_Recht-Eigenschaft.</param>
        /// <param name="rechtVorhanden">Initialisierter Wert der RechtVorhanden-Eigenschaft.</param>
        public static RollenZuRechte CreateRollenZuRechte(global::System.Int32 fK_Rolle, global::System.Int32 fK_Recht, global::System.Boolean rechtVorhanden)
        {
            // The factory sets all three non-nullable values, so the returned object is complete
            // apart from its navigation references.
            RollenZuRechte rollenZuRechte = new RollenZuRechte();
            rollenZuRechte.FK_Rolle = fK_Rolle;
            rollenZuRechte.FK_Recht = fK_Recht;
            // Passing false still calls the setter, which has no equality check, so the
            // notifications fire even though the field already holds false.
            rollenZuRechte.RechtVorhanden = rechtVorhanden;
            return rollenZuRechte;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// FK_Rolle and FK_Recht together form the entity key, so the same pair identifies one row
        /// whatever RechtVorhanden holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Rolle
        {
            get
            {
                return _FK_Rolle;
            }
            set
            {
                // The equality check skips unchanged key values, so an attached entity raises no
                // key-change notification. Entity Framework rejects such notifications unless the
                // entity is newly added.
                if (_FK_Rolle != value)
                {
                    OnFK_RolleChanging(value);
                    ReportPropertyChanging("FK_Rolle");
                    // The Int32 overload returns the value unchanged; there is no null to reject.
                    _FK_Rolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Rolle");
                    OnFK_RolleChanged();
                }
            }
        }
        private global::System.Int32 _FK_Rolle;
        partial void OnFK_RolleChanging(global::System.Int32 value);
        partial void OnFK_RolleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Recht
        {
            get
            {
                return _FK_Recht;
            }
            set
            {
                // Same guard as FK_Rolle; changing only FK_Recht on a tracked row would change its
                // identity.
                if (_FK_Recht != value)
                {
                    OnFK_RechtChanging(value);
                    ReportPropertyChanging("FK_Recht");
                    _FK_Recht = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Recht");
                    OnFK_RechtChanged();
                }
            }
        }
        private global::System.Int32 _FK_Recht;
        partial void OnFK_RechtChanging(global::System.Int32 value);
        partial void OnFK_RechtChanged();
    
        /// <summary>
        /// RechtVorhanden is not part of the key, so flipping it updates the existing pair instead
        /// of forming a new identity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean RechtVorhanden
        {
            get
            {
                return _RechtVorhanden;
            }
            set
            {
                // Without an equality check, each assignment raises both notifications and calls
                // both hooks, even when the value is the current one.
                OnRechtVorhandenChanging(value);
                ReportPropertyChanging("RechtVorhanden");
                _RechtVorhanden = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RechtVorhanden");
                OnRechtVorhandenChanged();
            }
        }
        private global::System.Boolean _RechtVorhanden;
        /// <summary>
        /// These hooks for the flag take effect only if another part of the partial class
        /// implements them.
        /// </summary>
        partial void OnRechtVorhandenChanging(global::System.Boolean value);
        partial void OnRechtVorhandenChanged();

        #endregion

        #region Navigationseigenschaften
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuRechte_Rechte", "Rechte")]
        public Rechte Rechte
        {
            // Returns the related right held by the reference, or null when none is held.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rechte> RechteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "Rechte");
            }
            set
            {
                // Null assignments are dropped and the existing reference stays. A non-null
                // reference goes to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rechte", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuRechte_Rollen", "Rollen")]
        public Rollen Rollen
        {
            // The Rollen navigation uses the association FK_RollenZuRechte_Rollen, which differs
            // from the FK_RollenZuDepots_Rolle name in RollenZuDepots. The string must match the
            // model exactly.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "Rollen").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "Rollen").Value = value;
            }
        }
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rollen> RollenReference
        {
            get
            {
                // Returns the EntityReference for the role side, which can be used to load the
                // related role or read its key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "Rollen");
            }
            set
            {
                // Same null rule as RechteReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "Rollen", value);
                }
            }
        }

        #endregion
    }
}
