namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteNeuesRechtType {
        
        private System.Collections.Generic.List<BeamteZeitraumType> beamteNeuesRechtZeitraumField;
        
        private string bisherigeRuhegehaltfaehigenDienstzeitenJahreField;
        
        private string bisherigeRuhegehaltfaehigenDienstzeitenTageField;
        
        private BeamteZeitraumType beamteNeuesRechtZurechnungszeitField;

        private string gesamteRuhegehDienstzeitenDUJahreField;

        private string gesamteRuhegehDienstzeitenDUTageField;

        private decimal ruhegehaltssatzDauerField;
        
        private decimal ruhegehaltssatzFaktorField;
        
        private decimal ruhegehaltssatzErhoehungField;

        private bool ruhegehaltssatzErhoehungFieldSpecified;

        private decimal ruhegehaltssatzField;
        
        private string ruhegehaltssatzHinweisField;

        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public BeamteNeuesRechtType() {
            this.beamteNeuesRechtZurechnungszeitField = new BeamteZeitraumType();
            this.beamteNeuesRechtZeitraumField = new System.Collections.Generic.List<BeamteZeitraumType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteNeuesRechtZeitraum", Order=0)]
        public System.Collections.Generic.List<BeamteZeitraumType> BeamteNeuesRechtZeitraum {
            get {
                return this.beamteNeuesRechtZeitraumField;
            }
            set {
                this.beamteNeuesRechtZeitraumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string BisherigeRuhegehaltfaehigenDienstzeitenJahre {
            get {
                return this.bisherigeRuhegehaltfaehigenDienstzeitenJahreField;
            }
            set {
                this.bisherigeRuhegehaltfaehigenDienstzeitenJahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=2)]
        public string BisherigeRuhegehaltfaehigenDienstzeitenTage {
            get {
                return this.bisherigeRuhegehaltfaehigenDienstzeitenTageField;
            }
            set {
                this.bisherigeRuhegehaltfaehigenDienstzeitenTageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BeamteZeitraumType BeamteNeuesRechtZurechnungszeit {
            get {
                return this.beamteNeuesRechtZurechnungszeitField;
            }
            set {
                this.beamteNeuesRechtZurechnungszeitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string GesamteRuhegehDienstzeitenDUJahre {
            get {
                return this.gesamteRuhegehDienstzeitenDUJahreField;
            }
            set {
                this.gesamteRuhegehDienstzeitenDUJahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=5)]
        public string GesamteRuhegehDienstzeitenDUTage {
            get {
                return this.gesamteRuhegehDienstzeitenDUTageField;
            }
            set {
                this.gesamteRuhegehDienstzeitenDUTageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal RuhegehaltssatzDauer {
            get {
                return this.ruhegehaltssatzDauerField;
            }
            set {
                this.ruhegehaltssatzDauerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal RuhegehaltssatzFaktor {
            get {
                return this.ruhegehaltssatzFaktorField;
            }
            set {
                this.ruhegehaltssatzFaktorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal Ruhegehaltssatz {
            get {
                return this.ruhegehaltssatzField;
            }
            set {
                this.ruhegehaltssatzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string RuhegehaltssatzHinweis {
            get {
                return this.ruhegehaltssatzHinweisField;
            }
            set {
                this.ruhegehaltssatzHinweisField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamteNeuesRechtType));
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

        public static bool Deserialize(string xml, out BeamteNeuesRechtType obj, out System.Exception exception) {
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

        public static bool Deserialize(string xml, out BeamteNeuesRechtType obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static BeamteNeuesRechtType Deserialize(string xml) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(xml)) {
                return ((BeamteNeuesRechtType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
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

        public static bool LoadFromFile(string fileName, out BeamteNeuesRechtType obj, out System.Exception exception) {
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

        public static bool LoadFromFile(string fileName, out BeamteNeuesRechtType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static BeamteNeuesRechtType LoadFromFile(string fileName) {
            string xmlString;
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(file)) {
                xmlString = streamReader.ReadToEnd();
            }
            return Deserialize(xmlString);
        }
    }
}
