/*
 * Models a question whose answer is picked from a predefined list of values. MoeglicherWert holds
 * the offered values and AntwortWerteliste the given answer, and both are serialized as XML
 * elements. MehrfachAntwortErlaubt is not serialized with this class. It lives in a
 * BT_FrageWertelisteErweiterung kept in the inherited Erweiterung, which the private accessor
 * creates on first use or converts when another extension type is found there. Constructing with
 * true runs Initialize, which fills in test defaults.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Meldung;
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// FrageWerteliste.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FrageWerteliste", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_FrageWerteliste : BT_EinfacheFrage
    {
        
        /// <summary>
        /// Backing store for MoeglicherWert; it stays null until first read so that the getter can
        /// create it lazily.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<string> m_MoeglicherWert;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_AntwortWerteliste m_AntwortWerteliste;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_FrageWerteliste() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_FrageWerteliste(bool _initFlag) : 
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
        /// Eindeutige und nach Möglichkeit wohldefinierte Bezeichnung der Antwort.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MoeglicherWert", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List<string> MoeglicherWert
        {
            get
            {
                // Because the list is created lazily, callers can Add without a null check; if the
                // property is set to null, the next read replaces it with a new empty list.
                if (this.m_MoeglicherWert == null)
                {
                    this.m_MoeglicherWert = new BT_List<string>();
                }
                
                return this.m_MoeglicherWert;
            }
            set
            {
                // The caller's list becomes the stored list, so changes the caller makes to it
                // later show up here.
                this.m_MoeglicherWert =  value;
            }
        }
        
        /// <summary>
        /// Antwort auf eine Frage, die aus einer vordefinierten Werteliste resultiert.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AntwortWerteliste", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_AntwortWerteliste AntwortWerteliste
        {
            get
            {
                return this.m_AntwortWerteliste;
            }
            set
            {
                // There is no validation and no default, so the answer stays null until it is set
                // or Initialize runs.
                this.m_AntwortWerteliste =  value;
            }
        }

        // !Bipro-Erweiterung (BT_FrageWertelisteErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_FrageWertelisteErweiterung FrageWertelisteErweiterung
        {
            // The steps run in a fixed order: a missing extension is created first, a wrong type
            // is converted second, and an error is thrown only if the conversion returns null.
            get
            {
                // Gibt es keine Erweiterung?
                if (base.Erweiterung == null)
                {
                    // Erweiterung erstellen.
                    base.Erweiterung = new BT_FrageWertelisteErweiterung();
                }

                // Erweiterung lesen.
                BT_FrageWertelisteErweiterung _ret = base.Erweiterung as BT_FrageWertelisteErweiterung;
                
                // Ok?
                if (_ret == null)
                {
                    // Versuchen Explizit zu Klonen; bei Erfolg ersetzt der Klon die Erweiterung.
                    _ret = ErweiterungUmwandeln<BT_FrageWertelisteErweiterung>();
                }

                // Ok?
                if (_ret == null)
                {
                    // The message names the runtime type of the existing extension that could not
                    // be converted.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.FalscheErweiterung, base.Erweiterung.GetType().Name)));
                }

                // Erweiterung zurückliefern.
                return _ret;
            }
        }
        
        // !Bipro-Erweiterung (BT_FrageWertelisteErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<bool> MehrfachAntwortErlaubt
        {
            // Reading this property also creates the extension when none exists yet, so even a
            // plain read can change Erweiterung.
            get
            {
                // Feldinhalt lesen.
                return this.FrageWertelisteErweiterung.MehrfachAntwortErlaubt;
            }
            set
            {
                // Feldinhalt setzen.
                this.FrageWertelisteErweiterung.MehrfachAntwortErlaubt = value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // A new list is assigned instead of clearing the old one, so repeated Initialize calls
            // leave exactly one test entry.
            this.MoeglicherWert = new BT_List<string>();
            this.MoeglicherWert.Add("Test");

            // The answer is constructed with its initialization flag set, so it receives its own
            // defaults as well.
            this.AntwortWerteliste = new BT_AntwortWerteliste(true);
        }
    }
}
