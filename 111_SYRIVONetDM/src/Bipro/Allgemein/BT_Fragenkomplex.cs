using SYRIVO.Net.DM.Basis;
using System.Collections.Generic;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Linq;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Fragenkomplex.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Fragenkomplex", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_Fragenkomplex : BT_Objekt
    {
        
        /// <summary>
        /// Backing field for the type; it is serialised as a nullable element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Datentypen.BT_EnumFragenkomplexArtBasis m_ArtID;
        
        /// <summary>
        /// Backing field for the label; it is validated only through the setter.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Bezeichnung;
        
        /// <summary>
        /// Backing field for the top-level elements; their order in the list is their order in the
        /// XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<BT_Element> m_Element;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_Fragenkomplex() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_Fragenkomplex(bool _initFlag) : 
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
        /// Art des Fragenkomplexes aus der Liste „313 Fragenkomplexe"
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public Datentypen.BT_EnumFragenkomplexArtBasis ArtID
        {
            get
            {
                return this.m_ArtID;
            }
            set
            {
                this.m_ArtID =  value;
            }
        }
        
        /// <summary>
        /// Menschenleserliche und eindeutige Bezeichnung des Fragenkomplexes
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Bezeichnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_ValidAttribute(MaxLaenge="60", MinLaenge="0")]
        public string Bezeichnung
        {
            get
            {
                return this.m_Bezeichnung;
            }
            set
            {
                // Bounds prüfen
                BT_Exception exBipro;
                // Skips validation for null and for an unchanged value, so only a new non-null
                // text longer than 60 characters is rejected.
                if ((this.m_Bezeichnung != value) && value != null && !Datentypen.BT_ST_Text060.IsValid(value,out exBipro)) throw exBipro;

                this.m_Bezeichnung =  value;
            }
        }
        
        /// <summary>
        /// Gliederungsknote der 1. Ebene
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Element", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List<BT_Element> Element
        {
            get
            {
                if (this.m_Element == null)
                {
                    // Lazy creation means the lookup methods below can always enumerate Element
                    // without a null check.
                    this.m_Element = new BT_List<BT_Element>();
                }
                
                return this.m_Element;
            }
            set
            {
                this.m_Element =  value;
            }
        }
        
        /// <summary>
        ///  Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Element is left untouched, so an initialised catalogue has a label but no elements.
            this.Bezeichnung =  "Test";

        }

        /// <summary>
        /// Liefert eine Frage-Werteliste mit der gesuchten Technischen ID.
        /// </summary>
        /// <param name="_technischeID">Gesuchte ID.</param>
        /// <returns>Frage-Werteliste.</returns>
        public BT_FrageWerteliste GetFrageWerteListe(string _technischeID)
        {
            // Searches only the top-level elements; questions nested below a Gliederungspunkt are
            // not found. Returns null when nothing matches.
            return Element.OfType<Bipro.Allgemein.BT_FrageWerteliste>().Where(_frage => _frage.TechnischeID == _technischeID).FirstOrDefault();
        }

        /// <summary>
        /// Liefert eine Frage-Werteliste mit Ganzzahl-Erweiterung mit der gesuchten Technischen ID (Investmentsparplan).
        /// </summary>
        /// <param name="_technischeID">Gesuchte ID.</param>
        /// <returns>Frage-Werteliste mit Ganzzahl-Erweiterung.</returns>
        public BT_FrageWertelisteMitGanzzahl GetFrageWertelisteMitGanzzahl(string _technischeID)
        {
            // Searches only the top level, and returns the first match if several share the ID.
            return Element.OfType<BT_FrageWertelisteMitGanzzahl>().Where(_frage => _frage.TechnischeID == _technischeID).FirstOrDefault();
        }

        /// <summary>
        /// Liefert alle Frage-Werteliste mit Ganzzahl-Erweiterung (Investmentsparplan) per Linq mit Antworten.
        /// </summary>
        /// <returns>Frage-Werteliste mit Ganzzahl-Erweiterung.</returns>
        public IEnumerable<BT_FrageWertelisteMitGanzzahl> GetAlleFrageWertelisteMitGanzzahlMitAntworten()
        {
            // Lazily evaluated, so changes to Element before enumeration are reflected; questions
            // without an answer or with an empty entry list are excluded.
            return Element.OfType<BT_FrageWertelisteMitGanzzahl>().Where(
                _frage => (_frage.AntwortWertelisteMitGanzzahl != null && _frage.AntwortWertelisteMitGanzzahl.Listeneintrag.Count() > 0));
        }

        /// <summary>
        /// Liefert einen Gliederungspunkt mit der gesuchten Ordnungsnummer.
        /// </summary>
        /// <param name="_ordnungNummer">Gesuchte Ordnungsnummer.</param>
        /// <returns>Gliederungspunkt.</returns>
        public BT_Gliederungspunkt GetGliederungspunkt(int _ordnungNummer)
        {
            // Matching uses the nullable Ordnungsnummer, so a Gliederungspunkt with no number
            // never matches; only the top level is searched.
            return Element.OfType<Bipro.Allgemein.BT_Gliederungspunkt>().Where(_gp => _gp.Ordnungsnummer == _ordnungNummer).FirstOrDefault();
        }
    }
}
