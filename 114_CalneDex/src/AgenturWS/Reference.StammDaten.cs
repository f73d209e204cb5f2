namespace CalneDex.AgenturWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.insurer.example/sales/AgenturService/14/06/")]
    public class StammDatenType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private string vermittlerNameField;
        
        private string vermittlerVornameField;
        
        private string mAIDField;
        
        private string stammVermittlerNummerField;
        
        private string uebergVermittlerNummerField;
        
        private System.DateTime agenturbeginnField;
        
        private AgenturStatusType agenturStatusField;
        
        private string vertriebswegField;
        
        private string vertriebswegTextField;
        
        private string klassifizierungField;
        
        private string agenturverbindungField;
        
        private string agenturverbindungTextField;
        
        private string erweiterteVerbindungField;
        
        private string erweiterteVerbindungTextField;
        
        private string beschaeftigungsartField;
        
        private string organisationsstufeField;
        
        private BeratungsbogenKennzeichenType beratungsbogenKennzeichenField;
        
        private AuswahlKennzeichenType auswahlKennzeichenField;
        
        private bool auswahlKennzeichenFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VermittlerName {
            get {
                return this.vermittlerNameField;
            }
            set {
                this.vermittlerNameField = value;
                this.RaisePropertyChanged("VermittlerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string VermittlerVorname {
            get {
                return this.vermittlerVornameField;
            }
            set {
                this.vermittlerVornameField = value;
                this.RaisePropertyChanged("VermittlerVorname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MAID {
            get {
                return this.mAIDField;
            }
            set {
                this.mAIDField = value;
                this.RaisePropertyChanged("MAID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string StammVermittlerNummer {
            get {
                return this.stammVermittlerNummerField;
            }
            set {
                this.stammVermittlerNummerField = value;
                this.RaisePropertyChanged("StammVermittlerNummer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UebergVermittlerNummer {
            get {
                return this.uebergVermittlerNummerField;
            }
            set {
                this.uebergVermittlerNummerField = value;
                this.RaisePropertyChanged("UebergVermittlerNummer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=6)]
        public System.DateTime Agenturbeginn {
            get {
                return this.agenturbeginnField;
            }
            set {
                this.agenturbeginnField = value;
                this.RaisePropertyChanged("Agenturbeginn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public AgenturStatusType AgenturStatus {
            get {
                return this.agenturStatusField;
            }
            set {
                this.agenturStatusField = value;
                this.RaisePropertyChanged("AgenturStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Vertriebsweg {
            get {
                return this.vertriebswegField;
            }
            set {
                this.vertriebswegField = value;
                this.RaisePropertyChanged("Vertriebsweg");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string VertriebswegText {
            get {
                return this.vertriebswegTextField;
            }
            set {
                this.vertriebswegTextField = value;
                this.RaisePropertyChanged("VertriebswegText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Klassifizierung {
            get {
                return this.klassifizierungField;
            }
            set {
                this.klassifizierungField = value;
                this.RaisePropertyChanged("Klassifizierung");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Agenturverbindung {
            get {
                return this.agenturverbindungField;
            }
            set {
                this.agenturverbindungField = value;
                this.RaisePropertyChanged("Agenturverbindung");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string AgenturverbindungText {
            get {
                return this.agenturverbindungTextField;
            }
            set {
                this.agenturverbindungTextField = value;
                this.RaisePropertyChanged("AgenturverbindungText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ErweiterteVerbindung {
            get {
                return this.erweiterteVerbindungField;
            }
            set {
                this.erweiterteVerbindungField = value;
                this.RaisePropertyChanged("ErweiterteVerbindung");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ErweiterteVerbindungText {
            get {
                return this.erweiterteVerbindungTextField;
            }
            set {
                this.erweiterteVerbindungTextField = value;
                this.RaisePropertyChanged("ErweiterteVerbindungText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Beschaeftigungsart {
            get {
                return this.beschaeftigungsartField;
            }
            set {
                this.beschaeftigungsartField = value;
                this.RaisePropertyChanged("Beschaeftigungsart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Organisationsstufe {
            get {
                return this.organisationsstufeField;
            }
            set {
                this.organisationsstufeField = value;
                this.RaisePropertyChanged("Organisationsstufe");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public BeratungsbogenKennzeichenType BeratungsbogenKennzeichen {
            get {
                return this.beratungsbogenKennzeichenField;
            }
            set {
                this.beratungsbogenKennzeichenField = value;
                this.RaisePropertyChanged("BeratungsbogenKennzeichen");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AuswahlKennzeichenType AuswahlKennzeichen {
            get {
                return this.auswahlKennzeichenField;
            }
            set {
                this.auswahlKennzeichenField = value;
                this.RaisePropertyChanged("AuswahlKennzeichen");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuswahlKennzeichenSpecified {
            get {
                return this.auswahlKennzeichenFieldSpecified;
            }
            set {
                this.auswahlKennzeichenFieldSpecified = value;
                this.RaisePropertyChanged("AuswahlKennzeichenSpecified");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.insurer.example/sales/AgenturService/14/06/")]
    public class getStammDatenResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private AuswahlKennzeichenType fehlerAuswahlKennzeichenField;
        
        private bool fehlerAuswahlKennzeichenFieldSpecified;
        
        private StammDatenType[] stammDatenField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AuswahlKennzeichenType FehlerAuswahlKennzeichen {
            get {
                return this.fehlerAuswahlKennzeichenField;
            }
            set {
                this.fehlerAuswahlKennzeichenField = value;
                this.RaisePropertyChanged("FehlerAuswahlKennzeichen");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FehlerAuswahlKennzeichenSpecified {
            get {
                return this.fehlerAuswahlKennzeichenFieldSpecified;
            }
            set {
                this.fehlerAuswahlKennzeichenFieldSpecified = value;
                this.RaisePropertyChanged("FehlerAuswahlKennzeichenSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StammDaten", Order=2)]
        public StammDatenType[] StammDaten {
            get {
                return this.stammDatenField;
            }
            set {
                this.stammDatenField = value;
                this.RaisePropertyChanged("StammDaten");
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
