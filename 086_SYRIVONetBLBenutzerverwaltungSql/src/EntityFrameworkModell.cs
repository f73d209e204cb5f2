#pragma warning disable 1591

namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="AgenturnummernZuRechte")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class AgenturnummernZuRechte : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AgenturnummernZuRechte object.
        /// </summary>
        /// <param name="fK_Agenturnummer">Initial value of the FK_Agenturnummer property.</param>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="rechtVorhanden">Initial value of the RechtVorhanden property.</param>
        public static AgenturnummernZuRechte CreateAgenturnummernZuRechte(global::System.Int32 fK_Agenturnummer, global::System.Int32 fK_Recht, global::System.Boolean rechtVorhanden)
        {
            // The new instance starts with default fields (0, 0, false), and the factory then
            // assigns through the setters. For example, CreateAgenturnummernZuRechte(0, 7, true)
            // leaves FK_Agenturnummer untouched because the key guard sees 0 == 0, while FK_Recht
            // goes 0 → 7 through the full notification sequence.
            AgenturnummernZuRechte agenturnummernZuRechte = new AgenturnummernZuRechte();
            // Assigning through the property rather than the backing field makes the partial hooks
            // and change reporting run, even during construction.
            agenturnummernZuRechte.FK_Agenturnummer = fK_Agenturnummer;
            agenturnummernZuRechte.FK_Recht = fK_Recht;
            // RechtVorhanden has no equality guard, so passing false still runs its full
            // notification sequence, even though the field already holds false.
            agenturnummernZuRechte.RechtVorhanden = rechtVorhanden;
            // Nothing here attaches the object to a context; the caller receives a detached entity
            // and must add it to a context for it to be saved.
            return agenturnummernZuRechte;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Agenturnummer
        {
            // Returns the backing field directly; reading a scalar never touches the context or
            // the database.
            get
            {
                return _FK_Agenturnummer;
            }
            set
            {
                // The guard means re-assigning the current key value does nothing. Only a real
                // change reaches ReportPropertyChanging, which is where the change tracker rejects
                // key edits on an attached entity.
                if (_FK_Agenturnummer != value)
                {
                    // The partial hook runs before anything is reported, so an implementation sees
                    // the new value while the field still holds the old one. If no implementing
                    // part exists, the compiler removes the call.
                    OnFK_AgenturnummerChanging(value);
                    // The string passed must match the property name exactly; the change tracker
                    // uses it to find the model member that is about to change.
                    ReportPropertyChanging("FK_Agenturnummer");
                    // For Int32, SetValidValue hands the value back unchanged. The call keeps this
                    // setter's shape identical to the nullable-checked string setters.
                    _FK_Agenturnummer = StructuralObject.SetValidValue(value);
                    // Reported only after the field write, so PropertyChanged listeners and the
                    // change tracker read the new value.
                    ReportPropertyChanged("FK_Agenturnummer");
                    // The last step: the Changed hook runs after every notification has already
                    // gone out.
                    OnFK_AgenturnummerChanged();
                }
            }
        }
        /// <summary>
        /// Together with _FK_Recht this forms the composite entity key, so each agency-number/right
        /// pair can exist only once among tracked entities of this type.
        /// </summary>
        private global::System.Int32 _FK_Agenturnummer;
        /// <summary>
        /// The partial hook pair has no body here; a separate partial class part may implement it
        /// to validate or react.
        /// </summary>
        partial void OnFK_AgenturnummerChanging(global::System.Int32 value);
        partial void OnFK_AgenturnummerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // The second half of the composite key uses the same guard as FK_Agenturnummer.
                // Changing either half of an attached entity counts as a key change.
                if (_FK_Recht != value)
                {
                    OnFK_RechtChanging(value);
                    ReportPropertyChanging("FK_Recht");
                    // The int passes through SetValidValue unchanged before it replaces the old
                    // key half.
                    _FK_Recht = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Recht");
                    OnFK_RechtChanged();
                }
            }
        }
        /// <summary>
        /// Defaults to 0 until the factory or a setter assigns a value.
        /// </summary>
        private global::System.Int32 _FK_Recht;
        partial void OnFK_RechtChanging(global::System.Int32 value);
        partial void OnFK_RechtChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // Unlike the key properties, there is no equality check here. Every assignment,
                // even of the same flag, raises both change notifications and both hooks.
                OnRechtVorhandenChanging(value);
                ReportPropertyChanging("RechtVorhanden");
                // For Boolean, SetValidValue returns the value as given; the flag has no third
                // state because IsNullable is false.
                _RechtVorhanden = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RechtVorhanden");
                OnRechtVorhandenChanged();
            }
        }
        /// <summary>
        /// Stays false unless the factory or a caller assigns true.
        /// </summary>
        private global::System.Boolean _RechtVorhanden;
        partial void OnRechtVorhandenChanging(global::System.Boolean value);
        partial void OnRechtVorhandenChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern")]
        public Agenturnummern Agenturnummern
        {
            get
            {
                // The related entity is looked up on every read through the association
                // FK_AgenturnummernZuRechte_Agenturnummern, using the role name Agenturnummern.
                // EntityReference.Value is null when no related entity is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern").Value;
            }
            // Writes through the same EntityReference as the getter. Assigning null clears the
            // relationship rather than being ignored.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Agenturnummern> AgenturnummernReference
        {
            get
            {
                // Returns the EntityReference object itself, which offers Load and IsLoaded for
                // explicit loading. It names the same association and role as the Agenturnummern
                // property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern");
            }
            set
            {
                // A null assignment is silently ignored here, so the existing reference stays in
                // place. Only a non-null reference is handed to InitializeRelatedReference, as
                // happens during deserialization of the data contract.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Rechte", "Rechte")]
        public Rechte Rechte
        {
            get
            {
                // Same lookup pattern as Agenturnummern, but through the association
                // FK_AgenturnummernZuRechte_Rechte with the role name Rechte. The qualified name
                // must stay in sync with the model's association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rechte> RechteReference
        {
            get
            {
                // Exposes the EntityReference behind the Rechte property for explicit loading or
                // inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "Rechte");
            }
            set
            {
                // Ignores null, so deserializing a missing reference leaves the relationship
                // manager's current reference unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "Rechte", value);
                }
            }
        }

        #endregion
    }
}
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Benutzer")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Benutzer : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Benutzer object.
        /// </summary>
        /// <param name="pK_Benutzer">Initial value of the PK_Benutzer property.</param>
        /// <param name="vorname">Initial value of the Vorname property.</param>
        /// <param name="nachname">Initial value of the Nachname property.</param>
        /// <param name="fK_Agenturnummer">Initial value of the FK_Agenturnummer property.</param>
        public static Benutzer CreateBenutzer(global::System.Int32 pK_Benutzer, global::System.String vorname, global::System.String nachname, global::System.Int32 fK_Agenturnummer)
        {
            // Starts from default fields and sets only the non-nullable members. Fremdnummer stays
            // null, and both navigation ends stay empty until assigned or loaded.
            Benutzer benutzer = new Benutzer();
            // PK_Benutzer is guarded, so a pK_Benutzer of 0 equals the default field value and
            // skips the hooks and change reporting entirely.
            benutzer.PK_Benutzer = pK_Benutzer;
            // A null vorname makes SetValidValue throw a ConstraintException. By then the Changing
            // hook and ReportPropertyChanging have already run, but the field is never written.
            benutzer.Vorname = vorname;
            benutzer.Nachname = nachname;
            // This scalar is set independently of the Agenturnummern navigation property; nothing
            // in this class copies a value between the two.
            benutzer.FK_Agenturnummer = fK_Agenturnummer;
            // Returned detached; the caller decides whether and where to add it to a context.
            return benutzer;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Benutzer
        {
            get
            {
                return _PK_Benutzer;
            }
            set
            {
                // The equality guard keeps an assignment of the current key value from reaching
                // the change tracker's key-modification check.
                if (_PK_Benutzer != value)
                {
                    OnPK_BenutzerChanging(value);
                    ReportPropertyChanging("PK_Benutzer");
                    // The int key passes through SetValidValue unchanged.
                    _PK_Benutzer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Benutzer");
                    OnPK_BenutzerChanged();
                }
            }
        }
        /// <summary>
        /// The single-column entity key of Benutzer.
        /// </summary>
        private global::System.Int32 _PK_Benutzer;
        partial void OnPK_BenutzerChanging(global::System.Int32 value);
        partial void OnPK_BenutzerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Vorname
        {
            get
            {
                return _Vorname;
            }
            set
            {
                // No guard, so re-assigning the same name still raises both notifications.
                OnVornameChanging(value);
                ReportPropertyChanging("Vorname");
                // The false argument marks the column as required. Null throws a
                // ConstraintException, while an empty string is accepted by this call.
                _Vorname = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Vorname");
                OnVornameChanged();
            }
        }
        /// <summary>
        /// Null until the factory or a setter writes it; reading before that returns null despite
        /// the required column.
        /// </summary>
        private global::System.String _Vorname;
        partial void OnVornameChanging(global::System.String value);
        partial void OnVornameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Nachname
        {
            get
            {
                return _Nachname;
            }
            set
            {
                // Nachname follows the same required-string path as Vorname: hooks, change
                // reports, then a null check inside SetValidValue.
                OnNachnameChanging(value);
                ReportPropertyChanging("Nachname");
                // A null Nachname throws here, after the Changing notification has already been
                // reported.
                _Nachname = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nachname");
                OnNachnameChanged();
            }
        }
        /// <summary>
        /// Backing field for the required surname; it is not part of the key.
        /// </summary>
        private global::System.String _Nachname;
        partial void OnNachnameChanging(global::System.String value);
        partial void OnNachnameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Agenturnummer
        {
            get
            {
                return _FK_Agenturnummer;
            }
            set
            {
                // Here FK_Agenturnummer is a plain column, not a key member, so it has no equality
                // guard and can change freely on an attached entity.
                OnFK_AgenturnummerChanging(value);
                ReportPropertyChanging("FK_Agenturnummer");
                _FK_Agenturnummer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FK_Agenturnummer");
                OnFK_AgenturnummerChanged();
            }
        }
        /// <summary>
        /// Holds the agency number as a raw int; the related Agenturnummern object is reached
        /// separately through the relationship manager.
        /// </summary>
        private global::System.Int32 _FK_Agenturnummer;
        partial void OnFK_AgenturnummerChanging(global::System.Int32 value);
        partial void OnFK_AgenturnummerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Fremdnummer
        {
            get
            {
                return _Fremdnummer;
            }
            set
            {
                // Fremdnummer is the only optional scalar of Benutzer and is not set by the
                // factory.
                OnFremdnummerChanging(value);
                ReportPropertyChanging("Fremdnummer");
                // The true argument lets null through, so clearing the value is allowed.
                _Fremdnummer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Fremdnummer");
                OnFremdnummerChanged();
            }
        }
        /// <summary>
        /// Stays null after CreateBenutzer, because the factory takes no value for it.
        /// </summary>
        private global::System.String _Fremdnummer;
        partial void OnFremdnummerChanging(global::System.String value);
        partial void OnFremdnummerChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_Benutzer_Agenturnummern", "Agenturnummern")]
        public Agenturnummern Agenturnummern
        {
            get
            {
                // Uses the association FK_Benutzer_Agenturnummern, which differs from the one used
                // by AgenturnummernZuRechte, even though both reach the Agenturnummern type with
                // the same role name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Agenturnummern").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Agenturnummern").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Agenturnummern> AgenturnummernReference
        {
            get
            {
                // Returns the EntityReference for FK_Benutzer_Agenturnummern, so callers can test
                // IsLoaded or call Load before reading Agenturnummern.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Agenturnummern");
            }
            set
            {
                // Null is ignored rather than clearing the relationship; only the Agenturnummern
                // property setter can clear it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_Benutzer_Agenturnummern", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_BenutzerZuKennungen_Benutzer", "BenutzerZuKennungen")]
        public BenutzerZuKennungen BenutzerZuKennungen
        {
            get
            {
                // A single reference, not a collection, is consistent with BenutzerZuKennungen
                // being keyed by FK_Benutzer alone: at most one link per user key. The same
                // association is exposed from the other side as BenutzerZuKennungen.Benutzer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BenutzerZuKennungen>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "BenutzerZuKennungen").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BenutzerZuKennungen>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "BenutzerZuKennungen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<BenutzerZuKennungen> BenutzerZuKennungenReference
        {
            get
            {
                // The EntityReference twin of BenutzerZuKennungen, using the same association and
                // role strings.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BenutzerZuKennungen>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "BenutzerZuKennungen");
            }
            set
            {
                // Only non-null values initialize the reference, matching the other Reference
                // setters in this model.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BenutzerZuKennungen>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "BenutzerZuKennungen", value);
                }
            }
        }

        #endregion
    }
}
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="BenutzerZuKennungen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class BenutzerZuKennungen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BenutzerZuKennungen object.
        /// </summary>
        /// <param name="fK_Benutzer">Initial value of the FK_Benutzer property.</param>
        /// <param name="fK_Kennung">Initial value of the FK_Kennung property.</param>
        public static BenutzerZuKennungen CreateBenutzerZuKennungen(global::System.Int32 fK_Benutzer, global::System.Int32 fK_Kennung)
        {
            // Sets both foreign keys through their setters. A fK_Benutzer of 0 skips the guarded
            // key setter, while FK_Kennung is always reported.
            BenutzerZuKennungen benutzerZuKennungen = new BenutzerZuKennungen();
            // This value becomes the whole entity key for the link row.
            benutzerZuKennungen.FK_Benutzer = fK_Benutzer;
            // Not a key member, so this assignment runs the full notification sequence even for 0.
            benutzerZuKennungen.FK_Kennung = fK_Kennung;
            // The link is returned detached, and neither navigation end is populated by the
            // factory.
            return benutzerZuKennungen;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Benutzer
        {
            get
            {
                return _FK_Benutzer;
            }
            set
            {
                // FK_Benutzer alone is the key. Two links for the same user collide on identity,
                // while several users may point to the same Kennung.
                if (_FK_Benutzer != value)
                {
                    OnFK_BenutzerChanging(value);
                    ReportPropertyChanging("FK_Benutzer");
                    // The int passes through unchanged before it replaces the key value.
                    _FK_Benutzer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Benutzer");
                    OnFK_BenutzerChanged();
                }
            }
        }
        /// <summary>
        /// The entity key; it matches the role Benutzer in FK_BenutzerZuKennungen_Benutzer.
        /// </summary>
        private global::System.Int32 _FK_Benutzer;
        partial void OnFK_BenutzerChanging(global::System.Int32 value);
        partial void OnFK_BenutzerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Kennung
        {
            get
            {
                return _FK_Kennung;
            }
            set
            {
                // Changing FK_Kennung reassigns the user's Kennung without touching entity
                // identity, so no guard is needed.
                OnFK_KennungChanging(value);
                ReportPropertyChanging("FK_Kennung");
                // The new Kennung number is stored as given; no range check applies to the int.
                _FK_Kennung = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FK_Kennung");
                OnFK_KennungChanged();
            }
        }
        /// <summary>
        /// Raw foreign key value; this class declares no navigation property for the Kennungen
        /// side.
        /// </summary>
        private global::System.Int32 _FK_Kennung;
        partial void OnFK_KennungChanging(global::System.Int32 value);
        partial void OnFK_KennungChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_BenutzerZuKennungen_Benutzer", "Benutzer")]
        public Benutzer Benutzer
        {
            get
            {
                // The other end of the association that Benutzer.BenutzerZuKennungen uses: same
                // relationship name, opposite role name Benutzer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Benutzer>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "Benutzer").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Benutzer>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "Benutzer").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Benutzer> BenutzerReference
        {
            get
            {
                // Exposes the EntityReference for the Benutzer end so callers can load the user
                // explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Benutzer>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "Benutzer");
            }
            set
            {
                // A null reference is skipped, so deserialization without a Benutzer reference
                // does not disturb an existing one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Benutzer>("BenutzerverwaltungSqlCE.FK_BenutzerZuKennungen_Benutzer", "Benutzer", value);
                }
            }
        }

        #endregion
    }
}
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Berechtigungsstufen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Berechtigungsstufen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Berechtigungsstufen object.
        /// </summary>
        /// <param name="pK_Berechtigungsstufe">Initial value of the PK_Berechtigungsstufe property.</param>
        /// <param name="berechtigungsstufe">Initial value of the Berechtigungsstufe property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        public static Berechtigungsstufen CreateBerechtigungsstufen(global::System.Int32 pK_Berechtigungsstufe, global::System.String berechtigungsstufe, global::System.String beschreibung)
        {
            // Creates a permission level with its key and two required strings. Passing null for
            // either string throws after the key has already been assigned.
            Berechtigungsstufen berechtigungsstufen = new Berechtigungsstufen();
            // A key value of 0 equals the default field, so the guarded setter body does not run.
            berechtigungsstufen.PK_Berechtigungsstufe = pK_Berechtigungsstufe;
            // Required string; the factory cannot produce an entity with a null Berechtigungsstufe
            // without throwing.
            berechtigungsstufen.Berechtigungsstufe = berechtigungsstufe;
            berechtigungsstufen.Beschreibung = beschreibung;
            // The three collections start empty and are populated through their EntityCollection
            // objects after creation.
            return berechtigungsstufen;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Berechtigungsstufe
        {
            get
            {
                return _PK_Berechtigungsstufe;
            }
            set
            {
                // The guard keeps same-value assignments from registering as key changes.
                if (_PK_Berechtigungsstufe != value)
                {
                    OnPK_BerechtigungsstufeChanging(value);
                    ReportPropertyChanging("PK_Berechtigungsstufe");
                    // The int key passes through unchanged.
                    _PK_Berechtigungsstufe = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Berechtigungsstufe");
                    OnPK_BerechtigungsstufeChanged();
                }
            }
        }
        /// <summary>
        /// The single-column key of Berechtigungsstufen.
        /// </summary>
        private global::System.Int32 _PK_Berechtigungsstufe;
        partial void OnPK_BerechtigungsstufeChanging(global::System.Int32 value);
        partial void OnPK_BerechtigungsstufeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Berechtigungsstufe
        {
            get
            {
                return _Berechtigungsstufe;
            }
            set
            {
                // Not a key member, so there is no guard; every write notifies.
                OnBerechtigungsstufeChanging(value);
                ReportPropertyChanging("Berechtigungsstufe");
                // Required string: null throws a ConstraintException before the field changes.
                _Berechtigungsstufe = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Berechtigungsstufe");
                OnBerechtigungsstufeChanged();
            }
        }
        /// <summary>
        /// Null only until first assigned; the factory always assigns it.
        /// </summary>
        private global::System.String _Berechtigungsstufe;
        partial void OnBerechtigungsstufeChanging(global::System.String value);
        partial void OnBerechtigungsstufeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnBeschreibungChanging(value);
                ReportPropertyChanging("Beschreibung");
                // Here Beschreibung is required, unlike the optional Beschreibung column on
                // Depots.
                _Beschreibung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        /// <summary>
        /// Backing field for the required description.
        /// </summary>
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AdminZuBerechtigungsstufen", "Admin")]
        public EntityCollection<Admin> Admin
        {
            get
            {
                // Returns the relationship manager's EntityCollection for
                // AdminZuBerechtigungsstufen rather than a field. Callers add or remove related
                // entities on this object instead of replacing it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Admin>("BenutzerverwaltungSqlCE.AdminZuBerechtigungsstufen", "Admin");
            }
            set
            {
                // The setter only seeds the collection through InitializeRelatedCollection, and
                // null is ignored. Typical code never assigns this property and works on the
                // collection returned by the getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Admin>("BenutzerverwaltungSqlCE.AdminZuBerechtigungsstufen", "Admin", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuBerechtigungsstufen", "Agenturnummern")]
        public EntityCollection<Agenturnummern> Agenturnummern
        {
            get
            {
                // The collection end of AgenturnummernZuBerechtigungsstufen; the same instance is
                // returned as long as the relationship manager holds it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuBerechtigungsstufen", "Agenturnummern");
            }
            set
            {
                // Non-null values initialize the related collection; null leaves the current one
                // in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuBerechtigungsstufen", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechteZuBerechtigungsstufen", "Rechte")]
        public EntityCollection<Rechte> Rechte
        {
            get
            {
                // The collection end of RechteZuBerechtigungsstufen; Add and Remove on the
                // returned EntityCollection change the relationships.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechte>("BenutzerverwaltungSqlCE.RechteZuBerechtigungsstufen", "Rechte");
            }
            set
            {
                // Same null-skipping initialization as the other collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechte>("BenutzerverwaltungSqlCE.RechteZuBerechtigungsstufen", "Rechte", value);
                }
            }
        }

        #endregion
    }
}
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Depots")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Depots : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Depots object.
        /// </summary>
        /// <param name="pK_Depot">Initial value of the PK_Depot property.</param>
        /// <param name="depotnummer">Initial value of the Depotnummer property.</param>
        /// <param name="rowguid">Initial value of the rowguid property.</param>
        public static Depots CreateDepots(global::System.Int32 pK_Depot, global::System.Int64 depotnummer, global::System.Guid rowguid)
        {
            // Sets the three non-nullable members. Beschreibung and Depottext stay null.
            Depots depots = new Depots();
            // A PK_Depot of 0 matches the default and skips the guarded setter.
            depots.PK_Depot = pK_Depot;
            // Depotnummer is a 64-bit value, so numbers beyond the Int32 range fit here even
            // though PK_Depot is an int.
            depots.Depotnummer = depotnummer;
            // The rowguid is a required factory argument; nothing in this class generates one.
            depots.rowguid = rowguid;
            // Returned detached, with no related RollenZuDepots or Agenturnummern entries.
            return depots;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Depot
        {
            get
            {
                return _PK_Depot;
            }
            set
            {
                // Only the PK_Depot key setter is guarded; the other scalars of Depots always
                // notify.
                if (_PK_Depot != value)
                {
                    OnPK_DepotChanging(value);
                    ReportPropertyChanging("PK_Depot");
                    // The int key passes through unchanged.
                    _PK_Depot = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Depot");
                    OnPK_DepotChanged();
                }
            }
        }
        /// <summary>
        /// The single-column key of Depots.
        /// </summary>
        private global::System.Int32 _PK_Depot;
        partial void OnPK_DepotChanging(global::System.Int32 value);
        partial void OnPK_DepotChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 Depotnummer
        {
            get
            {
                return _Depotnummer;
            }
            set
            {
                // Depotnummer is not part of the key, so it can be changed on an attached entity
                // without a key conflict.
                OnDepotnummerChanging(value);
                ReportPropertyChanging("Depotnummer");
                // For Int64, SetValidValue returns the value as given.
                _Depotnummer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Depotnummer");
                OnDepotnummerChanged();
            }
        }
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private global::System.Int64 _Depotnummer;
        partial void OnDepotnummerChanging(global::System.Int64 value);
        partial void OnDepotnummerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // Optional description, not set by the factory.
                OnBeschreibungChanging(value);
                ReportPropertyChanging("Beschreibung");
                // The true argument accepts null, so the description can be cleared.
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        /// <summary>
        /// Stays null after CreateDepots.
        /// </summary>
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Depottext
        {
            get
            {
                return _Depottext;
            }
            set
            {
                // Depottext is optional and independent of Beschreibung; each reports its own
                // change.
                OnDepottextChanging(value);
                ReportPropertyChanging("Depottext");
                // Null is allowed because IsNullable is true on this property.
                _Depottext = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Depottext");
                OnDepottextChanged();
            }
        }
        /// <summary>
        /// Stays null after CreateDepots.
        /// </summary>
        private global::System.String _Depottext;
        partial void OnDepottextChanging(global::System.String value);
        partial void OnDepottextChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid rowguid
        {
            get
            {
                return _rowguid;
            }
            set
            {
                // rowguid is not a key member and has no equality guard, so any assignment, even
                // of the same Guid, is reported as a change.
                OnrowguidChanging(value);
                ReportPropertyChanging("rowguid");
                // For Guid, SetValidValue returns the value unchanged.
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
                OnrowguidChanged();
            }
        }
        /// <summary>
        /// Holds whatever Guid the factory or a caller supplied.
        /// </summary>
        private global::System.Guid _rowguid;
        partial void OnrowguidChanging(global::System.Guid value);
        partial void OnrowguidChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuDepots_Depot", "RollenZuDepots")]
        public EntityCollection<RollenZuDepots> RollenZuDepots
        {
            get
            {
                // The many end of FK_RollenZuDepots_Depot; use Add and Remove on the returned
                // EntityCollection to manage the links.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuDepots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "RollenZuDepots");
            }
            set
            {
                // Null is skipped, so the setter can only initialize the collection, never clear
                // it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuDepots>("BenutzerverwaltungSqlCE.FK_RollenZuDepots_Depot", "RollenZuDepots", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuDepots", "Agenturnummern")]
        public EntityCollection<Agenturnummern> Agenturnummern
        {
            get
            {
                // The collection end of AgenturnummernZuDepots, resolved through the relationship
                // manager on every read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuDepots", "Agenturnummern");
            }
            set
            {
                // Initializes only from a non-null collection, as during deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuDepots", "Agenturnummern", value);
                }
            }
        }

        #endregion
    }
}
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Kennungen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Kennungen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Kennungen object.
        /// </summary>
        /// <param name="pK_Kennung">Initial value of the PK_Kennung property.</param>
        /// <param name="kennung">Initial value of the Kennung property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        public static Kennungen CreateKennungen(global::System.Int32 pK_Kennung, global::System.String kennung, global::System.String beschreibung)
        {
            // All three arguments feed key properties, because Kennungen has a three-part
            // composite key of PK_Kennung, Kennung and Beschreibung.
            Kennungen kennungen = new Kennungen();
            // A 0 key matches the default int field, so the setter body is skipped.
            kennungen.PK_Kennung = pK_Kennung;
            // The _Kennung field starts null, so passing null makes the guard skip the setter
            // body, and SetValidValue's null check does not run for that call.
            kennungen.Kennung = kennung;
            // The same guard-before-check order applies to Beschreibung, which is also a key
            // member.
            kennungen.Beschreibung = beschreibung;
            // Status is left null, and the entity is returned detached.
            return kennungen;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Kennung
        {
            get
            {
                return _PK_Kennung;
            }
            set
            {
                // The guard keeps same-value assignments away from the change tracker's key
                // handling.
                if (_PK_Kennung != value)
                {
                    OnPK_KennungChanging(value);
                    ReportPropertyChanging("PK_Kennung");
                    // The int key passes through unchanged.
                    _PK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Kennung");
                    OnPK_KennungChanged();
                }
            }
        }
        /// <summary>
        /// The first of three key columns.
        /// </summary>
        private global::System.Int32 _PK_Kennung;
        partial void OnPK_KennungChanging(global::System.Int32 value);
        partial void OnPK_KennungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Kennung
        {
            get
            {
                return _Kennung;
            }
            set
            {
                // The string != is an ordinal, case-sensitive value comparison, so "A1" → "a1"
                // counts as a change and runs the full sequence, while "A1" → "A1" does nothing.
                if (_Kennung != value)
                {
                    OnKennungChanging(value);
                    ReportPropertyChanging("Kennung");
                    // The false argument makes a non-null required: a change to null throws a
                    // ConstraintException after ReportPropertyChanging.
                    _Kennung = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Kennung");
                    OnKennungChanged();
                }
            }
        }
        /// <summary>
        /// The second key column.
        /// </summary>
        private global::System.String _Kennung;
        partial void OnKennungChanging(global::System.String value);
        partial void OnKennungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                // Beschreibung is part of the entity key here, so editing the description of an
                // attached Kennung counts as a key change, unlike Beschreibung on the other
                // classes.
                if (_Beschreibung != value)
                {
                    OnBeschreibungChanging(value);
                    ReportPropertyChanging("Beschreibung");
                    // A required string; a change to null throws before the field is written.
                    _Beschreibung = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Beschreibung");
                    OnBeschreibungChanged();
                }
            }
        }
        /// <summary>
        /// The third key column.
        /// </summary>
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                // Status is the only non-key scalar of Kennungen; it has no guard, so every write
                // notifies.
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                // The true argument lets null through, so Status can be cleared.
                _Status = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        /// <summary>
        /// Stays null after CreateKennungen, because the factory takes no status.
        /// </summary>
        private global::System.String _Status;
        partial void OnStatusChanging(global::System.String value);
        partial void OnStatusChanged();

        #endregion
    }
}
#pragma warning restore 1591
