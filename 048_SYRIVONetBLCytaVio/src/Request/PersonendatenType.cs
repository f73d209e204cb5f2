namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class PersonendatenType {
        
        private PersonendatenTypeGeschlechtKunde geschlechtKundeField;
        
        private System.DateTime geburtsdatumKundeField;
        
        private PersonendatenTypeFamilienstand familienstandField;
        
        private System.DateTime verheiratetSeitField;

        private bool verheiratetSeitFieldSpecified;
        
        private System.DateTime geburtsdatumPartnerField;

        private bool geburtsdatumPartnerFieldSpecified;
        
        private PersonendatenTypeBerufsstatusKunde berufsstatusKundeField;
        
        private PersonendatenTypeBerufsgruppeBeamteKunde berufsgruppeBeamteKundeField;

        private bool berufsgruppeBeamteKundeFieldSpecified;
        
        private System.DateTime diensteintrittField;
        
        private PersonendatenTypeBundeslandWohnort bundeslandWohnortField;

        private bool bundeslandWohnortFieldSpecified;
        
        private bool kirchensteuerField;
        
        private PersonendatenTypeLohnsteuerklasse lohnsteuerklasseField;
        
        private string anzahlKinderKindergeldberechtigtField;
        
        private decimal anzahlKinderKinderFreibetraegeField;

        private bool anzahlKinderKinderFreibetraegeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PersonendatenTypeGeschlechtKunde GeschlechtKunde {
            get {
                return this.geschlechtKundeField;
            }
            set {
                this.geschlechtKundeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime GeburtsdatumKunde {
            get {
                return this.geburtsdatumKundeField;
            }
            set {
                this.geburtsdatumKundeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PersonendatenTypeFamilienstand Familienstand {
            get {
                return this.familienstandField;
            }
            set {
                this.familienstandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime VerheiratetSeit {
            get {
                return this.verheiratetSeitField;
            }
            set {
                this.verheiratetSeitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerheiratetSeitSpecified {
            get {
                return this.verheiratetSeitFieldSpecified;
            }
            set {
                this.verheiratetSeitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime GeburtsdatumPartner {
            get {
                return this.geburtsdatumPartnerField;
            }
            set {
                this.geburtsdatumPartnerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeburtsdatumPartnerSpecified {
            get {
                return this.geburtsdatumPartnerFieldSpecified;
            }
            set {
                this.geburtsdatumPartnerFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PersonendatenTypeBerufsstatusKunde BerufsstatusKunde {
            get {
                return this.berufsstatusKundeField;
            }
            set {
                this.berufsstatusKundeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PersonendatenTypeBerufsgruppeBeamteKunde BerufsgruppeBeamteKunde {
            get {
                return this.berufsgruppeBeamteKundeField;
            }
            set {
                this.berufsgruppeBeamteKundeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BerufsgruppeBeamteKundeSpecified {
            get {
                return this.berufsgruppeBeamteKundeFieldSpecified;
            }
            set {
                this.berufsgruppeBeamteKundeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=7)]
        public System.DateTime Diensteintritt {
            get {
                return this.diensteintrittField;
            }
            set {
                this.diensteintrittField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public PersonendatenTypeBundeslandWohnort BundeslandWohnort {
            get {
                return this.bundeslandWohnortField;
            }
            set {
                this.bundeslandWohnortField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BundeslandWohnortSpecified {
            get {
                return this.bundeslandWohnortFieldSpecified;
            }
            set {
                this.bundeslandWohnortFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool Kirchensteuer {
            get {
                return this.kirchensteuerField;
            }
            set {
                this.kirchensteuerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public PersonendatenTypeLohnsteuerklasse Lohnsteuerklasse {
            get {
                return this.lohnsteuerklasseField;
            }
            set {
                this.lohnsteuerklasseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=11)]
        public string AnzahlKinderKindergeldberechtigt {
            get {
                return this.anzahlKinderKindergeldberechtigtField;
            }
            set {
                this.anzahlKinderKindergeldberechtigtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal AnzahlKinderKinderFreibetraege {
            get {
                return this.anzahlKinderKinderFreibetraegeField;
            }
            set {
                this.anzahlKinderKinderFreibetraegeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnzahlKinderKinderFreibetraegeSpecified {
            get {
                return this.anzahlKinderKinderFreibetraegeFieldSpecified;
            }
            set {
                this.anzahlKinderKinderFreibetraegeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeGeschlechtKunde {
        
        männlich,
        
        weiblich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeFamilienstand {
        
        ledig,
        
        verheiratet,
        
        verwitwet,
        
        geschieden,
        
        EingetrageneLebensgemeinschaft,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeBerufsstatusKunde {
        
        Beamter,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeBerufsgruppeBeamteKunde {
        
        Sonstige,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeBundeslandWohnort {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum PersonendatenTypeLohnsteuerklasse {
        
        I,
        
        II,
        
        III,
        
        IV,
        
        V,
        
        VI,
    }
}
