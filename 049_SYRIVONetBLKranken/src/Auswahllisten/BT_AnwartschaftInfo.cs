using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Informationen für Anwartschaftsversicherung
    /// </summary>
    public class BT_AnwartschaftInfo : BT_InfoBasis
    {
        //##### Konstruktor

        #region BT_AnwartschaftInfo(string _text, BT_ST_Anwartschaft _anwartschaft)

        /// <summary>
        /// Initialisiert ein neues Objekt vom Typ BT_AnwartschaftInfo.
        /// </summary>
        private BT_AnwartschaftInfo(string _text, BT_ST_Anwartschaft _anwartschaft) : base(_text)
        {
            this.Anwartschaft = _anwartschaft;
        }
        #endregion BT_AnwartschaftInfo(string _text, BT_ST_Anwartschaft _anwartschaft)


        //##### Eigenschaften

        #region BT_ST_Anwartschaft Anwartschaft

        /// <summary>
        /// Gibt das Anwartschaftsobjekt im Text zurück.
        /// </summary>
        public BT_ST_Anwartschaft Anwartschaft { get; set; }

        #endregion BT_ST_Anwartschaft Anwartschaft


        //##### Statische Eigenschaften

        #region static BT_AnwartschaftInfo KeineAnwartschaftsversicherung

        /// <summary>
        /// Ermöglicht die Übergabe einer Keine-Anwartschaftversicherung.
        /// </summary>
        public static BT_AnwartschaftInfo KeineAnwartschaft
        {
            // Each access builds a new object, so instances never compare equal by reference;
            // lookups in this class match on Text or on Anwartschaft instead.
            get { return new BT_AnwartschaftInfo("Keine Anwartschaftsversicherung", BT_ST_Anwartschaft.KeineAnwartschaft_0); }
        }

        #endregion static BT_AnwartschaftInfo KeineAnwartschaftsversicherung

        #region static BT_AnwartschaftInfo KleineAnwartschaftsversicherung

        /// <summary>
        /// Ermöglicht die Übergabe einer Kleine-Anwartschaftversicherung.
        /// </summary>
        public static BT_AnwartschaftInfo KleineAnwartschaft
        {
            get { return new BT_AnwartschaftInfo("Kleine Anwartschaftsversicherung", BT_ST_Anwartschaft.KleineAnwartschaft_1); }
        }

        #endregion static BT_AnwartschaftInfo KleineAnwartschaftsversicherung

        #region static BT_AnwartschaftInfo GrosseAnwartschaftsversicherung

        /// <summary>
        /// Ermöglicht die Übergabe einer Große-Anwartschaftversicherung.
        /// </summary>
        public static BT_AnwartschaftInfo GrosseAnwartschaft
        {
            get { return new BT_AnwartschaftInfo("Große Anwartschaftsversicherung", BT_ST_Anwartschaft.GrosseAnwartschaft_2); }
        }

        #endregion static BT_AnwartschaftInfo GrosseAnwartschaftsversicherung


        //##### Statische Methoden


        #region static IEnumerable<BT_AnwartschaftInfo> Alle()

        /// <summary>
        /// Erforderlich für LINQ.
        /// </summary>
        /// <returns>Gibt die verschiedenen Anwartschaftsversicherungen zurück.</returns>
        public static IEnumerable<BT_AnwartschaftInfo> Alle()
        {
            yield return BT_AnwartschaftInfo.KeineAnwartschaft;
            yield return BT_AnwartschaftInfo.KleineAnwartschaft;
            yield return BT_AnwartschaftInfo.GrosseAnwartschaft;
        }

        #endregion static IEnumerable<BT_AnwartschaftInfo> Alle()

        #region static BT_AnwartschaftInfo Create(string _text)

        /// <summary>
        /// Erzeugt für den übergebenen Text das entsprechende BT_AnwartschaftInfo-Objekt.
        /// </summary>
        /// <param name="_text">Text des BT_AnwartschaftInfo-Objektes</param>
        /// <returns>Gibt das entsprechende BT_AnwartschaftInfo-Objekt zurück.</returns>
        public static BT_AnwartschaftInfo Create(string _text)
        {
            if (string.IsNullOrEmpty(_text))
                return null;

            // The match is on the exact display text, so changing a label string here breaks the
            // mapping of stored choices; unknown text gives null.
            return Alle().FirstOrDefault(_info => _info.Text == _text);
        }

        #endregion static BT_AnwartschaftInfo Create(string _text)

        #region static bool? Create(BT_Tarif _tarif)

        /// <summary>
        /// Erstellt ein auf den Wert des Tarifs passendes BT_AnwartschaftInformationObjekt.
        /// </summary>
        /// <param name="_tarif">der betroffene Tarif</param>
        /// <returns>das BT_AnwartschaftInformationObjekt</returns>
        public static bool? Create(BT_Tarif _tarif)
        {
            // The result means "some dormant coverage is set": null when the tariff has none
            // recorded, false for keineAnwartschaft or an unlisted value, true for kleine or
            // große.
            if (_tarif.AnwartschaftID == null)
                return null;

            return Alle().FirstOrDefault(_info => _info.Anwartschaft == _tarif.AnwartschaftID) != null &&
                Alle().FirstOrDefault(_info => _info.Anwartschaft == _tarif.AnwartschaftID).Anwartschaft != BT_ST_Anwartschaft.KeineAnwartschaft_0;
        }

        #endregion static bool? Create(BT_Tarif _tarif)

        #region static BT_AnwartschaftInfo Create(BT_KrankenProdukt _produkt)

        /// <summary>
        /// Erstellt ein auf den Wert des Produktes passendes BT_AnwartschaftInformationObjekt.
        /// </summary>
        /// <param name="_produkt">das betroffene KV-Produkt</param>
        /// <returns>das BT_AnwartschaftInformationObjekt</returns>
        public static BT_AnwartschaftInfo Create(BT_KrankenProdukt _produkt)
        {
            if (_produkt == null)
                return null;

            // The product stores the enum name (for example "kleineAnwartschaft") in
            // Kurzbeschreibung, not the display text, so this match differs from Create(string).
            return Alle().FirstOrDefault(_info => _info.Anwartschaft.ToString() == _produkt.Kurzbeschreibung);
        }

        #endregion static BT_AnwartschaftInfo Create(BT_KrankenProdukt _produkt)


        #region static void FuelleBipro(BT_Tarif _tarif, string _text, bool _wert)

        /// <summary>
        /// Setzt die Anwartschaftsversicherungen auf den angegebenen Wert im übergebenen Tarif-Objekt.
        /// </summary>
        /// <param name="_tarif">das zu ändernde Tarifobjekt</param>
        /// <param name="_text">der Text für die ausgewählte Anwartschaftsversichertyp</param>
        /// <param name="_wert">der Wert der Anwartschaftsversicherung</param>
        public static void FuelleBipro(BT_Tarif _tarif, string _text, bool _wert)
        {
            if (_tarif == null)
                return;

            // Here _text must be the enum name, not the display text that Create(string) expects;
            // an unknown name leaves the tariff unchanged.
            var _info = Alle().FirstOrDefault(_element => _element.Anwartschaft.ToString() == _text);

            if (_info == null)
                return;

            if (_wert)
            {
                _tarif.AnwartschaftID = _info.Anwartschaft;
                return;
            }
            // A false value always resets to keineAnwartschaft, whichever kind was named.
            _tarif.AnwartschaftID = BT_ST_Anwartschaft.KeineAnwartschaft_0;
        }

        #endregion static void FuelleBipro(BT_Tarif _tarif, string _text, bool _wert)

        #region static void FuelleBipro(BT_KrankenProdukt _produkt, string _text)

        /// <summary>
        /// Setzt die Anwartschaftsversicherungen auf den angegebenen Wert im übergebenen Tarif-Objekt.
        /// </summary>
        /// <param name="_produkt">das zu ändernde Tarifobjekt</param>
        /// <param name="_text">der Text für die ausgewählte Anwartschaftsversichertyp</param>
        public static void FuelleBipro(BT_KrankenProdukt _produkt, string _text)
        {
            if (_produkt == null)
                return;

            // Unlike the tariff overload, this expects the display text; null, empty or unknown
            // text leaves the product untouched.
            var _info = Create(_text);

            if (_info == null)
                return;

            // Kurzbeschreibung is written first because the loop below reads it to decide
            // Substitutiv.
            _produkt.Kurzbeschreibung = _info.Anwartschaft.ToString();

            // Tarifsätze auf Substitutiv setzen
            foreach (var _tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                if (_tarif != null)
                {
                    // Only without dormant coverage does a tariff become substitutive, and even
                    // then care tariffs and the KTV and KT tariffs stay non-substitutive.
                    if (_produkt.Kurzbeschreibung != BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString() ||
                        _tarif.IstPflegeTarif() ||
                        (_tarif.TarifID == BT_Tarif.KV_TARIFE.KTV.ToString() || _tarif.TarifID == BT_Tarif.KV_TARIFE.KT.ToString()))
                    {
                        _tarif.Substitutiv = false;
                    }
                    else
                    {
                        _tarif.Substitutiv = true;
                    }

                    // The kind of dormant coverage now lives on the product, so each tariff's own
                    // AnwartschaftID is cleared.
                    _tarif.AnwartschaftID = null;
                }
            }

            // KRP and AKPI are removed from the product whenever a dormant-coverage choice is
            // applied.
            _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KRP, false);
            _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.AKPI, false);
        }

        #endregion static void FuelleBipro(BT_KrankenProdukt _produkt, string _text)


        //##### Listen

        #region static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _person, BT_KrankenProdukt _produkt)

        /// <summary>
        /// Erstellt eine Auswahlliste mit den positiven und negativen Werten für Anwartschaftsversicherung.
        /// </summary>
        /// <param name="_person">Person</param>
        /// <param name="_produkt">Produkt</param>
        /// <returns>fertige Liste der Tarifanwartschaft</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _person, BT_KrankenProdukt _produkt)
        {
            // "No dormant coverage" is left out only when all hold: allowance product, person is
            // soldier, BGS or federal police, no BET tariff, and ZEP80 or PEG present.
            if (!(_produkt.IstBeihilfe() && _person.IstSoldatBgsBundespolizist() && !_produkt.HatBET() &&
                (_produkt.HatZEP80() || _produkt.HatPEG())))
                yield return KeineAnwartschaft.AuswahlEintrag();

            // The small variant is always offered, so the list is never empty.
            yield return KleineAnwartschaft.AuswahlEintrag();

            // The large variant needs an age above 16 at product start; an age of exactly 16 does
            // not qualify.
            if (BT_AllgemeineFunktionen.Lebensalter(Convert.ToDateTime(_person.Geburtsdatum_DateTime),
                                                    Convert.ToDateTime(_produkt.Beginn_DateTime)) > 16)
                yield return GrosseAnwartschaft.AuswahlEintrag();
        }
        #endregion static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _person, BT_KrankenProdukt _produkt)
    }
}
