using System;
using SYRIVO.Net.Global;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DB.EFModelle {
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="AntragsverarbeitungModel", Name="AntragsNr")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class AntragsNr : EntityObject {
        private const int ANZAHL_STELLEN = 7;
        /// <summary>
        /// Formatiert die Antragsnummer
        /// </summary>
        public int FormatierteAntragsNr 
        {
            get
            {
                int i_AnzahlStellenKreis = global::SYRIVO.Net.Global.IntErweiterung.GetDigitCount(this.AntragsKlassifizierung.NummernKreis);
                int i_AnzahlStellenNummer = global::SYRIVO.Net.Global.IntErweiterung.GetDigitCount(this.Nummer);

                if (ANZAHL_STELLEN - i_AnzahlStellenKreis - i_AnzahlStellenNummer < 0)
                {
                    throw new FormatException("Antragsnummer kann nicht formatiert werden");
                }

                // Fehlende Stellen werden durch führende Nullen realisiert
                int i_ausgefuellteStellen = ANZAHL_STELLEN - i_AnzahlStellenKreis;

                return AntragsKlassifizierung.NummernKreis * (int)Math.Pow(10,i_ausgefuellteStellen) + Nummer;
            }
        }
        #region Factory-Methode
        /// <summary>
        /// Erstellen Sie ein neues AntragsNr-Objekt.
        /// </summary>
        /// <param name="pK_AntragsNr">Initialer Wert der PK_AntragsNr-Eigenschaft.</param>
        /// <param name="fK_AntragsKlassifizierung">Initialer Wert der FK_AntragsKlassifizierung-Eigenschaft.</param>
        /// <param name="nummer">Initialer Wert der Nummer-Eigenschaft.</param>
        public static AntragsNr CreateAntragsNr(global::System.Guid pK_AntragsNr, global::System.Guid fK_AntragsKlassifizierung, global::System.Int32 nummer) {
            AntragsNr antragsNr = new AntragsNr();
            antragsNr.PK_AntragsNr = pK_AntragsNr;
            antragsNr.FK_AntragsKlassifizierung = fK_AntragsKlassifizierung;
            antragsNr.Nummer = nummer;
            return antragsNr;
        }
        #endregion
        #region Eigenschaften
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PK_AntragsNr {
            get {
                return _PK_AntragsNr;
            }
            set {
                if (_PK_AntragsNr != value) {
                    OnPK_AntragsNrChanging(value);
                    ReportPropertyChanging("PK_AntragsNr");
                    _PK_AntragsNr = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_AntragsNr");
                    OnPK_AntragsNrChanged();
                }
            }
        }
        private global::System.Guid _PK_AntragsNr;
        partial void OnPK_AntragsNrChanging(global::System.Guid value);
        partial void OnPK_AntragsNrChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid FK_AntragsKlassifizierung {
            get {
                return _FK_AntragsKlassifizierung;
            }
            set {
                OnFK_AntragsKlassifizierungChanging(value);
                ReportPropertyChanging("FK_AntragsKlassifizierung");
                _FK_AntragsKlassifizierung = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FK_AntragsKlassifizierung");
                OnFK_AntragsKlassifizierungChanged();
            }
        }
        private global::System.Guid _FK_AntragsKlassifizierung;
        partial void OnFK_AntragsKlassifizierungChanging(global::System.Guid value);
        partial void OnFK_AntragsKlassifizierungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Nummer {
            get {
                return _Nummer;
            }
            set {
                OnNummerChanging(value);
                ReportPropertyChanging("Nummer");
                _Nummer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Nummer");
                OnNummerChanged();
            }
        }
        private global::System.Int32 _Nummer;
        partial void OnNummerChanging(global::System.Int32 value);
        partial void OnNummerChanged();

        #endregion

    
        #region Navigationseigenschaften
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("AntragsverarbeitungModel", "FK_AntragsNr_AntragsKlassifizierung", "AntragsKlassifizierung")]
        public AntragsKlassifizierung AntragsKlassifizierung {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AntragsKlassifizierung>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsKlassifizierung").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AntragsKlassifizierung>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsKlassifizierung").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AntragsKlassifizierung> AntragsKlassifizierungReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AntragsKlassifizierung>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsKlassifizierung");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AntragsKlassifizierung>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsKlassifizierung", value);
                }
            }
        }

        #endregion
    }
    #endregion
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class AntragsverarbeitungEntities : ObjectContext {
        #region Konstruktoren
        
        /// <summary>
        /// Initialisieren Sie ein neues AntragsverarbeitungEntities-Objekt.
        /// </summary>
        public AntragsverarbeitungEntities() :
            base("name=AntragsverarbeitungEntities", "AntragsverarbeitungEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        /// <summary>
        /// Initialisieren Sie ein neues AntragsverarbeitungEntities-Objekt.
        /// </summary>
        public AntragsverarbeitungEntities(string connectionString) : 
                base(connectionString, "AntragsverarbeitungEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        /// <summary>
        /// Initialisieren Sie ein neues AntragsverarbeitungEntities-Objekt.
        /// </summary>
        public AntragsverarbeitungEntities(EntityConnection connection) : 
                base(connection, "AntragsverarbeitungEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        #endregion

        #region Partielle Methoden
    
        partial void OnContextCreated();
    
        #endregion
    
        #region ObjectSet-Eigenschaften
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<AntragsKlassifizierung> AntragsKlassifizierung {
            get {
                if ((_AntragsKlassifizierung == null)) {
                    _AntragsKlassifizierung = base.CreateObjectSet<AntragsKlassifizierung>("AntragsKlassifizierung");
                }
                return _AntragsKlassifizierung;
            }
        }
        private ObjectSet<AntragsKlassifizierung> _AntragsKlassifizierung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<AntragsNr> AntragsNr {
            get {
                if ((_AntragsNr == null)) {
                    _AntragsNr = base.CreateObjectSet<AntragsNr>("AntragsNr");
                }
                return _AntragsNr;
            }
        }
        private ObjectSet<AntragsNr> _AntragsNr;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<SystemParameter> SystemParameter {
            get {
                if ((_SystemParameter == null))
                {
                    _SystemParameter = base.CreateObjectSet<SystemParameter>("SystemParameter");
                }
                return _SystemParameter;
            }
        }
        private ObjectSet<SystemParameter> _SystemParameter;

        #endregion

        #region AddTo-Methoden
    
        /// <summary>
        /// Veraltetes Verfahren zum Hinzufügen eines neuen Objekts zu dem AntragsKlassifizierung-EntitySet.
        /// </summary>
        /// <remarks>
        /// Diese Methode wird nicht verwendet. Die Methode AddObject für das in ObjectSet&lt;EntityType&gt; erläuterte EntitySet stellt eine nachweisbare Alternative dar. Mit weitere Informationen finden Sie unter Hinzufügen zu Objektlisten (http://go.microsoft.com/fwlink/?LinkID=398292).
        /// </remarks>
        public void AddToAntragsKlassifizierung(AntragsKlassifizierung antragsKlassifizierung) {
            base.AddObject("AntragsKlassifizierung", antragsKlassifizierung);
        }
    
        /// <summary>
        /// Veraltetes Verfahren zum Hinzufügen eines neuen Objekts zu dem AntragsNr-EntitySet.
        /// </summary>
        /// <remarks>
        /// Diese Methode wird nicht verwendet. Die Methode AddObject für das in ObjectSet&lt;EntityType&gt; erläuterte EntitySet stellt eine nachweisbare Alternative dar. Mit weitere Informationen finden Sie unter Hinzufügen zu Objektlisten (http://go.microsoft.com/fwlink/?LinkID=398292).
        /// </remarks>
        public void AddToAntragsNr(AntragsNr antragsNr) {
            base.AddObject("AntragsNr", antragsNr);
        }

        /// <summary>
        /// Veraltetes Verfahren zum Hinzufügen eines neuen Objekts zu dem SystemParameter-EntitySet.
        /// </summary>
        /// <remarks>
        /// Diese Methode wird nicht verwendet. Die Methode AddObject für das in ObjectSet&lt;EntityType&gt; erläuterte EntitySet stellt eine nachweisbare Alternative dar. Mit weitere Informationen finden Sie unter Hinzufügen zu Objektlisten (http://go.microsoft.com/fwlink/?LinkID=398292).
        /// </remarks>
        public void AddToSystemParameter(SystemParameter systemParameter) {
            base.AddObject("SystemParameter", systemParameter);
        }
        #endregion
    }

    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="AntragsverarbeitungModel", Name="AntragsKlassifizierung")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class AntragsKlassifizierung : EntityObject {
        #region Factory-Methode
        /// <summary>
            /// Erstellen Sie ein neues AntragsKlassifizierung-Objekt.
            /// </summary>
            /// <param name="pK_AntragsKlassifizierung">Initialer Wert der PK_AntragsKlassifizierung-Eigenschaft.</param>
            /// <param name="bezeichnung">Initialer Wert der Bezeichnung-Eigenschaft.</param>
            /// <param name="nummernKreis">Initialer Wert der NummernKreis-Eigenschaft.</param>
        public static AntragsKlassifizierung CreateAntragsKlassifizierung(global::System.Guid pK_AntragsKlassifizierung, global::System.String bezeichnung, global::System.Int32 nummernKreis) {
            AntragsKlassifizierung antragsKlassifizierung = new AntragsKlassifizierung();
            antragsKlassifizierung.PK_AntragsKlassifizierung = pK_AntragsKlassifizierung;
            antragsKlassifizierung.Bezeichnung = bezeichnung;
            antragsKlassifizierung.NummernKreis = nummernKreis;
            return antragsKlassifizierung;
        }
        #endregion
        #region Eigenschaften
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PK_AntragsKlassifizierung {
            get {
                return _PK_AntragsKlassifizierung;
            }
            set {
                if (_PK_AntragsKlassifizierung != value) {
                    OnPK_AntragsKlassifizierungChanging(value);
                    ReportPropertyChanging("PK_AntragsKlassifizierung");
                    _PK_AntragsKlassifizierung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_AntragsKlassifizierung");
                    OnPK_AntragsKlassifizierungChanged();
                }
            }
        }
        private global::System.Guid _PK_AntragsKlassifizierung;
        partial void OnPK_AntragsKlassifizierungChanging(global::System.Guid value);
        partial void OnPK_AntragsKlassifizierungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                OnBezeichnungChanging(value);
                ReportPropertyChanging("Bezeichnung");
                _Bezeichnung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bezeichnung");
                OnBezeichnungChanged();
            }
        }
        private global::System.String _Bezeichnung;
        partial void OnBezeichnungChanging(global::System.String value);
        partial void OnBezeichnungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 NummernKreis {
            get {
                return _NummernKreis;
            }
            set {
                OnNummernKreisChanging(value);
                ReportPropertyChanging("NummernKreis");
                _NummernKreis = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NummernKreis");
                OnNummernKreisChanged();
            }
        }
        private global::System.Int32 _NummernKreis;
        partial void OnNummernKreisChanging(global::System.Int32 value);
        partial void OnNummernKreisChanged();

        #endregion

    
        #region Navigationseigenschaften
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("AntragsverarbeitungModel", "FK_AntragsNr_AntragsKlassifizierung", "AntragsNr")]
        public EntityCollection<AntragsNr> AntragsNr {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AntragsNr>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsNr");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AntragsNr>("AntragsverarbeitungModel.FK_AntragsNr_AntragsKlassifizierung", "AntragsNr", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="AntragsverarbeitungModel", Name="SystemParameter")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SystemParameter : EntityObject {
        #region Factory-Methode
        /// <summary>
            /// Erstellen Sie ein neues SystemParameter-Objekt.
            /// </summary>
            /// <param name="bezeichnung">Initialer Wert der Bezeichnung-Eigenschaft.</param>
        public static SystemParameter CreateSystemParameter(global::System.String bezeichnung) {
            SystemParameter systemParameter = new SystemParameter();
            systemParameter.Bezeichnung = bezeichnung;
            return systemParameter;
        }
        #endregion
        #region Eigenschaften
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                if (_Bezeichnung != value) {
                    OnBezeichnungChanging(value);
                    ReportPropertyChanging("Bezeichnung");
                    _Bezeichnung = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Bezeichnung");
                    OnBezeichnungChanged();
                }
            }
        }
        private global::System.String _Bezeichnung;
        partial void OnBezeichnungChanging(global::System.String value);
        partial void OnBezeichnungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Wert {
            get {
                return _Wert;
            }
            set {
                OnWertChanging(value);
                ReportPropertyChanging("Wert");
                _Wert = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Wert");
                OnWertChanged();
            }
        }
        private global::System.String _Wert;
        partial void OnWertChanging(global::System.String value);
        partial void OnWertChanged();
        #endregion
    }
    #endregion
    
}
