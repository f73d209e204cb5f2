namespace SYRIVO.Net.BL.Compass
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [DataContract(Name="Case")]
    public class Case : EntityBase<Case>
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private CaseCaseMode caseModeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private CaseComplete completeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<Source> sourceField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<PosRequest> posRequestField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<object> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string idField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string cSPField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string numberOfSourceChangesField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string localeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool completeFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string CSP {
            get {
                return this.cSPField;
            }
            set {
                this.cSPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string NumberOfSourceChanges {
            get {
                return this.numberOfSourceChangesField;
            }
            set {
                this.numberOfSourceChangesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public string Locale {
            get {
                return this.localeField;
            }
            set {
                this.localeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember()]
        public bool CompleteSpecified {
            get {
                return this.completeFieldSpecified;
            }
            set {
                this.completeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Source", Order=0)]
        [DataMember()]
        public System.Collections.Generic.List<Source> Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PosRequest", Order=1)]
        [DataMember()]
        public System.Collections.Generic.List<PosRequest> PosRequest {
            get {
                return this.posRequestField;
            }
            set {
                this.posRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Benefit", typeof(Benefit), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("CaseObject", typeof(CaseObject), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("CaseObjectRelation", typeof(CaseObjectRelation), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("EventPayment", typeof(EventPayment), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("Payment", typeof(Payment), Order=2)]
        [DataMember()]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public CaseCaseMode CaseMode {
            get {
                return this.caseModeField;
            }
            set {
                this.caseModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DataMember()]
        public CaseComplete Complete {
            get {
                return this.completeField;
            }
            set {
                this.completeField = value;
            }
        }
    }
}
