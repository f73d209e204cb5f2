namespace CalneDex.AgenturWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class VermittlerAuswahlType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool gerufenerVermittlerField;
        
        private bool gerufenerVermittlerFieldSpecified;
        
        private bool ueberstellterAngestellterField;
        
        private bool ueberstellterAngestellterFieldSpecified;
        
        private bool ganzeHierarchieField;
        
        private bool ganzeHierarchieFieldSpecified;
        
        private bool stammAgenturField;
        
        private bool stammAgenturFieldSpecified;
        
        private bool personalfuehrungField;
        
        private bool personalfuehrungFieldSpecified;
        
        private bool bDDirektorField;
        
        private bool bDDirektorFieldSpecified;
        
        private bool institutionsDirektorField;
        
        private bool institutionsDirektorFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool GerufenerVermittler {
            get {
                return this.gerufenerVermittlerField;
            }
            set {
                this.gerufenerVermittlerField = value;
                this.RaisePropertyChanged("GerufenerVermittler");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GerufenerVermittlerSpecified {
            get {
                return this.gerufenerVermittlerFieldSpecified;
            }
            set {
                this.gerufenerVermittlerFieldSpecified = value;
                this.RaisePropertyChanged("GerufenerVermittlerSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool UeberstellterAngestellter {
            get {
                return this.ueberstellterAngestellterField;
            }
            set {
                this.ueberstellterAngestellterField = value;
                this.RaisePropertyChanged("UeberstellterAngestellter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberstellterAngestellterSpecified {
            get {
                return this.ueberstellterAngestellterFieldSpecified;
            }
            set {
                this.ueberstellterAngestellterFieldSpecified = value;
                this.RaisePropertyChanged("UeberstellterAngestellterSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool GanzeHierarchie {
            get {
                return this.ganzeHierarchieField;
            }
            set {
                this.ganzeHierarchieField = value;
                this.RaisePropertyChanged("GanzeHierarchie");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GanzeHierarchieSpecified {
            get {
                return this.ganzeHierarchieFieldSpecified;
            }
            set {
                this.ganzeHierarchieFieldSpecified = value;
                this.RaisePropertyChanged("GanzeHierarchieSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool StammAgentur {
            get {
                return this.stammAgenturField;
            }
            set {
                this.stammAgenturField = value;
                this.RaisePropertyChanged("StammAgentur");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StammAgenturSpecified {
            get {
                return this.stammAgenturFieldSpecified;
            }
            set {
                this.stammAgenturFieldSpecified = value;
                this.RaisePropertyChanged("StammAgenturSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Personalfuehrung {
            get {
                return this.personalfuehrungField;
            }
            set {
                this.personalfuehrungField = value;
                this.RaisePropertyChanged("Personalfuehrung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PersonalfuehrungSpecified {
            get {
                return this.personalfuehrungFieldSpecified;
            }
            set {
                this.personalfuehrungFieldSpecified = value;
                this.RaisePropertyChanged("PersonalfuehrungSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool BDDirektor {
            get {
                return this.bDDirektorField;
            }
            set {
                this.bDDirektorField = value;
                this.RaisePropertyChanged("BDDirektor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BDDirektorSpecified {
            get {
                return this.bDDirektorFieldSpecified;
            }
            set {
                this.bDDirektorFieldSpecified = value;
                this.RaisePropertyChanged("BDDirektorSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool InstitutionsDirektor {
            get {
                return this.institutionsDirektorField;
            }
            set {
                this.institutionsDirektorField = value;
                this.RaisePropertyChanged("InstitutionsDirektor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstitutionsDirektorSpecified {
            get {
                return this.institutionsDirektorFieldSpecified;
            }
            set {
                this.institutionsDirektorFieldSpecified = value;
                this.RaisePropertyChanged("InstitutionsDirektorSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class VersandBemerkungType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private BemerkungsType[] bemerkungField;
        
        private BemerkungsType[] versandKennzeichenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Bemerkung", Order=1)]
        public BemerkungsType[] Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
                this.RaisePropertyChanged("Bemerkung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VersandKennzeichen", Order=2)]
        public BemerkungsType[] VersandKennzeichen {
            get {
                return this.versandKennzeichenField;
            }
            set {
                this.versandKennzeichenField = value;
                this.RaisePropertyChanged("VersandKennzeichen");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class BemerkungsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string bemerkungsNummerField;
        
        private string bemerkungsMeldungField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BemerkungsNummer {
            get {
                return this.bemerkungsNummerField;
            }
            set {
                this.bemerkungsNummerField = value;
                this.RaisePropertyChanged("BemerkungsNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BemerkungsMeldung {
            get {
                return this.bemerkungsMeldungField;
            }
            set {
                this.bemerkungsMeldungField = value;
                this.RaisePropertyChanged("BemerkungsMeldung");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getVersandBemerkzuDatumResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private VersandBemerkungType versandBemerkungField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ProcessStateType ErgebnisMeldung {
            get {
                return this.ergebnisMeldungField;
            }
            set {
                this.ergebnisMeldungField = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VersandBemerkungType VersandBemerkung {
            get {
                return this.versandBemerkungField;
            }
            set {
                this.versandBemerkungField = value;
                this.RaisePropertyChanged("VersandBemerkung");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class ProcessStateType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string processIDField;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        private int returnCodeField;
        
        private string reasonCodeField;
        
        private string messageField;
        
        private MessageDetailType[] detailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=0)]
        public string ProcessID {
            get {
                return this.processIDField;
            }
            set {
                this.processIDField = value;
                this.RaisePropertyChanged("ProcessID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=1)]
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
                this.RaisePropertyChanged("Timestamp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimestampSpecified {
            get {
                return this.timestampFieldSpecified;
            }
            set {
                this.timestampFieldSpecified = value;
                this.RaisePropertyChanged("TimestampSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=2)]
        public int ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("ReturnCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=3)]
        public string ReasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("ReasonCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=4)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("Message");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.versicherer.example/common/2014/07", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Message", IsNullable=false)]
        public MessageDetailType[] Detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
                this.RaisePropertyChanged("Detail");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/common/2014/07")]
    public class MessageDetailType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private MessageLevelType levelField;
        
        private bool levelFieldSpecified;
        
        private string sourceField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MessageLevelType Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LevelSpecified {
            get {
                return this.levelFieldSpecified;
            }
            set {
                this.levelFieldSpecified = value;
                this.RaisePropertyChanged("LevelSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
                this.RaisePropertyChanged("Source");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getVersandBemerkzuDatumRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private System.DateTime versandBemerkungDatumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime VersandBemerkungDatum {
            get {
                return this.versandBemerkungDatumField;
            }
            set {
                this.versandBemerkungDatumField = value;
                this.RaisePropertyChanged("VersandBemerkungDatum");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getBeratungsbogenzuDatumResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private BeratungsbogenKennzeichenType beratungsbogenKennzeichenField;
        
        private bool beratungsbogenKennzeichenFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ProcessStateType ErgebnisMeldung {
            get {
                return this.ergebnisMeldungField;
            }
            set {
                this.ergebnisMeldungField = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeratungsbogenKennzeichenType BeratungsbogenKennzeichen {
            get {
                return this.beratungsbogenKennzeichenField;
            }
            set {
                this.beratungsbogenKennzeichenField = value;
                this.RaisePropertyChanged("BeratungsbogenKennzeichen");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeratungsbogenKennzeichenSpecified {
            get {
                return this.beratungsbogenKennzeichenFieldSpecified;
            }
            set {
                this.beratungsbogenKennzeichenFieldSpecified = value;
                this.RaisePropertyChanged("BeratungsbogenKennzeichenSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getBeratungsbogenzuDatumRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private System.DateTime beratungsbogenDatumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime BeratungsbogenDatum {
            get {
                return this.beratungsbogenDatumField;
            }
            set {
                this.beratungsbogenDatumField = value;
                this.RaisePropertyChanged("BeratungsbogenDatum");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class GrundDatenType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNameField;
        
        private string vermittlerVornameField;
        
        private string mAIDField;
        
        private string stammVermittlerNummerField;
        
        private string uebergVermittlerNummerField;
        
        private string uebergVermittlerNummerSchField;
        
        private string uebergVermittlerNummerPersField;
        
        private string uebergVermittlerNrBDField;
        
        private System.DateTime agenturbeginnField;
        
        private AgenturStatusType agenturStatusField;
        
        private System.DateTime stornodatumField;
        
        private bool stornodatumFieldSpecified;
        
        private string stornogrundField;
        
        private string stornogrundTextField;
        
        private string ersatzVermittlerNrField;
        
        private string ersatzVermittlerNrSchField;
        
        private string ersatzVermittlerNrPersField;
        
        private string vertriebswegField;
        
        private string vertriebswegTextField;
        
        private string klassifizierungField;
        
        private string agenturverbindungField;
        
        private string agenturverbindungTextField;
        
        private string erweiterteVerbindungField;
        
        private string erweiterteVerbindungTextField;
        
        private string beschaeftigungsartField;
        
        private string organisationsstufeField;
        
        private BemerkungsType[] bemerkungenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerName {
            get {
                return this.vermittlerNameField;
            }
            set {
                this.vermittlerNameField = value;
                this.RaisePropertyChanged("VermittlerName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VermittlerVorname {
            get {
                return this.vermittlerVornameField;
            }
            set {
                this.vermittlerVornameField = value;
                this.RaisePropertyChanged("VermittlerVorname");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MAID {
            get {
                return this.mAIDField;
            }
            set {
                this.mAIDField = value;
                this.RaisePropertyChanged("MAID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string StammVermittlerNummer {
            get {
                return this.stammVermittlerNummerField;
            }
            set {
                this.stammVermittlerNummerField = value;
                this.RaisePropertyChanged("StammVermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UebergVermittlerNummer {
            get {
                return this.uebergVermittlerNummerField;
            }
            set {
                this.uebergVermittlerNummerField = value;
                this.RaisePropertyChanged("UebergVermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UebergVermittlerNummerSch {
            get {
                return this.uebergVermittlerNummerSchField;
            }
            set {
                this.uebergVermittlerNummerSchField = value;
                this.RaisePropertyChanged("UebergVermittlerNummerSch");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string UebergVermittlerNummerPers {
            get {
                return this.uebergVermittlerNummerPersField;
            }
            set {
                this.uebergVermittlerNummerPersField = value;
                this.RaisePropertyChanged("UebergVermittlerNummerPers");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string UebergVermittlerNrBD {
            get {
                return this.uebergVermittlerNrBDField;
            }
            set {
                this.uebergVermittlerNrBDField = value;
                this.RaisePropertyChanged("UebergVermittlerNrBD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=8)]
        public System.DateTime Agenturbeginn {
            get {
                return this.agenturbeginnField;
            }
            set {
                this.agenturbeginnField = value;
                this.RaisePropertyChanged("Agenturbeginn");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public AgenturStatusType AgenturStatus {
            get {
                return this.agenturStatusField;
            }
            set {
                this.agenturStatusField = value;
                this.RaisePropertyChanged("AgenturStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime Stornodatum {
            get {
                return this.stornodatumField;
            }
            set {
                this.stornodatumField = value;
                this.RaisePropertyChanged("Stornodatum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StornodatumSpecified {
            get {
                return this.stornodatumFieldSpecified;
            }
            set {
                this.stornodatumFieldSpecified = value;
                this.RaisePropertyChanged("StornodatumSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Stornogrund {
            get {
                return this.stornogrundField;
            }
            set {
                this.stornogrundField = value;
                this.RaisePropertyChanged("Stornogrund");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string StornogrundText {
            get {
                return this.stornogrundTextField;
            }
            set {
                this.stornogrundTextField = value;
                this.RaisePropertyChanged("StornogrundText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ErsatzVermittlerNr {
            get {
                return this.ersatzVermittlerNrField;
            }
            set {
                this.ersatzVermittlerNrField = value;
                this.RaisePropertyChanged("ErsatzVermittlerNr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ErsatzVermittlerNrSch {
            get {
                return this.ersatzVermittlerNrSchField;
            }
            set {
                this.ersatzVermittlerNrSchField = value;
                this.RaisePropertyChanged("ErsatzVermittlerNrSch");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ErsatzVermittlerNrPers {
            get {
                return this.ersatzVermittlerNrPersField;
            }
            set {
                this.ersatzVermittlerNrPersField = value;
                this.RaisePropertyChanged("ErsatzVermittlerNrPers");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Vertriebsweg {
            get {
                return this.vertriebswegField;
            }
            set {
                this.vertriebswegField = value;
                this.RaisePropertyChanged("Vertriebsweg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string VertriebswegText {
            get {
                return this.vertriebswegTextField;
            }
            set {
                this.vertriebswegTextField = value;
                this.RaisePropertyChanged("VertriebswegText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Klassifizierung {
            get {
                return this.klassifizierungField;
            }
            set {
                this.klassifizierungField = value;
                this.RaisePropertyChanged("Klassifizierung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string Agenturverbindung {
            get {
                return this.agenturverbindungField;
            }
            set {
                this.agenturverbindungField = value;
                this.RaisePropertyChanged("Agenturverbindung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string AgenturverbindungText {
            get {
                return this.agenturverbindungTextField;
            }
            set {
                this.agenturverbindungTextField = value;
                this.RaisePropertyChanged("AgenturverbindungText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string ErweiterteVerbindung {
            get {
                return this.erweiterteVerbindungField;
            }
            set {
                this.erweiterteVerbindungField = value;
                this.RaisePropertyChanged("ErweiterteVerbindung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string ErweiterteVerbindungText {
            get {
                return this.erweiterteVerbindungTextField;
            }
            set {
                this.erweiterteVerbindungTextField = value;
                this.RaisePropertyChanged("ErweiterteVerbindungText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string Beschaeftigungsart {
            get {
                return this.beschaeftigungsartField;
            }
            set {
                this.beschaeftigungsartField = value;
                this.RaisePropertyChanged("Beschaeftigungsart");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string Organisationsstufe {
            get {
                return this.organisationsstufeField;
            }
            set {
                this.organisationsstufeField = value;
                this.RaisePropertyChanged("Organisationsstufe");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Bemerkungen", Order=25)]
        public BemerkungsType[] Bemerkungen {
            get {
                return this.bemerkungenField;
            }
            set {
                this.bemerkungenField = value;
                this.RaisePropertyChanged("Bemerkungen");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.versicherer.example/sales/AgenturService/14/06/")]
    public class getGrundDatenzuDatumResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private GrundDatenType grundDatenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ProcessStateType ErgebnisMeldung {
            get {
                return this.ergebnisMeldungField;
            }
            set {
                this.ergebnisMeldungField = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GrundDatenType GrundDaten {
            get {
                return this.grundDatenField;
            }
            set {
                this.grundDatenField = value;
                this.RaisePropertyChanged("GrundDaten");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
