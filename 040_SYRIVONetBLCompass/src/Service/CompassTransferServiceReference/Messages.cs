namespace SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface TransferChannel : SYRIVO.Net.BL.Compass.Service.CompassTransferServiceReference.Transfer, System.ServiceModel.IClientChannel {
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferResult", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class transferResultRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string systemID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resultSourceReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resultDestinationReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int loggingArea;
        
        public transferResultRequest() {
        }
        
        public transferResultRequest(string systemID, string resultSourceReference, string resultDestinationReference, string language, int loggingArea) {
            this.systemID = systemID;
            this.resultSourceReference = resultSourceReference;
            this.resultDestinationReference = resultDestinationReference;
            this.language = language;
            this.loggingArea = loggingArea;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferResultResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class transferResultResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public transferResultResponse() {
        }
        
        public transferResultResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferCase", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class transferCaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string systemID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caseSourceReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caseDestinationReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int loggingArea;
        
        public transferCaseRequest() {
        }
        
        public transferCaseRequest(string systemID, string caseSourceReference, string caseDestinationReference, int loggingArea) {
            this.systemID = systemID;
            this.caseSourceReference = caseSourceReference;
            this.caseDestinationReference = caseDestinationReference;
            this.loggingArea = loggingArea;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferCaseResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class transferCaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public transferCaseResponse() {
        }
        
        public transferCaseResponse(string @return) {
            this.@return = @return;
        }
    }
}
