using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell
{

    #region Entities

    /// <summary>
    /// 'BenutzerverwaltungSqlCE' Schema einer Entität.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="KennungenZuFreigaben")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class KennungenZuFreigaben : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Erstellen Sie eine neue 'KennungenZuFreigaben'-Objekt.
        /// </summary>
        /// <param name="fK_Kennung">Ausgangswert der Eigenschaft 'FK_Kennung'.</param>
        /// <param name="fK_WergibtFrei">Ausgangswert der Eigenschaft 'FK_WergibtFrei'.</param>
        public static KennungenZuFreigaben CreateKennungenZuFreigaben(global::System.Int32 fK_Kennung, global::System.Int32 fK_WergibtFrei)
        {
            KennungenZuFreigaben kennungenZuFreigaben = new KennungenZuFreigaben();
            kennungenZuFreigaben.FK_Kennung = fK_Kennung;
            kennungenZuFreigaben.FK_WergibtFrei = fK_WergibtFrei;
            return kennungenZuFreigaben;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Kennung
        {
            get
            {
                return _FK_Kennung;
            }
            set
            {
                if (_FK_Kennung != value)
                {
                    OnFK_KennungChanging(value);
                    ReportPropertyChanging("FK_Kennung");
                    _FK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Kennung");
                    OnFK_KennungChanged();
                }
            }
        }
        private global::System.Int32 _FK_Kennung;
        partial void OnFK_KennungChanging(global::System.Int32 value);
        partial void OnFK_KennungChanged();
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_WergibtFrei
        {
            get
            {
                return _FK_WergibtFrei;
            }
            set
            {
                if (_FK_WergibtFrei != value)
                {
                    OnFK_WergibtFreiChanging(value);
                    ReportPropertyChanging("FK_WergibtFrei");
                    _FK_WergibtFrei = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_WergibtFrei");
                    OnFK_WergibtFreiChanged();
                }
            }
        }
        private global::System.Int32 _FK_WergibtFrei;
        partial void OnFK_WergibtFreiChanging(global::System.Int32 value);
        partial void OnFK_WergibtFreiChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Antwort
        {
            get
            {
                return _Antwort;
            }
            set
            {
                OnAntwortChanging(value);
                ReportPropertyChanging("Antwort");
                _Antwort = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Antwort");
                OnAntwortChanged();
            }
        }
        private global::System.String _Antwort;
        partial void OnAntwortChanging(global::System.String value);
        partial void OnAntwortChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei")]
        public WergibtFrei WergibtFrei
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei").Value = value;
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WergibtFrei> WergibtFreiReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WergibtFrei>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WergibtFrei>("BenutzerverwaltungSqlCE.FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// 'BenutzerverwaltungSqlCE' Schema einer Entität.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="KennungenZuRechte")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class KennungenZuRechte : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Erstellen Sie eine neue 'KennungenZuRechte'-Objekt.
        /// </summary>
        /// <param name="fK_Kennung">Ausgangswert der Eigenschaft 'FK_Kennung'.</param>
        /// <param name="fK_Recht">Ausgangswert der Eigenschaft 'FK_Recht'.</param>
        /// <param name="rowguid">Ausgangswert der Eigenschaft 'rowguid'.</param>
        public static KennungenZuRechte CreateKennungenZuRechte(global::System.Int32 fK_Kennung, global::System.Int32 fK_Recht, global::System.Guid rowguid)
        {
            KennungenZuRechte kennungenZuRechte = new KennungenZuRechte();
            kennungenZuRechte.FK_Kennung = fK_Kennung;
            kennungenZuRechte.FK_Recht = fK_Recht;
            kennungenZuRechte.rowguid = rowguid;
            return kennungenZuRechte;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Kennung
        {
            get
            {
                return _FK_Kennung;
            }
            set
            {
                if (_FK_Kennung != value)
                {
                    OnFK_KennungChanging(value);
                    ReportPropertyChanging("FK_Kennung");
                    _FK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Kennung");
                    OnFK_KennungChanged();
                }
            }
        }
        private global::System.Int32 _FK_Kennung;
        partial void OnFK_KennungChanging(global::System.Int32 value);
        partial void OnFK_KennungChanged();
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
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
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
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
                OnrowguidChanging(value);
                ReportPropertyChanging("rowguid");
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
                OnrowguidChanged();
            }
        }
        private global::System.Guid _rowguid;
        partial void OnrowguidChanging(global::System.Guid value);
        partial void OnrowguidChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuRechte_Rechte", "Rechte")]
        public Rechte Rechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Rechte> RechteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "Rechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Rechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "Rechte", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// 'BenutzerverwaltungSqlCE' Schema einer Entität.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="KennungenZuRollen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class KennungenZuRollen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Erstellen Sie eine neue 'KennungenZuRollen'-Objekt.
        /// </summary>
        /// <param name="fK_Kennung">Ausgangswert der Eigenschaft 'FK_Kennung'.</param>
        /// <param name="fK_Rolle">Ausgangswert der Eigenschaft 'FK_Rolle'.</param>
        /// <param name="rowguid">Ausgangswert der Eigenschaft 'rowguid'.</param>
        public static KennungenZuRollen CreateKennungenZuRollen(global::System.Int32 fK_Kennung, global::System.Int32 fK_Rolle, global::System.Guid rowguid)
        {
            KennungenZuRollen kennungenZuRollen = new KennungenZuRollen();
            kennungenZuRollen.FK_Kennung = fK_Kennung;
            kennungenZuRollen.FK_Rolle = fK_Rolle;
            kennungenZuRollen.rowguid = rowguid;
            return kennungenZuRollen;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FK_Kennung
        {
            get
            {
                return _FK_Kennung;
            }
            set
            {
                if (_FK_Kennung != value)
                {
                    OnFK_KennungChanging(value);
                    ReportPropertyChanging("FK_Kennung");
                    _FK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Kennung");
                    OnFK_KennungChanged();
                }
            }
        }
        private global::System.Int32 _FK_Kennung;
        partial void OnFK_KennungChanging(global::System.Int32 value);
        partial void OnFK_KennungChanged();
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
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
                if (_FK_Rolle != value)
                {
                    OnFK_RolleChanging(value);
                    ReportPropertyChanging("FK_Rolle");
                    _FK_Rolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Rolle");
                    OnFK_RolleChanged();
                }
            }
        }
        private global::System.Int32 _FK_Rolle;
        partial void OnFK_RolleChanging(global::System.Int32 value);
        partial void OnFK_RolleChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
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
                OnrowguidChanging(value);
                ReportPropertyChanging("rowguid");
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
                OnrowguidChanged();
            }
        }
        private global::System.Guid _rowguid;
        partial void OnrowguidChanging(global::System.Guid value);
        partial void OnrowguidChanged();

        #endregion

    }

    /// <summary>
    /// 'BenutzerverwaltungSqlCE' Schema einer Entität.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Rechte")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Rechte : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Erstellen Sie eine neue 'Rechte'-Objekt.
        /// </summary>
        /// <param name="pK_Recht">Ausgangswert der Eigenschaft 'PK_Recht'.</param>
        /// <param name="name">Ausgangswert der Eigenschaft 'Name'.</param>
        /// <param name="beschreibung">Ausgangswert der Eigenschaft 'Beschreibung'.</param>
        /// <param name="standardRecht">Ausgangswert der Eigenschaft 'StandardRecht'.</param>
        /// <param name="rowguid">Ausgangswert der Eigenschaft 'rowguid'.</param>
        public static Rechte CreateRechte(global::System.Int32 pK_Recht, global::System.String name, global::System.String beschreibung, global::System.Boolean standardRecht, global::System.Guid rowguid)
        {
            Rechte rechte = new Rechte();
            rechte.PK_Recht = pK_Recht;
            rechte.Name = name;
            rechte.Beschreibung = beschreibung;
            rechte.StandardRecht = standardRecht;
            rechte.rowguid = rowguid;
            return rechte;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Recht
        {
            get
            {
                return _PK_Recht;
            }
            set
            {
                if (_PK_Recht != value)
                {
                    OnPK_RechtChanging(value);
                    ReportPropertyChanging("PK_Recht");
                    _PK_Recht = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Recht");
                    OnPK_RechtChanged();
                }
            }
        }
        private global::System.Int32 _PK_Recht;
        partial void OnPK_RechtChanging(global::System.Int32 value);
        partial void OnPK_RechtChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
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
                _Beschreibung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean StandardRecht
        {
            get
            {
                return _StandardRecht;
            }
            set
            {
                OnStandardRechtChanging(value);
                ReportPropertyChanging("StandardRecht");
                _StandardRecht = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StandardRecht");
                OnStandardRechtChanged();
            }
        }
        private global::System.Boolean _StandardRecht;
        partial void OnStandardRechtChanging(global::System.Boolean value);
        partial void OnStandardRechtChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> BTplusId
        {
            get
            {
                return _BTplusId;
            }
            set
            {
                OnBTplusIdChanging(value);
                ReportPropertyChanging("BTplusId");
                _BTplusId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BTplusId");
                OnBTplusIdChanged();
            }
        }
        private Nullable<global::System.Int32> _BTplusId;
        partial void OnBTplusIdChanging(Nullable<global::System.Int32> value);
        partial void OnBTplusIdChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BTplusName
        {
            get
            {
                return _BTplusName;
            }
            set
            {
                OnBTplusNameChanging(value);
                ReportPropertyChanging("BTplusName");
                _BTplusName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BTplusName");
                OnBTplusNameChanged();
            }
        }
        private global::System.String _BTplusName;
        partial void OnBTplusNameChanging(global::System.String value);
        partial void OnBTplusNameChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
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
                OnrowguidChanging(value);
                ReportPropertyChanging("rowguid");
                _rowguid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rowguid");
                OnrowguidChanged();
            }
        }
        private global::System.Guid _rowguid;
        partial void OnrowguidChanging(global::System.Guid value);
        partial void OnrowguidChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte")]
        public EntityCollection<AgenturnummernZuRechte> AgenturnummernZuRechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgenturnummernZuRechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgenturnummernZuRechte>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuRechte_Rechte", "AgenturnummernZuRechte", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuRechte_Rechte", "KennungenZuRechte")]
        public EntityCollection<KennungenZuRechte> KennungenZuRechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<KennungenZuRechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "KennungenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<KennungenZuRechte>("BenutzerverwaltungSqlCE.FK_KennungenZuRechte_Rechte", "KennungenZuRechte", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte")]
        public EntityCollection<RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechtegruppenZuRechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechtegruppenZuRechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechte", "RechtegruppenZuRechte", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuDepots_Rechte", "RechteZuDepots")]
        public EntityCollection<RechteZuDepots> RechteZuDepots
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechteZuDepots>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "RechteZuDepots");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechteZuDepots>("BenutzerverwaltungSqlCE.FK_RechteZuDepots_Rechte", "RechteZuDepots", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Rechte", "RechteZuTarife")]
        public EntityCollection<RechteZuTarife> RechteZuTarife
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechteZuTarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "RechteZuTarife");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechteZuTarife>("BenutzerverwaltungSqlCE.FK_RechteZuTarife_Rechte", "RechteZuTarife", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuRechte_Rechte", "RollenZuRechte")]
        public EntityCollection<RollenZuRechte> RollenZuRechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RollenZuRechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "RollenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RollenZuRechte>("BenutzerverwaltungSqlCE.FK_RollenZuRechte_Rechte", "RollenZuRechte", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechteZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.RechteZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.RechteZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechteZuWergibtFrei", "WergibtFrei")]
        public EntityCollection<WergibtFrei> WergibtFrei
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WergibtFrei>("BenutzerverwaltungSqlCE.RechteZuWergibtFrei", "WergibtFrei");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WergibtFrei>("BenutzerverwaltungSqlCE.RechteZuWergibtFrei", "WergibtFrei", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// 'BenutzerverwaltungSqlCE' Schema einer Entität.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Rechtegruppen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Rechtegruppen : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Erstellen Sie eine neue 'Rechtegruppen'-Objekt.
        /// </summary>
        /// <param name="pK_Rechtegruppe">Ausgangswert der Eigenschaft 'PK_Rechtegruppe'.</param>
        /// <param name="name">Ausgangswert der Eigenschaft 'Name'.</param>
        /// <param name="beschreibung">Ausgangswert der Eigenschaft 'Beschreibung'.</param>
        public static Rechtegruppen CreateRechtegruppen(global::System.Int32 pK_Rechtegruppe, global::System.String name, global::System.String beschreibung)
        {
            Rechtegruppen rechtegruppen = new Rechtegruppen();
            rechtegruppen.PK_Rechtegruppe = pK_Rechtegruppe;
            rechtegruppen.Name = name;
            rechtegruppen.Beschreibung = beschreibung;
            return rechtegruppen;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Schlüsseleigenschaft der Entität.<br />
        /// Diese Eigenschaft ist eine Schlüsseleigenschaft des Entitätstyps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Rechtegruppe
        {
            get
            {
                return _PK_Rechtegruppe;
            }
            set
            {
                if (_PK_Rechtegruppe != value)
                {
                    OnPK_RechtegruppeChanging(value);
                    ReportPropertyChanging("PK_Rechtegruppe");
                    _PK_Rechtegruppe = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Rechtegruppe");
                    OnPK_RechtegruppeChanged();
                }
            }
        }
        private global::System.Int32 _PK_Rechtegruppe;
        partial void OnPK_RechtegruppeChanging(global::System.Int32 value);
        partial void OnPK_RechtegruppeChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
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
                _Beschreibung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte")]
        public EntityCollection<RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RechtegruppenZuRechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RechtegruppenZuRechte>("BenutzerverwaltungSqlCE.FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechtegruppenZuRechtegruppen", "Rechtegruppen1")]
        public EntityCollection<Rechtegruppen> Rechtegruppen1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RechtegruppenZuRechtegruppen", "Rechtegruppen1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RechtegruppenZuRechtegruppen", "Rechtegruppen1", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RechtegruppenZuRechtegruppen", "Rechtegruppen")]
        public EntityCollection<Rechtegruppen> Rechtegruppen2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RechtegruppenZuRechtegruppen", "Rechtegruppen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rechtegruppen>("BenutzerverwaltungSqlCE.RechtegruppenZuRechtegruppen", "Rechtegruppen", value);
                }
            }
        }
        /// <summary>
        /// Keine Metadaten zur Dokumentation für diese Eigenschaft verfügbar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "RollenZuRechtegruppen", "Rollen")]
        public EntityCollection<Rollen> Rollen
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Rollen>("BenutzerverwaltungSqlCE.RollenZuRechtegruppen", "Rollen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Rollen>("BenutzerverwaltungSqlCE.RollenZuRechtegruppen", "Rollen", value);
                }
            }
        }

        #endregion

    }

    #endregion
    
}
