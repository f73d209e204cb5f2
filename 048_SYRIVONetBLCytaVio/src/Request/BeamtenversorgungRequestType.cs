namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    /// <summary>
    /// Anfrage an BrainForce (Beamtenversorgung): Personendaten und Eingabedaten der Berechnung.
    /// Wird als Request-Datei geschrieben, deren Pfad BrainForce als REQUESTFILE erhält.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("BeamtenversorgungRequest", Namespace="", IsNullable=false)]
    public class BeamtenversorgungRequestType {
        
        private PersonendatenType personendatenField;
        
        private EingabedatenType eingabedatenField;

        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public BeamtenversorgungRequestType() {
            this.personendatenField = new PersonendatenType();
            this.eingabedatenField = new EingabedatenType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PersonendatenType Personendaten {
            get {
                return this.personendatenField;
            }
            set {
                this.personendatenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EingabedatenType Eingabedaten {
            get {
                return this.eingabedatenField;
            }
            set {
                this.eingabedatenField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamtenversorgungRequestType));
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
    }

    /// <summary>
    /// Eingabedaten der Anfrage; für Beamte ein BeamteEingabedatenType.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class EingabedatenType {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteEingabedaten", typeof(BeamteEingabedatenType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
