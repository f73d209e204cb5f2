namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Reguläre und vorzeitige Altersgrenze des Beamten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class AltersgrenzenResultType {
        
        private AltersgrenzeType altersgrenzeRegulaerField;
        
        private AltersgrenzeType altersgrenzeVorzeitigField;
        
        public AltersgrenzenResultType() {
            this.altersgrenzeRegulaerField = new AltersgrenzeType();
            this.altersgrenzeVorzeitigField = new AltersgrenzeType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AltersgrenzeType AltersgrenzeRegulaer {
            get {
                return this.altersgrenzeRegulaerField;
            }
            set {
                this.altersgrenzeRegulaerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AltersgrenzeType AltersgrenzeVorzeitig {
            get {
                return this.altersgrenzeVorzeitigField;
            }
            set {
                this.altersgrenzeVorzeitigField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class AltersgrenzeType {
        
        private AlterType minimumField;
        
        private AlterType maximumField;
        
        public AltersgrenzeType() {
            this.minimumField = new AlterType();
            this.maximumField = new AlterType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AlterType Minimum {
            get {
                return this.minimumField;
            }
            set {
                this.minimumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AlterType Maximum {
            get {
                return this.maximumField;
            }
            set {
                this.maximumField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class AlterType {
        
        private string jahreField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string Jahre {
            get {
                return this.jahreField;
            }
            set {
                this.jahreField = value;
            }
        }
    }
}
