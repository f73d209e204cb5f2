/*
 * Maps the Agenturnummern entity type of the SYRIVO.NET.DBModel_Bnv model onto an Entity Framework
 * EntityObject, so an ObjectContext can load, track and save its rows. Each scalar property keeps
 * its value in a private field and calls ReportPropertyChanging before the write and
 * ReportPropertyChanged after it, which lets the state manager record the change. Each navigation
 * property asks the RelationshipManager for the end of an association named in the model. Those
 * associations link this type to AgenturnummernZuRechte, Benutzer, Berechtigungsstufen, Depots,
 * Kennungen and Rollen.
 */
namespace SYRIVO.Net.DB {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The attribute's namespace and name must match the conceptual model exactly, or Entity
    /// Framework cannot bind the class to its entity type. IsReference=true makes
    /// DataContractSerializer write each object once and refer back to it, which keeps two-way
    /// links such as Benutzer pointing back here from recursing without end.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Agenturnummern")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class Agenturnummern : EntityObject {
        /// <summary>
        /// Create a new Agenturnummern object.
        /// </summary>
        /// <param name="pK_Agenturnummer">Initial value of the PK_Agenturnummer property.</param>
        /// <param name="agenturnummer">Initial value of the Agenturnummer property.</param>
        /// <param name="bezeichnung">Initial value of the Bezeichnung property.</param>
        public static Agenturnummern CreateAgenturnummern(int pK_Agenturnummer, global::System.String agenturnummer, global::System.String bezeichnung) {
            // The factory sets only the three properties the model marks as non-nullable and
            // leaves Beschreibung and Email null; the new object is detached and belongs to no
            // context until a caller adds it.
            Agenturnummern agenturnummern = new Agenturnummern();
            // A new object already holds 0 in the key field, so CreateAgenturnummern(0, ...)
            // passes the equality guard in the setter and raises no change notification for the
            // key.
            agenturnummern.PK_Agenturnummer = pK_Agenturnummer;
            // The string setters reject null, so passing null here throws and the factory returns
            // nothing, even though the key is already assigned on the discarded object.
            agenturnummern.Agenturnummer = agenturnummer;
            agenturnummern.Bezeichnung = bezeichnung;
            return agenturnummern;
        }
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the PK_Agenturnummer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Agenturnummer {
            get {
                return this._PK_Agenturnummer;
            }
            set {
                // The setter skips notification when the value is unchanged. Entity Framework
                // refuses to change a key property on an entity it tracks in a state other than
                // Added, so the guard lets a caller assign an equal key without hitting that
                // error.
                if ((this._PK_Agenturnummer != value)) {
                    // The changing call must come before the field write, so the state manager can
                    // capture the original value; swapping the two steps would lose it.
                    this.ReportPropertyChanging("PK_Agenturnummer");
                    this._PK_Agenturnummer = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Agenturnummer");
                }
            }
        }
        private int _PK_Agenturnummer;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Agenturnummer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Agenturnummer {
            get {
                return this._Agenturnummer;
            }
            set {
                // Unlike the key, this setter has no equality check, so every assignment raises
                // both notifications, even when the new value equals the old one.
                this.ReportPropertyChanging("Agenturnummer");
                // With isNullable false, SetValidValue throws a ConstraintException on null.
                // ReportPropertyChanging has already run by then, but the field keeps its old
                // value and ReportPropertyChanged is never raised.
                this._Agenturnummer = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Agenturnummer");
            }
        }
        private global::System.String _Agenturnummer;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Bezeichnung property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bezeichnung {
            get {
                return this._Bezeichnung;
            }
            set {
                this.ReportPropertyChanging("Bezeichnung");
                this._Bezeichnung = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Bezeichnung");
            }
        }
        private global::System.String _Bezeichnung;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Beschreibung property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung {
            get {
                return this._Beschreibung;
            }
            set {
                this.ReportPropertyChanging("Beschreibung");
                // isNullable true lets null through, matching IsNullable=true on the attribute, so
                // clearing Beschreibung is allowed.
                this._Beschreibung = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Email property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Email {
            get {
                return this._Email;
            }
            set {
                this.ReportPropertyChanging("Email");
                this._Email = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Email");
            }
        }
        private global::System.String _Email;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the navigation properties out of XML and SOAP output,
        /// while DataMember still lets DataContractSerializer carry the related objects along.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte")]
        public EntityCollection<AgenturnummernZuRechte> AgenturnummernZuRechte {
            get {
                // The association name is the model namespace plus the relationship name from the
                // attribute. AgenturnummernZuRechte.Agenturnummern uses the same name, so both
                // properties are the two ends of one association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgenturnummernZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte");
            }
            set {
                // A null assignment is ignored and leaves the current collection in place.
                // InitializeRelatedCollection hands an existing collection to the
                // RelationshipManager, for example after deserialization.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgenturnummernZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_Benutzer_Agenturnummern", "Benutzer")]
        public EntityCollection<Benutzer> Benutzer {
            get {
                // The opposite end of this association is the single-valued
                // Benutzer.Agenturnummern reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Benutzer>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Benutzer");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Benutzer>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Benutzer", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen {
            get {
                // Berechtigungsstufen.Agenturnummern is also a collection over this association,
                // so the link is many-to-many, and no class in these files stands for the pairs.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuDepots", "Depots")]
        public EntityCollection<Depots> Depots {
            get {
                // Depots is reached only through this association name; the string must match the
                // model or the RelationshipManager cannot resolve the end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Depots>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuDepots", "Depots");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Depots>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuDepots", "Depots", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuKennungen", "Kennungen")]
        public EntityCollection<Kennungen> Kennungen {
            get {
                // Benutzer.Kennungen uses a different association, BenutzerZuKennungen, so the two
                // sets of links are maintained independently.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuKennungen", "Kennungen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Kennungen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuKennungen", "Kennungen", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuRollen", "Rollen")]
        public EntityCollection<Rollen> Rollen {
            get {
                // Rollen follows the same pattern: the collection is fetched by association and
                // role name, and a null in the setter is ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuRollen", "Rollen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rollen>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuRollen", "Rollen", value);
                }
            }
        }
    }
}
