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
    [System.Runtime.Serialization.DataContract(Name = "CaseRisk")]
    public class CaseRisk : EntityBase<CaseRisk>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<CaseResult> caseResultField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string idField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string riskTypeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string riskTypeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string riskTextField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RiskTypeId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RiskTypeIdName {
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
        public string RiskText {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CaseResult", Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CaseResult> CaseResult {
            get {
                return this.caseResultField;
            }
            set {
                this.caseResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
