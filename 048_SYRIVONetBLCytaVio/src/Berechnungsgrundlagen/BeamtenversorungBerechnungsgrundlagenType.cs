namespace SYRIVO.Net.BL.CytaVio.Berechnungsgrundlagen {
    using System.Xml.Serialization;


    /// <summary>
    /// Berechnungsgrundlagen der Beamtenversorgung (Datei aus BerechnungsGrundlagenPfad):
    /// Besoldungstabellen je Bund/Land und Gültigkeitsbeginn.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("BeamtenversorungBerechnungsgrundlagen", Namespace="", IsNullable=false)]
    public class BeamtenversorungBerechnungsgrundlagenType {
        
        private System.Collections.Generic.List<BesoldungstabelleType> besoldungstabellenField;

        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public BeamtenversorungBerechnungsgrundlagenType() {
            this.besoldungstabellenField = new System.Collections.Generic.List<BesoldungstabelleType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Besoldungstabelle", Order=0)]
        public System.Collections.Generic.List<BesoldungstabelleType> Besoldungstabellen {
            get {
                return this.besoldungstabellenField;
            }
            set {
                this.besoldungstabellenField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamtenversorungBerechnungsgrundlagenType));
                }
                return serializer;
            }
        }

        public static BeamtenversorungBerechnungsgrundlagenType Deserialize(string xml) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(xml)) {
                return ((BeamtenversorungBerechnungsgrundlagenType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }

        public static bool LoadFromFile(string fileName, out BeamtenversorungBerechnungsgrundlagenType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static BeamtenversorungBerechnungsgrundlagenType LoadFromFile(string fileName) {
            string xmlString;
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(file)) {
                xmlString = streamReader.ReadToEnd();
            }
            return Deserialize(xmlString);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BesoldungstabelleType {
        
        private string besoldungstabelleBezeichnungField;
        
        private System.DateTime gueltigAbField;
        
        private System.Collections.Generic.List<BesoldungsgruppeType> besoldungsgruppeField;
        
        public BesoldungstabelleType() {
            this.besoldungsgruppeField = new System.Collections.Generic.List<BesoldungsgruppeType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BesoldungstabelleBezeichnung {
            get {
                return this.besoldungstabelleBezeichnungField;
            }
            set {
                this.besoldungstabelleBezeichnungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime GueltigAb {
            get {
                return this.gueltigAbField;
            }
            set {
                this.gueltigAbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Besoldungsgruppe", Order=2)]
        public System.Collections.Generic.List<BesoldungsgruppeType> Besoldungsgruppe {
            get {
                return this.besoldungsgruppeField;
            }
            set {
                this.besoldungsgruppeField = value;
            }
        }
    }

    /// <summary>
    /// Besoldungsordnung (z.B. "A") mit ihren Besoldungsgruppen.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BesoldungsgruppeType {
        
        private string besoldungsgruppeBezeichnungField;
        
        private System.Collections.Generic.List<BesoldungsstufeDetailsType> besoldungsstufeDetailsField;
        
        public BesoldungsgruppeType() {
            this.besoldungsstufeDetailsField = new System.Collections.Generic.List<BesoldungsstufeDetailsType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BesoldungsgruppeBezeichnung {
            get {
                return this.besoldungsgruppeBezeichnungField;
            }
            set {
                this.besoldungsgruppeBezeichnungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BesoldungsstufeDetails", Order=1)]
        public System.Collections.Generic.List<BesoldungsstufeDetailsType> BesoldungsstufeDetails {
            get {
                return this.besoldungsstufeDetailsField;
            }
            set {
                this.besoldungsstufeDetailsField = value;
            }
        }
    }

    /// <summary>
    /// Besoldungsgruppe (z.B. "13") mit ihren Erfahrungsstufen.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BesoldungsstufeDetailsType {
        
        private string besoldungsstufeWertField;
        
        private string erfahrungsstufeMaximumField;
        
        private System.Collections.Generic.List<BesoldungDetailsType> besoldungDetailsField;
        
        public BesoldungsstufeDetailsType() {
            this.besoldungDetailsField = new System.Collections.Generic.List<BesoldungDetailsType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BesoldungsstufeWert {
            get {
                return this.besoldungsstufeWertField;
            }
            set {
                this.besoldungsstufeWertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErfahrungsstufeMaximum {
            get {
                return this.erfahrungsstufeMaximumField;
            }
            set {
                this.erfahrungsstufeMaximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BesoldungDetails", Order=2)]
        public System.Collections.Generic.List<BesoldungDetailsType> BesoldungDetails {
            get {
                return this.besoldungDetailsField;
            }
            set {
                this.besoldungDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BesoldungDetailsType {
        
        private string erfahrungsstufeWertField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ErfahrungsstufeWert {
            get {
                return this.erfahrungsstufeWertField;
            }
            set {
                this.erfahrungsstufeWertField = value;
            }
        }
    }

    /// <summary>
    /// Dienstherr (Bund oder Land) für Altersgrenzen und Besoldungstabellen.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum AltersgrenzenNachBundeslandTypeBundesland {
        
        Bund,
        
        BadenWürttemberg,
        
        Bayern,
        
        Berlin,
        
        Brandenburg,
        
        Bremen,
        
        Hamburg,
        
        Hessen,
        
        MecklenburgVorpommern,
        
        Niedersachsen,
        
        NordrheinWestfalen,
        
        RheinlandPfalz,
        
        Saarland,
        
        Sachsen,
        
        SachsenAnhalt,
        
        SchleswigHolstein,
        
        Thüringen,
    }
}
