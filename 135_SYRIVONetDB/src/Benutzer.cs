/*
 * Maps the Benutzer entity type, with the key PK_Benutzer, the required Vorname, Nachname and
 * FK_Agenturnummer, and an optional Fremdnummer. Scalar setters notify the Entity Framework state
 * manager around each write, and only the key setter skips equal values. Two single-valued
 * navigation properties link each object to one Agenturnummern, through
 * FK_Benutzer_Agenturnummern, and to one Kennungen, through BenutzerZuKennungen. Each link is
 * reached through the RelationshipManager and exposed both as an object and as an EntityReference.
 */
namespace SYRIVO.Net.DB {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Benutzer")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class Benutzer : EntityObject {
        /// <summary>
        /// Create a new Benutzer object.
        /// </summary>
        /// <param name="pK_Benutzer">Initial value of the PK_Benutzer property.</param>
        /// <param name="vorname">Initial value of the Vorname property.</param>
        /// <param name="nachname">Initial value of the Nachname property.</param>
        /// <param name="fK_Agenturnummer">Initial value of the FK_Agenturnummer property.</param>
        public static Benutzer CreateBenutzer(int pK_Benutzer, global::System.String vorname, global::System.String nachname, int fK_Agenturnummer) {
            // The factory requires the integer FK_Agenturnummer but does not set the
            // Agenturnummern navigation property. The object comes back detached, with Fremdnummer
            // null.
            Benutzer benutzer = new Benutzer();
            benutzer.PK_Benutzer = pK_Benutzer;
            benutzer.Vorname = vorname;
            benutzer.Nachname = nachname;
            benutzer.FK_Agenturnummer = fK_Agenturnummer;
            return benutzer;
        }
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the PK_Benutzer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Benutzer {
            get {
                return this._PK_Benutzer;
            }
            set {
                // The equality guard lets the key be set again to the same value on a tracked
                // entity. Without it, Entity Framework rejects the change to a key property.
                if ((this._PK_Benutzer != value)) {
                    this.ReportPropertyChanging("PK_Benutzer");
                    this._PK_Benutzer = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Benutzer");
                }
            }
        }
        private int _PK_Benutzer;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Vorname property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Vorname {
            get {
                return this._Vorname;
            }
            set {
                this.ReportPropertyChanging("Vorname");
                this._Vorname = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Vorname");
            }
        }
        private global::System.String _Vorname;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Nachname property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Nachname {
            get {
                return this._Nachname;
            }
            set {
                this.ReportPropertyChanging("Nachname");
                // Null for Nachname or Vorname throws a ConstraintException after
                // ReportPropertyChanging has run, and the old value stays in the field.
                this._Nachname = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Nachname");
            }
        }
        private global::System.String _Nachname;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.Int32" /> value of the FK_Agenturnummer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Agenturnummer {
            get {
                return this._FK_Agenturnummer;
            }
            set {
                // FK_Agenturnummer is a plain scalar column beside the Agenturnummern reference
                // below. This setter has no equality guard, so it reports a change on every
                // assignment.
                this.ReportPropertyChanging("FK_Agenturnummer");
                this._FK_Agenturnummer = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FK_Agenturnummer");
            }
        }
        private int _FK_Agenturnummer;
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.String" /> value of the Fremdnummer property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Fremdnummer {
            get {
                return this._Fremdnummer;
            }
            set {
                this.ReportPropertyChanging("Fremdnummer");
                // isNullable true lets Fremdnummer be cleared to null without an exception.
                this._Fremdnummer = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Fremdnummer");
            }
        }
        private global::System.String _Fremdnummer;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_Benutzer_Agenturnummern", "Agenturnummern")]
        public Agenturnummern Agenturnummern {
            get {
                // This is the single end of FK_Benutzer_Agenturnummern; Agenturnummern.Benutzer is
                // the collection end. The getter returns null when no related object is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Agenturnummern").Value;
            }
            // Setting Value to another Agenturnummern moves this object between collections at the
            // association level; null removes the link.
            set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Agenturnummern").Value = value;
            }
        }
        /// <summary>
        /// The raw reference is hidden from designers but still serialized as a data member, so it
        /// can travel with the object and be reattached through the setter.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Agenturnummern> AgenturnummernReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Agenturnummern");
            }
            set {
                // A null value is ignored, so the existing reference stays in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenturnummern>("SYRIVO.NET.DBModel_Bnv.FK_Benutzer_Agenturnummern", "Agenturnummern", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "BenutzerZuKennungen", "Kennungen")]
        public Kennungen Kennungen {
            get {
                // Kennungen is single-valued here, while Agenturnummern.Kennungen is a collection
                // over a different association, AgenturnummernZuKennungen.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Kennungen").Value;
            }
            set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Kennungen").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Kennungen> KennungenReference {
            get {
                // The reference object comes from the same association and role names as the
                // Kennungen property, so both read and change the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Kennungen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Kennungen>("SYRIVO.NET.DBModel_Bnv.BenutzerZuKennungen", "Kennungen", value);
                }
            }
        }
    }
}
