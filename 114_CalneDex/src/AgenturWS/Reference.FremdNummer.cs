namespace CalneDex.AgenturWS {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class updFremdNummerAntragRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vSNRField;
        
        private string baField;
        
        private string kgField;
        
        private string fremdAntragsNummerField;
        
        private string vermittlerNummerField;
        
        private System.DateTime gueltigAbField;
        
        private bool gueltigAbFieldSpecified;
        
        private string fremdNummerAField;
        
        private string fremdNummerBField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VSNR {
            get {
                return this.vSNRField;
            }
            set {
                this.vSNRField = value;
                this.RaisePropertyChanged("VSNR");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BA {
            get {
                return this.baField;
            }
            set {
                this.baField = value;
                this.RaisePropertyChanged("BA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string KG {
            get {
                return this.kgField;
            }
            set {
                this.kgField = value;
                this.RaisePropertyChanged("KG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FremdAntragsNummer {
            get {
                return this.fremdAntragsNummerField;
            }
            set {
                this.fremdAntragsNummerField = value;
                this.RaisePropertyChanged("FremdAntragsNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime GueltigAb {
            get {
                return this.gueltigAbField;
            }
            set {
                this.gueltigAbField = value;
                this.RaisePropertyChanged("GueltigAb");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GueltigAbSpecified {
            get {
                return this.gueltigAbFieldSpecified;
            }
            set {
                this.gueltigAbFieldSpecified = value;
                this.RaisePropertyChanged("GueltigAbSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string FremdNummerA {
            get {
                return this.fremdNummerAField;
            }
            set {
                this.fremdNummerAField = value;
                this.RaisePropertyChanged("FremdNummerA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string FremdNummerB {
            get {
                return this.fremdNummerBField;
            }
            set {
                this.fremdNummerBField = value;
                this.RaisePropertyChanged("FremdNummerB");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class updFremdNummerResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class updFremdNummerRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vSNRField;
        
        private string baField;
        
        private string kgField;
        
        private string fremdAntragsNummerField;
        
        private string vermittlerNummerField;
        
        private System.DateTime gueltigAbField;
        
        private bool gueltigAbFieldSpecified;
        
        private string fremdNummerAField;
        
        private string fremdNummerBField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VSNR {
            get {
                return this.vSNRField;
            }
            set {
                this.vSNRField = value;
                this.RaisePropertyChanged("VSNR");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BA {
            get {
                return this.baField;
            }
            set {
                this.baField = value;
                this.RaisePropertyChanged("BA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string KG {
            get {
                return this.kgField;
            }
            set {
                this.kgField = value;
                this.RaisePropertyChanged("KG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FremdAntragsNummer {
            get {
                return this.fremdAntragsNummerField;
            }
            set {
                this.fremdAntragsNummerField = value;
                this.RaisePropertyChanged("FremdAntragsNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime GueltigAb {
            get {
                return this.gueltigAbField;
            }
            set {
                this.gueltigAbField = value;
                this.RaisePropertyChanged("GueltigAb");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GueltigAbSpecified {
            get {
                return this.gueltigAbFieldSpecified;
            }
            set {
                this.gueltigAbFieldSpecified = value;
                this.RaisePropertyChanged("GueltigAbSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string FremdNummerA {
            get {
                return this.fremdNummerAField;
            }
            set {
                this.fremdNummerAField = value;
                this.RaisePropertyChanged("FremdNummerA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string FremdNummerB {
            get {
                return this.fremdNummerBField;
            }
            set {
                this.fremdNummerBField = value;
                this.RaisePropertyChanged("FremdNummerB");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getFremdNummerAntragResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private string vSNRField;
        
        private string baField;
        
        private string kgField;
        
        private string vermittlerNummerField;
        
        private System.DateTime gueltigAbField;
        
        private string fremdNummerAField;
        
        private string fremdNummerBField;
        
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
        public string VSNR {
            get {
                return this.vSNRField;
            }
            set {
                this.vSNRField = value;
                this.RaisePropertyChanged("VSNR");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string BA {
            get {
                return this.baField;
            }
            set {
                this.baField = value;
                this.RaisePropertyChanged("BA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string KG {
            get {
                return this.kgField;
            }
            set {
                this.kgField = value;
                this.RaisePropertyChanged("KG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime GueltigAb {
            get {
                return this.gueltigAbField;
            }
            set {
                this.gueltigAbField = value;
                this.RaisePropertyChanged("GueltigAb");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string FremdNummerA {
            get {
                return this.fremdNummerAField;
            }
            set {
                this.fremdNummerAField = value;
                this.RaisePropertyChanged("FremdNummerA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string FremdNummerB {
            get {
                return this.fremdNummerBField;
            }
            set {
                this.fremdNummerBField = value;
                this.RaisePropertyChanged("FremdNummerB");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getFremdNummerAntragRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string fremdAntragsNummerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FremdAntragsNummer {
            get {
                return this.fremdAntragsNummerField;
            }
            set {
                this.fremdAntragsNummerField = value;
                this.RaisePropertyChanged("FremdAntragsNummer");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getFremdNummerVSNRResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private string fremdAntragsNummerField;
        
        private string vermittlerNummerField;
        
        private System.DateTime gueltigAbField;
        
        private string fremdNummerAField;
        
        private string fremdNummerBField;
        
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
        public string FremdAntragsNummer {
            get {
                return this.fremdAntragsNummerField;
            }
            set {
                this.fremdAntragsNummerField = value;
                this.RaisePropertyChanged("FremdAntragsNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime GueltigAb {
            get {
                return this.gueltigAbField;
            }
            set {
                this.gueltigAbField = value;
                this.RaisePropertyChanged("GueltigAb");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FremdNummerA {
            get {
                return this.fremdNummerAField;
            }
            set {
                this.fremdNummerAField = value;
                this.RaisePropertyChanged("FremdNummerA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FremdNummerB {
            get {
                return this.fremdNummerBField;
            }
            set {
                this.fremdNummerBField = value;
                this.RaisePropertyChanged("FremdNummerB");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getFremdNummerVSNRRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vSNRField;
        
        private string baField;
        
        private string kgField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VSNR {
            get {
                return this.vSNRField;
            }
            set {
                this.vSNRField = value;
                this.RaisePropertyChanged("VSNR");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BA {
            get {
                return this.baField;
            }
            set {
                this.baField = value;
                this.RaisePropertyChanged("BA");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string KG {
            get {
                return this.kgField;
            }
            set {
                this.kgField = value;
                this.RaisePropertyChanged("KG");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class VermittlerBemerkungsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private BemerkungsType[] bemerkungField;
        
        private AuswahlKennzeichenType auswahlKennzeichenField;
        
        private bool auswahlKennzeichenFieldSpecified;
        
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
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getAgenturBemerkungResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private AuswahlKennzeichenType fehlerAuswahlKennzeichenField;
        
        private bool fehlerAuswahlKennzeichenFieldSpecified;
        
        private VermittlerBemerkungsType[] vermittlerBemerkungField;
        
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
        public AuswahlKennzeichenType FehlerAuswahlKennzeichen {
            get {
                return this.fehlerAuswahlKennzeichenField;
            }
            set {
                this.fehlerAuswahlKennzeichenField = value;
                this.RaisePropertyChanged("FehlerAuswahlKennzeichen");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VermittlerBemerkung", Order=2)]
        public VermittlerBemerkungsType[] VermittlerBemerkung {
            get {
                return this.vermittlerBemerkungField;
            }
            set {
                this.vermittlerBemerkungField = value;
                this.RaisePropertyChanged("VermittlerBemerkung");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getAgenturBemerkungRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private VermittlerAuswahlType vermittlerAuswahlField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VermittlerAuswahlType VermittlerAuswahl {
            get {
                return this.vermittlerAuswahlField;
            }
            set {
                this.vermittlerAuswahlField = value;
                this.RaisePropertyChanged("VermittlerAuswahl");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class AdressDatenType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private PartnerType partnerField;
        
        private string kundennummerField;
        
        private AuswahlKennzeichenType auswahlKennzeichenField;
        
        private bool auswahlKennzeichenFieldSpecified;
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PartnerType Partner {
            get {
                return this.partnerField;
            }
            set {
                this.partnerField = value;
                this.RaisePropertyChanged("Partner");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Kundennummer {
            get {
                return this.kundennummerField;
            }
            set {
                this.kundennummerField = value;
                this.RaisePropertyChanged("Kundennummer");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getAdressDatenResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessStateType ergebnisMeldungField;
        
        private AuswahlKennzeichenType fehlerAuswahlKennzeichenField;
        
        private bool fehlerAuswahlKennzeichenFieldSpecified;
        
        private AdressDatenType[] adressDatenField;
        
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
        public AuswahlKennzeichenType FehlerAuswahlKennzeichen {
            get {
                return this.fehlerAuswahlKennzeichenField;
            }
            set {
                this.fehlerAuswahlKennzeichenField = value;
                this.RaisePropertyChanged("FehlerAuswahlKennzeichen");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdressDaten", Order=2)]
        public AdressDatenType[] AdressDaten {
            get {
                return this.adressDatenField;
            }
            set {
                this.adressDatenField = value;
                this.RaisePropertyChanged("AdressDaten");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.nuernberger.de/sales/AgenturService/14/06/")]
    public class getAdressDatenRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private AnschriftVerarbeitungType anschriftVerarbeitungField;
        
        private TypDerAgenturType typDerAgenturField;
        
        private bool typDerAgenturFieldSpecified;
        
        private string zahlwegField;
        
        private VermittlerAuswahlType vermittlerAuswahlField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AnschriftVerarbeitungType AnschriftVerarbeitung {
            get {
                return this.anschriftVerarbeitungField;
            }
            set {
                this.anschriftVerarbeitungField = value;
                this.RaisePropertyChanged("AnschriftVerarbeitung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TypDerAgenturType TypDerAgentur {
            get {
                return this.typDerAgenturField;
            }
            set {
                this.typDerAgenturField = value;
                this.RaisePropertyChanged("TypDerAgentur");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypDerAgenturSpecified {
            get {
                return this.typDerAgenturFieldSpecified;
            }
            set {
                this.typDerAgenturFieldSpecified = value;
                this.RaisePropertyChanged("TypDerAgenturSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Zahlweg {
            get {
                return this.zahlwegField;
            }
            set {
                this.zahlwegField = value;
                this.RaisePropertyChanged("Zahlweg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public VermittlerAuswahlType VermittlerAuswahl {
            get {
                return this.vermittlerAuswahlField;
            }
            set {
                this.vermittlerAuswahlField = value;
                this.RaisePropertyChanged("VermittlerAuswahl");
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
