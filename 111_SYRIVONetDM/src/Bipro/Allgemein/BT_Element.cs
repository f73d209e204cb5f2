using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    
    
    /// <summary>
    /// Element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Element", Namespace="http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Element : BT_Objekt
    {
        
        /// <summary>
        /// Backing field for Ordnungsnummer; kept out of XML so only the public property is
        /// serialised.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_Ordnungsnummer;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Anzeigenummer;
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_Element() : 
                base()
        {
        }
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_initFlag">Gibt an ob eine initialisierung stattfinden soll.</param>
        public BT_Element(bool _initFlag) : 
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
        /// Platzierung des Elements innerhalb des Fragenkomplexes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Ordnungsnummer", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public System.Nullable<int> Ordnungsnummer
        {
            get
            {
                // Null is a valid value here and serialises as an explicit nil element, because
                // the XML element is marked nullable.
                return this.m_Ordnungsnummer;
            }
            set
            {
                this.m_Ordnungsnummer =  value;
            }
        }
        
        /// <summary>
        /// Dient dem Verständnis eines Eintrags beim Empfänger als Platzhalter. Die Anzeigenummer ist ein einzeiliger, sehr kurzer Begriff.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Anzeigenummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_ValidAttribute(MaxLaenge="17", MinLaenge="0")]
        public string Anzeigenummer
        {
            get
            {
                return this.m_Anzeigenummer;
            }
            set
            {
                // Bounds prüfen
                BT_Exception exBipro;
                // The length check runs only when the value actually changes and is not null, so
                // null always clears the field and reassigning the current value never throws.
                if ((this.m_Anzeigenummer != value) && value != null && !Datentypen.BT_ST_Text017.IsValid(value,out exBipro)) throw exBipro;

                // Reached only after validation, so a rejected text leaves the previous value
                // untouched.
                this.m_Anzeigenummer =  value;
            }
        }
        
        // !Bipro-Erweiterung (BT_ElementErweiterung)
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ElementErweiterung ElementErweiterung
        {
            // The extension object is created on first access, so reading any extension-backed
            // property can change base.Erweiterung as a side effect.
            get
            {
                // Gibt es keine Erweiterung?
                if (base.Erweiterung == null)
                {
                    // Erweiterung erstellen.
                    base.Erweiterung = new BT_ElementErweiterung();
                }

                // Erweiterung lesen.
                BT_ElementErweiterung _ret = base.Erweiterung as BT_ElementErweiterung;
                
                // Ok?
                if (_ret == null)
                {
                    // Versuchen Explizit zu Klonen; bei Erfolg ersetzt der Klon die Erweiterung.
                    _ret = ErweiterungUmwandeln<BT_ElementErweiterung>();
                }

                // Ok?
                if (_ret == null)
                {
                    // Reached only when cloning into the element extension type yields null; the
                    // message names the type of the extension that could not be converted.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.FalscheErweiterung, base.Erweiterung.GetType().Name)));
                }

                // Erweiterung zurückliefern.
                return _ret;
            }
        }

        // !Bipro-Erweiterung (BT_WertMitID)
        [System.Xml.Serialization.XmlIgnore()]
        public BT_List<BT_WertMitID> TechnischeInfo
        {
            // Every read goes through ElementErweiterung, so an extension of another type is
            // replaced by a converted clone on first access.
            get
            {
                // Feldinhalt lesen.
                return this.ElementErweiterung.TechnischeInfo;
            }
            set
            {
                // Feldinhalt setzen.
                this.ElementErweiterung.TechnischeInfo = value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Felder dieser Klasse mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // Fixed sample values used only when constructed with the init flag; "Test" is within
            // the 17-character limit, so the setter does not throw here.
            this.Ordnungsnummer =  1;
            this.Anzeigenummer =  "Test";
        }
        
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Fügt eine technische Information mit ID/Wert (unter Berücksichtigung der Treffermenge 0..n) hinzu.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <param name="_wert">Wert.</param>
        public void AddTechnischeInfo(string _id, string _wert)
        {
            // Ist die Variable bereits gesetzt?
            BT_WertMitID _wert_tmp = TechnischeInfo.Where(_t => _t.ID == _id).FirstOrDefault();
            // A value already stored under this ID is removed first, so this method keeps at most
            // one entry per ID that it added itself.
            if (_wert_tmp != null)
            {
                TechnischeInfo.Remove(_wert_tmp);
            }

            // Variable neu erstellen
            BT_WertMitID _zahlwert_neu = new BT_WertMitID();
            _zahlwert_neu.ID                                   = _id;
            _zahlwert_neu.Wert                                  = _wert;
            // The new entry is appended at the end, so replacing an existing ID moves it to the
            // end of the list rather than keeping its position.
            TechnischeInfo.Add(_zahlwert_neu);
        }
        
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Entfernt eine technische Information.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        public void RemoveTechnischeInfo(string _id)
        {
            // Only the first entry with this ID is removed; any further entries with the same ID
            // remain.
            BT_WertMitID _ret = this.LiefereTechnischeInfo(_id);
            if (_ret != null)
            {
                TechnischeInfo.Remove(_ret);
            }
        }
        
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Entfernt zu einer technischen Information einen bestimmten Wert.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <param name="_wert">Wert der entfernt werden soll.</param>
        public void RemoveTechnischeInfo(string _id, string _wert)
        {
            // Removes only the first entry whose ID matches and whose value matches ignoring case.
            BT_WertMitID _ret = this.LiefereTechnischeInfo(_id, _wert);
            if (_ret != null)
            {
                TechnischeInfo.Remove(_ret);
            }
        }

        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Entfernt zu einer technischen Information alle Werte.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        public void RemoveAlleTechnischeInfos(string _id)
        {
            // A snapshot list is taken, so removing from TechnischeInfo while iterating does not
            // change the collection being enumerated.
            List<BT_WertMitID> _ret = LiefereAlleTechnischeInfos(_id);
            // Null means no entry had this ID, so nothing is removed.
            if (_ret != null)
            {
                foreach (BT_WertMitID _wert in _ret)
                {
                    TechnischeInfo.Remove(_wert);
                }
            }
        }
        
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Liefert eine technische Information mit einer bestimmten eindeutigen ID.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <returns>Gefundene Variable.</returns>
        public BT_WertMitID LiefereTechnischeInfo(string _id)
        {
            // Returns null when no entry has this ID; with duplicates the first one in list order
            // wins.
            return TechnischeInfo.Where(_t => _t.ID == _id).FirstOrDefault();
        }

        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Liefert alle technischen Informationen mit einer bestimmten eindeutigen ID.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <returns>Gefundene Wert-Listen.</returns>
        public List<BT_WertMitID> LiefereAlleTechnischeInfos(string _id)
        {
            IEnumerable<BT_WertMitID> _ret = TechnischeInfo.Where(_t => _t.ID == _id);

            // Callers get null instead of an empty list when nothing matches, so the result must
            // be null-checked.
            if (_ret.Any())
            {
                return _ret.ToList();
            }

            return null;
        }
        
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Liefert einen Wert zu einer technischen Informationen mit einer bestimmten eindeutigen ID.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <param name="_wert">Wert einer technischen Information, case insensitiv.</param>
        /// <returns>Wert einer technischen Information (bei Mehrfach-Antwort der Erste gefundene Wert).</returns>
        public BT_WertMitID LiefereTechnischeInfo(string _id, string _wert)
        {
            // Comparison is by ToUpper on both sides; a stored entry with a null Wert is skipped,
            // while a null _wert throws.
            return TechnischeInfo.Where(_t => _t.ID == _id && _t.Wert != null && _t.Wert.ToUpper() == _wert.ToUpper()).FirstOrDefault();
        }
 
        // !Bipro-Erweiterung (BT_WertMitID)
        /// <summary>
        /// Liefert den Wert einer technischen Information mit einer bestimmten eindeutigen ID.
        /// </summary>
        /// <param name="_id">eindeutige ID.</param>
        /// <returns>Wert einer technischen Information (bei Mehrfach-Antwort der Erste gefundene Wert).</returns>
        public string LiefereTechnischeInfoVonId(string _id)
        {
            // Only the first matching entry is used; later entries with the same ID are ignored.
            BT_WertMitID _ret = TechnischeInfo.Where(_t => _t.ID == _id).FirstOrDefault();

            if (_ret != null)
            {
                return _ret.Wert;
            }

            // Null here means the ID was not found, which cannot be told apart from an entry whose
            // Wert is null.
            return null;
        }
    }
}
