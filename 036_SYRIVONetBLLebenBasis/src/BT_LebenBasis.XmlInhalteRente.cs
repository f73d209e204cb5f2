/*
 * Reads pension amounts for the XML output of a life insurance product from its stored courses
 * (Verlauf) and insured-sum entries. Most getters pick an entry kind from an enum and pass it,
 * with an optional surplus scenario and sometimes a row index, to one of three lookup helpers:
 * SucheBetragDecimal, SucheBetragElementarprodukt or GetWertAusZuzahlungsverlauf. String getters
 * then pass the decimal? to KonvertToString with 2 as the second argument. Three methods search
 * _prod.Verlauf themselves for the first matching course and pick a row by index. The getters for
 * top-up payments (Zuzahlungen) first inspect the main insurance, and a BT_ZulagenRente whose
 * Verrechnungsmodell is not true switches them to a different set of entry kinds.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using Tarifierung = SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        #region LebenBasisAlt

        /// <summary>
        /// Reads the bonus pension from the elementary product's insured-sum-or-benefit entries,
        /// passing Monatlich_8 as the payment frequency. The decimal is returned unformatted,
        /// unlike the string getters below.
        /// </summary>
        public decimal Bonusrente(BT_Elementarprodukt _elementarProdukt)
        {
            return
                _elementarProdukt.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8);
        }

        #endregion

        #region XML-Inhalte

        /// <summary>
        /// Bei einer Rente ist das immer der einzige Wert.
        /// Legen wir uns also fest, an welcher Stelle wir den Wert lesen...
        /// Das sich die Zeile in der Szenarioliste von Produkt zu Produkt verschieben kann, suchen wir den Wert 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns></returns>
        public string Teilrente70(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // Looks up the course GesamteTeilrente70Des_108 for the given scenario and row. As in
            // most string getters here, the decimal? result goes through KonvertToString with 2 as
            // its second argument.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilrente70Des_108, _szen), 2);
        }

        /// <summary>
        /// This overload has no scenario: SucheBetragDecimal receives only product, row and the
        /// entry kind GarantierteMonatliche_111.
        /// </summary>
        public string GarantierteRenteBeiBeitragsfreistellung(BT_Produkt _prod, int _zeile)
        {
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111), 2);
        }

        /// <summary>
        /// XML-Inhalt des Tags "<Renten>/<GarantierteMonatliche_111>" zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_zeile">Value</param>
        /// <param name="_termin">Datum zu dem der Wert zur?ckgeliefert werden soll,
        ///  wenn null, wird der Wert ?ber den Vertragsbeginn plus 5 Jahren 
        /// berechnet</param>
        /// <returns>Value als String</returns>
        public string GarantierteRenteBeiBeitragsfreistellung(BT_Elementarprodukt _prod, int _zeile,
            DateTime? _termin)
        {
            // Uses the elementary-product lookup instead of the product lookup and forwards
            // _termin unchanged, so SucheBetragElementarprodukt decides how a null _termin is
            // handled.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragElementarprodukt(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111, _termin), 2);
        }

        /// <summary>
        /// HV-XML-Inhalt des Tags "Renten/RentenBeiPflegeoption" zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string RenteBeiPflegeoption(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        {
            // Reads the entry kind GesamteMonatlicheRente_129 for the given scenario and row.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129, _szen), 2);
        }

        /// <summary>
        /// HV-XML-Inhalt des Tags "Renten/RentenBeiPflegeoptionZumRentenbeginn"
        /// zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string RenteBeiPflegeoptionZumRentenbeginn(BT_Produkt _prod, int _zeile,
            BT_ST_Szenario? _szen)
        {
            // Same lookup as RenteBeiPflegeoption, except that it uses the entry kind
            // GesamteMonatlicheRente_157.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_157, _szen), 2);
        }

        /// <summary>
        /// HV-XML-Inhalt des Tags "Renten/RentenerhoehungBeiPflegeoption"
        /// zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string RentenerhoehungBeiPflegeoption(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        {
            // Reads the increase rather than the pension itself, using the entry kind
            // GesamteMonatlicheRentenerhoehung_130.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRentenerhoehung_130, _szen), 2);
        }

        /// <summary>
        /// Liefert den XML-Wert aus "Renten/TeildynamischeBonusrente"
        /// als String zur?ck.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns>Value</returns>
        public string TeildynamischeBonusrente(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            //Wert aus dem XML lesen
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, _szen), 2);
        }

        /// <summary>
        /// Reads RenteAusSchlussueberschuss_145 for the given scenario. Its parameter order
        /// (product, scenario, row) differs from the Pflegeoption getters, which take the row
        /// before the scenario, so positional calls must match each signature.
        /// </summary>
        public string SchlussUeberschussRente(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145, _szen), 2);
        }

        /// <summary>
        /// XML-Inhalt des Tags "Renten/GarantierteRenteBeiBeitragsfreistellung"
        /// zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_szen"></param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string GesamteRenteBeiBeitragsfreistellung(BT_Produkt _prod, BT_ST_Szenario? _szen,
            int _zeile)
        {
            // Reads the entry kind GesamteMonatlicheBetragsfreie_112 filtered by scenario. The
            // GarantierteRenteBeiBeitragsfreistellung overloads read GarantierteMonatliche_111
            // instead.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112,
                        _szen), 2);
        }

        /// <summary>
        /// XML-Inhalt des Tags "Renten/GarantierteBeitragsfreieRenteBeiKuendigung"
        /// zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string GarantierteBeitragsfreieRenteBeiKuendigung(BT_Produkt _prod, int _zeile)
        {
            // Unlike most getters here, this one uses an entry kind from
            // BT_EnumLeistungsArtVerlaufEintragBasis and passes no scenario.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteBeitragsfreie_9), 2);
        }

        /// <summary>
        /// XML-Inhalt des Tags "Renten/GesamteBeitragsfreieRenteBeiKuendigung"
        /// zur?ckgeben.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_szen"></param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string GesamteBeitragsfreieRenteBeiKuendigung(BT_Produkt _prod, BT_ST_Szenario? _szen,
            int _zeile)
        {
            // Uses the Basis entry kind GesamteBeitragsfreieNach_10 with a scenario. The
            // guaranteed counterpart above reads GarantierteBeitragsfreie_9 without one.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    SucheBetragDecimal(_prod, _zeile,
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamteBeitragsfreieNach_10,
                        _szen), 2);
        }

        /// <summary>
        /// Liefert den XML-Wert aus "VST/GarantierteRenteBeiAblauf" als String zur?ck.
        /// </summary>
        /// <param name="_lebenEleProdHV"></param>
        /// <returns></returns>
        public string GarantierteRenteBeiAblauf(BT_Elementarprodukt _lebenEleProdHV)
        {
            // The value is turned into text by its own ToString, not by KonvertToString with 2, so
            // its format is whatever that ToString yields. No payment frequency is passed here,
            // unlike in Bonusrente.
            return
                _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf)
                    .ToString();
        }

        /// <summary>
        /// Liefert den XML-Wert aus "VST/GarantierteRenteBeiAblaufOhneZulagen" als String zur?ck.
        /// </summary>
        /// <param name="_lebenEleProdHV"></param>
        /// <returns></returns>
        public string GarantierteRenteBeiAblaufOhneZulagen(BT_Elementarprodukt _lebenEleProdHV)
        {
            // Follows the same pattern as GarantierteRenteBeiAblauf, but with the entry kind
            // GarantierteRenteBeiAblaufOhneZulagen.
            return
                _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen)
                    .ToString();
        }

        /// <summary>
        /// Liefert den XML-Wert aus "Renten/GesamteRenteAufgeschoben_241" mit zwei Nachkommastellen
        /// zur?ck.
        /// </summary>
        /// <param name="_prod">Das Rentenproduct</param>
        /// <param name="_szen">Szenario der Ueberschussanteile</param>
        /// <param name="_zeile">Value</param>
        /// <returns>Value als String</returns>
        public string GesamteRenteAufschub(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen, DateTime _termin)
        {
            // dec stays null unless both a matching course and a valid row are found, and that
            // null is then handed to KonvertToString.
            decimal? dec = null;
            _prod.GetHauptVersicherung();
            // Takes the first course of kind GesamteRenteBeiAufgeschobenen_241 whose
            // UeberschussSatzTyp equals _szen. With a null _szen, only courses whose type is also
            // null match, because the lifted == treats two nulls as equal.
            BT_Verlauf xeRenteAufgeschob = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241 
                                                                        && (p.UeberschussSatzTyp == _szen));

            // Guards the row index against the entry count. For example, with 3 entries, _zeile 2
            // reads the third amount and _zeile 3 leaves dec null. The check covers only the upper
            // bound, so _zeile must be zero or more.
            if (xeRenteAufgeschob != null && xeRenteAufgeschob.Verlaufseintrag.Count > 0 && xeRenteAufgeschob.Verlaufseintrag.Count > _zeile)
                dec = xeRenteAufgeschob.Verlaufseintrag.ElementAt(_zeile).Betrag;

            // The result is formatted whether or not a row was found, so a missing course or row
            // produces KonvertToString's output for null.
            return BT_AllgemeineFunktionen.KonvertToString(dec, 2);
        }

        /// <summary>
        /// Sucht zu einem Produkt in einem speziellen Kapitalwahlrecht den
        /// entsprechenden Wert raus.
        /// </summary>
        /// <param name="_prod">Das Produkt</param>
        /// <param name="_zeile">Der Eintrag aus der Liste des Verlaufselement (beginnend mit 0)</param>
        /// <param name="_termin">Termin an dem man den Wert sucht (optional bzw. default = null)</param>
        /// <returns></returns>
        public string GarantierteRenteVorgezogen(BT_Produkt _prod, int _zeile, DateTime? _termin = null)
        {
            decimal? dec = null;

            // There is no scenario filter here: the first course of kind
            // GarantierteRenteBeiDes_103 is used whatever its UeberschussSatzTyp.
            BT_Verlauf xeRenteVorgzeogen = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteRenteBeiDes_103);

            // Applies the same bounds rule as GesamteRenteAufschub: _zeile selects a zero-based
            // row, and an index at or beyond the count leaves dec null.
            if (xeRenteVorgzeogen != null && xeRenteVorgzeogen.Verlaufseintrag.Count > 0 && xeRenteVorgzeogen.Verlaufseintrag.Count > _zeile)
                dec = xeRenteVorgzeogen.Verlaufseintrag.ElementAt(_zeile).Betrag;

            return BT_AllgemeineFunktionen.KonvertToString(dec, 2);
        }

        /// <summary>
        /// Sucht zu einem Produkt in einem speziellen Kapitalwahlrecht den
        /// entsprechenden Wert raus.
        /// </summary>
        /// <param name="_prod">Das Produkt</param>
        /// <param name="_szen">Szenario der Ueberschussanteile</param>
        /// <param name="_zeile">Der Eintrag aus der Liste des Verlaufselement (beginnend mit 0)</param>
        /// <param name="_termin">Termin an dem man den Wert sucht (optional bzw. default = null)</param>
        /// <returns></returns>
        public string GesamteRenteVorgezogen(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile, DateTime? _termin = null)
        {
            decimal? dec = null;

            // Filters by both the kind GesamteRenteBeiVerlegung_104 and the scenario, so one
            // product can yield different amounts per surplus scenario. A null _szen matches only
            // courses without a scenario type.
            BT_Verlauf xeRenteVorgzeogen = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104
                                                                        && p.UeberschussSatzTyp == _szen);

            // Uses the same index rule as above; for example, a course with 5 entries accepts rows
            // 0 to 4.
            if (xeRenteVorgzeogen != null && xeRenteVorgzeogen.Verlaufseintrag.Count > 0 && xeRenteVorgzeogen.Verlaufseintrag.Count > _zeile)
                dec = xeRenteVorgzeogen.Verlaufseintrag.ElementAt(_zeile).Betrag;

            return BT_AllgemeineFunktionen.KonvertToString(dec, 2);
        }

        /// <summary>
        /// Chooses the entry kind from the main insurance, then reads the top-up course for the
        /// given scenario. It returns the raw decimal? without formatting.
        /// </summary>
        public decimal? GarantierteRenteAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            var ele = _produkt.GetHauptVersicherung();
            // Starts as false, so any main insurance that is not a BT_ZulagenRente keeps the Basis
            // kind.
            var istHauptvertrag = false;
            // Both conditions must hold: IstZulagenRente must return true and the object must
            // actually be a BT_ZulagenRente, so the as-cast below cannot yield null.
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                // Only a Verrechnungsmodell set to true leaves istHauptvertrag false; both null
                // and false set it to true. For example, null selects
                // GarantierteMonatlicheFuer_113, while true selects GarantierteMonatliche_3.
                if (rente.ZulagenDaten.Verrechnungsmodell != null && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113
                : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;
            return GetWertAusZuzahlungsverlauf(_produkt, xeArt, _szen);
        }

        /// <summary>
        /// This string overload makes the same kind choice but has no scenario, so
        /// GetWertAusZuzahlungsverlauf is called with two arguments only.
        /// </summary>
        public string GarantierteRenteAusZuzahlungen(BT_Produkt _produkt)
        {
            var ele = _produkt.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113
                : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;

            return BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, xeArt), 2);
        }

        /// <summary>
        /// Applies the same Zulagen decision as GarantierteRenteAusZuzahlungen with a different
        /// pair of kinds: GarantierteMonatlicheFuer_169 in the Zulagen case and
        /// GarantierteMonatliche_165 otherwise.
        /// </summary>
        public string GarantierteRenteInclZuzahlungen(BT_Produkt _produkt)
        {
            var ele = _produkt.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_169
                : BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_165;

            // No scenario is passed here, matching the string form of
            // GarantierteRenteAusZuzahlungen.
            return BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, xeArt), 2);
        }

        /// <summary>
        /// This is the scenario-aware decimal? form of the same lookup. Each overload repeats the
        /// Zulagen check on its own, so a change to that rule must be made in every copy to keep
        /// the kinds in step.
        /// </summary>
        public decimal? GarantierteRenteInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            var ele = _produkt.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_169
                : BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_165;

            return GetWertAusZuzahlungsverlauf(_produkt, xeArt, _szen);
        }

        public string GesamteRenteAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            // A thin wrapper whose only added step is formatting the result of
            // GesamteRenteAusZuzahlungenDecimal.
            return BT_AllgemeineFunktionen.KonvertToString(GesamteRenteAusZuzahlungenDecimal(_produkt, _szenario), 2);
        }

        /// <summary>
        /// _szenario defaults to null, so a call without it passes null explicitly to
        /// GetWertAusZuzahlungsverlauf, rather than using the two-argument call made elsewhere.
        /// </summary>
        public decimal? GesamteRenteAusZuzahlungenDecimal(BT_Produkt _produkt, BT_ST_Szenario? _szenario = null)
        {
            var ele = _produkt.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            // Selects GesamteMonatlicheRente_114 for a Zulagen contract whose Verrechnungsmodell
            // is not true, and the Basis kind GesamteMonatlicheRente_4 otherwise.
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_114
                : BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4;

            return GetWertAusZuzahlungsverlauf(_produkt, xeArt, _szenario);
        }

        /// <summary>
        /// Applies the same Zulagen rule to choose between GesamteMonatlicheRente_170 and
        /// GesamteMonatlicheRente_166, then formats the scenario-specific value.
        /// </summary>
        public string GesamteRenteMtlInclZuzahlungenOhneBwr(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            var ele = _prod.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null
                    && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_170
                : BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_166;

            return BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod, xeArt, _szen), 2);
        }

        /// <summary>
        /// Makes no Zulagen decision: the single kind RenteMonatlichAusBewertungsreserven_119 is
        /// read for every product.
        /// </summary>
        public decimal? RenteAusBwrAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            return GetWertAusZuzahlungsverlauf(_produkt,
                BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, _szenario);
        }

        /// <summary>
        /// _szen is optional here, and its default null is passed on to the decimal form.
        /// </summary>
        public string GesamteRenteMtlMitBwrAusZuzahlungen(BT_Produkt _prod, BT_ST_Szenario? _szen = null)
        {
            return BT_AllgemeineFunktionen.KonvertToString(
                GesamteRenteMtlMitBwrAusZuzahlungenDecimal(_prod, _szen), 2);
        }

        public decimal? GesamteRenteMtlMitBwrAusZuzahlungenDecimal(BT_Produkt _prod, BT_ST_Szenario? _szen = null)
        {
            var ele = _prod.GetHauptVersicherung();
            var istHauptvertrag = false;
            if (ele.IstZulagenRente() && ele is BT_ZulagenRente)
            {
                var rente = ele as BT_ZulagenRente;
                if (rente.ZulagenDaten.Verrechnungsmodell != null
                    && ((bool)rente.ZulagenDaten.Verrechnungsmodell))
                    istHauptvertrag = false;
                else
                    istHauptvertrag = true;
            }
            // Selects GesamteRenteMitBewertungsreserven_135 for a Zulagen contract without a true
            // Verrechnungsmodell, and GesamteRenteMitBewertungsreserven_134 otherwise.
            var xeArt = istHauptvertrag
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135
                : BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134;

            return GetWertAusZuzahlungsverlauf(_prod, xeArt, _szen);
        }

        /// <summary>
        /// Reads the fixed kind MoeglicheMonatlicheRente_142 from the top-up course for the
        /// scenario, without any Zulagen decision.
        /// </summary>
        public string RenteMtlAusFondsguthabenAusZuzahlungen(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            return BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod,
                BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_142, _szen), 2);
        }

        /// <summary>
        /// Works like the getter above but uses the kind MoeglicheMonatlicheRente_167.
        /// </summary>
        public string RenteMtlAusFondsguthabenInclZuzahlungenOhneBwr(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            return BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod,
                BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_167, _szen), 2);
        }

        /// <summary>
        /// Reads the same kind, MonatlicheTeildynamische_177, as TeildynamischeBonusrente, but
        /// through the top-up lookup and without a row index.
        /// </summary>
        public string TeildynamischeBonusrenteAusZuzahlungen(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            //Wert aus dem XML lesen
            return
                BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, _szen), 2);
        }

        /// <summary>
        /// Uses the kind MonatlicheTeildynamische_178 where TeildynamischeBonusrenteAusZuzahlungen
        /// uses MonatlicheTeildynamische_177; otherwise the call is identical.
        /// </summary>
        public string TeildynamischeBonusrenteInclZuzahlungen(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            //Wert aus dem XML lesen
            return
                BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_178, _szen), 2);
        }

        /// <summary>
        /// Uses the same kind as Teilrente70 (GesamteTeilrente70Des_108), but reads it through
        /// GetWertAusZuzahlungsverlauf, which takes no row index.
        /// </summary>
        public string Teilrente70AusZuzahlung(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            return
                BT_AllgemeineFunktionen.KonvertToString(GetWertAusZuzahlungsverlauf(_prod,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilrente70Des_108, _szen), 2);
        }

        /// <summary>
        /// Returns the raw decimal? for the kind BewertungsreservenRente_158 without formatting.
        /// </summary>
        public decimal? BwrMtlRenteInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            return GetWertAusZuzahlungsverlauf(_produkt,
                BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158, _szenario);
        }

        /// <summary>
        /// Returns the formatted value for GesamteMonatlicheRente_162. Like the other fixed-kind
        /// getters, it does not inspect the main insurance.
        /// </summary>
        public string GesamteRenteInclBWRInclZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            return BT_AllgemeineFunktionen.KonvertToString
                (GetWertAusZuzahlungsverlauf(_produkt,
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_162, _szenario), 2);
        }

        #endregion
    }
}
