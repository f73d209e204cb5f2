/*
 * Represents a link between a role and a depot as an Entity Framework EntityObject whose key is
 * the pair FK_Rolle and FK_Depot, so one key identifies one role/depot combination. The two scalar
 * keys are set through setters that report each change. The Depots and Rollen navigation
 * properties reach the related entities through the RelationshipManager, using the associations
 * FK_RollenZuDepots_Depot and FK_RollenZuDepots_Rolle. Each navigation has two members: a plain
 * entity property for reading and writing the related object, and a Reference property that
 * exposes the EntityReference itself.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="RollenZuDepots")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RollenZuDepots : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues RollenZuDepots-Objekt.
        /// </summary>
        /// <param name="fK_Rolle">Initialisierter Wert der FK_Rolle-Eigenschaft.</param>
        /// <param name="fK_Depot">Initialisierter Wert der FK_Depot-Eigenschaft.</param>
        public static RollenZuDepots CreateRollenZuDepots(global::System.Int32 fK_Rolle, global::System.Int32 fK_Depot)
        {
            // Only the two key values are set. Both navigation references stay empty until a
            // context or the caller fills them.
            RollenZuDepots rollenZuDepots = new RollenZuDepots();
            rollenZuDepots.FK_Rolle = fK_Rolle;
            rollenZuDepots.FK_Depot = fK_Depot;
            return rollenZuDepots;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// FK_Rolle is the first half of the composite key. A setter call with the current value is
        /// skipped, so no change is reported.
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
                // Reassigning an unchanged key value raises no notifications. This matters because
                // Entity Framework rejects key changes on tracked entities that are not newly
                // added.
                if (_FK_Rolle != value)
                {
                    OnFK_RolleChanging(value);
                    ReportPropertyChanging("FK_Rolle");
                    // The Int32 overload only passes the value through, because int has no null
                    // case to check.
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
        public global::System.Int32 FK_Depot
        {
            get
            {
                return _FK_Depot;
            }
            set
            {
                // Same guard as FK_Rolle; changing FK_Depot on a stored row would change which
                // combination the row identifies.
                if (_FK_Depot != value)
                {
                    OnFK_DepotChanging(value);
                    ReportPropertyChanging("FK_Depot");
                    _FK_Depot = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Depot");
                    OnFK_DepotChanged();
                }
            }
        }
        private global::System.Int32 _FK_Depot;
        partial void OnFK_DepotChanging(global::System.Int32 value);
        partial void OnFK_DepotChanged();

        #endregion

        #region Navigationseigenschaften
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuDepots_Depot", "Depots")]
        public Depots Depots
        {
            // The attributes above keep this property out of XML and SOAP serialization, while
            // DataMember keeps it in DataContract serialization. There, IsReference=true on the
            // class preserves shared references and cycles between linked entities.
            get
            {
                // Returns the entity currently held by the reference, or null when it holds none.
                // The relationship name is namespace-qualified; the role name is not.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "Depots").Value;
            }
            // The assignment goes through the same EntityReference, so an entity set here is also
            // visible through DepotsReference.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "Depots").Value = value;
            }
        }
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Depots> DepotsReference
        {
            get
            {
                // Returns the EntityReference object itself, which offers Load and access to the
                // related entity's key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Depots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "Depots");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays in place. Only a
                // non-null reference is passed to InitializeRelatedReference, which is meant for a
                // reference created outside this entity, for example by deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Depots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Depot", "Depots", value);
                }
            }
        }
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuDepots_Rolle", "Rollen")]
        public Rollen Rollen
        {
            get
            {
                // Same pattern as Depots, but using the FK_RollenZuDepots_Rolle association and
                // the role name Rollen.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "Rollen").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "Rollen").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "Rollen");
            }
            set
            {
                // As with DepotsReference, null leaves the current reference untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rollen>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "Rollen", value);
                }
            }
        }

        #endregion
    }
}
