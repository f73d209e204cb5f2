/*
 * Maps the Agenturnummern entity onto an EntityObject with an int key, two required strings, two
 * optional strings and six navigation collections. Scalar values live in private fields and pass
 * through StructuralObject.SetValidValue, which enforces the nullability declared in each
 * attribute. Every setter brackets the store with ReportPropertyChanging and ReportPropertyChanged
 * so the owning context sees the edit. The collections hold no state here: each getter asks the
 * relationship manager for the collection bound to one named association, so Benutzer, Depots,
 * Rollen and the linking rows are reachable from one instance once loaded.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Agenturnummern")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Agenturnummern : EntityObject {
        /// <summary>
        /// Returns a detached instance with the three values the model marks non-nullable, while
        /// Beschreibung and Email stay null, which their setters accept. For example,
        /// CreateAgenturnummern(5, "A1", null) fails in the Bezeichnung setter because that string
        /// must not be null.
        /// </summary>
        public static Agenturnummern CreateAgenturnummern(int pK_Agenturnummer, string agenturnummer, string bezeichnung) {
            Agenturnummern agenturnummern = new Agenturnummern();
            agenturnummern.PK_Agenturnummer = pK_Agenturnummer;
            agenturnummern.Agenturnummer = agenturnummer;
            agenturnummern.Bezeichnung = bezeichnung;
            return agenturnummern;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Agenturnummer {
            get {
                return _PK_Agenturnummer;
            }
            set {
                // Only a different key value is reported and stored, so setting the same key again
                // leaves the change tracker untouched.
                if (_PK_Agenturnummer != value) {
                    ReportPropertyChanging("PK_Agenturnummer");
                    _PK_Agenturnummer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Agenturnummer");
                }
            }
        }
        private int _PK_Agenturnummer;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Agenturnummer {
            get {
                return _Agenturnummer;
            }
            set {
                // Unlike the key setter, this one has no equality check, so assigning an unchanged
                // string still raises both change notifications.
                ReportPropertyChanging("Agenturnummer");
                // The false flag makes SetValidValue refuse null, so a required Agenturnummer
                // cannot be cleared.
                _Agenturnummer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Agenturnummer");
            }
        }
        private string _Agenturnummer;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                ReportPropertyChanging("Bezeichnung");
                _Bezeichnung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bezeichnung");
            }
        }
        private string _Bezeichnung;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Beschreibung {
            get {
                return _Beschreibung;
            }
            set {
                ReportPropertyChanging("Beschreibung");
                // True lets null through, so Beschreibung can be cleared to a database null.
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
            }
        }
        private string _Beschreibung;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Email {
            get {
                return _Email;
            }
            set {
                ReportPropertyChanging("Email");
                // Email gets no format check here; any string, or null, is stored as given.
                _Email = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
            }
        }
        private string _Email;

        /// <summary>
        /// XML and SOAP serialization skip this collection, while DataContract serialization
        /// includes it; IsReference=true on the class lets back-references from the linked rows
        /// serialize as references instead of repeated copies.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuKennungen_Agenturnummern", "AgenturnummernZuKennungen")]
        public EntityCollection<AgenturnummernZuKennungen> AgenturnummernZuKennungen {
            get {
                // The association name passed here must match the one in the attribute above,
                // qualified with the BenutzerverwaltungSqlCE namespace, and the second argument is
                // the target role; a mismatch makes the lookup fail at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgenturnummernZuKennungen>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "AgenturnummernZuKennungen");
            }
            set {
                // A null assignment is ignored, keeping the collection the relationship manager
                // already holds; a non-null one is handed over to back this end of the
                // association.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgenturnummernZuKennungen>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "AgenturnummernZuKennungen", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte")]
        public EntityCollection<AgenturnummernZuRechte> AgenturnummernZuRechte {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgenturnummernZuRechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgenturnummernZuRechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "AgenturnummernZuRechte", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_Benutzer_Agenturnummern", "Benutzer")]
        public EntityCollection<Benutzer> Benutzer {
            get {
                // This end of FK_Benutzer_Agenturnummern is a collection, so one Agenturnummern
                // can have many Benutzer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Benutzer>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Benutzer");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Benutzer>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Benutzer", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen {
            get {
                // Berechtigungsstufen is also reachable from Admin through a separate association,
                // AdminZuBerechtigungsstufen; the two associations are tracked independently.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuDepots", "Depots")]
        public EntityCollection<Depots> Depots {
            get {
                // Like Berechtigungsstufen and Rollen, this association name carries no FK_
                // prefix; whatever the name, it must be copied exactly from the attribute.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Depots>("BenutzerverwaltungSqlCE.AgenturnummernZuDepots", "Depots");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Depots>("BenutzerverwaltungSqlCE.AgenturnummernZuDepots", "Depots", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuRollen", "Rollen")]
        public EntityCollection<Rollen> Rollen {
            get {
                // With lazy loading on in the Entities context, reading this collection on a
                // tracked instance can load the related Rollen from the database on first access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rollen>("BenutzerverwaltungSqlCE.AgenturnummernZuRollen", "Rollen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rollen>("BenutzerverwaltungSqlCE.AgenturnummernZuRollen", "Rollen", value);
                }
            }
        }
    }
}
