namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteZeitraumType {
        
        private System.DateTime vonField;
        
        private System.DateTime bisField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Von {
            get {
                return this.vonField;
            }
            set {
                this.vonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Bis {
            get {
                return this.bisField;
            }
            set {
                this.bisField = value;
            }
        }
    }
}
