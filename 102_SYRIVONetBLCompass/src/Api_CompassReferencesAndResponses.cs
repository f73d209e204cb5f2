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
    [DataContract(Name="response")]
    public class response : EntityBase<response> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("operationResult", typeof(operationResult), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("screen", typeof(screen), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="operationResult")]
    public class operationResult : EntityBase<operationResult> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string returnCodeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<errorDescription> errorDescriptionField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("errorDescription", Order=0)]
        [DataMember()]
        public System.Collections.Generic.List<errorDescription> errorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("caseDestinationReference", typeof(caseDestinationReference), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("resultDestinationReference", typeof(resultDestinationReference), Order=1)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="errorDescription")]
    public class errorDescription : EntityBase<errorDescription> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string errorCodeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string errorTextField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string errorText {
            get {
                return this.errorTextField;
            }
            set {
                this.errorTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="screen")]
    public class screen : EntityBase<screen> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fixedID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title { get; set; }

        public navigation navigation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("person")]
        public System.Collections.Generic.List<person> person { get; set; }

        public group group { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="searchResponse")]
    public class searchResponse : EntityBase<searchResponse> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("operationResult", typeof(operationResult), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("searchResult", typeof(searchResult), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="searchResult")]
    public class searchResult : EntityBase<searchResult> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<candidate> candidateField;
        
        [System.Xml.Serialization.XmlElementAttribute("candidate", Order=0)]
        [DataMember()]
        public System.Collections.Generic.List<candidate> candidate {
            get {
                return this.candidateField;
            }
            set {
                this.candidateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="candidate")]
    public class candidate : EntityBase<candidate> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string textField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string quality { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="caseSourceReference")]
    public class caseSourceReference : EntityBase<caseSourceReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("currentReference", typeof(currentReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("databaseReference", typeof(databaseReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("directCaseReference", typeof(directCaseReference), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="caseDestinationReference")]
    public class caseDestinationReference : EntityBase<caseDestinationReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("databaseReference", typeof(databaseReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("directCaseReference", typeof(directCaseReference), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="resultSourceReference")]
    public class resultSourceReference : EntityBase<resultSourceReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("currentReference", typeof(currentReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("databaseReference", typeof(databaseReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("directResultReference", typeof(directResultReference), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="resultDestinationReference")]
    public class resultDestinationReference : EntityBase<resultDestinationReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("databaseReference", typeof(databaseReference), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("directResultReference", typeof(directResultReference), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="databaseReference")]
    public class databaseReference : EntityBase<databaseReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string subIdField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string subId {
            get {
                return this.subIdField;
            }
            set {
                this.subIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="directCaseReference")]
    public class directCaseReference : EntityBase<directCaseReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private Case caseField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [DataMember()]
        public Case Case {
            get {
                return this.caseField;
            }
            set {
                this.caseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="directResultReference")]
    public class directResultReference : EntityBase<directResultReference> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private Result resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [DataMember()]
        public Result Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="AttributeValue")]
    public class AttributeValue : EntityBase<AttributeValue> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("AggregateValue", typeof(AggregateValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BoolValue", typeof(BoolValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CORefValue", typeof(CORefValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DBRefValue", typeof(DBRefValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DateValue", typeof(DateValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DualValue", typeof(DualValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListValue", typeof(ListValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PeriodValue", typeof(PeriodValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SetValue", typeof(SetValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SingleValue", typeof(SingleValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("StringValue", typeof(StringValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TimeValue", typeof(TimeValue), Order=0)]
        [DataMember()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="AggregateValue")]
    public class AggregateValue : EntityBase<AggregateValue> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<object> itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("AggregateValue", typeof(AggregateValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BoolValue", typeof(BoolValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CORefValue", typeof(CORefValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DBRefValue", typeof(DBRefValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DateValue", typeof(DateValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DualValue", typeof(DualValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListValue", typeof(ListValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PeriodValue", typeof(PeriodValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SetValue", typeof(SetValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SingleValue", typeof(SingleValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("StringValue", typeof(StringValue), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TimeValue", typeof(TimeValue), Order=0)]
        [DataMember()]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="BoolValue")]
    public class BoolValue : EntityBase<BoolValue> {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
