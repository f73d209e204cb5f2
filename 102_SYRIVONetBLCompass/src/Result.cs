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
    [System.Runtime.Serialization.DataContract(Name = "Result")]
    public class Result : EntityBase<Result>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<object> itemsField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string idField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string cSPField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string localeField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string numberOfSourceChangesField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string numberOfChangeAssessCyclesField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string resultLevelIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool policyCanBeIssuedFieldSpecified;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string assessmentDateField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string VersionNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string VersionIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ResultPolicyCanBeIssued policyCanBeIssuedField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private string PatchNameField;
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CSP {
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
        public string NumberOfSourceChanges {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfChangeAssessCycles {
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
        
        [XmlIgnore]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PolicyCanBeIssuedSpecified {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssessmentDate {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionName {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionID {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Benefit", typeof(Benefit), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CaseObject", typeof(CaseObject), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CaseRisk", typeof(CaseRisk), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("EventPayment", typeof(EventPayment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Payment", typeof(Payment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RiskCaseObjectRelation", typeof(RiskCaseObjectRelation), Order=0)]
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
        public ResultPolicyCanBeIssued PolicyCanBeIssued {
            get {
                return this.policyCanBeIssuedField;
            }
            set {
                this.policyCanBeIssuedField = value;
            }
        }

        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PatchName { 
        get; 
        set; 
        }
    }
}

#pragma warning restore 1591
