namespace SYRIVO.Net.DB
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Rechtegruppen")]
    public class Rechtegruppen : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Rechtegruppen object.
        /// </summary>
        /// <param name="pK_Rechtegruppe">Initial value of the PK_Rechtegruppe property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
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
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
                    ReportPropertyChanging("PK_Rechtegruppe");
                    _PK_Rechtegruppe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Rechtegruppe");
                }
            }
        }
        private global::System.Int32 _PK_Rechtegruppe;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                ReportPropertyChanging("Beschreibung");
                _Beschreibung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.RechtegruppenZuRechte> RechtegruppenZuRechte
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.RechtegruppenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.RechtegruppenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "RechtegruppenZuRechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechtegruppenZuRechtegruppen", "Rechtegruppen1")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Rechtegruppen> Rechtegruppen1
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RechtegruppenZuRechtegruppen", "Rechtegruppen1");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RechtegruppenZuRechtegruppen", "Rechtegruppen1", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RechtegruppenZuRechtegruppen", "Rechtegruppen")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Rechtegruppen> Rechtegruppen2
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RechtegruppenZuRechtegruppen", "Rechtegruppen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RechtegruppenZuRechtegruppen", "Rechtegruppen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RollenZuRechtegruppen", "Rollen")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Rollen> Rollen
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Rollen>("SYRIVO.NET.DBModel_Bnv.RollenZuRechtegruppen", "Rollen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Rollen>("SYRIVO.NET.DBModel_Bnv.RollenZuRechtegruppen", "Rollen", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="RechtegruppenZuRechte")]
    public class RechtegruppenZuRechte : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RechtegruppenZuRechte object.
        /// </summary>
        /// <param name="fK_Rechtegruppe">Initial value of the FK_Rechtegruppe property.</param>
        /// <param name="fK_Recht">Initial value of the FK_Recht property.</param>
        /// <param name="rechtVorhanden">Initial value of the RechtVorhanden property.</param>
        public static RechtegruppenZuRechte CreateRechtegruppenZuRechte(global::System.Int32 fK_Rechtegruppe, global::System.Int32 fK_Recht, global::System.Boolean rechtVorhanden)
        {
            RechtegruppenZuRechte rechtegruppenZuRechte = new RechtegruppenZuRechte();
            rechtegruppenZuRechte.FK_Rechtegruppe = fK_Rechtegruppe;
            rechtegruppenZuRechte.FK_Recht = fK_Recht;
            rechtegruppenZuRechte.RechtVorhanden = rechtVorhanden;
            return rechtegruppenZuRechte;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 FK_Rechtegruppe
        {
            get
            {
                return _FK_Rechtegruppe;
            }
            set
            {
                if (_FK_Rechtegruppe != value)
                {
                    ReportPropertyChanging("FK_Rechtegruppe");
                    _FK_Rechtegruppe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Rechtegruppe");
                }
            }
        }
        private global::System.Int32 _FK_Rechtegruppe;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
                    ReportPropertyChanging("FK_Recht");
                    _FK_Recht = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Recht");
                }
            }
        }
        private global::System.Int32 _FK_Recht;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean RechtVorhanden
        {
            get
            {
                return _RechtVorhanden;
            }
            set
            {
                ReportPropertyChanging("RechtVorhanden");
                _RechtVorhanden = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RechtVorhanden");
            }
        }
        private global::System.Boolean _RechtVorhanden;
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RechtegruppenZuRechte_Rechte", "Rechte")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::SYRIVO.Net.DB.Rechte Rechte
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "Rechte").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "Rechte").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::SYRIVO.Net.DB.Rechte> RechteReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "Rechte");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::SYRIVO.Net.DB.Rechte>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechte", "Rechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::SYRIVO.Net.DB.Rechtegruppen Rechtegruppen
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::SYRIVO.Net.DB.Rechtegruppen> RechtegruppenReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="RechteUnterBerucksichtigungDerKennung")]
    public class RechteUnterBerucksichtigungDerKennung : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RechteUnterBerucksichtigungDerKennung object.
        /// </summary>
        /// <param name="agenturnummer">Initial value of the Agenturnummer property.</param>
        /// <param name="pK_Recht">Initial value of the PK_Recht property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="beschreibung">Initial value of the Beschreibung property.</param>
        /// <param name="standardRecht">Initial value of the StandardRecht property.</param>
        public static RechteUnterBerucksichtigungDerKennung CreateRechteUnterBerucksichtigungDerKennung(global::System.String agenturnummer, global::System.Int32 pK_Recht, global::System.String name, global::System.String beschreibung, global::System.Boolean standardRecht)
        {
            RechteUnterBerucksichtigungDerKennung rechteUnterBerucksichtigungDerKennung = new RechteUnterBerucksichtigungDerKennung();
            rechteUnterBerucksichtigungDerKennung.Agenturnummer = agenturnummer;
            rechteUnterBerucksichtigungDerKennung.PK_Recht = pK_Recht;
            rechteUnterBerucksichtigungDerKennung.Name = name;
            rechteUnterBerucksichtigungDerKennung.Beschreibung = beschreibung;
            rechteUnterBerucksichtigungDerKennung.StandardRecht = standardRecht;
            return rechteUnterBerucksichtigungDerKennung;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Agenturnummer
        {
            get
            {
                return _Agenturnummer;
            }
            set
            {
                if (_Agenturnummer != value)
                {
                    ReportPropertyChanging("Agenturnummer");
                    _Agenturnummer = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Agenturnummer");
                }
            }
        }
        private global::System.String _Agenturnummer;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Fremdnummer
        {
            get
            {
                return _Fremdnummer;
            }
            set
            {
                ReportPropertyChanging("Fremdnummer");
                _Fremdnummer = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Fremdnummer");
            }
        }
        private global::System.String _Fremdnummer;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
                    ReportPropertyChanging("PK_Recht");
                    _PK_Recht = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Recht");
                }
            }
        }
        private global::System.Int32 _PK_Recht;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    ReportPropertyChanging("Name");
                    _Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                }
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                if (_Beschreibung != value)
                {
                    ReportPropertyChanging("Beschreibung");
                    _Beschreibung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Beschreibung");
                }
            }
        }
        private global::System.String _Beschreibung;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Boolean StandardRecht
        {
            get
            {
                return _StandardRecht;
            }
            set
            {
                if (_StandardRecht != value)
                {
                    ReportPropertyChanging("StandardRecht");
                    _StandardRecht = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("StandardRecht");
                }
            }
        }
        private global::System.Boolean _StandardRecht;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String BTplusName
        {
            get
            {
                return _BTplusName;
            }
            set
            {
                ReportPropertyChanging("BTplusName");
                _BTplusName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BTplusName");
            }
        }
        private global::System.String _BTplusName;
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Rollen")]
    public class Rollen : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Rollen object.
        /// </summary>
        /// <param name="pK_Rolle">Initial value of the PK_Rolle property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Rollen CreateRollen(global::System.Int32 pK_Rolle, global::System.String name)
        {
            Rollen rollen = new Rollen();
            rollen.PK_Rolle = pK_Rolle;
            rollen.Name = name;
            return rollen;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 PK_Rolle
        {
            get
            {
                return _PK_Rolle;
            }
            set
            {
                if (_PK_Rolle != value)
                {
                    ReportPropertyChanging("PK_Rolle");
                    _PK_Rolle = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Rolle");
                }
            }
        }
        private global::System.Int32 _PK_Rolle;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                ReportPropertyChanging("Beschreibung");
                _Beschreibung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
            }
        }
        private global::System.String _Beschreibung;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Ersteller
        {
            get
            {
                return _Ersteller;
            }
            set
            {
                ReportPropertyChanging("Ersteller");
                _Ersteller = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ersteller");
            }
        }
        private global::System.String _Ersteller;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> FK_Berechtigungsstufe
        {
            get
            {
                return _FK_Berechtigungsstufe;
            }
            set
            {
                ReportPropertyChanging("FK_Berechtigungsstufe");
                _FK_Berechtigungsstufe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FK_Berechtigungsstufe");
            }
        }
        private global::System.Nullable<global::System.Int32> _FK_Berechtigungsstufe;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                ReportPropertyChanging("Bezeichnung");
                _Bezeichnung = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Bezeichnung");
            }
        }
        private global::System.String _Bezeichnung;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Zielgruppe
        {
            get
            {
                return _Zielgruppe;
            }
            set
            {
                ReportPropertyChanging("Zielgruppe");
                _Zielgruppe = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Zielgruppe");
            }
        }
        private global::System.String _Zielgruppe;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> GueltigAb
        {
            get
            {
                return _GueltigAb;
            }
            set
            {
                ReportPropertyChanging("GueltigAb");
                _GueltigAb = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GueltigAb");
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
                return _GueltigBis;
            }
            set
            {
                ReportPropertyChanging("GueltigBis");
                _GueltigBis = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GueltigBis");
            }
        }
        private global::System.Nullable<global::System.DateTime> _GueltigBis;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> Versionsnummer
        {
            get
            {
                return _Versionsnummer;
            }
            set
            {
                ReportPropertyChanging("Versionsnummer");
                _Versionsnummer = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Versionsnummer");
            }
        }
        private global::System.Nullable<global::System.DateTime> _Versionsnummer;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.String _Status;
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuRechte_Rollen", "RollenZuRechte")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.RollenZuRechte> RollenZuRechte
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.RollenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "RollenZuRechte");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.RollenZuRechte>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuRechte_Rollen", "RollenZuRechte", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "AgenturnummernZuRollen", "Agenturnummern")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Agenturnummern> Agenturnummern
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuRollen", "Agenturnummern");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Agenturnummern>("SYRIVO.NET.DBModel_Bnv.AgenturnummernZuRollen", "Agenturnummern", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "KennungenZuRollen", "Kennungen")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Kennungen> Kennungen
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Kennungen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRollen", "Kennungen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Kennungen>("SYRIVO.NET.DBModel_Bnv.KennungenZuRollen", "Kennungen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RollenZuRechtegruppen", "Rechtegruppen")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Rechtegruppen> Rechtegruppen
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RollenZuRechtegruppen", "Rechtegruppen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Rechtegruppen>("SYRIVO.NET.DBModel_Bnv.RollenZuRechtegruppen", "Rechtegruppen", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "FK_RollenZuDepots_Rolle", "RollenZuDepots")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.RollenZuDepots> RollenZuDepots
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.RollenZuDepots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "RollenZuDepots");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.RollenZuDepots>("SYRIVO.NET.DBModel_Bnv.FK_RollenZuDepots_Rolle", "RollenZuDepots", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SYRIVO.NET.DBModel_Bnv", "RollenZuTarife", "Tarife")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<global::SYRIVO.Net.DB.Tarife> Tarife
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::SYRIVO.Net.DB.Tarife>("SYRIVO.NET.DBModel_Bnv.RollenZuTarife", "Tarife");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::SYRIVO.Net.DB.Tarife>("SYRIVO.NET.DBModel_Bnv.RollenZuTarife", "Tarife", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="Rollen1")]
    public class Rollen1 : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Rollen1 object.
        /// </summary>
        /// <param name="pK_Rollen">Initial value of the PK_Rollen property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Rollen1 CreateRollen1(global::System.Guid pK_Rollen, global::System.String name)
        {
            Rollen1 rollen1 = new Rollen1();
            rollen1.PK_Rollen = pK_Rollen;
            rollen1.Name = name;
            return rollen1;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid PK_Rollen
        {
            get
            {
                return _PK_Rollen;
            }
            set
            {
                if (_PK_Rollen != value)
                {
                    ReportPropertyChanging("PK_Rollen");
                    _PK_Rollen = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Rollen");
                }
            }
        }
        private global::System.Guid _PK_Rollen;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        #endregion
    }

    #endregion

}
