/*
 * Builds the text for each cell of a serial offer list from an insurance application. Constants
 * hold the column header texts. Static getters turn a BT_Produkt, BT_Elementarprodukt, BT_Person
 * or BT_Antrag into one display string per column. Most getters follow a null-checked path to a
 * single value and fall back to string.Empty when a step is missing: a Verlauf series picked by
 * ArtID and often by scenario, a Beitrag entry for the product's desired payment mode, or a rider
 * found by its Art. Getters that take a BT_Antrag first find the BAV product through
 * ProduktAusAntrag and hand the calculation to a new BT_LebenBasis. No state is kept between
 * calls, so getters can run in any order, and the helpers at the end regroup numeric text with
 * thousands dots for the columns that TausenderTrennpunkteNoetig names.
 */
using SYRIVO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BAV;
using System.Linq;
using System;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Collections.Generic;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.Global.Suche;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// All members are static or constant, so the class is never instantiated and no value carries
    /// over from one getter call to the next.
    /// </summary>
    public class BT_Sammlung
    {
        #region Konstanten

        /// <summary>
        /// Header texts for the person, address, employment and contribution columns, kept as exact
        /// literals including punctuation, spaces and the trailing period.
        /// </summary>
        public const string POS = "Pos.";
        public const string NAME_TITEL = "Nachname, Titel 1.VP";
        public const string VORNAME = "Vorname 1.VP";
        public const string STRASSE_HAUSNR = "Straße, Hausnr.";
        public const string PLZ = "PLZ";
        public const string WOHNORT = "Wohnort";
        public const string GEBDAT = "Geburtsdatum 1.VP";
        public const string GESCHLECHT = "m / w";
        public const string BETRIEBSEINTRITT = "Betriebseintritt";
        public const string BEGINN_ENTGELT = "Entgeltumwandlung: Monat der ersten Umwandlung";
        public const string GES_BEITRAG = "Gesamtbeitrag gem. Zahlweise in EUR";
        public const string VERS_BEGINN = "Versicherungsbeginn";
        public const string BERUF = "Beruf (Tätigkeit)";
        public const string RENTENBEGINN = "Rentenbeginn";
        public const string AGANTEIL = "Arbeitgeberanteil in EUR";

        // Garantiewerte
        public const string GARANTIEWERTE_RENTE_BU = "garantierte Jahresrente in EUR";
        /// <summary>
        /// Alternative caption to the one above for the guarantee column; the previous one names a
        /// guaranteed yearly pension in EUR, this one a sum insured in EUR.
        /// </summary>
        public const string GARANTIEWERTE_LV_RLV = "Versicherungssumme in EUR";

        /// <summary>
        /// Same captions as NAME_TITEL, VORNAME and GEBDAT, but for 2.VP instead of 1.VP.
        /// </summary>
        public const string NAME_TITEL_MVP = "Nachname, Titel 2.VP";
        public const string VORNAME_MVP = "Vorname 2.VP";
        public const string GEBDAT_MVP = "Geburtsdatum 2.VP";

        /// <summary>
        /// GetGruppe also uses this literal as the key when reading the additional data stored with
        /// the application, so caption and key must stay identical.
        /// </summary>
        public const string GRUPPE = "Gruppe";

        #region Andere Konstanten Excel-Liste (unverändert)
        /// <summary>
        /// Captions of further list columns; the asterisk, the date pattern hints and the bracketed
        /// numbers in some texts are part of the caption itself.
        /// </summary>
        public const string STATUSKENNZEICHEN = "Status-kennzeichen*)";
        public const string GESCHLECHT_MVP = "Ehepartner m / w";
        public const string STATUS = "Status";
        public const string ZUSAGEDATUM = "Zusage-datum (ursprünglich) TT.MM.JJJJ";
        public const string BETRIEBSAUSTRITT = "Betriebsaustritt TT.MM.JJJJ";
        public const string VERTRAGSLAUFZEIT = "Vertragslaufzeit";
        public const string RENTENBEGINN_TTMMJJJJ = "Rentenbeginn TT.MM.JJJJ";
        public const string GAR_JAEHRL_LEISTUNG = "garantierte jährliche Leistung";
        public const string ALTERSVERS_MONATL = "Altersversorgung monatlich (Garantieleistung) (95)";
        public const string INVALIDENVERS_MONATL = "Invaliden-versorgung monatlich abgek./lebenslang";
        public const string WITWENVERS_MONATL = "Witwen/r-versorgung monatlich (96)";
        public const string TARIF_TALDAZA = "TALDAZA Tarif";
        public const string RENTENGARANTIEZEIT = "Rentengarantiezeit in Jahren";
        public const string BEITRAG_TALDAZA = "TALDAZA Beitrag gem. Zahlweise in EUR";
        public const string ADG = "AdG";
        public const string TARIF_NLV = "NLV Tarif";
        public const string BEITRAG_NLV = "NLV Beitrag gem. Zahlweise in EUR";
        public const string BEITRAG_RALDATOR = "RALDATOR Beitrag gem. Zahlweise in EUR";
        public const string ZUGESAGTE_MTL_RENTE = "zugesagte monatliche Rente";
        public const string BRUTTOEINKOMMEN_MTL = "Bruttoeinkommen (mtl. in EUR)";
        public const string STEUERKLASSE = "Steuerklasse";
        public const string KIRCHENSTEUER = "Kirchensteuerpflichtig";
        public const string KINDERLOSENZUSCHLAG = "Kinderlosenzuschlag";
        public const string ZUSATZBEITRAG = "Zusatzbeitrag Krankenkasse";
        public const string AUSZAHLUNG_VOR = "Auszahlung ohne BAV";
        public const string AUSZAHLUNG_NACH = "Auszahlung mit BAV";
        #endregion

        /// <summary>
        /// Has a leading space, so appending it to a value text gives e.g. "1200 (korrigiert)".
        /// </summary>
        public const string WERT_KORRIGIERT = " (korrigiert)";
        public const string WERT_NICHT_GEFUNDEN = "";

        #endregion

        #region Farb-Tuples
        /// <summary>
        /// Colors as red, green and blue components from 0 to 255. Each read builds a new Tuple, so
        /// no instance is shared; Tuple equality compares components, so two reads of BLAU are
        /// Equals but not the same reference.
        /// </summary>
        internal static Tuple<int, int, int> BLAU { get { return new Tuple<int, int, int>(28, 104, 207); } }
        internal static Tuple<int, int, int> ROT { get { return new Tuple<int, int, int>(255, 0, 0); } }
        internal static Tuple<int, int, int> DUNKELROT { get { return new Tuple<int, int, int>(200, 0, 0); } }
        #endregion

        #region Spaltenbildung
        /*
         * Spaltenbildung und "Hilfs-Tabellen"
         * alle Strings 
         */

        internal static string Tarifbezeichnung(BT_Produkt produkt)
        {
            // Appends to the product name the name of the first non-main rider of Art
            // Beitragsbefreiung and then that of Art Rente, with no separator: name "A" and riders
            // "B" and "C" give "ABC". A missing rider adds nothing, and further riders of the same
            // Art are ignored.
            string tarifbezeichnung = produkt.Bezeichnung;

            var bu = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            var buz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            if (bu != null)
                tarifbezeichnung += bu.Bezeichnung;
            if (buz != null)
                tarifbezeichnung += buz.Bezeichnung;

            return tarifbezeichnung;
        }

        internal static string GetFondsBezeichnung(BT_Elementarprodukt hv)
        {
            // Picks the first portfolio in which no fund share has Garantiefonds set to true. Null
            // counts as not guaranteed, and a portfolio without shares qualifies because All is
            // true on an empty list.
            var fonds = hv.FondsPortfolio.FirstOrDefault(x => x
                .FondsAnteil.All(z => z.Garantiefonds != true));
            if (fonds != null)
                return fonds.Bezeichnung;
            return string.Empty;
        }

        internal static string GetUeberschussverwendungVorLeistung(BT_Produkt produkt)
        {
            // The main insurance's surplus use before benefit serves only as a presence check; the
            // text itself comes from BT_UeberschussInfo.Create for product and main insurance.
            var hv = produkt.GetHauptVersicherung();
            if (hv.UeberschussverwendungVorLeistung != null)
                return BT_UeberschussInfo.Create(produkt, hv).Text;
            return string.Empty;
        }

        internal static string GetBeitragsdynamik(BT_Produkt produkt)
        {
            // Only the first dynamic entry counts. A value of 3 gives "3 %", the number written
            // with the current culture's ToString.
            var dyn = produkt.GetHauptVersicherung().Dynamik.FirstOrDefault();
            if (dyn != null && dyn.Wert.HasValue)
                return dyn.Wert.ToString() + " %";
            return string.Empty;
        }

        internal static string GetUeberschussverwendungVorLeistungBUZ(BT_Produkt produkt)
        {
            // Prefers the first non-main rider of Art Rente and falls back to the one of Art
            // Beitragsbefreiung; with neither, the cell is empty.
            BT_Elementarprodukt buz = produkt.Elementarprodukt
                .OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buz == null)
                buz = produkt.Elementarprodukt
                .OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);

            if (buz == null)
                return string.Empty;

            // Looks the text up in BT_UeberschussInfo.AlleBuz among entries not flagged
            // NachRentenbeginn whose surplus use equals the rider's; no match gives an empty cell.
            var z = BT_UeberschussInfo.AlleBuz().FirstOrDefault(x => !x.NachRentenbeginn && x.UeberschussVerwd == buz.UeberschussverwendungVorLeistung);

            if (z != null)
                return z.Text;
            return string.Empty;
        }

        internal static string GetErlebensfallleistungAusUeberschuss(
            BT_Produkt produkt, BT_ST_Szenario szenario)
        {
            // Guaranteed surrender values are taken without a scenario filter, while the total
            // surrender series must match the given scenario.
            var z = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);

            var z2 = produkt.Verlauf.FirstOrDefault(x =>
                x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8
                && x.UeberschussSatzTyp == szenario);

            // The result is the last total value minus the last guaranteed value, e.g. 12500 minus
            // 10000 gives "2500". If either series, its last entry or an amount is missing, the
            // cell is empty.
            if (z2 != null && z != null)
            {
                var z3 = z2.Verlaufseintrag.LastOrDefault();
                var z4 = z.Verlaufseintrag.LastOrDefault();
                if (z3 != null && z4 != null)
                    if (z3.Betrag.HasValue)
                        if (z4.Betrag.HasValue)
                            return (z3.Betrag.Value - z4.Betrag.Value).ToString();
            }

            return string.Empty;

        }

        internal static string GetUeberschussverwendungNachLeistung(BT_Produkt produkt)
        {
            // Same as GetUeberschussverwendungVorLeistung, but tests the surplus use after benefit
            // and passes true to Create.
            var hv = produkt.GetHauptVersicherung();
            if (hv.UeberschussverwendungNachLeistung != null)
                return BT_UeberschussInfo.Create(produkt, hv, true).Text;
            return string.Empty;
        }

        internal static string GetBetriebseintritt(BT_Person person)
        {
            if (person == null || person.Berufstaetigkeit == null)
                return string.Empty;
            if (person.Berufstaetigkeit.Betriebseintritt_DateTime == null)
                return string.Empty;
            // ToShortDateString follows the current thread culture, so the date pattern depends on
            // it.
            return person.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToShortDateString();
        }

        internal static string GetBetriebsaustritt(BT_Person person)
        {
            if (person == null || person.Berufstaetigkeit == null)
                return string.Empty;
            if (person.Berufstaetigkeit.Erweiterung == null)
                return string.Empty;
            // Erweiterung must be a BT_BerufstaetigkeitErweiterung; any other type makes this cast
            // throw InvalidCastException instead of returning empty.
            var aus = ((BT_BerufstaetigkeitErweiterung)person.Berufstaetigkeit.Erweiterung).Betriebsaustritt_DateTime;
            if (aus == null)
                return string.Empty;
            return aus.Value.ToShortDateString();
        }

        internal static string GetZusagedatum(BT_Produkt produkt)
        {
            if (produkt == null || produkt.BAV == null)
                return string.Empty;
            if (produkt.BAV.Zusagedatum_DateTime == null)
                return string.Empty;
            // A null product, missing BAV data or missing date each give an empty cell.
            return produkt.BAV.Zusagedatum_DateTime.Value.ToShortDateString();
        }

        internal static string GetZugesagteMonatlicheRente(BT_Produkt produkt)
        {
            if (produkt == null || produkt.BAV == null || produkt.BAV.Zusage == null || produkt.BAV.Zusage.Versorgung == null)
                return string.Empty;
            // Only the first BT_AltersVersorgung in the promise counts; other kinds of provision
            // are skipped.
            var vers = produkt.BAV.Zusage.Versorgung.OfType<BT_AltersVersorgung>().FirstOrDefault();
            if (vers == null || vers.RuckzudeckendeLeistung == null)
                return string.Empty;
            return vers.RuckzudeckendeLeistung.Value.ToString();
        }

        internal static string GetRentenbeginn(BT_Elementarprodukt hv)
        {
            // Unlike most getters taking hv, a null element is tolerated here and gives an empty
            // cell.
            if (hv == null || hv.Ablauf_DateTime == null)
                return string.Empty;
            // The end date is read, because the annuity begins when the main insurance ends.
            return hv.Ablauf_DateTime.Value.ToShortDateString();
        }

        internal static string GetBeruf(BT_Person person)
        {
            // Null person, occupation data or Beruf give empty; an empty Beruf text is returned as
            // it is.
            if (person == null || person.Berufstaetigkeit == null || person.Berufstaetigkeit.Beruf == null)
                return string.Empty;
            return person.Berufstaetigkeit.Beruf;
        }

        internal static string GetStrasseHausnummer(BT_Person person)
        {
            // Uses only the first address. A missing street gives empty even when a house number
            // exists. Street "Hauptstr." with number "5" gives "Hauptstr. 5", and without a number
            // the street alone is returned.
            if (person == null || person.Anschrift == null || person.Anschrift.Count == 0)
                return string.Empty;
            var angeboreneWohnAdresse = person.Anschrift.First().Strasse;
            if (angeboreneWohnAdresse == null)
                return string.Empty;
            var angeboreneHausnummer = person.Anschrift.First().Hausnummer;
            if (angeboreneHausnummer == null)
                return angeboreneWohnAdresse;
            return angeboreneWohnAdresse + " " + angeboreneHausnummer;
        }

        internal static string GetOrt(BT_Person person)
        {
            if (person == null || person.Anschrift == null || person.Anschrift.Count == 0)
                return string.Empty;
            // Only the first address is read, as in GetStrasseHausnummer and GetPLZ.
            var angeborenerWohnort = person.Anschrift.First().Ort;
            if (angeborenerWohnort == null)
                return string.Empty;
            return angeborenerWohnort;
        }

        internal static string GetPLZ(BT_Person person)
        {
            if (person == null || person.Anschrift == null || person.Anschrift.Count == 0)
                return string.Empty;
            var plz = person.Anschrift.First().Postleitzahl;
            if (plz == null)
                return string.Empty;
            return plz;
        }

        internal static string GetGeschlecht(BT_Person person)
        {
            if (person == null || person.Geschlecht == null)
                return string.Empty;
            // Any value other than the two handled gives empty; StringWertGeschlecht returns null
            // in that case instead.
            if (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                return "männlich";
            else if (person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                return "weiblich";
            return string.Empty;
        }

        internal static string GetStatusKennzeichen(BT_Person person)
        {
            // A missing position in the company gives empty, not "7".
            if (person == null || person.Berufstaetigkeit == null || person.Berufstaetigkeit.StellungImBetrieb == null)
                return string.Empty;
            // Codes: Arbeitnehmer 1, Beamter 2, Selbststaendig 3 when PsvPflichtig is true and 4
            // otherwise, Gesellschafter 5 or 6 by the same test, any other position 7. A null
            // PsvPflichtig counts as not true.
            switch (person.Berufstaetigkeit.StellungImBetrieb)
            {
                case BT_ST_StellungImBetrieb.Arbeitnehmer: return "1";
                case BT_ST_StellungImBetrieb.Beamter: return "2";
                case BT_ST_StellungImBetrieb.Selbststaendig:
                    if (person.Berufstaetigkeit.PsvPflichtig == true)
                        return "3";
                    return "4";
                case BT_ST_StellungImBetrieb.Gesellschafter:
                    if (person.Berufstaetigkeit.PsvPflichtig == true)
                        return "5";
                    return "6";
                default: return "7";
            }
        }

        internal static string GetBerufsstatus(BT_Person person)
        {
            if (person == null || person.Berufstaetigkeit == null)
                return string.Empty;
            var status = person.Berufstaetigkeit.Berufsstatus;
            if (status == null)
                return string.Empty;
            // Only these four statuses get a text; any other gives empty.
            switch (status)
            {
                case BT_ST_Berufsstatus.Aktiver: return "Aktiver";
                case BT_ST_Berufsstatus.Ausgeschiedener: return "Ausgeschiedener";
                case BT_ST_Berufsstatus.Rentner_5: return "Rentner";
                case BT_ST_Berufsstatus.Hinterbliebener: return "Hinterbliebener";
                default: return string.Empty;
            }
        }

        internal static string GetGesamtBeitrag(BT_Produkt produkt)
        {
            // Needs a total contribution entry for exactly the product's desired payment mode.
            // Entries for other modes are ignored, so a mismatch leaves the cell empty. The amount
            // is written unformatted.
            var bt = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                x.Zahlungsweise == produkt.GewuenschteZahlungsweise);
            if (bt != null && bt.Betrag.HasValue)
                return bt.Betrag.Value.ToString();
            return string.Empty;
        }

        internal static string GetRentengarantiezeit(BT_Elementarprodukt hv)
        {
            // Non-pension main insurances and missing guarantee periods give "keine"; a period of
            // 10 years gives "10 Jahre".
            var hv1 = hv as BT_Rente;
            if (hv1 == null || hv1.Garantiezeit == null || hv1.Garantiezeit.LaufzeitJahre == null)
                return "keine";
            return hv1.Garantiezeit.LaufzeitJahre.Value.ToString() + " Jahre";
        }

        internal static string GetFinanzierungsform(BT_Produkt produkt)
        {
            // produkt.BAV must be set, as it is dereferenced directly. The enum value
            // Entgeldumwandlung is written as "Entgeltumwandlung"; other values appear as their
            // enum name.
            if (produkt.BAV.Finanzierungsform == null)
                return string.Empty;
            if (produkt.BAV.Finanzierungsform.Value == BT_ST_Finanzierungsform.Entgeldumwandlung)
                return "Entgeltumwandlung";
            return produkt.BAV.Finanzierungsform.Value.ToString();
        }

        internal static string GetBeginnEntgeltumwandlung(BT_Produkt produkt)
        {
            // The promise date serves as the month of first conversion. The source is the same as
            // in GetZusagedatum, but produkt and BAV must be non-null here.
            if (produkt.BAV.Zusagedatum_DateTime.HasValue)
                return produkt.BAV.Zusagedatum_DateTime.Value.ToShortDateString();
            return string.Empty;
        }

        internal static string GetBeitragNLV(BT_Produkt produkt)
        {
            // Same entry as GetGesamtBeitrag, but the amount is scaled to 97 percent and rounded
            // to two places with halves away from zero, so 200 gives 194.
            var bt = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                x.Zahlungsweise == produkt.GewuenschteZahlungsweise);
            if (bt != null && bt.Betrag.HasValue)
                return Math.Round((bt.Betrag.Value * 97) / 100, 2, MidpointRounding.AwayFromZero).ToString();
            return string.Empty;
        }

        internal static string GetNameTitel(BT_Person person)
        {
            // A null person gives null, not empty. With a title the result is name, comma, space
            // and title, e.g. "Name, Titel".
            if (person != null)
                if (person.Titel != null)
                    return person.Name + ", " + person.Titel;
                else
                    return person.Name;
            return null;
        }

        internal static string GetNameVornameTitel(BT_Person person)
        {
            // Starts empty, so a null person gives an empty string. A blank first name or title is
            // skipped, and with all parts present the result is "Name, Vorname, Titel".
            var s = string.Empty;
            if (person != null)
            {
                s = person.Name;
                if (!string.IsNullOrWhiteSpace(person.Vorname))
                    s += ", " + person.Vorname;
                if (!string.IsNullOrWhiteSpace(person.Titel))
                    s += ", " + person.Titel;
            }
            return s;
        }

        internal static string GetVorname(BT_Person person)
        {
            // A null person gives null rather than empty, like GetNameTitel.
            if (person != null)
                return person.Vorname;
            return null;
        }

        internal static string GetGeburtsdatum(BT_Person person)
        {
            // Geburtsdatum_Datum is already text and is returned unchanged; a null person gives
            // null.
            if (person != null)
                return person.Geburtsdatum_Datum;
            return null;
        }

        internal static string GetVertragslaufzeit(BT_Produkt produkt)
        {
            string s = string.Empty;
            BT_Dauer dauer = null;
            // Main insurances with the Rentenkauf attribute get "0" without any term being
            // computed.
            if (produkt.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.Rentenkauf))
            {
                s = "0";
            }
            else
            {
                // Otherwise the term is the difference from product begin to product end, split
                // into years and months.
                dauer = produkt.Beginn_DateTime.Differenz(produkt.Ablauf_DateTime);
                var infoBeginn = BT_RentenbeginnInfo.Create(produkt.GetHauptVersicherung());
                // When the pension start info key equals that of Ganzjaehrig, leftover months
                // round the term up to the next full year: 24 years and 5 months become 25 years.
                if (infoBeginn != null && infoBeginn.Schluessel == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
                    if (dauer.LaufzeitMonate > 0)
                    {
                        dauer.LaufzeitJahre = dauer.LaufzeitJahre + 1;
                        // Months are cleared so that the output below shows only whole years.
                        dauer.LaufzeitMonate = null;
                    }
                if (dauer != null)
                {
                    // Output forms: "24 Jahre und 5 Monate", "24 Jahre" when months are zero or
                    // missing, "7 Monate" when years are zero; with neither the cell stays empty.
                    if (dauer.LaufzeitJahre != null && dauer.LaufzeitJahre > 0)
                    {
                        s = dauer.LaufzeitJahre.Value + " Jahre";
                        if (dauer.LaufzeitMonate != null && dauer.LaufzeitMonate > 0)
                            s += " und " + dauer.LaufzeitMonate.Value + " Monate";
                    }
                    else if (dauer.LaufzeitMonate != null && dauer.LaufzeitMonate > 0)
                    {
                        s = dauer.LaufzeitMonate.Value + " Monate";
                    }
                }
            }

            return s;
        }

        internal static string GetAltersversorgung(BT_Produkt produkt)
        {
            // The old-age provision column shows the guaranteed monthly pension.
            return GetGarantierteRenteMonatlich(produkt);
        }

        internal static string GetInvalidenversorgung(BT_Produkt produkt)
        {
            // Returns empty for every product, so the invalidity column is left blank.
            return string.Empty;
        }

        internal static string GetWitwenversorgung(BT_Produkt produkt)
        {
            // Uses the first entry of the GarantierteMonatliche_115 series; GetHibliRenteMonatlich
            // reads the same series but takes its last entry and formats it with N2.
            var vl = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115);
            if (vl != null)
            {
                var vle = vl.Verlaufseintrag.FirstOrDefault();
                if (vle != null)
                {
                    if (vle.Betrag.HasValue)
                    {
                        return vle.Betrag.Value.ToString();
                    }
                }
            }
            return string.Empty;
        }

        internal static string GetGarantierteJaehrlicheLeistung(BT_Produkt produkt)
        {
            var result = string.Empty;
            // The first guaranteed monthly amount is multiplied by 12, so 150 a month gives
            // "1800". GetGarantierteRenteJaehrlich computes the same value.
            var vl = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
            if (vl != null)
            {
                var vle = vl.Verlaufseintrag.FirstOrDefault();
                if (vle != null)
                {
                    if (vle.Betrag.HasValue)
                    {
                        result = (vle.Betrag.Value * 12).ToString();
                    }
                }
            }
            return result;
        }

        internal static string GetKapitalanlagestrategieRALDATOR(BT_Produkt produkt)
        {
            // Each level of the promise is checked for null, but produkt.BAV itself must be set.
            // The value is written as its enum name.
            if (produkt.BAV.Zusage != null)
                if (produkt.BAV.Zusage.Auslagerung != null)
                    if (produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator != null)
                        if (produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante != null)
                            return produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante.Value.ToString();
            return string.Empty;
        }

        internal static string GetKapitalanlagestrategieTALDAZA(BT_Produkt produkt)
        {
            // Same pattern as GetKapitalanlagestrategieRALDATOR, reading the investment strategy
            // of the TALDAZA financing.
            if (produkt.BAV.Zusage != null)
                if (produkt.BAV.Zusage.Auslagerung != null)
                    if (produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza != null)
                        if (produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie != null)
                            return produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie.Value.ToString();
            return string.Empty;
        }

        internal static string GetKalkulationsgrundlage(BT_Produkt produkt)
        {
            // Same pattern again, for the calculation method of the past service data.
            if (produkt.BAV.Zusage != null)
                if (produkt.BAV.Zusage.Auslagerung != null)
                    if (produkt.BAV.Zusage.Auslagerung.PastService != null)
                        if (produkt.BAV.Zusage.Auslagerung.PastService.Berechnungsmethode != null)
                            return produkt.BAV.Zusage.Auslagerung.PastService.Berechnungsmethode.Value.ToString();
            return string.Empty;
        }

        internal static string GetZahlweise(BT_Elementarprodukt hv)
        {
            // Same mapping as StringWertZahlweise, read from the element's desired payment mode; a
            // null or unlisted mode gives empty.
            if (hv.GewuenschteZahlungsweise == null)
                return string.Empty;

            switch (hv.GewuenschteZahlungsweise.Value)
            {
                case BT_ST_Zahlungsweise.Monatlich_8:
                    return "monatlich";
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    return "vierteljährlich";
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    return "halbjährlich";
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    return "jährlich";
                case BT_ST_Zahlungsweise.Einmalig_6:
                    return "einmalig";
                default:
                    return string.Empty;
            }
        }

        internal static string GetZahldauer(BT_Produkt prod)
        {
            // Takes the first total contribution entry regardless of payment mode, unlike the
            // amount getters, and formats its duration with DauerAlsString.
            var bei = prod.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            if (bei == null)
                return string.Empty;
            return DauerAlsString(bei.Dauer);
        }

        internal static string GetBruttoBeitrag(BT_Produkt prod)
        {
            // The "n" format adds group separators and the culture's default decimals: 1234.5
            // becomes "1,234.50" under en-US and "1.234,50" under de-DE.
            var b = prod.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                x.Zahlungsweise == prod.GewuenschteZahlungsweise);
            if (b != null)
                if (b.Betrag.HasValue)
                    return String.Format("{0:n}", b.Betrag.Value);
            return string.Empty;
        }

        internal static string GetNettobeitrag(BT_Produkt prod)
        {
            // Net contribution to be paid for the desired payment mode, written without
            // formatting.
            var b = prod.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 &&
                x.Zahlungsweise == prod.GewuenschteZahlungsweise);
            if (b != null)
                if (b.Betrag.HasValue)
                    return b.Betrag.Value.ToString();
            return string.Empty;
        }

        internal static string GetGarantierteTodesfallleistung(BT_Produkt prod)
        {
            // Uses the second entry of the guaranteed death benefit series, at index 1; with fewer
            // than two entries the cell is empty.
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11);
            if (hvr != null)
            {
                BT_VerlaufsEintrag hvre = null;
                if (hvr.Verlaufseintrag.Count > 1)
                    hvre = hvr.Verlaufseintrag[1];
                if (hvre != null)
                    return hvre.Betrag.Value.ToString();
            }
            return string.Empty;
        }

        internal static string GetGarantierteKapitalabfindung(BT_Produkt prod)
        {
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
            if (hvr != null)
            {
                // The last entry of the guaranteed capital payment series gives the amount.
                var hvre = hvr.Verlaufseintrag.LastOrDefault();
                if (hvre != null)
                    return hvre.Betrag.Value.ToString();
            }
            return string.Empty;
        }

        internal static string GetGesamteKapitalabfindung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // The series must match both ArtID and scenario. The last entry's nullable Betrag is
            // written with Nullable.ToString, which yields empty text when it has no value.
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137 &&
                x.UeberschussSatzTyp == szen);
            if (hvr != null)
            {
                var hvre = hvr.Verlaufseintrag.LastOrDefault();
                if (hvre != null)
                    return hvre.Betrag.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Die Verzinsung der Gesamten Kapitalabfindung
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="szen"></param>
        /// <returns></returns>
        public static string GetGesamteKapitalabfindungVerzinsung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // Reads Gesamtverzinsung from the series itself, not from an entry, using the same
            // selection as GetGesamteKapitalabfindung.
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137 &&
                x.UeberschussSatzTyp == szen);
            if (hvr != null)
            {
                if (hvr.Gesamtverzinsung.HasValue)
                    return hvr.Gesamtverzinsung.Value.ToString();
            }
            return string.Empty;
        }

        internal static string GetGarantierteRenteMonatlich(BT_Produkt prod)
        {
            // First entry of the guaranteed monthly series; the yearly getters read the same
            // series and scale it by 12.
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
            if (hvr != null)
            {
                var hvre = hvr.Verlaufseintrag.FirstOrDefault();
                if (hvre != null)
                {
                    if (hvre.Betrag.HasValue)
                        return hvre.Betrag.ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetGarantierteRenteJaehrlich(BT_Produkt prod)
        {
            var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
            if (hvr != null)
            {
                var hvre = hvr.Verlaufseintrag.FirstOrDefault();
                if (hvre != null)
                {
                    if (hvre.Betrag.HasValue)
                        return (hvre.Betrag.Value * 12).ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetVersicherungssumme(BT_Produkt prod)
        {
            // Reads the product's own sums, not those of the main insurance. Zero or negative
            // values give empty.
            var vvl = prod.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            if (vvl != null)
            {
                if (vvl.Wert.HasValue)
                {
                    if (vvl.Wert.Value > 0)
                    {
                        return vvl.Wert.Value.ToString();
                    }
                }
            }
            return string.Empty;
        }

        internal static string GetGarantierteErlebensfallleistung(BT_Produkt prod)
        {
            // If any main insurance is a death cover, the last guaranteed surrender value is
            // shown; otherwise the positive sum insured of the main insurance. A death cover
            // without that series returns empty at once.
            if (prod.Elementarprodukt.OfType<BT_TodesfallAbsicherung>().Any(x => x.IstHauptversicherung == true))
            {
                var hvr = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
                if (hvr != null)
                {
                    var hvre = hvr.Verlaufseintrag.LastOrDefault();
                    if (hvre != null)
                    {
                        if (hvre.Betrag.HasValue)
                            return hvre.Betrag.Value.ToString();
                    }
                }
                else
                    return string.Empty;
            }
            else
            {
                var vvl = prod.GetHauptVersicherung().VersicherungssummeOderLeistung
                    .FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

                if (vvl != null)
                {
                    if (vvl.Wert.HasValue)
                    {
                        if (vvl.Wert.Value > 0)
                        {
                            return vvl.Wert.Value.ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }

        internal static string GetKapitalauszahlungAusUeberschuessen(BT_Antrag antrag, BT_ST_Szenario szen)
        {
            // Each call builds a new BT_LebenBasis from the application and uses the BAV product
            // from ProduktAusAntrag; a blank result becomes empty.
            var lBasis = new BT_LebenBasis(antrag);
            var prod = ProduktAusAntrag(antrag);
            var ergebnis = lBasis.KapitalabfindungAusUeberschuessen(prod, szen);
            if (string.IsNullOrWhiteSpace(ergebnis))
                return string.Empty;
            return ergebnis;
        }

        internal static string GetKapitalauszahlungAusLaufendenUeberschuessen(BT_Antrag antrag, BT_ST_Szenario szen)
        {
            var ergebnis = string.Empty;
            var lBasis = new BT_LebenBasis(antrag);
            var prod = ProduktAusAntrag(antrag);
            var hv = prod.GetHauptVersicherung();
            // The calculation runs only when the main insurance has a term in whole years;
            // otherwise the cell is empty.
            if (hv.Dauer != null)
                if (hv.Dauer.LaufzeitJahre.HasValue)
                    ergebnis = lBasis.KapitalabfindungAusUeberschuessenLaufend(prod,
                        hv.Dauer.LaufzeitJahre.Value, szen);
            // A result equal to the text "NULL" is shown as an empty cell.
            if (ergebnis == "NULL")
                ergebnis = string.Empty;
            return ergebnis;
        }

        internal static string GetKapitalauszahlungAusSchlussueberschuss(BT_Antrag antrag, BT_ST_Szenario szen)
        {
            var ergebnis = string.Empty;
            var lBasis = new BT_LebenBasis(antrag);
            var prod = ProduktAusAntrag(antrag);
            var hv = prod.GetHauptVersicherung();
            // The scenario is passed before the term in years here, unlike
            // KapitalabfindungAusUeberschuessenLaufend. A "NULL" result is blanked the same way.
            if (hv.Dauer != null)
                if (hv.Dauer.LaufzeitJahre.HasValue)
                    ergebnis = lBasis.SchlussUeberschussKapital(prod, szen, hv.Dauer.LaufzeitJahre.Value);
            if (ergebnis == "NULL")
                ergebnis = string.Empty;
            return ergebnis;
        }

        internal static string GetRenteMtlAusUeberschuessen(BT_Antrag antrag, BT_ST_Szenario szen)
        {
            var lBasis = new BT_LebenBasis(antrag);
            var prod = ProduktAusAntrag(antrag);
            // Main insurances with the Rentenkauf attribute show "0" before any calculation; blank
            // or "NULL" results give empty.
            if (prod.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.Rentenkauf))
                return "0";
            var ergebnis = lBasis.RenteMtlAusGesamtenUeberschuessen(prod, szen);
            if (string.IsNullOrWhiteSpace(ergebnis) || ergebnis == "NULL")
                return string.Empty;
            return ergebnis;
        }

        internal static string GetGesamteRenteMonatlich(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // The last entry of the scenario's GesamteRenteMitBewertungsreserven_134 series gives
            // the amount.
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                var hvr = vlEintrag.Verlaufseintrag.LastOrDefault();
                if (hvr != null)
                {
                    return hvr.Betrag.Value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Die Verzinsung der Gesamten Rente
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="szen"></param>
        /// <returns></returns>
        public static string GetGesamteRenteMonatlichVerzinsung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // Series-level Gesamtverzinsung, selected the same way as in GetGesamteRenteMonatlich.
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                if (vlEintrag.Gesamtverzinsung.HasValue)
                {
                    return vlEintrag.Gesamtverzinsung.Value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Die Wertsteigerung der Gesamten Rente
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="szen"></param>
        /// <returns></returns>
        public static string GetGesamteRenteMonatlichWertsteigerung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // Series-level Wertsteigerung, selected the same way as in GetGesamteRenteMonatlich.
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                if (vlEintrag.Wertsteigerung.HasValue)
                {
                    return vlEintrag.Wertsteigerung.Value.ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetRentenbeginnAlter(BT_Person vp, BT_Elementarprodukt hv)
        {
            // Age at the main insurance's end date. Only the first tuple component is written, and
            // a null tuple gives empty.
            var alter = vp.GetAlterPersonBeiDatum(hv.Ablauf_DateTime);
            if (alter == null)
                return string.Empty;
            return alter.Item1.ToString();
        }

        internal static string GetBURenteAusUeberschuessen(BT_Elementarprodukt hv)
        {
            // Reads the monthly Bonusrente value of the given element directly; GetBonusrente
            // instead reads the Rente rider and checks its surplus use first.
            return hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8).ToString();
        }

        internal static string GetFondsguthabenBeiAblaufIBU(BT_Produkt prod, BT_ST_Szenario szen)
        {
            // Last entry of the scenario's FondsguthabenZBBeiIBU_121 series; the two getters below
            // read the same series' Gesamtverzinsung and Wertsteigerung.
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                var hvr = vlEintrag.Verlaufseintrag.LastOrDefault();
                if (hvr != null)
                {
                    return hvr.Betrag.Value.ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetFondsguthabenBeiAblaufIBUVerzinsung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                if (vlEintrag.Gesamtverzinsung.HasValue)
                    return vlEintrag.Gesamtverzinsung.Value.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Die Wertsteigerung des Fondsguthabens
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="szen"></param>
        /// <returns></returns>
        public static string GetFondsguthabenBeiAblaufIBUWertsteigerung(BT_Produkt prod, BT_ST_Szenario szen)
        {
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                if (vlEintrag.Wertsteigerung.HasValue)
                    return vlEintrag.Wertsteigerung.Value.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Gross contribution of the main insurance for the product's desired payment mode,
        /// formatted with "n"; no value gives empty.
        /// </summary>
        internal static string GetBruttoBeitragHV(BT_Produkt prod)
        {
            // ACHTUNG: Die Beitragsermittlung ist in den Methoden 'GetBruttoBeitragHV', 'GetBruttoBeitragB' ... etc
            // sehr aehnlich. Sollte die Berechnung aus irgendeinem Grund angepasst werden muessen so moege
            // 'GetBruttoBeitragB' entsprechend mit angepasst werden.
            var beitrag = prod.GetHauptVersicherung().GetBruttobeitragWert(prod.GewuenschteZahlungsweise);
            if (beitrag != null)
                return String.Format("{0:n}", beitrag.Value);
            return string.Empty;
        }

        /// <summary>
        /// Same as GetBruttoBeitragHV, but for the first non-main rider of Art Beitragsbefreiung;
        /// without such a rider the cell is empty.
        /// </summary>
        internal static string GetBruttoBeitragB(BT_Produkt prod)
        {
            // ACHTUNG: Die Beitragsermittlung ist in den Methoden 'GetBruttoBeitragHV', 'GetBruttoBeitragB' ... etc
            // sehr aehnlich. Sollte die Berechnung aus irgendeinem Grund angepasst werden muessen so moege
            // 'GetBruttoBeitragHV' entsprechend mit angepasst werden.
            var buz = prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            if (buz == null)
                return string.Empty;
            var beitrag = buz.GetBruttobeitragWert(prod.GewuenschteZahlungsweise);
            if (beitrag != null)
                return String.Format("{0:n}", beitrag.Value);
            return string.Empty;
        }

        internal static string GetEndalter_B_R(BT_Produkt prod)
        {
            // Prefers the Beitragsbefreiung rider and falls back to the Rente rider, the reverse
            // order of GetUeberschussverwendungVorLeistungBUZ.
            var buz = prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            if (buz == null)
            {
                buz = prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            }
            if (buz == null || buz.Endalter == null)
                return string.Empty;
            return buz.Endalter.Value.ToString();
        }

        internal static string GetGarBUZRente(BT_Produkt prod)
        {
            // Only the Rente rider counts, and its guaranteed pension must be stored with monthly
            // payout to be found.
            var buz = prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buz != null)
            {
                var vlEintrag = buz.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente 
                    && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                if (vlEintrag != null)
                    if (vlEintrag.Wert.HasValue)
                        return vlEintrag.Wert.Value.ToString();
            }
            return string.Empty;

        }

        internal static string GetBonusrente(BT_Produkt prod)
        {
            BT_Elementarprodukt buz = prod.Elementarprodukt
                .OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false
                && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buz != null)
            {
                // A Rente rider whose surplus use before benefit is not Bonusrente_10 shows "0";
                // without a Rente rider the cell is empty.
                if (buz.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    return "0";

                var vlEintrag = buz.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente 
                    && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                if (vlEintrag != null)
                    if (vlEintrag.Wert.HasValue)
                        return vlEintrag.Wert.Value.ToString();
            }
            return string.Empty;
        }

        internal static string GetHibliRenteMonatlich(BT_Produkt prod)
        {
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115);
            if (vlEintrag != null)
            {
                // Reads the last entry of the same series as GetWitwenversorgung and writes it
                // with two decimals and group separators.
                var hvr = vlEintrag.Verlaufseintrag.LastOrDefault();
                if (hvr != null)
                    if (hvr.Betrag.HasValue)
                        return hvr.Betrag.Value.ToString("N2");
            }
            return string.Empty;
        }

        internal static string GetHibliRenteJaehrlich(BT_Produkt prod)
        {
            var vlEintrag = prod.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115);
            if (vlEintrag != null)
            {
                // The last monthly entry times 12, unformatted: 250 gives "3000".
                var hvr = vlEintrag.Verlaufseintrag.LastOrDefault();
                if (hvr != null)
                    if (hvr.Betrag.HasValue)
                        return (hvr.Betrag.Value * 12).ToString();
            }
            return string.Empty;
        }

        internal static string GetBerufsgruppe(BT_Person person)
        {
            // person itself must not be null. The occupation text is looked up in
            // BT_BerufkriterienCache, and an unknown occupation gives empty.
            if (person.Berufstaetigkeit == null || string.IsNullOrWhiteSpace(person.Berufstaetigkeit.Beruf))
                return string.Empty;
            var berkrit = BT_BerufkriterienCache.AusCache(person.Berufstaetigkeit.Beruf);
            if (berkrit != null)
                return berkrit.Berufsgruppe.toString();
            return string.Empty;
        }

        internal static string GetEintrittsalter(BT_Person vp, BT_Elementarprodukt hv)
        {
            var s = string.Empty;
            // Entry age in whole years, e.g. "35 Jahre"; months are not shown.
            var dauer = vp.GetEintrittsalterPerson(hv);
            if (dauer != null)
                if (dauer.LaufzeitJahre.HasValue)
                    s = dauer.LaufzeitJahre.Value + " Jahre";
            return s;
        }


        internal static string GetRenteBeiBerufsunfaehigkeit(BT_Produkt produkt)
        {
            // First entry of the MonatlicheBURentenanwartschaft_201 series.
            var vl = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheBURentenanwartschaft_201);
            if (vl != null)
            {
                var vle = vl.Verlaufseintrag.FirstOrDefault();
                if (vle != null)
                {
                    return vle.Betrag.Value.ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetEndalter(BT_Elementarprodukt hv)
        {
            if (hv.Endalter != null)
                return hv.Endalter.Value.ToString();
            return string.Empty;
        }

        internal static string GetRenteMtlAusFonds(BT_Produkt produkt, BT_ST_Szenario szen)
        {
            // First entry of the scenario's MoeglicheMonatlicheRente_142 series, whereas the total
            // pension getters take the last entry.
            var vlEintrag = produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_142
                && x.UeberschussSatzTyp == szen);
            if (vlEintrag != null)
            {
                var hvr = vlEintrag.Verlaufseintrag.FirstOrDefault();
                if (hvr != null)
                {
                    return hvr.Betrag.Value.ToString();
                }
            }
            return string.Empty;
        }

        internal static string GetGesamteErlebensfallleistung(BT_Antrag antrag, BT_ST_Szenario szen)
        {
            var ergebnis = string.Empty;
            // Asks GesamteKapitalabfindungMitBwr for the scenario over the main insurance term in
            // years; without a term the cell is empty.
            var lBasis = new BT_LebenBasis(antrag);
            var prod = ProduktAusAntrag(antrag);
            var hv = prod != null ? prod.GetHauptVersicherung() : null;
            // hv is read only when prod is set, so a missing BAV product gives an empty cell.
            if (prod != null && hv.Dauer != null)
                if (hv.Dauer.LaufzeitJahre.HasValue)
                    ergebnis = lBasis.GesamteKapitalabfindungMitBwr(prod, szen, hv.Dauer.LaufzeitJahre.Value);
            return ergebnis;
        }

        internal static string GetWertAbsicherungBeginn(BT_Elementarprodukt hv)
        {
            // Value of WertBUAbsicherung for the element, written with two decimals.
            return hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung).ToString("N2");
        }

        public static string GetLaufendeNummer(BT_Antrag antrag)
        {
            // Reads additional data stored with the application under the key "Lfd. Nr.";
            // GetGruppe and GetPersonalnummer use the same lookup with their own keys.
            return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, "Lfd. Nr.");
        }

        internal static string GetGruppe(BT_Antrag antrag)
        {
            // The key is the GRUPPE caption.
            return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, GRUPPE);
        }

        internal static string GetPersonalnummer(BT_Antrag antrag)
        {
            return BT_CSVReaderWriter.zusaetzlicheDatenLesen(antrag, "Personal-Nr.");
        }

        internal static string GetBruttoeinkommen(BT_Antrag antrag)
        {
            // Takes the first element product of the first product of the first sales product and
            // asks it for the insured person among the application's partners. First throws if any
            // of these lists is empty.
            var p = ((BT_Elementarprodukt)antrag.Verkaufsprodukt.First().Produkt.First().Elementarprodukt.First()).GetVersichertePerson(antrag.Partner);
            if (p != null)
            {
                // Only the first income entry counts, and its monthly gross is written with two
                // decimals.
                var b = p.Einkommen.FirstOrDefault();
                if (b != null)
                    if (b.Bruttomonatseinkommen.HasValue)
                        return b.Bruttomonatseinkommen.Value.ToString("N2");
            }
            return string.Empty;
        }

        internal static string GetSteuerklasse(BT_Person vp)
        {
            // GetSteuerklasse returns a nullable class; no value gives empty.
            var steuerklasse = vp.GetSteuerklasse();
            if (steuerklasse.HasValue)
            {
                // Maps the tax class to its Roman numeral; any other value gives empty.
                switch (steuerklasse.GetValueOrDefault())
                {
                    case BT_ST_Lohnsteuerklasse.I:
                        return "I";
                    case BT_ST_Lohnsteuerklasse.II:
                        return "II";
                    case BT_ST_Lohnsteuerklasse.III:
                        return "III";
                    case BT_ST_Lohnsteuerklasse.IV:
                        return "IV";
                    case BT_ST_Lohnsteuerklasse.V:
                        return "V";
                    case BT_ST_Lohnsteuerklasse.VI:
                        return "VI";
                }
            }
            return string.Empty;
        }

        internal static string GetKirchensteuer(BT_Person vp)
        {
            // True gives "Ja"; false and null both give "Nein".
            if (vp.IstKirchensteuerpflichtig() == true)
                return "Ja";
            return "Nein";
        }

        internal static string GetKinderlosenzuschlag(BT_Person vp)
        {
            var kindOderUnter23 = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen.HatKennzeichenMitKindernOderUnter23(vp);
            // The answer is inverted for the surcharge column: a person flagged with children or
            // under 23 gets "Nein", a person not flagged gets "Ja", and null gives empty.
            if (kindOderUnter23 == true)
                return "Nein";
            if (kindOderUnter23 == false)
                return "Ja";
            return string.Empty;
        }

        internal static string GetZusatzbeitrag(BT_Person vp)
        {
            // Additional contribution percentage, written as a raw number.
            var s = vp.GetZalrorixZusatzBeitragProzent();
            if (s.HasValue)
                return s.Value.ToString();
            return string.Empty;
        }

        internal static string GetAuszahlung(BT_Antrag antrag, BT_BavAnalyseHelper.BT_VorNach vornach)
        {
            // vornach selects which payout BT_BavAnalyseHelper computes; the result is written
            // with two decimals.
            var s = new BT_BavAnalyseHelper(antrag).GetAuszahlung(vornach);
            return s.ToString("N2");
        }

        internal static string GetNlvTarif(BT_Produkt produkt)
        {
            if (string.IsNullOrWhiteSpace(produkt.Bezeichnung))
                return string.Empty;
            var s = string.Empty;
            var charList = produkt.Bezeichnung.ToCharArray();
            var alreadyFoundPF = false;
            for (int i = 0; i < charList.Length; i++)
            {
                if (!alreadyFoundPF)
                {
                    // The bound check keeps charList[i + 1] inside the array, so a trailing "P" is
                    // copied.
                    if (charList[i] == 'P' && i < charList.Length - 1 && charList[i + 1] == 'F')
                    {
                        // Advancing i here, plus the loop's own step, passes over both letters of
                        // the pair.
                        i++;
                        alreadyFoundPF = true;
                    }
                    else
                        s += charList[i].ToString();
                }
                else
                {
                    if (charList[i] == 'I' && i < charList.Length - 1 && charList[i + 1] == 'V')
                        i++;
                    else
                        s += charList[i].ToString();
                }

            }
            return s;
        }

        /// <summary>
        /// Runs a weighted prefix search with the parameter 65 and the fixed flags shown. If it
        /// finds nothing, the first value found as a case-insensitive substring of begriff is taken
        /// instead. With no hit at all the result is empty.
        /// </summary>
        internal static string AmAehnlichsten(string begriff, List<string> werte)
        {
            // The result is turned into a list so that the fallback below can add to it.
            var erg = BT_StringlistenSuche.GewichteteSuche(begriff, werte, Suchmodi.Praefix100,
                65, true, true, true, false, false, false).ToList();

            if (erg.Count == 0)
            {
                var parentArray = begriff.ToCharArray();
                var childArray = new char[1];
                bool childFound = false;
                for (int i = 0; i < werte.Count; i++)
                {
                    childArray = werte[i].ToCharArray();
                    // Looks for a value as a case-insensitive substring of the search term. A
                    // value longer than the term is never tested. The first value found in list
                    // order wins.
                    for (int j = 0; j <= parentArray.Length - childArray.Length; j++)
                    {
                        // An empty string in werte matches at once, because the inner loop has
                        // nothing to compare.
                        childFound = true;
                        for (int k = 0; k < childArray.Length; k++)
                        {
                            // Both sides go through Char.ToLower, so case is ignored according to
                            // the current culture.
                            if (Char.ToLower(parentArray[k + j]) != Char.ToLower(childArray[k]))
                            {
                                childFound = false;
                                break;
                            }
                        }
                        if (childFound)
                        {
                            // The fallback wraps the found value in a new BT_Suchergebniselement,
                            // so both paths return through Treffer.
                            erg.Add(new BT_Suchergebniselement() { Treffer = werte[i] });
                            break;
                        }
                    }
                    // Stops the outer loop after the first hit.
                    if (childFound)
                        break;
                }
            }

            // Only the first hit is returned, whether it came from the weighted search or from the
            // fallback.
            if (erg.Count > 0)
                return erg.First().Treffer;
            else
                return string.Empty;
        }

        internal static string GetFirmenMitgliedsnummer(BT_Antrag antrag, BT_Person vp)
        {
            // The employer is the first partner holding an Arbeitgeber_19 relation to the insured
            // person's PartnerID. A match that is not a BT_JuristischePerson becomes null through
            // the as cast and gives empty.
            var juristischePerson = (antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(
                        y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19 && y.PartnerID == vp.PartnerID))) as BT_JuristischePerson;
            if (juristischePerson == null)
                return string.Empty;
            // The number comes from the first BavAntragsdaten entry of that employer.
            var bavdata = juristischePerson.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
            if (bavdata == null || bavdata.RaldatorMitgliedsnummer == null)
                return string.Empty;
            return bavdata.RaldatorMitgliedsnummer;
        }

        private static decimal Runden(decimal wert, int nachkommastellen)
        {
            var faktor = 1;
            for (int i = 0; i < nachkommastellen; i++)
                faktor = faktor * 10;
            return Math.Round(wert, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Used by GetZahldauer, with the same wording as GetVertragslaufzeit: 2 years and 6 months
        /// give "2 Jahre und 6 Monate", 5 years "5 Jahre", 0 years and 3 months "3 Monate". Null or
        /// zero durations give empty.
        /// </summary>
        private static string DauerAlsString(BT_Dauer dauer)
        {
            if (dauer == null)
                return string.Empty;
            string s = string.Empty;
            if (dauer.LaufzeitJahre != null && dauer.LaufzeitJahre > 0)
            {
                s = dauer.LaufzeitJahre.Value + " Jahre";
                if (dauer.LaufzeitMonate != null && dauer.LaufzeitMonate > 0)
                    s += " und " + dauer.LaufzeitMonate.Value + " Monate";
            }
            else if (dauer.LaufzeitMonate != null && dauer.LaufzeitMonate > 0)
            {
                s = dauer.LaufzeitMonate.Value + " Monate";
            }
            return s;
        }

        /// <summary>
        /// Unlike GetGeschlecht, null and unhandled values give null.
        /// </summary>
        internal static string StringWertGeschlecht(BT_ST_Geschlecht? wert)
        {
            if (wert == BT_ST_Geschlecht.Maennlich_1)
                return "männlich";
            else if (wert == BT_ST_Geschlecht.Weiblich_2)
                return "weiblich";
            return null;
        }

        internal static string StringWertVSOL(BT_Produkt produkt, BT_EnumVersicherungssummeOderLeistungBasis typ, BT_ST_Zahlungsweise? zahlweise = null)
        {
            // A null zahlweise matches every payout mode; otherwise the first entry with both the
            // type and the mode is used. Zero or negative values give empty.
            var vvl = produkt.VersicherungssummeOderLeistung.FirstOrDefault(x => 
                x.ArtID == typ 
                && (zahlweise == null || zahlweise == x.Auszahlungsweise));
            if (vvl != null)
            {
                if (vvl.Wert.HasValue)
                {
                    if (vvl.Wert.Value > 0)
                    {
                        return vvl.Wert.Value.ToString();
                    }
                }
            }
            return "";
        }

        internal static string StringWertZahlweise(BT_ST_Zahlungsweise? wert)
        {
            // Same mapping as GetZahlweise, applied to a nullable value passed in directly.
            if (wert == null)
                return string.Empty;
            switch (wert.Value)
            {
                case BT_ST_Zahlungsweise.Monatlich_8:
                    return "monatlich";
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    return "vierteljährlich";
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    return "halbjährlich";
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    return "jährlich";
                case BT_ST_Zahlungsweise.Einmalig_6:
                    return "einmalig";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Liefert aus einem Antrag das BAV-Produkt.
        /// </summary>
        /// <param name="antrag"></param>
        /// <returns></returns>
        private static BT_Produkt ProduktAusAntrag(BT_Antrag antrag)
        {
            // Flattens the products of all sales products, keeps the BT_Produkt instances and
            // returns the first for which IstBav is true; null when there is none.
            return antrag.Verkaufsprodukt.SelectMany(x => x.Produkt).OfType<BT_Produkt>().FirstOrDefault(x => x.IstBav());
        }
        #endregion

        #region Excel-Helfer
        /// <summary>
        /// Trennt einen String um Tausenderpunkte
        /// </summary>
        /// <param name="zahl"></param>
        /// <returns></returns>
        internal static string TausenderPunkteEinfuegen(string zahl)
        {
            // Existing dots are removed first, so grouped input is regrouped: "1.234,5" and
            // "1234,5" both give "1.234,5". A point is therefore never read as the decimal mark,
            // and "1234.56" becomes "123.456".
            var array = zahl.ToList();
            array.RemoveAll(x => x == '.');
            // Without a comma, grouping starts at the end, so "1234567" gives "1.234.567".
            var punkteEinfuegenAbIndex = array.Count;
            // Only the first comma counts as the decimal mark.
            for (int i = 0; i < array.Count; i++)
            {
                // einen getrennt mit Komma in den Nachkommateil
                if (array[i] == ',')
                {
                    punkteEinfuegenAbIndex = i;
                    break;
                }
            }

            // Walks left from the decimal mark in steps of three and stops before index 0, so no
            // leading dot appears. Example: "1234567,89" has the comma at 7, dots go in at 4 and
            // then 1, giving "1.234.567,89". Inserting from right to left keeps the earlier
            // indices valid. A leading '-' is skipped, so "-123456" becomes "-123.456".
            while ((punkteEinfuegenAbIndex = punkteEinfuegenAbIndex - 3) > (array.Count > 0 && array[0] == '-' ? 1 : 0))
            {
                array.Insert(punkteEinfuegenAbIndex, '.');
            }
            // The list is turned back into a string one character at a time.
            zahl = string.Empty;
            for (int i = 0; i < array.Count; i++)
                zahl += array[i].ToString();
            return zahl;
        }

        /// <summary>
        /// Diese Methode prüft ob beim einem Spaltenname die Trennpunkte in Tausenderzahlen benötigt werden.
        /// </summary>
        /// <returns></returns>
        internal static bool TausenderTrennpunkteNoetig(string spaltenname)
        {
            // Matches exact, case-sensitive captions. Any other name returns false, including
            // every caption defined as a constant in this class.
            switch (spaltenname)
            {
                case "mtl. garantierte Rente":
                case "mtl. Gesamtrente (1)":
                case "mtl. Gesamtrente (2)":
                case "mtl. Gesamtrente (3)":
                case "mtl. Gesamtrente (4)":
                case "garantierte Kapitalabfindung":
                case "gesamte Kapitalabfindung (1)":
                case "gesamte Kapitalabfindung (2)":
                case "gesamte Kapitalabfindung (3)":
                case "gesamte Kapitalabfindung (4)":
                case "Bruttobeitrag":
                case "Nettobeitrag":
                case "Jahresrente":
                case "garantierte Todesfalleistung (1. Jahr)":
                case "garantierte jährliche Hinterbliebenenrente":
                case "Bruttobeitrag (Hauptversicherung)":
                case "Bruttobeitrag (B)":
                case "garantierte BU-Rente":
                case "garantierte BU-Rente (monatlich)":
                case "BU-Rente aus Überschüssen":
                case "mtl. Rente aus Fonds (1)":
                case "mtl. Rente aus Fonds (2)":
                case "mtl. Rente aus Fonds (3)":
                case "mtl. Rente aus Fonds (4)":
                case "gesamte Erlebensfalleistung (1)":
                case "gesamte Erlebensfalleistung (2)":
                case "gesamte Erlebensfalleistung (3)":
                case "monatliche Rente aus Überschüssen":
                case "gesamte monatliche Rente":
                case "VersSumme":
                case "laufende Überschüsse (1)":
                case "laufende Überschüsse (2)":
                case "laufende Überschüsse (3)":
                case "Schlussüberschuss (1)":
                case "Schlussüberschuss (2)":
                case "Schlussüberschuss (3)":
                case "garantierte Erlebensfalleistung":
                case "Erlebensfalleistung aus Überschüssen (1)":
                case "Erlebensfalleistung aus Überschüssen (2)":
                case "Erlebensfalleistung aus Überschüssen (3)":
                    return true;

                default:
                    return false;
            }
        }
        #endregion



    }
}
