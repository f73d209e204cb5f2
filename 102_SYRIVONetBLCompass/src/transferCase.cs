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
    [DataContract(Name="transferCase")]
    public class transferCase : EntityBase<transferCase> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private caseSourceReference caseSourceReferenceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private caseDestinationReference caseDestinationReferenceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string loggingAreaField;
        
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
        public caseSourceReference caseSourceReference {
            get {
                return this.caseSourceReferenceField;
            }
            set {
                this.caseSourceReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [DataMember()]
        public caseDestinationReference caseDestinationReference {
            get {
                return this.caseDestinationReferenceField;
            }
            set {
                this.caseDestinationReferenceField = value;
            }
        }
    }
}
