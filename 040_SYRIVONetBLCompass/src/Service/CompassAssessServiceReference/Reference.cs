namespace SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.compass.example/", ConfigurationName="CompassAssessServiceReference.Assess")]
    public interface Assess {
        
        [System.ServiceModel.FaultContractAttribute(typeof(SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.CompassWebserviceException), Action="", Name="CompassWebserviceException")]
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseResponse assessCase(SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.compass.example/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CompassWebserviceException : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorCodeField;
        
        private string messageField;
        
        private string messageDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string messageDetails {
            get {
                return this.messageDetailsField;
            }
            set {
                this.messageDetailsField = value;
                this.RaisePropertyChanged("messageDetails");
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
    public partial class AssessClient : System.ServiceModel.ClientBase<SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.Assess>, SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.Assess {
        
        public AssessClient() {
        }
        
        public AssessClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AssessClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AssessClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AssessClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseResponse SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.Assess.assessCase(SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseRequest request) {
            return base.Channel.assessCase(request);
        }
        
        public string assessCase(string systemID, string caseSourceReference, string resultDestinationReference, string language, int loggingArea, string checkCaseData) {
            SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseRequest inValue = new SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseRequest();
            inValue.systemID = systemID;
            inValue.caseSourceReference = caseSourceReference;
            inValue.resultDestinationReference = resultDestinationReference;
            inValue.language = language;
            inValue.loggingArea = loggingArea;
            inValue.checkCaseData = checkCaseData;
            SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.assessCaseResponse retVal = ((SYRIVO.Net.BL.Compass.Service.CompassAssessServiceReference.Assess)(this)).assessCase(inValue);
            return retVal.@return;
        }
    }
}
