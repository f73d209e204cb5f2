/*
 * Maps the AgenturnummernZuRechte entity type, a row that links one Agenturnummern to one Rechte
 * and carries a RechtVorhanden flag. The two foreign key columns together form the entity key, so
 * there can be only one row per pair. Scalar setters report each change to the Entity Framework
 * state manager before and after writing the field. The navigation properties reach the
 * Agenturnummern and Rechte ends through the RelationshipManager, and for each end they expose
 * both the related object and its EntityReference.
 */
namespace SYRIVO.Net.DB {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="AgenturnummernZuRechte")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class AgenturnummernZuRechte : EntityObject {
        /// <summary>
        /// Create a new AgenturnummernZuRechte object.
        /// </summary>
        /// <param name="fK_Agenturnummer">Initial value of the FK_Agenturnummer property.</param>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="rechtVorhanden">Initial value of the RechtVorhanden property.</param>
        public static AgenturnummernZuRechte CreateAgenturnummernZuRechte(int fK_Agenturnummer, int fK_Recht, bool rechtVorhanden) {
            // Every column here is a non-nullable value type, so the factory can never fail on
            // null input; it returns a detached object that no context tracks yet.
            AgenturnummernZuRechte agenturnummernZuRechte = new AgenturnummernZuRechte();
            agenturnummernZuRechte.FK_Agenturnummer = fK_Agenturnummer;
            agenturnummernZuRechte.FK_Recht = fK_Recht;
            agenturnummernZuRechte.RechtVorhanden = rechtVorhanden;
            return agenturnummernZuRechte;
        }
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the FK_Agenturnummer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Agenturnummer {
            get {
                return this._FK_Agenturnummer;
            }
            set {
                // Both FK_Agenturnummer and FK_Recht have EntityKeyProperty=true, so the key is
                // the pair. For example, (7, 3) and (7, 4) are two separate rows, while a second
                // (7, 3) collides with the first. The guard skips notification for an equal value,
                // because a tracked entity's key cannot be changed.
                if ((this._FK_Agenturnummer != value)) {
                    this.ReportPropertyChanging("FK_Agenturnummer");
                    this._FK_Agenturnummer = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Agenturnummer");
                }
            }
        }
        private int _FK_Agenturnummer;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the FK_Recht property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Recht {
            get {
                return this._FK_Recht;
            }
            set {
                // The same guard protects the second half of the composite key.
                if ((this._FK_Recht != value)) {
                    this.ReportPropertyChanging("FK_Recht");
                    this._FK_Recht = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("FK_Recht");
                }
            }
        }
        private int _FK_Recht;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.Boolean" /> value of the RechtVorhanden property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool RechtVorhanden {
            get {
                return this._RechtVorhanden;
            }
            set {
                // RechtVorhanden is not part of the key, so it has no equality guard, and every
                // assignment reports a change.
                this.ReportPropertyChanging("RechtVorhanden");
                this._RechtVorhanden = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RechtVorhanden");
            }
        }
        private bool _RechtVorhanden;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern")]
        public Agenturnummern Agenturnummern {
            get {
                // The getter looks up the reference end of
                // FK_AgenturnummernZuRechte_Agenturnummern and returns its Value, which is null
                // when no related object is attached to that end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern").Value;
            }
            // Assigning through Value changes the relationship itself. Assigning null removes the
            // link, and the other end, Agenturnummern.AgenturnummernZuRechte, reflects the change
            // because both share one association.
            set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the raw EntityReference from property grids. DataMember still
        /// serializes it, so the reference can be restored through the setter below.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Agenturnummern> AgenturnummernReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern");
            }
            set {
                // Null is ignored; InitializeRelatedReference attaches an existing reference
                // object, for example one rebuilt by deserialization.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_AgenturnummernZuRechte_Rechte", "Rechte")]
        public Rechte Rechte {
            get {
                // This works like the Agenturnummern end, but through
                // FK_AgenturnummernZuRechte_Rechte, whose other side is not declared in these
                // files.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "Rechte").Value;
            }
            set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rechte> RechteReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "Rechte");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Rechte", "Rechte", value);
                }
            }
        }
    }
}
