/*
 * Holds the working state of a business-logic object. That state is one business-process object in
 * m_daten, the request objects of getOrder and getOffer calls, and a few mode flags. Typed
 * properties view m_daten as analysis, TAA, rating, offer or application. Derived accessors read
 * analysis data, partner lists and the customer out of it, creating empty analysis entries on
 * demand. Helpers build document requests for products and add them to, or remove them from, a TAA
 * without duplicates, and a check verifies that sales product, product and elementary product IDs
 * are present and unique. Accessors such as AnalyseDaten and Voreinstellungsdaten dereference
 * Daten, so it must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Parameterless constructor: Daten stays unset, so AnalyseDaten and Voreinstellungsdaten
        /// fail until Daten is assigned, while the typed views simply return null.
        /// </summary>
        public BT_Basis()
        {
            Json = false;
            Herkunft = null;
            Kundenversion = false;
            m_benutzer = BT_Benutzerverwaltung.HoleDefaultBenutzer();
        }

        /// <summary>
        /// Wraps an existing business process; its runtime type decides which of Analyse, TAA,
        /// Tarifierung, Angebot or Antrag returns a non-null value.
        /// </summary>
        public BT_Basis(BT_Geschaeftsvorgang _daten)
        {
            Json = false;
            Herkunft = null;
            m_daten = _daten;
            m_benutzer = BT_Benutzerverwaltung.HoleDefaultBenutzer();
            Kundenversion = false;
        }

        /// <summary>
        /// Setter method mirroring the Herkunft property; both constructors leave Herkunft null,
        /// which means no application type has been set.
        /// </summary>
        public void SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            Herkunft = _herkunft;
        }

        public BT_ST_Herkunft? Herkunft { get; set; }

        public void SetzeDirektlink(bool? _direktlink)
        {
            DirektlinkJN = _direktlink;
        }

        public bool? DirektlinkJN { get; set; }

        public void SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            CloudErgaenzungJN = _cloudergaenzung;
        }

        public bool? CloudErgaenzungJN { get; set; }

        /// <summary>
        /// Prefers the consumer ID of the getOrder request; the getOffer request is consulted only
        /// when the former, its Request or its ID is missing, and null results when neither carries
        /// one.
        /// </summary>
        public string ConsumerId
        {
            get
            {
                if (DatenGetOrder != null &&
                    DatenGetOrder.Request != null &&
                    DatenGetOrder.Request.ConsumerID != null)
                {
                    return DatenGetOrder.Request.ConsumerID;
                }
                if (DatenGetOffer != null &&
                    DatenGetOffer.Request != null &&
                    DatenGetOffer.Request.ConsumerID != null)
                {
                    return DatenGetOffer.Request.ConsumerID;
                }
                return null;
            }
        }

        /// <summary>
        /// The typed views all read the single field m_daten with an as-cast, so each returns null
        /// when the stored object has another type; the setters below replace that same field,
        /// which changes what every other view returns.
        /// </summary>
        public BT_Analyse Analyse
        {
            get { return m_daten as BT_Analyse; }
        }

        public BT_TAA TAA
        {
            get { return m_daten as BT_TAA; }
        }

        public virtual BT_Tarifierung Tarifierung
        {
            get { return m_daten as BT_Tarifierung; }
            set { m_daten = value; }
        }

        public virtual BT_Angebot Angebot
        {
            get { return m_daten as BT_Angebot; }
            set { m_daten = value; }
        }

        public virtual BT_Antrag Antrag
        {
            get { return m_daten as BT_Antrag; }
            set { m_daten = value; }
        }

        public BT_Geschaeftsvorgang Daten
        {
            get { return m_daten; }
            set { m_daten = value; }
        }

        /// <summary>
        /// Set independently of Daten; ConsumerId reads these two request objects in this order.
        /// </summary>
        public BT_getOrder DatenGetOrder { get; set; }
        public BT_getOffer DatenGetOffer { get; set; }

        /// <summary>
        /// Computed anew on each access from Daten, so it throws when Daten is null.
        /// </summary>
        public BT_Voreinstellung Voreinstellungsdaten
        {
            get { return Daten.GetVoreinstellungsdaten(); }
        }

        /// <summary>
        /// Built once on first access from the TAA view at that moment and then cached; later
        /// changes to Daten do not rebuild it, and if Daten is no TAA at that time the constructor
        /// receives null.
        /// </summary>
        public BT_Programmeinstellung Programmeinstellung
        {
            get
            {
                if (m_programmeinstellung == null)
                {
                    m_programmeinstellung = new BT_Programmeinstellung(TAA);
                }
                return m_programmeinstellung;
            }
        }

        public bool Json { get; set; }

        /// <summary>
        /// Reading this goes through the AnalyseDaten getter, so it throws without Daten and may
        /// attach an empty analysis entry as a side effect; an unset SteuerlicheAnalyse flag counts
        /// as false.
        /// </summary>
        public bool IstSteuerlicheBetrachtungGewuenscht
        {
            get
            {
                BT_AnalyseDaten analyseDaten = AnalyseDaten;
                if (analyseDaten != null)
                {
                    if (analyseDaten.SteuerlicheAnalyse.HasValue)
                    {
                        return analyseDaten.SteuerlicheAnalyse.Value;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the first BT_AnalyseDaten among the additional process data; if there is none,
        /// an empty one is created and added, so later reads return that same instance.
        /// </summary>
        public BT_AnalyseDaten AnalyseDaten
        {
            get
            {
                if (m_daten == null)
                {
                    throw new NullReferenceException(
                        "keine Daten vorhanden -> kein Zugriff auf AnalyseDaten möglich");
                }

                BT_AnalyseDaten _retval =
                    m_daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>().
                        FirstOrDefault();

                if (_retval == null)
                {
                    _retval = new BT_AnalyseDaten();
                    m_daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(_retval);
                }

                return _retval;
            }
            // Replaces the stored entry only if exactly one BT_AnalyseDaten exists; with none the
            // value is just added, and with two or more the old entries stay and the value is
            // appended after them, where the getter's FirstOrDefault does not pick it first. Needs
            // Daten to be set.
            set
            {
                BT_AnalyseDaten _ar = null;
                IEnumerable<BT_AnalyseDaten> _noa =
                    m_daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>();
                if (_noa.Count() == 1)
                {
                    _ar = _noa.Single();
                }
                if (_ar != null)
                {
                    m_daten.ZusaetzlicheGeschaeftsvorgangDaten.Remove(_ar);
                }
                m_daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(value);
            }
        }

        /// <summary>
        /// Unlike the spouse variant below, there is no null check on Kunde here.
        /// </summary>
        public BT_AnalysePartnerDaten AnalysePartnerDatenKunde
        {
            get { return Kunde.GetAnalysePartnerDaten(); }
        }

        /// <summary>
        /// Creates a fresh, empty analysis record, hands it to the customer partner and returns the
        /// same instance for the caller to fill.
        /// </summary>
        public BT_AnalysePartnerDaten NeueAnalysePartnerDatenKunde()
        {
            var _analysePartnerDaten = new BT_AnalysePartnerDaten();
            Kunde.SetAnalysePartnerDaten(_analysePartnerDaten);
            return _analysePartnerDaten;
        }

        public BT_AnalysePartnerDaten AnalysePartnerDatenLebensEhepartner
        {
            get
            {
                var _ep = EhegatteBzwLebenspartner;
                return _ep == null ? null : _ep.GetAnalysePartnerDaten();
            }
        }

        /// <summary>
        /// Throws NullReferenceException instead of returning null; the message starts with the
        /// caller-supplied name, e.g. "Pruefe" gives "Pruefe benötigt gültigen BiPRO-Partner".
        /// </summary>
        protected static BT_AnalysePartnerDaten GetAnalysePartnerDatenMitException(
            BT_Partner _person, string _methodennameFuerExeption)
        {
            if (_person == null)
            {
                throw new NullReferenceException(_methodennameFuerExeption +
                                                 " benötigt gültigen BiPRO-Partner");
            }
            var _analysePartnerDaten = _person.GetAnalysePartnerDaten();
            if (_analysePartnerDaten == null)
            {
                throw new NullReferenceException(_methodennameFuerExeption +
                                                 " benötigt gültige BiPRO-Analyse-Partner-Daten");
            }
            return _analysePartnerDaten;
        }

        /// <summary>
        /// Returns null both when no partner with this ID is found and when the partner has no
        /// analysis data.
        /// </summary>
        public BT_AnalysePartnerDaten GetAnalysePartnerDaten(string _partnerid)
        {
            var _partner = GetPartner(_partnerid);

            return _partner == null ? null : _partner.GetAnalysePartnerDaten();
        }

        #region KundeInfo-Druckstük-Funktionen

        /// <summary>
        /// Builds a request with exactly one ArtID and one DokumentID, where an empty _dokumentId
        /// is replaced by "GN". The source defaults to MBSBriefdruck unless another is passed, and
        /// ProduktID stays unset for a null product. _dokumentId itself must not be null because
        /// its Length is read.
        /// </summary>
        public static BT_Dokumentanforderung ErzeugeDokAnfFuerProdukt(
            BT_ST_DokumentartID _artId, string _dokumentId, BT_Produktbaustein _produkt,
            BT_ST_Dokumentquelle? _andereDokumentquelle = null)
        {
            BT_Dokumentanforderung ret =
                new BT_Dokumentanforderung { ArtID = new BT_List<BT_ST_DokumentartID> { _artId } };

            if (_dokumentId.Length > 0)
            {
                ret.DokumentID = new BT_List<string> { _dokumentId };
            }
            else
            {
                ret.DokumentID = new BT_List<string> { "GN" };
            }

            ret.Dokumentquelle = BT_ST_Dokumentquelle.BT_E_MBSBriefdruck;
            if (_andereDokumentquelle.HasValue)
                ret.Dokumentquelle = _andereDokumentquelle;

            if (_produkt != null)
                ret.ProduktID = _produkt.ID;

            return ret;
        }

        /// <summary>
        /// The source defaults to MBSBriefdruck and changes only when the key is a name of the
        /// BT_Kundeninformation enum and an entry of BT_KundeninformationenInfo.Alle() has that
        /// Druckstueck number. A key that is no enum name thus keeps MBSBriefdruck even if an info
        /// entry would match. _produkt is dereferenced, so unlike ErzeugeDokAnfFuerProdukt it must
        /// not be null.
        /// </summary>
        protected static BT_Dokumentanforderung ErzeugeKundenInfoDokAnfFuerProdukt(
            string _kundenseitenSchluessel, BT_Produktbaustein _produkt)
        {
            var _shareInfoDocSource = BT_ST_Dokumentquelle.BT_E_MBSBriefdruck;
            if (Enum.GetNames(typeof(BT_Kundeninformation)).Contains(_kundenseitenSchluessel))
            {
                BT_KundeninformationenInfo _myShareInfoInfo = BT_KundeninformationenInfo.Alle()
                    .FirstOrDefault(_ki => _ki.DruckstueckNummer == _kundenseitenSchluessel);
                if (_myShareInfoInfo != null)
                {
                    _shareInfoDocSource = _myShareInfoInfo.Dokumentenquelle;
                }
            }
            BT_Dokumentanforderung _retval = new BT_Dokumentanforderung
            {
                ArtID = new BT_List<BT_ST_DokumentartID>
                {
                    BT_ST_DokumentartID.BT_E_Kundeninformationsdokument,
                },
                DokumentID = new BT_List<string> { _kundenseitenSchluessel },
                Dokumentquelle = _shareInfoDocSource,
                ProduktID = _produkt.ID
            };
            return _retval;
        }

        /// <summary>
        /// With true, each request is added unless the TAA already holds one with the same first
        /// ArtID, first DokumentID and ProduktID. Because the check runs against the growing TAA
        /// list, duplicates inside _dokAnfListe are added only once. With false, every TAA request
        /// matching that key is removed.
        /// </summary>
        protected void DokAnfListeDruckenOderLoeschen(BT_TAA _taa,
                                                      IEnumerable<BT_Dokumentanforderung>
                                                          _dokAnfListe, bool _druckenOderLoeschen = true)
        {
            if (_druckenOderLoeschen)
            {
                foreach (BT_Dokumentanforderung dokAnf in _dokAnfListe)
                {
                    if (
                        !_taa.Dokumentanforderung.Any(
                            _dA =>
                            _dA.ArtID.FirstOrDefault() == dokAnf.ArtID.FirstOrDefault() &&
                            _dA.DokumentID.FirstOrDefault() == dokAnf.DokumentID.FirstOrDefault() &&
                            _dA.ProduktID == dokAnf.ProduktID))
                    {
                        _taa.Dokumentanforderung.Add(dokAnf);
                    }
                }
            }
            else
            {
                foreach (BT_Dokumentanforderung dokAnf in _dokAnfListe)
                {
                    // The delete path uses First, so every request compared here must have at
                    // least one ArtID and DokumentID, whereas the add path tolerates empty lists
                    // through FirstOrDefault.
                    _taa.Dokumentanforderung.RemoveAll(
                        _doc =>
                        _doc.DokumentID.First() == dokAnf.DokumentID.First() &&
                        _doc.ArtID.First() == dokAnf.ArtID.First() &&
                        _doc.ProduktID == dokAnf.ProduktID);
                }
            }
        }

        #endregion

        #region WebService-Funktionen

        private string xmlPartnerLesenTechnischerParameter = string.Empty;

        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// prüft, ob die IDs von Verkaufsprodukt, Produkt und Elementarprodukt belegt und eindeutig sind.
        /// </summary>
        /// <param name="_vkpListe">Liste aller Verkaufsprodukte in der TAA.</param>
        /// <param name="_meldung">ggf. entsprechende Fehlermeldung</param>
        /// <returns>true, wenn IDs ok, ansonsten false.</returns>
        protected bool PruefeIDsEindeutig(List<BT_Verkaufsprodukt> _vkpListe,
                                          out IBT_Meldung _meldung)
        {
            // Each level keeps its own ID list, so uniqueness is checked across all sales products
            // of the list per level, not per parent, and the same string may appear on different
            // levels. Example: sales products V1 and V2 that both contain product P1 fail at V2
            // with the message naming Produkt-ID P1. Checking stops at the first missing or
            // repeated ID.
            List<string> vkpId = new List<string>();
            List<string> prodId = new List<string>();
            List<string> epId = new List<string>();
            foreach (BT_Verkaufsprodukt vkp in _vkpListe)
            {
                if (string.IsNullOrEmpty(vkp.ID))
                {
                    _meldung =
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                            "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen belegt sein.");
                    return false;
                }
                if (vkpId.Contains(vkp.ID))
                {
                    _meldung =
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                            "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen eindeutig sein. Die Verkaufsprodukt-ID " +
                            vkp.ID + " wurde mehrmals vergeben.");
                    return false;
                }
                vkpId.Add(vkp.ID);
                foreach (BT_Produkt prod in vkp.Produkt)
                {
                    if (string.IsNullOrEmpty(prod.ID))
                    {
                        _meldung =
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                                "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen belegt sein.");
                        return false;
                    }
                    if (prodId.Contains(prod.ID))
                    {
                        _meldung =
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                                "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen eindeutig sein. Die Produkt-ID " +
                                prod.ID + " wurde mehrmals vergeben.");
                        return false;
                    }
                    prodId.Add(prod.ID);
                    foreach (BT_Elementarprodukt ep in prod.Elementarprodukt)
                    {
                        if (string.IsNullOrEmpty(ep.ID))
                        {
                            _meldung =
                                BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                                    "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen belegt sein.");
                            return false;
                        }
                        if (epId.Contains(ep.ID))
                        {
                            _meldung =
                                BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004,
                                    "Die IDs von Verkaufsprodukt, Produkt und Elementarprodukt müssen eindeutig sein. Die Elementarprodukt-ID " +
                                    ep.ID + " wurde mehrmals vergeben.");
                            return false;
                        }
                        epId.Add(ep.ID);
                    }
                }
            }
            // _meldung is null exactly when true is returned.
            _meldung = null;
            return true;
        }

        #endregion

        #region bisherige Datenelemente

        /// <summary>
        /// Uses exact type comparison, so an object of a class derived from BT_Tarifierung,
        /// BT_Angebot or BT_Antrag yields null here, while the as-cast properties above would still
        /// return it.
        /// </summary>
        public BT_List<BT_Verkaufsprodukt> Verkaufsproduktlist
        {
            get
            {
                if (Daten == null)
                {
                    return null;
                }
                if (Daten.GetType() == typeof(BT_Tarifierung))
                {
                    return ((BT_Tarifierung)Daten).Verkaufsprodukt;
                }
                if (Daten.GetType() == typeof(BT_Angebot))
                {
                    return ((BT_Angebot)Daten).Verkaufsprodukt;
                }
                if (Daten.GetType() == typeof(BT_Antrag))
                {
                    return ((BT_Antrag)Daten).Verkaufsprodukt;
                }
                return null;
            }
        }

        /// <summary>
        /// Analysis partners take precedence; the TAA partners are used only when Daten is no
        /// analysis, and null results for any other type or when Daten is unset.
        /// </summary>
        public BT_List<BT_Partner> PartnerListe
        {
            get
            {
                var _analyse = Analyse;
                if (_analyse != null)
                {
                    return _analyse.Partner;
                }
                var _taa = TAA;
                return _taa == null ? null : _taa.Partner;
            }
        }

        /// <summary>
        /// Keeps only partners with a non-blank PartnerID that are persons; PartnerListe must be
        /// non-null, otherwise Where throws.
        /// </summary>
        public IEnumerable<BT_Person> PersonenListe
        {
            get
            {
                return
                    PartnerListe.Where(_partner => !string.IsNullOrWhiteSpace(_partner.PartnerID))
                        .OfType<BT_Person>();
            }
        }

        public BT_Person KundeAlsPerson
        {
            get { return Kunde as BT_Person; }
        }

        /// <summary>
        /// Calls GetKunde with true on every access; nothing is cached here.
        /// </summary>
        public BT_Partner Kunde
        {
            get { return GetKunde(true); }
        }

        #endregion
    }
}
