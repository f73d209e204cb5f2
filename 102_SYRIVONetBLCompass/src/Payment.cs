#pragma warning disable 1591

namespace SYRIVO.Net.BL.Compass {
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContract(Name = "Payment")]
    public class Payment : EntityBase<Payment>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<CaseAttribute> caseAttributeField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string idField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string identifiesField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string localeField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string addedByPOSRequestField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifies {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Locale {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddedByPOSRequest {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CaseAttribute", Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CaseAttribute> CaseAttribute {
            get {
                return this.caseAttributeField;
            }
            set {
                this.caseAttributeField = value;
            }
        }
    }
}

#pragma warning restore 1591
