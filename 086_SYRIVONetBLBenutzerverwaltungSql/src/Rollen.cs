/*
 * Maps a Rollen row as an Entity Framework entity object, keyed by the single integer PK_Rolle.
 * Name and rowguid are required, and the other scalar columns are nullable. The factory fills only
 * the required members; everything else stays null until set. Every setter brackets its field
 * write with ReportPropertyChanging and ReportPropertyChanged, but only the key setter skips the
 * reports when the value is unchanged. Three collection navigations hang off this entity:
 * RollenZuTarife, Agenturnummern and Rechtegruppen. Each one resolves its EntityCollection from
 * the RelationshipManager by association and role name.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Rollen")]
    [global::System.SerializableAttribute()]
    public class Rollen : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Rollen object.
        /// </summary>
        /// <param name="pK_Rolle">Initial value of the PK_Rolle property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="rowguid">Initial value of the rowguid property.</param>
        public static Rollen CreateRollen(int pK_Rolle, string name, global::System.Guid rowguid)
        {
            // After construction, every nullable member is null and PK_Rolle is 0. The factory
            // then writes PK_Rolle, Name and rowguid through their setters. A null name fails in
            // the Name setter, so the factory cannot return an object without one.
            Rollen rollen = new Rollen();
            rollen.PK_Rolle = pK_Rolle;
            rollen.Name = name;
            rollen.rowguid = rowguid;
            return rollen;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int PK_Rolle
        {
            get
            {
                return this._PK_Rolle;
            }
            set
            {
                // Only the key setter compares before reporting, so assigning the current PK_Rolle
                // is silent. Once the entity is tracked, a differing key value is refused by the
                // framework inside ReportPropertyChanging.
                if (this._PK_Rolle != value)
                {
                    this.ReportPropertyChanging("PK_Rolle");
                    this._PK_Rolle = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PK_Rolle");
                }
            }
        }
        private int _PK_Rolle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // The false flag tells SetValidValue that this string must not be null, so
                // assigning null throws a ConstraintException instead of storing it. An empty
                // string passes, because only null is checked.
                this.ReportPropertyChanging("Name");
                this._Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Bezeichnung
        {
            get
            {
                return this._Bezeichnung;
            }
            set
            {
                // Passing true lets null through, which matches IsNullable=true on this column.
                // The same rule holds for Beschreibung, Zielgruppe, Ersteller and Status. None of
                // these setters compare values, so every write raises both reports.
                this.ReportPropertyChanging("Bezeichnung");
                this._Bezeichnung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Bezeichnung");
            }
        }
        private string _Bezeichnung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Beschreibung
        {
            get
            {
                return this._Beschreibung;
            }
            set
            {
                this.ReportPropertyChanging("Beschreibung");
                this._Beschreibung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Beschreibung");
            }
        }
        private string _Beschreibung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Zielgruppe
        {
            get
            {
                return this._Zielgruppe;
            }
            set
            {
                this.ReportPropertyChanging("Zielgruppe");
                this._Zielgruppe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Zielgruppe");
            }
        }
        private string _Zielgruppe;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> GueltigAb
        {
            get
            {
                return this._GueltigAb;
            }
            set
            {
                // GueltigAb is a nullable DateTime that is stored as given. SetValidValue leaves
                // the value unchanged, so null is allowed here.
                this.ReportPropertyChanging("GueltigAb");
                this._GueltigAb = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GueltigAb");
            }
        }
        private global::System.Nullable<global::System.DateTime> _GueltigAb;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> GueltigBis
        {
            get
            {
                return this._GueltigBis;
            }
            set
            {
                // GueltigBis is set independently of GueltigAb, and nothing in this class relates
                // the two dates to each other.
                this.ReportPropertyChanging("GueltigBis");
                this._GueltigBis = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GueltigBis");
            }
        }
        private global::System.Nullable<global::System.DateTime> _GueltigBis;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> FK_Berechtigungsstufe
        {
            get
            {
                return this._FK_Berechtigungsstufe;
            }
            set
            {
                // FK_Berechtigungsstufe is a plain nullable int with no navigation property in
                // this class, so any linked row must be fetched some other way. Null means no
                // value is stored.
                this.ReportPropertyChanging("FK_Berechtigungsstufe");
                this._FK_Berechtigungsstufe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FK_Berechtigungsstufe");
            }
        }
        private global::System.Nullable<int> _FK_Berechtigungsstufe;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Ersteller
        {
            get
            {
                return this._Ersteller;
            }
            set
            {
                this.ReportPropertyChanging("Ersteller");
                this._Ersteller = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Ersteller");
            }
        }
        private string _Ersteller;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> Versionsnummer
        {
            get
            {
                return this._Versionsnummer;
            }
            set
            {
                // Versionsnummer holds a nullable DateTime rather than a number, and this setter
                // reports a change on every write, like the other non-key scalars.
                this.ReportPropertyChanging("Versionsnummer");
                this._Versionsnummer = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Versionsnummer");
            }
        }
        private global::System.Nullable<global::System.DateTime> _Versionsnummer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this.ReportPropertyChanging("Status");
                this._Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Status");
            }
        }
        private string _Status;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid rowguid
        {
            get
            {
                return this._rowguid;
            }
            set
            {
                // rowguid is required but is not part of the key. The setter always reports, even
                // for an unchanged Guid.
                this.ReportPropertyChanging("rowguid");
                this._rowguid = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("rowguid");
            }
        }
        private global::System.Guid _rowguid;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Rollen", "RollenZuTarife")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<RollenZuTarife> RollenZuTarife
        {
            get
            {
                // Returns the live EntityCollection for association FK_RollenZuTarife_Rollen with
                // role RollenZuTarife. Adding to or removing from it changes which RollenZuTarife
                // rows belong to this role in the context.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuTarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "RollenZuTarife");
            }
            set
            {
                // A null collection is ignored, and a non-null one is installed through
                // InitializeRelatedCollection. This lets a collection restored by DataContract
                // serialization attach to this entity.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuTarife>("BenutzerverwaltungSqlCE.FK_RollenZuTarife_Rollen", "RollenZuTarife", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuRollen", "Agenturnummern")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<Agenturnummern> Agenturnummern
        {
            get
            {
                // The Agenturnummern collection comes from association AgenturnummernZuRollen with
                // role Agenturnummern. These strings must match the model exactly, or the lookup
                // fails at run time.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuRollen", "Agenturnummern");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Agenturnummern>("BenutzerverwaltungSqlCE.AgenturnummernZuRollen", "Agenturnummern", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RollenZuRechtegruppen", "Rechtegruppen")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<Rechtegruppen> Rechtegruppen
        {
            get
            {
                // Gives the Rechtegruppen collection for association RollenZuRechtegruppen. Like
                // the other collections, it reflects whatever the context currently tracks for
                // this end.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RollenZuRechtegruppen", "Rechtegruppen");
            }
            set
            {
                // Null is ignored here too, so assigning null never empties or detaches the
                // existing Rechtegruppen collection.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RollenZuRechtegruppen", "Rechtegruppen", value);
                }
            }
        }

        #endregion
    
    }
}
