namespace SYRIVO.Net.BL.CytaVio.Request {
    using System.Xml.Serialization;


    /// <summary>
    /// Zeiten des Beamten: sonstige (ruhegehaltfähige) Zeiten und Teilzeitzeiträume.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteZeitenType {
        
        private System.Collections.Generic.List<object> itemsField;
        
        private System.Collections.Generic.List<BeamteZeitraumSonstigeType> beamteZeitenSonstigeField;
        
        private System.Collections.Generic.List<ZeitraumType> kindererziehungszeitenPartnerField;
        
        public BeamteZeitenType() {
            this.itemsField = new System.Collections.Generic.List<object>();
            this.beamteZeitenSonstigeField = new System.Collections.Generic.List<BeamteZeitraumSonstigeType>();
            this.kindererziehungszeitenPartnerField = new System.Collections.Generic.List<ZeitraumType>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteZeitraumSonstige", typeof(BeamteZeitraumSonstigeType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BeamteZeitraumTeilzeit", typeof(BeamteZeitraumTeilzeitType), Order=0)]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BeamteZeitenSonstige", Order=1)]
        public System.Collections.Generic.List<BeamteZeitraumSonstigeType> BeamteZeitenSonstige {
            get {
                return this.beamteZeitenSonstigeField;
            }
            set {
                this.beamteZeitenSonstigeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KindererziehungszeitenPartner", Order=2)]
        public System.Collections.Generic.List<ZeitraumType> KindererziehungszeitenPartner {
            get {
                return this.kindererziehungszeitenPartnerField;
            }
            set {
                this.kindererziehungszeitenPartnerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class ZeitraumType {
        
        private System.DateTime vonField;
        
        private System.DateTime bisField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Von {
            get {
                return this.vonField;
            }
            set {
                this.vonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Bis {
            get {
                return this.bisField;
            }
            set {
                this.bisField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteZeitraumSonstigeType {
        
        private BeamteZeitraumSonstigeTypeZeitart zeitartField;
        
        private System.DateTime vonField;
        
        private System.DateTime bisField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeamteZeitraumSonstigeTypeZeitart Zeitart {
            get {
                return this.zeitartField;
            }
            set {
                this.zeitartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Von {
            get {
                return this.vonField;
            }
            set {
                this.vonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime Bis {
            get {
                return this.bisField;
            }
            set {
                this.bisField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum BeamteZeitraumSonstigeTypeZeitart {
        
        SonstigeAusbildungszeiten,
    }

    /// <summary>
    /// Teilzeitzeitraum: Arbeitszeit im Verhältnis zur Regelarbeitszeit (Teilzeitquote, 0 bis 1).
    /// BerechnungMitTeilzeitbezuegen: die heutigen Bezüge werden mit der Teilzeitquote berechnet.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteZeitraumTeilzeitType {
        
        private System.DateTime vonField;
        
        private System.DateTime bisField;
        
        private decimal teilzeitquoteField;
        
        private bool berechnungMitTeilzeitbezuegenField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Von {
            get {
                return this.vonField;
            }
            set {
                this.vonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Bis {
            get {
                return this.bisField;
            }
            set {
                this.bisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Teilzeitquote {
            get {
                return this.teilzeitquoteField;
            }
            set {
                this.teilzeitquoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool BerechnungMitTeilzeitbezuegen {
            get {
                return this.berechnungMitTeilzeitbezuegenField;
            }
            set {
                this.berechnungMitTeilzeitbezuegenField = value;
            }
        }
    }
}
