using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageZeitraum.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageZeitraum", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageZeitraum : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing field for the period answer; null when no answer is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortZeitraum m_AntwortZeitraum;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageZeitraum() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageZeitraum(bool _initFlag) : 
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
        /// Antwort auf eine Frage zu einem Zeitraum (Typ <= T6).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortZeitraum", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortZeitraum AntwortZeitraum
        {
            get
            {
                // Returns null unless an answer was assigned or initialisation ran; there is no
                // lazy creation here.
                return this.m_AntwortZeitraum;
            }
            set
            {
                this.m_AntwortZeitraum =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Replaces any existing answer with a new initialised one.
            this.AntwortZeitraum = new BT_AntwortZeitraum(true);
        }
    }
}
