namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    /// <summary>
    /// Besoldung bei Eintritt in den Ruhestand.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamtePensionSituationType {
        
        private Besoldungsgruppe besoldungsgruppeField;
        
        private string besoldungsstufeField;
        
        private string erfahrungsstufeField;
        
        private bool besoldungsgruppeDauer2JahreField;
        
        private BeamtePensionsalterType pensionsalterVorzeitigField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Besoldungsgruppe Besoldungsgruppe {
            get {
                return this.besoldungsgruppeField;
            }
            set {
                this.besoldungsgruppeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Besoldungsstufe {
            get {
                return this.besoldungsstufeField;
            }
            set {
                this.besoldungsstufeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Erfahrungsstufe {
            get {
                return this.erfahrungsstufeField;
            }
            set {
                this.erfahrungsstufeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool BesoldungsgruppeDauer2Jahre {
            get {
                return this.besoldungsgruppeDauer2JahreField;
            }
            set {
                this.besoldungsgruppeDauer2JahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BeamtePensionsalterType PensionsalterVorzeitig {
            get {
                return this.pensionsalterVorzeitigField;
            }
            set {
                this.pensionsalterVorzeitigField = value;
            }
        }
    }

    /// <summary>
    /// Gewünschtes (vorzeitiges) Pensionsalter; mit CalcDefaultOnError rechnet BrainForce bei
    /// unzulässigem Alter mit der Vorgabe.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamtePensionsalterType {
        
        private string jahreField;
        
        private bool calcDefaultOnErrorField;

        private bool calcDefaultOnErrorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string Jahre {
            get {
                return this.jahreField;
            }
            set {
                this.jahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool CalcDefaultOnError {
            get {
                return this.calcDefaultOnErrorField;
            }
            set {
                this.calcDefaultOnErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalcDefaultOnErrorSpecified {
            get {
                return this.calcDefaultOnErrorFieldSpecified;
            }
            set {
                this.calcDefaultOnErrorFieldSpecified = value;
            }
        }
    }
}
