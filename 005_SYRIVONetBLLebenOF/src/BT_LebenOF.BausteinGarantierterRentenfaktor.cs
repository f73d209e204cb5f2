/*
 * These methods build screen-output rows for a life insurance offer. Each one appends formatted
 * entries from BT_BildschirmausgabeFabrik to a list the caller passes in, so rows appear in the
 * order the methods are called. Most methods return or skip silently, adding nothing, when the
 * product or contract is missing or a condition for the row is not met. The two methods for the
 * drawdown phase (Abrufphase) work out a contract year and look up the guaranteed annuity factor
 * for that year with SucheBetragMit6NK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Leben;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        public void BausteinWertIhrerAbsicherungBeiBeginn(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _lep)
        {
            if (_lep == null) return;

            var aak = _lep as DM.Bipro.Leben.BT_ArbeitskraftAbsicherung;
            // A labour-force protection contract that has a waiting period (Karenzzeit) gets no
            // row at all.
            if (aak != null && aak.HatKarenzzeit()) return;

            // The protection value comes from WertDerAbsicherungFuerEp and is shown with 0 decimal
            // places.
            var wertAbsicherung = WertDerAbsicherungFuerEp(_lep);
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Wert Ihrer Absicherung bei Beginn", wertAbsicherung, 0, true));
        }

        public void BausteinBeitragBavMisch(List<BT_AusgabeObjekt> _ausgabeListe, BT_ST_Zahlungsweise? _zahlungsweise, BT_Produkt _produkt)
        {
            // Rows are produced only for mixed-financed company pensions; for any other product,
            // or a null product, the list is left unchanged.
            if (_produkt != null && _produkt.IstMischfinanzierteBav())
            {
                // The payment frequency text from BT_EnumToString.Zahlweise goes into every label,
                // so all parts are stated for the same payment interval as the total.
                string sText = $"Gesamtbeitrag {BT_EnumToString.Zahlweise(_zahlungsweise)}, davon:";
                
                decimal? decBruttobeitragJahr = _produkt.GetBruttobeitragWert(_zahlungsweise);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(sText, BT_AllgemeineFunktionen.KonvertToString(decBruttobeitragJahr, 2)));

                sText = $"- Arbeitgeber-Anteil {BT_EnumToString.Zahlweise(_zahlungsweise)}";

                decimal? ausgabeBetrag;
                ausgabeBetrag = _produkt.GetAgBeitrag();
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(sText, BT_AllgemeineFunktionen.KonvertToString(ausgabeBetrag, 2)));

                decimal vwlAg = _produkt.GetBavVwlAg();
                decimal vwlAn = _produkt.GetBavVwlAn();

                // The employer and employee VWL amounts are merged into one row, which appears
                // only if their sum is positive, e.g. 20.00 + 6.65 gives one row of 26.65.
                if (vwlAg + vwlAn > 0)
                { 
                    sText = $"- VWL-Anteil {BT_EnumToString.Zahlweise(_zahlungsweise)}";
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(sText, BT_AllgemeineFunktionen.KonvertToString(vwlAg + vwlAn, 2)));
                }

                decimal decAvwlanteil = _produkt.GetAvwlBeitrag();

                // The AVWL row is likewise left out when the amount is zero or negative.
                if (decAvwlanteil > 0)
                {
                    sText = $"- AVWL-Anteil {BT_EnumToString.Zahlweise(_zahlungsweise)}";
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(sText, BT_AllgemeineFunktionen.KonvertToString(decAvwlanteil, 2)));
                }

                sText = $"- Arbeitnehmer-Anteil {BT_EnumToString.Zahlweise(_zahlungsweise)}";
                // The employee share is read from the product as its own premium value, not
                // derived as the total minus the other shares.
                decimal decAnteilArbeitnehmer = _produkt.GetBeitragWert(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(sText, BT_AllgemeineFunktionen.KonvertToString(decAnteilArbeitnehmer, 2)));
            }
        }

        public void BausteinJahresrente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv)
        {
            if (_hv == null) return;

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Jahresrente", LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente), 0, true));
        }

        public void BausteinBeitragssumme(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _elementarProdukt)
        {
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitragssumme", _elementarProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme), 0, true));
        }

        public void BausteinGarantierteErlebensfallleistungInProzent(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _elementarProdukt)
        {
            string text = null;
            // The percentage is inserted into the text as it is, with the default decimal
            // formatting and no rounding.
            decimal gePi = _elementarProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.ProzentBeitragssumme);

            // A basic pension (Basisrente) takes precedence over InvestGarant; if the product is
            // neither, text stays null and no heading is added.
            if (_elementarProdukt.IstBasisRente())
            {
                text = $"davon stehen  {gePi} % garantiert zum Rentenbeginn für die Verrentung zur Verfügung";
            }
            else if (_elementarProdukt.IstInvestGarant())
            {
                text = $"davon {gePi} % zum Rentenbeginn garantiert";
            }

            if (text != null)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(text));
            }
        }

        public void BausteinBeitragsdepoteinzahlung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenprodukt)
        {
            if (_lebenprodukt != null && _lebenprodukt.Beitragsdepot != null)
            {
                // A deposit (Beitragsdepot) without a value produces no row; a set value is shown
                // with 2 decimal places.
                if (_lebenprodukt.Beitragsdepot.Wert.HasValue)
                {
                    decimal wert = _lebenprodukt.Beitragsdepot.Wert.Value;
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitragsdepoteinzahlung", wert, 2, true));
                }
            }
        }

        public void BausteinGarantierterRentenfaktor(BT_Elementarprodukt _hv, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // Whether the factor may be shown for this main contract is decided by
            // IstGarantierterRentenfaktorInBildschirmausgabeErlaubt; if not, nothing is added.
            if (IstGarantierterRentenfaktorInBildschirmausgabeErlaubt(_hv))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("garantierter Rentenfaktor:"));
                // The annuity per 1,000 EUR of credit is shown with 6 decimal places.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("jährliche Rente pro 1.000 EUR Guthaben", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor), 6, true));
            }
        }

        /// <summary>
        /// Ausgabe garantierter Rentenfaktor zu Beginn der Abrufphase
        /// </summary>
        public void BausteinGarantierterRentenfaktorBeginnAbrufphase(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            if (_lebenProdukt == null) return;

            var hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null) return;

            // The same permission check as the end-of-phase method, so either both rows appear or
            // neither does.
            if (IstGarantierterRentenfaktorMitAbrufphaseInBildschirmausgabeErlaubt(hv))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("garantierter Rentenfaktor", " zum Beginn der Abrufphase:"));

                // The start year of the drawdown phase is the contract term minus the drawdown
                // years, with null read as 0 and the result clamped at 0, e.g. 30 − 5 = 25, while
                // a 35-year drawdown phase in a 30-year term gives 0.
                var j = Math.Max((hv.DauerInJahren() ?? 0)
                    - (hv.GetAbrufphaseJahre() ?? 0), 0);

                // The factor is looked up for that year in the course entries of type
                // GarantierterRentenfaktor_139; if the lookup returns null, 0 is shown.
                var rentenfaktor = SucheBetragMit6NK(_lebenProdukt, j,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139)
                    ?? 0;

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("jährliche Rente pro 1.000 EUR Guthaben", rentenfaktor, 6, true));
            }
        }

        /// <summary>
        /// Ausgabe garantierter Rentenfaktor zum Ende der Abrufphase
        /// </summary>
        public void BausteinGarantierterRentenfaktorEndeAbrufphase(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            if (_lebenProdukt == null) return;

            var hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null) return;

            if (IstGarantierterRentenfaktorMitAbrufphaseInBildschirmausgabeErlaubt(hv))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("garantierter Rentenfaktor", " zum Ende der Abrufphase:"));

                // The end of the drawdown phase is taken to be the full contract term, e.g. year
                // 30 for a 30-year contract, or 0 if the term is null.
                var j = hv.DauerInJahren() ?? 0;

                var rentenfaktor = SucheBetragMit6NK(_lebenProdukt, j,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139)
                    ?? 0;

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("jährliche Rente pro 1.000 EUR Guthaben", rentenfaktor, 6, true));
            }
        }
    }
}
