/*
 * Defines the reply that SubmitData returns: a required WasSuccessful flag and an optional
 * ResultMessage. It follows the same pattern as the request contracts, with unknown members kept
 * in ExtensionData and setters that raise PropertyChanged only on change. Its contract namespace
 * differs from theirs, and it must match the service's reply for the serializer to read the
 * members.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.Service.Leben.ElaService {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ServiceResultReply", Namespace="http://www.insurer.example/AppFramework/Messaging")]
    public partial class ServiceResultReply : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Optional: a reply without this element leaves it null, whether or not the call
        /// succeeded.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultMessageField;
        
        /// <summary>
        /// Required: a reply missing the flag fails deserialization. A new instance starts as
        /// false.
        /// </summary>
        private bool WasSuccessfulField;
        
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool WasSuccessful {
            get {
                return this.WasSuccessfulField;
            }
            set {
                // Compares by value through bool.Equals, unlike the reference checks on the string
                // members. Setting true twice raises the event once.
                if ((this.WasSuccessfulField.Equals(value) != true)) {
                    this.WasSuccessfulField = value;
                    this.RaisePropertyChanged("WasSuccessful");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy guards against a handler being removed between the null test and the
            // call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
