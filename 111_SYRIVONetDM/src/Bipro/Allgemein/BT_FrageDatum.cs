using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageDatum.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageDatum", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageDatum : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing field for the date answer; null when no answer is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortDatum m_AntwortDatum;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageDatum() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageDatum(bool _initFlag) : 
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
        /// Antwort auf eine Frage zu einem Datum (Typ <= D3).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortDatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortDatum AntwortDatum
        {
            get
            {
                // Returns null unless an answer was assigned or initialisation ran; there is no
                // lazy creation here.
                return this.m_AntwortDatum;
            }
            set
            {
                this.m_AntwortDatum =  value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Replaces any existing answer with a new initialised one.
            this.AntwortDatum = new BT_AntwortDatum(true);
        }
    }
}
