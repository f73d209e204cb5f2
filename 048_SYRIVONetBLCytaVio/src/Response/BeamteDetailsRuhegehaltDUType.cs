namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteDetailsRuhegehaltDUType {
        
        private BeamteNeuesRechtType beamteNeuesRechtField;
        
        private BeamteBesitzstandregelungType beamteBesitzstandregelungField;
        
        private Berechnungsfall berechnungsfallField;

        private string mindestversorgungBesoldungsgruppeField;
        
        private decimal ruhegehaltssatzField;
        
        private decimal gesamtquoteField;

        private bool gesamtquoteFieldSpecified;

        private decimal versorgungsabschlagField;

        private bool versorgungsabschlagFieldSpecified;

        private decimal ruhegehaltssatzErhoehungField;

        private bool ruhegehaltssatzErhoehungFieldSpecified;

        private string ruhegehaltssatzErhoehungTextField;

        private decimal ruhegehaltErhoehungField;

        private bool ruhegehaltErhoehungFieldSpecified;

        private decimal begrenztDienstfaehigProzentField;

        private bool begrenztDienstfaehigProzentFieldSpecified;

        private decimal altersteilzeitProzentField;

        private bool altersteilzeitProzentFieldSpecified;

        private static System.Xml.Serialization.XmlSerializer serializer;

        public BeamteDetailsRuhegehaltDUType() {
            this.beamteBesitzstandregelungField = new BeamteBesitzstandregelungType();
            this.beamteNeuesRechtField = new BeamteNeuesRechtType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeamteNeuesRechtType BeamteNeuesRecht {
            get {
                return this.beamteNeuesRechtField;
            }
            set {
                this.beamteNeuesRechtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeamteBesitzstandregelungType BeamteBesitzstandregelung {
            get {
                return this.beamteBesitzstandregelungField;
            }
            set {
                this.beamteBesitzstandregelungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Berechnungsfall Berechnungsfall {
            get {
                return this.berechnungsfallField;
            }
            set {
                this.berechnungsfallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MindestversorgungBesoldungsgruppe {
            get {
                return this.mindestversorgungBesoldungsgruppeField;
            }
            set {
                this.mindestversorgungBesoldungsgruppeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Ruhegehaltssatz {
            get {
                return this.ruhegehaltssatzField;
            }
            set {
                this.ruhegehaltssatzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal Gesamtquote {
            get {
                return this.gesamtquoteField;
            }
            set {
                this.gesamtquoteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GesamtquoteSpecified {
            get {
                return this.gesamtquoteFieldSpecified;
            }
            set {
                this.gesamtquoteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal Versorgungsabschlag {
            get {
                return this.versorgungsabschlagField;
            }
            set {
                this.versorgungsabschlagField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersorgungsabschlagSpecified {
            get {
                return this.versorgungsabschlagFieldSpecified;
            }
            set {
                this.versorgungsabschlagFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal RuhegehaltssatzErhoehung {
            get {
                return this.ruhegehaltssatzErhoehungField;
            }
            set {
                this.ruhegehaltssatzErhoehungField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RuhegehaltssatzErhoehungSpecified {
            get {
                return this.ruhegehaltssatzErhoehungFieldSpecified;
            }
            set {
                this.ruhegehaltssatzErhoehungFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string RuhegehaltssatzErhoehungText {
            get {
                return this.ruhegehaltssatzErhoehungTextField;
            }
            set {
                this.ruhegehaltssatzErhoehungTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal RuhegehaltErhoehung {
            get {
                return this.ruhegehaltErhoehungField;
            }
            set {
                this.ruhegehaltErhoehungField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RuhegehaltErhoehungSpecified {
            get {
                return this.ruhegehaltErhoehungFieldSpecified;
            }
            set {
                this.ruhegehaltErhoehungFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal BegrenztDienstfaehigProzent {
            get {
                return this.begrenztDienstfaehigProzentField;
            }
            set {
                this.begrenztDienstfaehigProzentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BegrenztDienstfaehigProzentSpecified {
            get {
                return this.begrenztDienstfaehigProzentFieldSpecified;
            }
            set {
                this.begrenztDienstfaehigProzentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal AltersteilzeitProzent {
            get {
                return this.altersteilzeitProzentField;
            }
            set {
                this.altersteilzeitProzentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AltersteilzeitProzentSpecified {
            get {
                return this.altersteilzeitProzentFieldSpecified;
            }
            set {
                this.altersteilzeitProzentFieldSpecified = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamteDetailsRuhegehaltDUType));
                }
                return serializer;
            }
        }

        public virtual string Serialize() {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream)) {
                    return streamReader.ReadToEnd();
                }
            }
        }

        public static bool Deserialize(string xml, out BeamteDetailsRuhegehaltDUType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, out BeamteDetailsRuhegehaltDUType obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static BeamteDetailsRuhegehaltDUType Deserialize(string xml) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(xml)) {
                return ((BeamteDetailsRuhegehaltDUType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName) {
            string xmlString = this.Serialize();
            System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
            using (System.IO.StreamWriter streamWriter = xmlFile.CreateText()) {
                streamWriter.WriteLine(xmlString);
            }
        }

        public static bool LoadFromFile(string fileName, out BeamteDetailsRuhegehaltDUType obj, out System.Exception exception) {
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

        public static bool LoadFromFile(string fileName, out BeamteDetailsRuhegehaltDUType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static BeamteDetailsRuhegehaltDUType LoadFromFile(string fileName) {
            string xmlString;
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(file)) {
                xmlString = streamReader.ReadToEnd();
            }
            return Deserialize(xmlString);
        }
    }
}
