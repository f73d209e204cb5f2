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
    [System.Runtime.Serialization.DataContract(Name = "MissingInfo")]
    public class MissingInfo : EntityBase<MissingInfo>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string caseAttributeTypeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string caseAttributeTypeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string sourceTypeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string sourceTypeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string caseObjectField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseAttributeTypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseAttributeTypeIdName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceTypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceTypeIdName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseObject {
            get;
            set;
        }
    }
}

#pragma warning restore 1591
