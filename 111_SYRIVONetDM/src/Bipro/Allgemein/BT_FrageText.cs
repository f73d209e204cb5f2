using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageText.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageText", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageText : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing field for the maximum length; null means no maximum is given.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_MaximaleTextlaenge;
        
        /// <summary>
        /// Backing field for the text answer; null when no answer is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortText m_AntwortText;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageText() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageText(bool _initFlag) : 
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
        /// Optionale Angabe einer möglichen Maximallänge der Antwort, bei der eine nachfolgende Trunkierung abgebrochen wird.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MaximaleTextlaenge", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public System.Nullable<int> MaximaleTextlaenge
        {
            get
            {
                return this.m_MaximaleTextlaenge;
            }
            set
            {
                // The value is stored as given; no range check is applied, and the answer text is
                // not checked against this limit.
                this.m_MaximaleTextlaenge =  value;
            }
        }
        
        /// <summary>
        /// Antwort auf eine Text-Frage (Typ <= S256k).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortText", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortText AntwortText
        {
            get
            {
                // Returns null unless an answer was assigned or initialisation ran; there is no
                // lazy creation here.
                return this.m_AntwortText;
            }
            set
            {
                this.m_AntwortText =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Sample maximum of 1, used only by initialisation; it is not enforced on the answer
            // created next.
            this.MaximaleTextlaenge =  1;
            this.AntwortText = new BT_AntwortText(true);
        }
    }
}
