using System;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "TechnischeDaten", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein")]
    public partial class BT_TechnischeDaten : BT_ZusaetzlicheGeschaeftsvorgangDaten
    {
        #region Innere Variable
        /// <summary>
        /// This field stays null until first read through SchluesselWert, because the getter
        /// creates the list lazily.
        /// </summary>
        [XmlIgnore] private BT_List<BT_SchluesselWert> m_SchluesselWert;
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Prüft, ob eine technische Info mit den angegebenen Schlüssel schon vorhanden ist
        /// </summary>
        /// <param name="_schluessel">Technischer Schlüssel</param>
        /// <returns>Vorhandensein</returns>
        public bool HatEintragMitSchluessel(string _schluessel)
        {
            // The getter never returns null, so this check never fires through the property. It is
            // harmless if the getter changes.
            if (SchluesselWert == null) return false;

            // Plain string equality: case-sensitive, and a null key matches entries whose
            // Schluessel is null.
            return SchluesselWert.Any(_schluesselWert => _schluesselWert.Schluessel == _schluessel);
        }

        /// <summary>
        /// Gibt den zum Schlüssel zugehörigen Wert zurück
        /// </summary>
        /// <param name="_schluessel">Schlüssel</param>
        /// <returns>Der Wert zum Schlüssel</returns>
        public string GetWertZuSchluessel(string _schluessel)
        {
            // Duplicate keys are allowed in the list. This returns the first matching entry only.
            var hit = SchluesselWert.FirstOrDefault(_schluesselWert => _schluesselWert.Schluessel == _schluessel);

            // Null means the key is absent. A present key whose value is null also returns null,
            // so the two cases look the same here.
            if (hit == null) return null;

            return hit.Wert;
        }

        /// <summary>
        /// Setzt des Wert einer technischen Info zum angegebenen Schlüssel.
        /// Ist eine technische Info mit diesem Schlüssel nicht vorhanden, wird diese ergänzt.
        /// </summary>
        /// <param name="_schluessel">Technischer Schlüssel</param>
        /// <param name="_wert">Eingabewert</param>
        public void SetzeWertZuSchluessel(string _schluessel, string _wert = "")
        {
            if (HatEintragMitSchluessel(_schluessel))
            {
                // Updates every entry with this key, so duplicates all take the new value. Entries
                // already equal to it are skipped.
                foreach (var info in SchluesselWert.Where(_schluesselWert => _schluesselWert.Schluessel == _schluessel && _schluesselWert.Wert != _wert))
                    info.Wert = _wert;
            }
            else
            {
                // The lazy getter already guarantees a list, so this line only matters if the
                // getter changes.
                if (SchluesselWert == null) SchluesselWert = new BT_List<BT_SchluesselWert>();

                // The default value is an empty string, so a key set without a value is stored as
                // "" and not null.
                SchluesselWert.Add(new BT_SchluesselWert { Schluessel = _schluessel, Wert = _wert });
            }
        }

        /// <summary>
        /// Löscht einen eintrag zum angegebenen Schlüssel
        /// </summary>
        /// <param name="_schluessel">Der Schlüssel</param>
        public void LoescheEintrag(string _schluessel)
        {
            if (!HatEintragMitSchluessel(_schluessel)) return;

            // Removes every entry with this key, including duplicates. An absent key is a no-op
            // because of the check above.
            SchluesselWert.RemoveAll(_wert => _wert.Schluessel == _schluessel);
        }
        #endregion

        #region Constructor
        public BT_TechnischeDaten() : base() { }
        public BT_TechnischeDaten(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SchluesselWert", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_SchluesselWert> SchluesselWert
        {
		    get
		    {
		   	    // Lazy creation means reading this property never returns null. Assigning null
		   	    // stores null, but the next read replaces it with an empty list.
		   	    if (m_SchluesselWert == null) m_SchluesselWert = new BT_List<BT_SchluesselWert>();
		   	    return m_SchluesselWert;
		    }
		    set
		    {
		   	    m_SchluesselWert = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            SchluesselWert = new BT_List<BT_SchluesselWert>();
            // Initialize seeds one placeholder entry with the key "Test". Helpers will see it, so
            // clear it before real use.
            SchluesselWert.Add(new BT_SchluesselWert(true));
        }
        #endregion
    }
}
