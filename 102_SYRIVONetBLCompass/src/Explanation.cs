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
    [System.Runtime.Serialization.DataContract(Name = "Explanation")]
    public class Explanation : EntityBase<Explanation>
    {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string expressionClassField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string expressionIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ExplanationAddition additionField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string persistentExplanationIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string textField;
        
        public Explanation() {
            this.additionField = ExplanationAddition.None;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpressionClass {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpressionId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.ComponentModel.DefaultValueAttribute(ExplanationAddition.None)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExplanationAddition Addition {
            get {
                return this.additionField;
            }
            set {
                this.additionField = value;
            }
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersistentExplanationId {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get;
            set;
        }
    }
}

#pragma warning restore 1591
