using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageJaNein.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageJaNein", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageJaNein : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing field for the yes/no answer; null when no answer is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortJaNein m_AntwortJaNein;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageJaNein() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageJaNein(bool _initFlag) : 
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
        /// Antwort auf eine Ja/Nein-Frage (Typ <= Boolean).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortJaNein", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortJaNein AntwortJaNein
        {
            get
            {
                // Returns null unless an answer was assigned or initialisation ran; there is no
                // lazy creation here.
                return this.m_AntwortJaNein;
            }
            set
            {
                this.m_AntwortJaNein =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Replaces any existing answer with a new initialised one.
            this.AntwortJaNein = new BT_AntwortJaNein(true);
        }
    }
}
