/*
 * Defines the two data contracts that make up a SubmitData request. InsuranceApplicationDto holds
 * a version string, an optional XML element, an array of InsuranceApplicationFileDto items and an
 * optional transaction identifier, and each file item holds raw bytes, a guid string and a file
 * name. Both classes implement IExtensibleDataObject, so members that these classes do not declare
 * are kept in ExtensionData when a message is read and written back out when the object is
 * serialized again. Every data setter stores the value and raises PropertyChanged only when the
 * new value is a different reference from the old one.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.Service.Leben.ElaService {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InsuranceApplicationDto", Namespace="http://www.insurer.example/ZentatorDotNet/ApplicationManagement")]
    public partial class InsuranceApplicationDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized so formatter-based serialization skips it; DataContractSerializer
        /// fills and reads it through the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Required member: an incoming message without the BiproVersion element fails
        /// deserialization rather than leaving this null.
        /// </summary>
        private string BiproVersionField;
        
        /// <summary>
        /// OptionalField together with a non-required DataMember means a message without this
        /// element still deserializes, and the property stays null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Xml.Linq.XElement BiproXmlDataElementField;
        
        /// <summary>
        /// Required like BiproVersion. The setter stores the caller's array itself, so changing its
        /// elements later changes what will be sent.
        /// </summary>
        private InsuranceApplicationFileDto[] InsuranceApplicationFilesField;
        
        /// <summary>
        /// Optional like BiproXmlDataElement; it is null when the message omits it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionIdentifierField;
        
        /// <remarks/>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            // Unlike the data properties, this setter raises no PropertyChanged.
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BiproVersion {
            get {
                return this.BiproVersionField;
            }
            set {
                // This is a reference comparison, not string equality. Assigning a "1.0" built at
                // run time over a stored "1.0" that is a different instance still raises the
                // event, while assigning the same instance again does nothing.
                if ((object.ReferenceEquals(this.BiproVersionField, value) != true)) {
                    this.BiproVersionField = value;
                    this.RaisePropertyChanged("BiproVersion");
                }
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public InsuranceApplicationFileDto[] InsuranceApplicationFiles {
            get {
                return this.InsuranceApplicationFilesField;
            }
            set {
                // For the array, only swapping in a different array instance raises the event.
                // Replacing or editing an element inside the stored array raises nothing.
                if ((object.ReferenceEquals(this.InsuranceApplicationFilesField, value) != true)) {
                    this.InsuranceApplicationFilesField = value;
                    this.RaisePropertyChanged("InsuranceApplicationFiles");
                }
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
            // Copying the delegate to a local before the null test keeps a handler removed by
            // another thread between the test and the call from causing a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InsuranceApplicationFileDto", Namespace="http://www.insurer.example/ZentatorDotNet/ApplicationManagement")]
    public partial class InsuranceApplicationFileDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same role as in InsuranceApplicationDto: kept out of formatter serialization and handled
        /// through IExtensibleDataObject.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// All three file members are required, so a file item missing any of FileData, FileGuid or
        /// FileName fails deserialization of the whole request.
        /// </summary>
        private byte[] FileDataField;
        
        private string FileGuidField;
        
        private string FileNameField;
        
        /// <remarks/>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] FileData {
            get {
                return this.FileDataField;
            }
            set {
                // A new array with identical bytes still raises the FileData change. Writing bytes
                // into the stored array does not.
                if ((object.ReferenceEquals(this.FileDataField, value) != true)) {
                    this.FileDataField = value;
                    this.RaisePropertyChanged("FileData");
                }
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Protected, so subclasses or other parts of this partial class can raise the event for
        /// any property name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
