namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteRuhegehaltWitwengeldType {
        
        private decimal lohnsteuerField;
        
        private decimal kirchensteuerField;

        private bool kirchensteuerFieldSpecified;

        private decimal solidaritaetszuschlagField;
        
        private decimal steuerGesamtField;
        
        private decimal kVBeitragField;

        private bool kVBeitragFieldSpecified;

        private decimal witwengeldNettoField;

        private static System.Xml.Serialization.XmlSerializer serializer;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Lohnsteuer {
            get {
                return this.lohnsteuerField;
            }
            set {
                this.lohnsteuerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Kirchensteuer {
            get {
                return this.kirchensteuerField;
            }
            set {
                this.kirchensteuerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KirchensteuerSpecified {
            get {
                return this.kirchensteuerFieldSpecified;
            }
            set {
                this.kirchensteuerFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Solidaritaetszuschlag {
            get {
                return this.solidaritaetszuschlagField;
            }
            set {
                this.solidaritaetszuschlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal SteuerGesamt {
            get {
                return this.steuerGesamtField;
            }
            set {
                this.steuerGesamtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal KVBeitrag {
            get {
                return this.kVBeitragField;
            }
            set {
                this.kVBeitragField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KVBeitragSpecified {
            get {
                return this.kVBeitragFieldSpecified;
            }
            set {
                this.kVBeitragFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal WitwengeldNetto {
            get {
                return this.witwengeldNettoField;
            }
            set {
                this.witwengeldNettoField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamteRuhegehaltWitwengeldType));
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

        public static bool Deserialize(string xml, out BeamteRuhegehaltWitwengeldType obj, out System.Exception exception) {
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

        public static bool Deserialize(string xml, out BeamteRuhegehaltWitwengeldType obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static BeamteRuhegehaltWitwengeldType Deserialize(string xml) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(xml)) {
                return ((BeamteRuhegehaltWitwengeldType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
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

        public static bool LoadFromFile(string fileName, out BeamteRuhegehaltWitwengeldType obj, out System.Exception exception) {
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

        public static bool LoadFromFile(string fileName, out BeamteRuhegehaltWitwengeldType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static BeamteRuhegehaltWitwengeldType LoadFromFile(string fileName) {
            string xmlString;
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(file)) {
                xmlString = streamReader.ReadToEnd();
            }
            return Deserialize(xmlString);
        }
    }
}
