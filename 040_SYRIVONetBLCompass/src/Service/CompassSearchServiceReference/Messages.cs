namespace SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SearchChannel : SYRIVO.Net.BL.Compass.Service.CompassSearchServiceReference.Search, System.ServiceModel.IClientChannel {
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchApplication", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class searchApplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string systemID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string knowledgeBase;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string identityMatch;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int minQuality;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int maxResults;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int loggingArea;
        
        public searchApplicationRequest() {
        }
        
        public searchApplicationRequest(string systemID, string knowledgeBase, string language, bool filter, string identityMatch, string searchText, int minQuality, int maxResults, int loggingArea) {
            this.systemID = systemID;
            this.knowledgeBase = knowledgeBase;
            this.language = language;
            this.filter = filter;
            this.identityMatch = identityMatch;
            this.searchText = searchText;
            this.minQuality = minQuality;
            this.maxResults = maxResults;
            this.loggingArea = loggingArea;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchApplicationResponse", WrapperNamespace="http://webservices.compass.example/", IsWrapped=true)]
    public partial class searchApplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.compass.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
        
        public searchApplicationResponse() {
        }
        
        public searchApplicationResponse(string @return) {
            this.@return = @return;
        }
    }
}
