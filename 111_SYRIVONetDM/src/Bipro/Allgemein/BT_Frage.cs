using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// Frage.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Frage", Namespace="http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Frage : BT_Element
    {
        
        /// <summary>
        /// Backing field for the explanation text; no length check is applied to it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Erlaeuterung;
        
        /// <summary>
        /// Backing field for the condition; null means the question carries no condition.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Bedingung m_Bedingung;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_Frage() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_Frage(bool _initFlag) : 
                base(_initFlag)
        {
            // Gibt es etwas zu initialisieren?
            if (_initFlag)
            {
                // Initialisierung ausführen.
                Initialize();
            }
        }
        
        /// <summary>
        /// Erlaürterung.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Erlaeuterung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Erlaeuterung
        {
            get
            {
                return this.m_Erlaeuterung;
            }
            set
            {
                // Unlike Anzeigenummer, this setter performs no length validation.
                this.m_Erlaeuterung =  value;
            }
        }
        
        /// <summary>
        /// Bedingung, die z. B. erst erfüllt sein muss, damit die Frage beim Antworter eingeblendet wird.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Bedingung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_Bedingung Bedingung
        {
            get
            {
                return this.m_Bedingung;
            }
            set
            {
                this.m_Bedingung =  value;
            }
        }

        // !Bipro-Erweiterung (BT_FrageErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_FrageErweiterung FrageErweiterung
        {
            // Creates the question extension on first access, so merely reading Optional or
            // Wiederholbar sets base.Erweiterung.
            get
            {
                // Gibt es keine Erweiterung?
                if (base.Erweiterung == null)
                {
                    // Erweiterung erstellen.
                    base.Erweiterung = new BT_FrageErweiterung();
                }

                // Erweiterung lesen.
                BT_FrageErweiterung _ret = base.Erweiterung as BT_FrageErweiterung;
                
                // Ok?
                if (_ret == null)
                {
                    // Versuchen Explizit zu Klonen; bei Erfolg ersetzt der Klon die Erweiterung.
                    _ret = ErweiterungUmwandeln<BT_FrageErweiterung>();
                }

                // Ok?
                if (_ret == null)
                {
                    // Reached only when the existing extension cannot be cloned into the question
                    // extension type.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.FalscheErweiterung, base.Erweiterung.GetType().Name)));
                }

                // Erweiterung zurückliefern.
                return _ret;
            }
        }
        
        // !Bipro-Erweiterung (BT_FrageErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<bool> Optional
        {
            // Stored in the extension rather than serialised directly, since the property is
            // excluded from XML.
            get
            {
                // Feldinhalt lesen.
                return this.FrageErweiterung.Optional;
            }
            set
            {
                // Feldinhalt setzen.
                this.FrageErweiterung.Optional = value;
            }
        }

        // !Bipro-Erweiterung (BT_FrageErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<bool> Wiederholbar
        {
            // Stored in the extension rather than serialised directly, since the property is
            // excluded from XML.
            get
            {
                // Feldinhalt lesen.
                return this.FrageErweiterung.Wiederholbar;
            }
            set
            {
                // Feldinhalt setzen.
                this.FrageErweiterung.Wiederholbar = value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Overrides the element initialisation; because the base constructor also calls the
            // virtual Initialize, this override can run more than once during construction.
            this.Erlaeuterung =  "Test";
        }
    }
}
