namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteEingabedatenType {
        
        private BeamteDerzeitigeSituationType beamteDerzeitigeSituationField;
        
        private BeamtePensionSituationType beamtePensionSituationField;
        
        private BeamteZeitenType beamteZeitenField;
        
        private BeamtePflegeEingabedatenType beamtePflegeEingabedatenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeamteDerzeitigeSituationType BeamteDerzeitigeSituation {
            get {
                return this.beamteDerzeitigeSituationField;
            }
            set {
                this.beamteDerzeitigeSituationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeamtePensionSituationType BeamtePensionSituation {
            get {
                return this.beamtePensionSituationField;
            }
            set {
                this.beamtePensionSituationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BeamteZeitenType BeamteZeiten {
            get {
                return this.beamteZeitenField;
            }
            set {
                this.beamteZeitenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BeamtePflegeEingabedatenType BeamtePflegeEingabedaten {
            get {
                return this.beamtePflegeEingabedatenField;
            }
            set {
                this.beamtePflegeEingabedatenField = value;
            }
        }
    }

    /// <summary>
    /// Eingabedaten zur Pflege; von SYRIVO nicht belegt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamtePflegeEingabedatenType {
    }
}
