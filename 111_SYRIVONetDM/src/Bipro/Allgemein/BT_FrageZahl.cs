using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageZahl.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageZahl", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageZahl : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing field for the number answer; null when no answer is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortZahl m_AntwortZahl;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageZahl() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageZahl(bool _initFlag) : 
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
        /// Antwort auf eine Frage zu einer Zahl (Typ <= N30k4).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortZahl", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortZahl AntwortZahl
        {
            get
            {
                // Returns null unless an answer was assigned or initialisation ran; there is no
                // lazy creation here.
                return this.m_AntwortZahl;
            }
            set
            {
                this.m_AntwortZahl =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Replaces any existing answer with a new initialised one.
            this.AntwortZahl = new BT_AntwortZahl(true);
        }
    }
}
