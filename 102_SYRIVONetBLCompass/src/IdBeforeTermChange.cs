#pragma warning disable 1591

namespace SYRIVO.Net.BL.Compass {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContract(Name = "IdBeforeTermChange")]
    public class IdBeforeTermChange : EntityBase<IdBeforeTermChange>
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private DBRefValue dBRefValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DBRefValue DBRefValue {
            get {
                return this.dBRefValueField;
            }
            set {
                this.dBRefValueField = value;
            }
        }
    }
}

#pragma warning restore 1591
