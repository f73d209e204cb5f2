#pragma warning disable 1591

namespace SYRIVO.Net.BL.Compass {
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContract(Name = "CaseResultAttribute")]
    public class CaseResultAttribute : EntityBase<CaseResultAttribute>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private AttributeValue attributeValueField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultAttributeTypeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultAttributeTypeIdNameField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultAttributeTypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultAttributeTypeIdName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AttributeValue AttributeValue {
            get {
                return this.attributeValueField;
            }
            set {
                this.attributeValueField = value;
            }
        }
    }
}

#pragma warning restore 1591
