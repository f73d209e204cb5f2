namespace SYRIVO.Net.BL.Basis.ElaService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InsuranceApplicationDto", Namespace="http://www.insurer.example/ZentatorDotNet/ApplicationManagement")]
    [System.SerializableAttribute()]
    public class InsuranceApplicationDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string BiproVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Xml.Linq.XElement BiproXmlDataElementField;
        
        private SYRIVO.Net.BL.Basis.ElaService.InsuranceApplicationFileDto[] InsuranceApplicationFilesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionIdentifierField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BiproVersion {
            get {
                return this.BiproVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.BiproVersionField, value) != true)) {
                    this.BiproVersionField = value;
                    this.RaisePropertyChanged("BiproVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Xml.Linq.XElement BiproXmlDataElement {
            get {
                return this.BiproXmlDataElementField;
            }
            set {
                if ((object.ReferenceEquals(this.BiproXmlDataElementField, value) != true)) {
                    this.BiproXmlDataElementField = value;
                    this.RaisePropertyChanged("BiproXmlDataElement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public SYRIVO.Net.BL.Basis.ElaService.InsuranceApplicationFileDto[] InsuranceApplicationFiles {
            get {
                return this.InsuranceApplicationFilesField;
            }
            set {
                if ((object.ReferenceEquals(this.InsuranceApplicationFilesField, value) != true)) {
                    this.InsuranceApplicationFilesField = value;
                    this.RaisePropertyChanged("InsuranceApplicationFiles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionIdentifier {
            get {
                return this.TransactionIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionIdentifierField, value) != true)) {
                    this.TransactionIdentifierField = value;
                    this.RaisePropertyChanged("TransactionIdentifier");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InsuranceApplicationFileDto", Namespace="http://www.insurer.example/ZentatorDotNet/ApplicationManagement")]
    [System.SerializableAttribute()]
    public class InsuranceApplicationFileDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] FileDataField;
        
        private string FileGuidField;
        
        private string FileNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] FileData {
            get {
                return this.FileDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FileDataField, value) != true)) {
                    this.FileDataField = value;
                    this.RaisePropertyChanged("FileData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileGuid {
            get {
                return this.FileGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.FileGuidField, value) != true)) {
                    this.FileGuidField = value;
                    this.RaisePropertyChanged("FileGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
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

    /// <summary>
    /// ServiceResultReply
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceResultReply", Namespace="http://www.insurer.example/AppFramework/Messaging")]
    [System.SerializableAttribute()]
    public class ServiceResultReply : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultMessageField;
        
        private bool WasSuccessfulField;
        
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
        public string ResultMessage {
            get {
                return this.ResultMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultMessageField, value) != true)) {
                    this.ResultMessageField = value;
                    this.RaisePropertyChanged("ResultMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool WasSuccessful {
            get {
                return this.WasSuccessfulField;
            }
            set {
                if ((this.WasSuccessfulField.Equals(value) != true)) {
                    this.WasSuccessfulField = value;
                    this.RaisePropertyChanged("WasSuccessful");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SubmitInsuranceApplicationServiceClient : System.ServiceModel.ClientBase<SYRIVO.Net.BL.Basis.ElaService.ISubmitInsuranceApplicationService>, SYRIVO.Net.BL.Basis.ElaService.ISubmitInsuranceApplicationService {
        
        public SubmitInsuranceApplicationServiceClient() {
        }
        
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubmitInsuranceApplicationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubmitInsuranceApplicationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SYRIVO.Net.BL.Basis.ElaService.ServiceResultReply SubmitData(SYRIVO.Net.BL.Basis.ElaService.InsuranceApplicationDto data) {
            return base.Channel.SubmitData(data);
        }
        
        public string IsValid() {
            return base.Channel.IsValid();
        }
    }
}
