namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Ergebnisse der Beamtenversorgung: Bezüge heute und im Alter, Hochrechnungen je Alter und
    /// Versorgung bei Dienstunfähigkeit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteErgebnisdatenType {
        
        private BeamteBerechnungsgrundlagenType beamteBerechnungsgrundlagenHeuteField;
        
        private BeamteBerechnungsgrundlagenType beamteBerechnungsgrundlagenAlterField;
        
        private System.Collections.Generic.List<BeamteHochrechnungenType> beamteHochrechnungenField;
        
        private BeamteVersorgungslueckenBruttoType beamteVersorgungslueckenBruttoField;
        
        private BeamteDetailsRuhegehaltDUType beamteDetailsRuhegehaltDUField;
        
        public BeamteErgebnisdatenType() {
            this.beamteBerechnungsgrundlagenHeuteField = new BeamteBerechnungsgrundlagenType();
            this.beamteBerechnungsgrundlagenAlterField = new BeamteBerechnungsgrundlagenType();
            this.beamteHochrechnungenField = new System.Collections.Generic.List<BeamteHochrechnungenType>();
            this.beamteVersorgungslueckenBruttoField = new BeamteVersorgungslueckenBruttoType();
            this.beamteDetailsRuhegehaltDUField = new BeamteDetailsRuhegehaltDUType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeamteBerechnungsgrundlagenType BeamteBerechnungsgrundlagenHeute {
            get {
                return this.beamteBerechnungsgrundlagenHeuteField;
            }
            set {
                this.beamteBerechnungsgrundlagenHeuteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BeamteBerechnungsgrundlagenType BeamteBerechnungsgrundlagenAlter {
            get {
                return this.beamteBerechnungsgrundlagenAlterField;
            }
            set {
                this.beamteBerechnungsgrundlagenAlterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteHochrechnungen", Order=2)]
        public System.Collections.Generic.List<BeamteHochrechnungenType> BeamteHochrechnungen {
            get {
                return this.beamteHochrechnungenField;
            }
            set {
                this.beamteHochrechnungenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BeamteVersorgungslueckenBruttoType BeamteVersorgungslueckenBrutto {
            get {
                return this.beamteVersorgungslueckenBruttoField;
            }
            set {
                this.beamteVersorgungslueckenBruttoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BeamteDetailsRuhegehaltDUType BeamteDetailsRuhegehaltDU {
            get {
                return this.beamteDetailsRuhegehaltDUField;
            }
            set {
                this.beamteDetailsRuhegehaltDUField = value;
            }
        }
    }

    /// <summary>
    /// Berechnungsgrundlagen (Monatswerte): Grundgehalt, Familienzuschlag und Kinderanteil zum
    /// Vollzeitsatz; BezuegeBruttoGesamt ohne Kinderanteil, mit Teilzeitquote.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteBerechnungsgrundlagenType {
        
        private System.DateTime rechtsstandField;
        
        private decimal grundgehaltField;
        
        private decimal familienzuschlagField;
        
        private decimal kinderzuschlagField;
        
        private decimal ruhegehaltfaehigeZulagenField;
        
        private decimal bezuegeBruttoGesamtField;
        
        private decimal teilzeitquoteField;

        private bool teilzeitquoteFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Rechtsstand {
            get {
                return this.rechtsstandField;
            }
            set {
                this.rechtsstandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Grundgehalt {
            get {
                return this.grundgehaltField;
            }
            set {
                this.grundgehaltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Familienzuschlag {
            get {
                return this.familienzuschlagField;
            }
            set {
                this.familienzuschlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Kinderzuschlag {
            get {
                return this.kinderzuschlagField;
            }
            set {
                this.kinderzuschlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal RuhegehaltfaehigeZulagen {
            get {
                return this.ruhegehaltfaehigeZulagenField;
            }
            set {
                this.ruhegehaltfaehigeZulagenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal BezuegeBruttoGesamt {
            get {
                return this.bezuegeBruttoGesamtField;
            }
            set {
                this.bezuegeBruttoGesamtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal Teilzeitquote {
            get {
                return this.teilzeitquoteField;
            }
            set {
                this.teilzeitquoteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TeilzeitquoteSpecified {
            get {
                return this.teilzeitquoteFieldSpecified;
            }
            set {
                this.teilzeitquoteFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Hochrechnung des Ruhegehalts für ein Pensionsalter.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteHochrechnungenType {
        
        private string alterJahreField;
        
        private string alterMonateField;
        
        private decimal ruhegehaltfDienstbezuegeRuhestandField;
        
        private decimal ruhegehaltssatzField;
        
        private decimal versorgungsabschlagField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string AlterJahre {
            get {
                return this.alterJahreField;
            }
            set {
                this.alterJahreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string AlterMonate {
            get {
                return this.alterMonateField;
            }
            set {
                this.alterMonateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal RuhegehaltfDienstbezuegeRuhestand {
            get {
                return this.ruhegehaltfDienstbezuegeRuhestandField;
            }
            set {
                this.ruhegehaltfDienstbezuegeRuhestandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Ruhegehaltssatz {
            get {
                return this.ruhegehaltssatzField;
            }
            set {
                this.ruhegehaltssatzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Versorgungsabschlag {
            get {
                return this.versorgungsabschlagField;
            }
            set {
                this.versorgungsabschlagField = value;
            }
        }
    }
}
