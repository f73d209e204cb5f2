namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Antwort von BrainForce (Beamtenversorgung), gelesen aus der Datei, die BrainForce als
    /// RESPONSEFILE schreibt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("BeamtenversorgungResponse", Namespace="", IsNullable=false)]
    public class BeamtenversorgungResponseType {
        
        private QuittungType quittungField;
        
        private ErgebnisdatenType ergebnisdatenField;
        
        private AltersgrenzenResultType beamteAltersgrenzenField;

        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public BeamtenversorgungResponseType() {
            this.quittungField = new QuittungType();
            this.ergebnisdatenField = new ErgebnisdatenType();
            this.beamteAltersgrenzenField = new AltersgrenzenResultType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public QuittungType Quittung {
            get {
                return this.quittungField;
            }
            set {
                this.quittungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ErgebnisdatenType Ergebnisdaten {
            get {
                return this.ergebnisdatenField;
            }
            set {
                this.ergebnisdatenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AltersgrenzenResultType BeamteAltersgrenzen {
            get {
                return this.beamteAltersgrenzenField;
            }
            set {
                this.beamteAltersgrenzenField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BeamtenversorgungResponseType));
                }
                return serializer;
            }
        }

        public static BeamtenversorgungResponseType Deserialize(string xml) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(xml)) {
                return ((BeamtenversorgungResponseType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }

        public static BeamtenversorgungResponseType LoadFromFile(string fileName) {
            string xmlString;
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(file)) {
                xmlString = streamReader.ReadToEnd();
            }
            return Deserialize(xmlString);
        }
    }

    /// <summary>
    /// Status der Berechnung; bei Fehler die Fehlertexte.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class QuittungType {
        
        private BerechnungsstatusType berechnungsstatusField;
        
        private System.Collections.Generic.List<string> fehlertextField;
        
        public QuittungType() {
            this.fehlertextField = new System.Collections.Generic.List<string>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BerechnungsstatusType Berechnungsstatus {
            get {
                return this.berechnungsstatusField;
            }
            set {
                this.berechnungsstatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fehlertext", Order=1)]
        public System.Collections.Generic.List<string> Fehlertext {
            get {
                return this.fehlertextField;
            }
            set {
                this.fehlertextField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum BerechnungsstatusType {
        
        Ok,
        
        Fehler,
    }

    /// <summary>
    /// Ergebnisdaten der Antwort; für Beamte ein BeamteErgebnisdatenType.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class ErgebnisdatenType {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteErgebnisdaten", typeof(BeamteErgebnisdatenType), Order=0)]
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
