namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    /// <summary>
    /// Derzeitige Besoldung des Beamten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteDerzeitigeSituationType {
        
        private BeamteDerzeitigeSituationTypeVersorgungsstatus versorgungsstatusField;
        
        private BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte besoldungstabelleBeamteField;
        
        private Besoldungsgruppe besoldungsgruppeField;
        
        private string besoldungsstufeField;
        
        private string erfahrungsstufeField;
        
        private decimal stellenzulageRuheghaltsfaehigField;

        private bool stellenzulageRuheghaltsfaehigFieldSpecified;
        
        private decimal stellenzulageNichtRuheghaltsfaehigField;

        private bool stellenzulageNichtRuheghaltsfaehigFieldSpecified;
        
        private decimal ueberleitungszulageField;
        
        private decimal erhoehungsbetragField;
        
        private string gesetzlicheRVMonateField;
        
        private string pflichtbeitraegeMonateField;
        
        private bool ehepartnerOeffentlicherDienstField;

        private bool ehepartnerOeffentlicherDienstFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeamteDerzeitigeSituationTypeVersorgungsstatus Versorgungsstatus {
            get {
                return this.versorgungsstatusField;
            }
            set {
                this.versorgungsstatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte BesoldungstabelleBeamte {
            get {
                return this.besoldungstabelleBeamteField;
            }
            set {
                this.besoldungstabelleBeamteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Besoldungsgruppe Besoldungsgruppe {
            get {
                return this.besoldungsgruppeField;
            }
            set {
                this.besoldungsgruppeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Besoldungsstufe {
            get {
                return this.besoldungsstufeField;
            }
            set {
                this.besoldungsstufeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Erfahrungsstufe {
            get {
                return this.erfahrungsstufeField;
            }
            set {
                this.erfahrungsstufeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal StellenzulageRuheghaltsfaehig {
            get {
                return this.stellenzulageRuheghaltsfaehigField;
            }
            set {
                this.stellenzulageRuheghaltsfaehigField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StellenzulageRuheghaltsfaehigSpecified {
            get {
                return this.stellenzulageRuheghaltsfaehigFieldSpecified;
            }
            set {
                this.stellenzulageRuheghaltsfaehigFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal StellenzulageNichtRuheghaltsfaehig {
            get {
                return this.stellenzulageNichtRuheghaltsfaehigField;
            }
            set {
                this.stellenzulageNichtRuheghaltsfaehigField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StellenzulageNichtRuheghaltsfaehigSpecified {
            get {
                return this.stellenzulageNichtRuheghaltsfaehigFieldSpecified;
            }
            set {
                this.stellenzulageNichtRuheghaltsfaehigFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal Ueberleitungszulage {
            get {
                return this.ueberleitungszulageField;
            }
            set {
                this.ueberleitungszulageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal Erhoehungsbetrag {
            get {
                return this.erhoehungsbetragField;
            }
            set {
                this.erhoehungsbetragField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=9)]
        public string GesetzlicheRVMonate {
            get {
                return this.gesetzlicheRVMonateField;
            }
            set {
                this.gesetzlicheRVMonateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=10)]
        public string PflichtbeitraegeMonate {
            get {
                return this.pflichtbeitraegeMonateField;
            }
            set {
                this.pflichtbeitraegeMonateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool EhepartnerOeffentlicherDienst {
            get {
                return this.ehepartnerOeffentlicherDienstField;
            }
            set {
                this.ehepartnerOeffentlicherDienstField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EhepartnerOeffentlicherDienstSpecified {
            get {
                return this.ehepartnerOeffentlicherDienstFieldSpecified;
            }
            set {
                this.ehepartnerOeffentlicherDienstFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Beamter auf Lebenszeit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum BeamteDerzeitigeSituationTypeVersorgungsstatus {
        
        BaL,
    }

    /// <summary>
    /// Besoldungstabelle; der XML-Wert ist die Bezeichnung der Tabelle in den Berechnungsgrundlagen.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum BeamteDerzeitigeSituationTypeBesoldungstabelleBeamte {
        
        Bund,
        
        [System.Xml.Serialization.XmlEnumAttribute("Baden-Württemberg")]
        BadenWürttemberg,
        
        Bayern,
        
        Berlin,
        
        Brandenburg,
        
        Bremen,
        
        Hamburg,
        
        Hessen,
        
        [System.Xml.Serialization.XmlEnumAttribute("Mecklenburg-Vorpommern")]
        MecklenburgVorpommern,
        
        Niedersachsen,
        
        [System.Xml.Serialization.XmlEnumAttribute("Nordrhein-Westfalen")]
        NordrheinWestfalen,
        
        [System.Xml.Serialization.XmlEnumAttribute("Rheinland-Pfalz")]
        RheinlandPfalz,
        
        Saarland,
        
        Sachsen,
        
        [System.Xml.Serialization.XmlEnumAttribute("Sachsen-Anhalt")]
        SachsenAnhalt,
        
        [System.Xml.Serialization.XmlEnumAttribute("Schleswig-Holstein")]
        SchleswigHolstein,
        
        Thüringen,
    }

    /// <summary>
    /// Besoldungsordnung (Buchstabe der Besoldungsgruppe).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum Besoldungsgruppe {
        
        A,
        
        B,
        
        C,
        
        R,
        
        W,
    }
}
