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
    [System.Runtime.Serialization.DataContract(Name = "CaseResult")]
    public class CaseResult : EntityBase<CaseResult>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<object> itemsField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string idField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultTypeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultTypeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string suppressedByIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool suppressedByTypeFieldSpecified;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private CaseResultSuppressedByType suppressedByTypeField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultTypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultTypeIdName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultLevelId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultLevelIdName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppressedById {
            get;
            set;
        }
        
        [XmlIgnore]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SuppressedByTypeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CaseResultAttribute", typeof(CaseResultAttribute), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Explanation", typeof(Explanation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("MissingInfo", typeof(MissingInfo), Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CaseResultSuppressedByType SuppressedByType {
            get {
                return this.suppressedByTypeField;
            }
            set {
                this.suppressedByTypeField = value;
            }
        }
    }
}

#pragma warning restore 1591
