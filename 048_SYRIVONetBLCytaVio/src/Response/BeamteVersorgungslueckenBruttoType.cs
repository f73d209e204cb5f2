namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Bruttoversorgung im Alter (je Hochrechnung) und bei Dienstunfähigkeit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteVersorgungslueckenBruttoType {
        
        private System.Collections.Generic.List<BeamteVerslueckenBruttoHochrechnungType> beamteVerslueckenBruttoHochrechnungField;
        
        private BeamteVersorgungslueckenDUBruttoType beamteVersorgungslueckenDUBruttoField;
        
        public BeamteVersorgungslueckenBruttoType() {
            this.beamteVerslueckenBruttoHochrechnungField = new System.Collections.Generic.List<BeamteVerslueckenBruttoHochrechnungType>();
            this.beamteVersorgungslueckenDUBruttoField = new BeamteVersorgungslueckenDUBruttoType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteVerslueckenBruttoHochrechnung", Order=0)]
        public System.Collections.Generic.List<BeamteVerslueckenBruttoHochrechnungType> BeamteVerslueckenBruttoHochrechnung {
            get {
                return this.beamteVerslueckenBruttoHochrechnungField;
            }
            set {
                this.beamteVerslueckenBruttoHochrechnungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeamteVersorgungslueckenDUBruttoType BeamteVersorgungslueckenDUBrutto {
            get {
                return this.beamteVersorgungslueckenDUBruttoField;
            }
            set {
                this.beamteVersorgungslueckenDUBruttoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteVerslueckenBruttoHochrechnungType {
        
        private string alterJahreField;
        
        private decimal ruhegehaltAlterField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string AlterJahre {
            get {
                return this.alterJahreField;
            }
            set {
                this.alterJahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal RuhegehaltAlter {
            get {
                return this.ruhegehaltAlterField;
            }
            set {
                this.ruhegehaltAlterField = value;
            }
        }
    }

    /// <summary>
    /// Monatliche Bruttoversorgung bei Dienstunfähigkeit heute; Halbwaisengeld je Kind.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteVersorgungslueckenDUBruttoType {
        
        private decimal ruhegehaltDUField;
        
        private decimal witwengeldDUField;
        
        private decimal halbwaisengeldDUField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal RuhegehaltDU {
            get {
                return this.ruhegehaltDUField;
            }
            set {
                this.ruhegehaltDUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal WitwengeldDU {
            get {
                return this.witwengeldDUField;
            }
            set {
                this.witwengeldDUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal HalbwaisengeldDU {
            get {
                return this.halbwaisengeldDUField;
            }
            set {
                this.halbwaisengeldDUField = value;
            }
        }
    }
}
