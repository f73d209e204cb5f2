namespace SYRIVO.Net.BL.Compass
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="transferResult")]
    public class transferResult : EntityBase<transferResult> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private resultSourceReference resultSourceReferenceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private resultDestinationReference resultDestinationReferenceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string languageField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string loggingAreaField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string loggingArea {
            get {
                return this.loggingAreaField;
            }
            set {
                this.loggingAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [DataMember()]
        public resultSourceReference resultSourceReference {
            get {
                return this.resultSourceReferenceField;
            }
            set {
                this.resultSourceReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [DataMember()]
        public resultDestinationReference resultDestinationReference {
            get {
                return this.resultDestinationReferenceField;
            }
            set {
                this.resultDestinationReferenceField = value;
            }
        }
    }
}
