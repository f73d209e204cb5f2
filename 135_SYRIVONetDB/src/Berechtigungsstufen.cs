/*
 * Maps the Berechtigungsstufen entity type, whose key is PK_Berechtigungsstufe and whose
 * Berechtigungsstufe and Beschreibung text columns are both required. Its setters report changes
 * to the Entity Framework state manager, and only the key setter skips equal values. It exposes
 * three collection-valued navigation properties, reached through the RelationshipManager, for
 * Admin, Agenturnummern and Rechte.
 */
namespace SYRIVO.Net.DB {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Berechtigungsstufen")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class Berechtigungsstufen : EntityObject {
        /// <summary>
        /// Create a new Berechtigungsstufen object.
        /// </summary>
        /// <param name="pK_Berechtigungsstufe">Initial value of the PK_Berechtigungsstufe property.</param>
        /// <param name="berechtigungsstufe">Initial value of the Berechtigungsstufe property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        public static Berechtigungsstufen CreateBerechtigungsstufen(int pK_Berechtigungsstufe, global::System.String berechtigungsstufe, global::System.String beschreibung) {
            // Unlike Agenturnummern, where Beschreibung is optional, both strings are non-nullable
            // here, so the factory throws if either is null.
            Berechtigungsstufen berechtigungsstufen = new Berechtigungsstufen();
            berechtigungsstufen.PK_Berechtigungsstufe = pK_Berechtigungsstufe;
            berechtigungsstufen.Berechtigungsstufe = berechtigungsstufe;
            berechtigungsstufen.Beschreibung = beschreibung;
            return berechtigungsstufen;
        }
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the PK_Berechtigungsstufe property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Berechtigungsstufe {
            get {
                return this._PK_Berechtigungsstufe;
            }
            set {
                // The equality guard keeps an assignment of the current key from triggering Entity
                // Framework's refusal to modify a tracked key.
                if ((this._PK_Berechtigungsstufe != value)) {
                    this.ReportPropertyChanging("PK_Berechtigungsstufe");
                    this._PK_Berechtigungsstufe = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Berechtigungsstufe");
                }
            }
        }
        private int _PK_Berechtigungsstufe;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Berechtigungsstufe property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Berechtigungsstufe {
            get {
                return this._Berechtigungsstufe;
            }
            set {
                this.ReportPropertyChanging("Berechtigungsstufe");
                this._Berechtigungsstufe = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Berechtigungsstufe");
            }
        }
        private global::System.String _Berechtigungsstufe;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Beschreibung property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung {
            get {
                return this._Beschreibung;
            }
            set {
                this.ReportPropertyChanging("Beschreibung");
                // SetValidValue with false enforces IsNullable=false. A null throws a
                // ConstraintException and leaves the previous text in place.
                this._Beschreibung = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AdminZuBerechtigungsstufen", "Admin")]
        public EntityCollection<Admin> Admin {
            get {
                // The Admin collection uses the AdminZuBerechtigungsstufen association, whose
                // other end is not declared in these files.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Admin>("SYRIVO.NET.DBModel_Bnv.AdminZuBerechtigungsstufen", "Admin");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Admin>("SYRIVO.NET.DBModel_Bnv.AdminZuBerechtigungsstufen", "Admin", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuBerechtigungsstufen", "Agenturnummern")]
        public EntityCollection<Agenturnummern> Agenturnummern {
            get {
                // This is the second collection end of AgenturnummernZuBerechtigungsstufen, whose
                // first is Agenturnummern.Berechtigungsstufen. Adding an object on either side
                // links the pair for both.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuBerechtigungsstufen", "Agenturnummern");
            }
            set {
                // A null assignment is ignored; a non-null collection is handed to the
                // RelationshipManager as the collection for this end.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuBerechtigungsstufen", "Agenturnummern", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechteZuBerechtigungsstufen", "Rechte")]
        public EntityCollection<Rechte> Rechte {
            get {
                // Rechte is reached through RechteZuBerechtigungsstufen. This is separate from the
                // per-pair flag rows in AgenturnummernZuRechte, which use
                // FK_AgenturnummernZuRechte_Rechte.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuBerechtigungsstufen", "Rechte");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("SYRIVO.NET.DBModel_Bnv.RechteZuBerechtigungsstufen", "Rechte", value);
                }
            }
        }
    }
}
