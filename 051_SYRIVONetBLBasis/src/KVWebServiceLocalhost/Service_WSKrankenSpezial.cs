namespace SYRIVO.Net.BL.Basis.KVWebServiceLocalhost {
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    using System.IO;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PflegeAppRequest", Namespace="http://schemas.datacontract.org/2004/07/SYRIVO.Service.RD.WSKrankenSpezial")]
    public class PflegeAppRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BundeslandField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime GeburtsdatumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IstZulagenOptimiertField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Ptf1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Ptf2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Ptf3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PtsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bundesland {
            get {
                return this.BundeslandField;
            }
            set {
                if ((object.ReferenceEquals(this.BundeslandField, value) != true)) {
                    this.BundeslandField = value;
                    this.RaisePropertyChanged("Bundesland");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Geburtsdatum {
            get {
                return this.GeburtsdatumField;
            }
            set {
                if ((this.GeburtsdatumField.Equals(value) != true)) {
                    this.GeburtsdatumField = value;
                    this.RaisePropertyChanged("Geburtsdatum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IstZulagenOptimiert {
            get {
                return this.IstZulagenOptimiertField;
            }
            set {
                if ((this.IstZulagenOptimiertField.Equals(value) != true)) {
                    this.IstZulagenOptimiertField = value;
                    this.RaisePropertyChanged("IstZulagenOptimiert");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ptf1 {
            get {
                return this.Ptf1Field;
            }
            set {
                if ((this.Ptf1Field.Equals(value) != true)) {
                    this.Ptf1Field = value;
                    this.RaisePropertyChanged("Ptf1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ptf2 {
            get {
                return this.Ptf2Field;
            }
            set {
                if ((this.Ptf2Field.Equals(value) != true)) {
                    this.Ptf2Field = value;
                    this.RaisePropertyChanged("Ptf2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ptf3 {
            get {
                return this.Ptf3Field;
            }
            set {
                if ((this.Ptf3Field.Equals(value) != true)) {
                    this.Ptf3Field = value;
                    this.RaisePropertyChanged("Ptf3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pts {
            get {
                return this.PtsField;
            }
            set {
                if ((this.PtsField.Equals(value) != true)) {
                    this.PtsField = value;
                    this.RaisePropertyChanged("Pts");
                }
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PflegeError", Namespace="http://schemas.datacontract.org/2004/07/SV_WSKrankenSpezial")]
    public class PflegeError : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPrettyField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Err {
            get {
                return this.ErrField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrField, value) != true)) {
                    this.ErrField = value;
                    this.RaisePropertyChanged("Err");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPretty {
            get {
                return this.IsPrettyField;
            }
            set {
                if ((this.IsPrettyField.Equals(value) != true)) {
                    this.IsPrettyField = value;
                    this.RaisePropertyChanged("IsPretty");
                }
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PflegeAppResponse", Namespace="http://schemas.datacontract.org/2004/07/SV_WSKrankenSpezial")]
    public class PflegeAppResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeitragField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeitragNPVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeitragPTFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeitragPTSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Haus1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Haus2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Haus3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Heim1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Heim2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Heim3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Leist1MaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Leist2MaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Leist3MaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LeistHeimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Luecke1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Luecke2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Luecke3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NPVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PTF1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PTF2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PTF3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PTSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TableGesetzlich1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TableGesetzlich2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TableGesetzlich3Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Beitrag {
            get {
                return this.BeitragField;
            }
            set {
                if ((this.BeitragField.Equals(value) != true)) {
                    this.BeitragField = value;
                    this.RaisePropertyChanged("Beitrag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeitragNPV {
            get {
                return this.BeitragNPVField;
            }
            set {
                if ((this.BeitragNPVField.Equals(value) != true)) {
                    this.BeitragNPVField = value;
                    this.RaisePropertyChanged("BeitragNPV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeitragPTF {
            get {
                return this.BeitragPTFField;
            }
            set {
                if ((this.BeitragPTFField.Equals(value) != true)) {
                    this.BeitragPTFField = value;
                    this.RaisePropertyChanged("BeitragPTF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeitragPTS {
            get {
                return this.BeitragPTSField;
            }
            set {
                if ((this.BeitragPTSField.Equals(value) != true)) {
                    this.BeitragPTSField = value;
                    this.RaisePropertyChanged("BeitragPTS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Haus1 {
            get {
                return this.Haus1Field;
            }
            set {
                if ((this.Haus1Field.Equals(value) != true)) {
                    this.Haus1Field = value;
                    this.RaisePropertyChanged("Haus1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Haus2 {
            get {
                return this.Haus2Field;
            }
            set {
                if ((this.Haus2Field.Equals(value) != true)) {
                    this.Haus2Field = value;
                    this.RaisePropertyChanged("Haus2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Haus3 {
            get {
                return this.Haus3Field;
            }
            set {
                if ((this.Haus3Field.Equals(value) != true)) {
                    this.Haus3Field = value;
                    this.RaisePropertyChanged("Haus3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Heim1 {
            get {
                return this.Heim1Field;
            }
            set {
                if ((this.Heim1Field.Equals(value) != true)) {
                    this.Heim1Field = value;
                    this.RaisePropertyChanged("Heim1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Heim2 {
            get {
                return this.Heim2Field;
            }
            set {
                if ((this.Heim2Field.Equals(value) != true)) {
                    this.Heim2Field = value;
                    this.RaisePropertyChanged("Heim2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Heim3 {
            get {
                return this.Heim3Field;
            }
            set {
                if ((this.Heim3Field.Equals(value) != true)) {
                    this.Heim3Field = value;
                    this.RaisePropertyChanged("Heim3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Leist1Max {
            get {
                return this.Leist1MaxField;
            }
            set {
                if ((this.Leist1MaxField.Equals(value) != true)) {
                    this.Leist1MaxField = value;
                    this.RaisePropertyChanged("Leist1Max");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Leist2Max {
            get {
                return this.Leist2MaxField;
            }
            set {
                if ((this.Leist2MaxField.Equals(value) != true)) {
                    this.Leist2MaxField = value;
                    this.RaisePropertyChanged("Leist2Max");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Leist3Max {
            get {
                return this.Leist3MaxField;
            }
            set {
                if ((this.Leist3MaxField.Equals(value) != true)) {
                    this.Leist3MaxField = value;
                    this.RaisePropertyChanged("Leist3Max");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LeistHeim {
            get {
                return this.LeistHeimField;
            }
            set {
                if ((this.LeistHeimField.Equals(value) != true)) {
                    this.LeistHeimField = value;
                    this.RaisePropertyChanged("LeistHeim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Luecke1 {
            get {
                return this.Luecke1Field;
            }
            set {
                if ((this.Luecke1Field.Equals(value) != true)) {
                    this.Luecke1Field = value;
                    this.RaisePropertyChanged("Luecke1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Luecke2 {
            get {
                return this.Luecke2Field;
            }
            set {
                if ((this.Luecke2Field.Equals(value) != true)) {
                    this.Luecke2Field = value;
                    this.RaisePropertyChanged("Luecke2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Luecke3 {
            get {
                return this.Luecke3Field;
            }
            set {
                if ((this.Luecke3Field.Equals(value) != true)) {
                    this.Luecke3Field = value;
                    this.RaisePropertyChanged("Luecke3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NPV {
            get {
                return this.NPVField;
            }
            set {
                if ((this.NPVField.Equals(value) != true)) {
                    this.NPVField = value;
                    this.RaisePropertyChanged("NPV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PTF1 {
            get {
                return this.PTF1Field;
            }
            set {
                if ((this.PTF1Field.Equals(value) != true)) {
                    this.PTF1Field = value;
                    this.RaisePropertyChanged("PTF1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PTF2 {
            get {
                return this.PTF2Field;
            }
            set {
                if ((this.PTF2Field.Equals(value) != true)) {
                    this.PTF2Field = value;
                    this.RaisePropertyChanged("PTF2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PTF3 {
            get {
                return this.PTF3Field;
            }
            set {
                if ((this.PTF3Field.Equals(value) != true)) {
                    this.PTF3Field = value;
                    this.RaisePropertyChanged("PTF3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PTS {
            get {
                return this.PTSField;
            }
            set {
                if ((this.PTSField.Equals(value) != true)) {
                    this.PTSField = value;
                    this.RaisePropertyChanged("PTS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TableGesetzlich1 {
            get {
                return this.TableGesetzlich1Field;
            }
            set {
                if ((this.TableGesetzlich1Field.Equals(value) != true)) {
                    this.TableGesetzlich1Field = value;
                    this.RaisePropertyChanged("TableGesetzlich1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TableGesetzlich2 {
            get {
                return this.TableGesetzlich2Field;
            }
            set {
                if ((this.TableGesetzlich2Field.Equals(value) != true)) {
                    this.TableGesetzlich2Field = value;
                    this.RaisePropertyChanged("TableGesetzlich2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TableGesetzlich3 {
            get {
                return this.TableGesetzlich3Field;
            }
            set {
                if ((this.TableGesetzlich3Field.Equals(value) != true)) {
                    this.TableGesetzlich3Field = value;
                    this.RaisePropertyChanged("TableGesetzlich3");
                }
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BerechneZahnZusatzRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class BerechneZahnZusatzRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime Geburtsdatum;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int Modus;

        public BerechneZahnZusatzRequest() {
        }

        public BerechneZahnZusatzRequest(System.DateTime Geburtsdatum, int Modus) {
            this.Geburtsdatum = Geburtsdatum;
            this.Modus = Modus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BerechneZahnZusatzResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class BerechneZahnZusatzResponse {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Resp;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<decimal> BeitragZEP80;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Nullable<decimal> BeitragZR;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<decimal> BeitragZV;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Nullable<decimal> Gesamtbeitrag;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string Meldung;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public MeldungsArt MeldungsArt;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public System.DateTime Versicherungsbeginn;

        public BerechneZahnZusatzResponse() {
        }

        public BerechneZahnZusatzResponse(string Resp, System.Nullable<decimal> BeitragZEP80, System.Nullable<decimal> BeitragZR, System.Nullable<decimal> BeitragZV, System.Nullable<decimal> Gesamtbeitrag, string Meldung, MeldungsArt MeldungsArt, System.DateTime Versicherungsbeginn) {
            this.Resp = Resp;
            this.BeitragZEP80 = BeitragZEP80;
            this.BeitragZR = BeitragZR;
            this.BeitragZV = BeitragZV;
            this.Gesamtbeitrag = Gesamtbeitrag;
            this.Meldung = Meldung;
            this.MeldungsArt = MeldungsArt;
            this.Versicherungsbeginn = Versicherungsbeginn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DruckeProSzuRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DruckeProSzuRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime Geburtsdatum;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Geschlecht Geschlecht;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Nachname;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Vorname;

        public DruckeProSzuRequest() {
        }

        public DruckeProSzuRequest(System.DateTime Geburtsdatum, Geschlecht Geschlecht, string Nachname, string Vorname) {
            this.Geburtsdatum = Geburtsdatum;
            this.Geschlecht = Geschlecht;
            this.Nachname = Nachname;
            this.Vorname = Vorname;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service_WSKrankenSpezialClient : System.ServiceModel.ClientBase<IService_WSKrankenSpezial>, IService_WSKrankenSpezial {
        
        public Service_WSKrankenSpezialClient() {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service_WSKrankenSpezialClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service_WSKrankenSpezialClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrderResponse IService_WSKrankenSpezial.getOrder(GetOrderRequest request) {
            return base.Channel.getOrder(request);
        }
        
        public void getOrder(ref System.Xml.XmlElement Data) {
            GetOrderRequest inValue = new GetOrderRequest();
            inValue.Data = Data;
            GetOrderResponse retVal = ((IService_WSKrankenSpezial)(this)).getOrder(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOfferResponse IService_WSKrankenSpezial.getOffer(GetOfferRequest request) {
            return base.Channel.getOffer(request);
        }
        
        public void getOffer(ref System.Xml.XmlElement Data) {
            GetOfferRequest inValue = new GetOfferRequest();
            inValue.Data = Data;
            GetOfferResponse retVal = ((IService_WSKrankenSpezial)(this)).getOffer(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuoteResponse IService_WSKrankenSpezial.getQuote(GetQuoteRequest request) {
            return base.Channel.getQuote(request);
        }
        
        public void getQuote(ref System.Xml.XmlElement Data) {
            GetQuoteRequest inValue = new GetQuoteRequest();
            inValue.Data = Data;
            GetQuoteResponse retVal = ((IService_WSKrankenSpezial)(this)).getQuote(inValue);
            Data = retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BerechneZahnZusatzResponse IService_WSKrankenSpezial.BerechneZahnZusatz(BerechneZahnZusatzRequest request) {
            return base.Channel.BerechneZahnZusatz(request);
        }
        
        public string BerechneZahnZusatz(System.DateTime Geburtsdatum, int Modus, out System.Nullable<decimal> BeitragZEP80, out System.Nullable<decimal> BeitragZR, out System.Nullable<decimal> BeitragZV, out System.Nullable<decimal> Gesamtbeitrag, out string Meldung, out MeldungsArt MeldungsArt, out System.DateTime Versicherungsbeginn) {
            BerechneZahnZusatzRequest inValue = new BerechneZahnZusatzRequest();
            inValue.Geburtsdatum = Geburtsdatum;
            inValue.Modus = Modus;
            BerechneZahnZusatzResponse retVal = ((IService_WSKrankenSpezial)(this)).BerechneZahnZusatz(inValue);
            BeitragZEP80 = retVal.BeitragZEP80;
            BeitragZR = retVal.BeitragZR;
            BeitragZV = retVal.BeitragZV;
            Gesamtbeitrag = retVal.Gesamtbeitrag;
            Meldung = retVal.Meldung;
            MeldungsArt = retVal.MeldungsArt;
            Versicherungsbeginn = retVal.Versicherungsbeginn;
            return retVal.Resp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DruckeProSzuResponse IService_WSKrankenSpezial.DruckeProSzu(DruckeProSzuRequest request) {
            return base.Channel.DruckeProSzu(request);
        }
        
        public System.IO.Stream DruckeProSzu(System.DateTime Geburtsdatum, Geschlecht Geschlecht, string Nachname, string Vorname) {
            DruckeProSzuRequest inValue = new DruckeProSzuRequest();
            inValue.Geburtsdatum = Geburtsdatum;
            inValue.Geschlecht = Geschlecht;
            inValue.Nachname = Nachname;
            inValue.Vorname = Vorname;
            DruckeProSzuResponse retVal = ((IService_WSKrankenSpezial)(this)).DruckeProSzu(inValue);
            return retVal.Datei;
        }
    }
}
