namespace SYRIVO.Security.TmsService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.evrador.de/TokenManager/types", AnonymousType=true)]
    public class validateTokenRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string tokenField;
        
        private string systemIDField;
        
        private int responseTypeField;
        
        private string administeredUserField;
        
        public validateTokenRequest() {
            this.responseTypeField = 1;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("Token");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SystemID {
            get {
                return this.systemIDField;
            }
            set {
                this.systemIDField = value;
                this.RaisePropertyChanged("SystemID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int ResponseType {
            get {
                return this.responseTypeField;
            }
            set {
                this.responseTypeField = value;
                this.RaisePropertyChanged("ResponseType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string AdministeredUser {
            get {
                return this.administeredUserField;
            }
            set {
                this.administeredUserField = value;
                this.RaisePropertyChanged("AdministeredUser");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class validateTokenRequest1 {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.evrador.de/TokenManager/types", Order=0)]
        public validateTokenRequest validateTokenRequest;
        
        public validateTokenRequest1() {
        }
        
        public validateTokenRequest1(validateTokenRequest validateTokenRequest) {
            this.validateTokenRequest = validateTokenRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.evrador.de/TokenManager/types", AnonymousType=true)]
    public class validateTokenResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string statusField;
        
        private entryType[] userDataField;
        
        private Group[] userRightsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public entryType[] UserData {
            get {
                return this.userDataField;
            }
            set {
                this.userDataField = value;
                this.RaisePropertyChanged("UserData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Group", IsNullable=false)]
        public Group[] UserRights {
            get {
                return this.userRightsField;
            }
            set {
                this.userRightsField = value;
                this.RaisePropertyChanged("UserRights");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class validateTokenResponse1 {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.evrador.de/TokenManager/types", Order=0)]
        public validateTokenResponse validateTokenResponse;
        
        public validateTokenResponse1() {
        }
        
        public validateTokenResponse1(validateTokenResponse validateTokenResponse) {
            this.validateTokenResponse = validateTokenResponse;
        }
    }
}
