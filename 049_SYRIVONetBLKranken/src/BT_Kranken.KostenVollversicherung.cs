/*
 * Fills in an annual premium sum on a product component, and works out three cost figures for
 * full-coverage tariffs. The sum is derived from the total premium matching the requested payment
 * mode. The three cost methods share one pattern. Each reads named values through BT_BTRG.Beitrag,
 * keyed by tariff id, sex, age, discount and a value name. Each then either applies those values
 * to internal lookups (Compact100 and Bonus tariffs) or to the stored annual tariff premium
 * without statutory surcharge (all other tariffs). Only BelegeJaehrlicheBeitragssumme changes its
 * argument; the cost methods read their inputs and return a decimal.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.KrankenBasis;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : KrankenBasis.BT_KrankenBasis
    {
        /// <summary>
        /// Belegt die jährliche Beitragssumme in Abhängigkeit zur gewünschten Zahlungsweise.
        /// </summary>
        private static void BelegeJaehrlicheBeitragssumme(BT_Produktbaustein _vkp)
        {
            // Only the total premium whose payment mode equals the requested one is used; if
            // several match, the first wins.
            BT_Beitrag beitragGesamt = _vkp.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == _vkp.GewuenschteZahlungsweise);

            // Without a matching total premium nothing is added or changed.
            if (beitragGesamt == null)
                return;

            decimal faktor;
            // Maps the requested payment mode to the multiplier for the total premium. Quarterly,
            // half-yearly and any unlisted mode return without touching the list. Example:
            // Jaehrlich_1 with a total of 100 gives 12 × 100 = 1200.
            switch (_vkp.GewuenschteZahlungsweise)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    faktor = 12m;
                    break;
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    return;
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    return;
                case BT_ST_Zahlungsweise.Monatlich_8:
                    faktor = 4m;
                    break;
                case BT_ST_Zahlungsweise.Sonstiges_5:
                    faktor = 2m;
                    break;
                case BT_ST_Zahlungsweise.Einmalig_6:
                    faktor = 1m;
                    break;
                default:
                    return;
            }

            if (faktor == 0)
                return;

            // The annual sum is stored as a one-off (Einmalig_6) entry in euros. It is created
            // with amount 0 only when absent, so repeated calls reuse it instead of adding
            // duplicates.
            if (!_vkp.Beitrag.Any(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.JaehrlicheBeitragssumme && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
            {
                _vkp.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.JaehrlicheBeitragssumme, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, Betrag = 0 });
            }

            // Cannot be null here, because the entry was ensured just above; if duplicates already
            // existed, only the first one is updated.
            BT_Beitrag jaehrlicheBeitragssumme = _vkp.Beitrag.FirstOrDefault
                (
                    _beitrag => 
                        _beitrag.ArtID == BT_EnumBeitragErweitert.JaehrlicheBeitragssumme 
                        && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                );

            // Betrag is nullable, so a total premium without an amount makes the annual sum null
            // rather than 0.
            jaehrlicheBeitragssumme.Betrag = beitragGesamt.Betrag * faktor;
        }

        /// <summary>
        /// Berechnet die einmaligen Kosten (Zillmerung) im Vollversicherungsbereich
        /// </summary>
        static private decimal EinmaligeKostenVollversicherung(BT_Tarif _tar, BT_BTRG _beitraege, int _geschlecht, int _alter, BT_BTRG.Rabatt _rabatt)
        {
            // Stays 0 when the non-Compact/Bonus branch finds no annual tariff premium or the
            // premium has no amount.
            decimal zillmerung = 0;
            // The factor from the "ZillmerungUndCo" value scales whichever base the tariff branch
            // below selects.
            double RBfaktor = _beitraege.Beitrag(
                _tar.TarifID,
                _geschlecht,
                _alter,
                _rabatt,
                true,
                null,
                "ZillmerungUndCo");
            // Compact100 and Bonus take their base from the "GrundBeitragPlus" lookup. Their
            // result is computed in double and converted only at the end, so a NaN or out-of-range
            // product makes Convert.ToDecimal throw.
            if (_tar.TarifID == BT_Tarif.KV_TARIFE.Compact100.ToString()
                || _tar.TarifID == BT_Tarif.KV_TARIFE.Bonus.ToString())
            {
                zillmerung = Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                    _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "GrundBeitragPlus")
                    * RBfaktor);
            }
            else
            {
                // Other tariffs use the annual premium without statutory surcharge already stored
                // on the tariff. Example: 600 with a factor of 0.5 gives 300.
                BT_Beitrag beitrag = _tar.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                if (beitrag != null)
                {
                    if (beitrag.Betrag.HasValue)
                        zillmerung = beitrag.Betrag.Value * Convert.ToDecimal(RBfaktor);
                }
            }

            return zillmerung;
        }

        /// <summary>
        /// Berechnet den Beitrag für die laufenden Kosten im Vollversicherungsbereich
        /// </summary>
        static private decimal LaufendeKostenVollversicherung(BT_Tarif _tar, BT_BTRG _beitraege, int _geschlecht, int _alter, BT_BTRG.Rabatt _rabatt)
        {
            // Accumulates up to three parts: unit costs, the "Plus" share and, for
            // Compact100/Bonus without unit costs, the basic share.
            decimal laufendeKosten = 0;
            double stueckkosten = _beitraege.Beitrag(
                _tar.TarifID,
                 _geschlecht,
                _alter,
                _rabatt,
                true,
                null,
                "Stueckkosten");
            // Only positive unit costs are added. A negative lookup result is neither added nor
            // treated as zero below.
            if (stueckkosten > 0)
            {
                // For the Ableben tariff, unit costs are multiplied by the first monthly-relief
                // value. Example: 2 × 50 = 100. If that value is absent or null, nothing is added.
                if (_tar.TarifID == BT_Tarif.KV_TARIFE.Ableben.ToString())
                {
                    BT_VersicherungssummeOderLeistung vsol = _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
                    if (vsol != null)
                    {
                        if (vsol.Wert != null) laufendeKosten += Convert.ToDecimal(stueckkosten) * vsol.Wert.Value;
                    }
                }
                else
                {
                    laufendeKosten += Convert.ToDecimal(stueckkosten);
                }

            }
            // Compact100 and Bonus add GrundBeitragPlus × Plusfaktor × SummeAbschlusskostenPlus.
            // Example: 40 × 1.1 × 0.05 = 2.2.
            if (_tar.TarifID == BT_Tarif.KV_TARIFE.Compact100.ToString()
                || _tar.TarifID == BT_Tarif.KV_TARIFE.Bonus.ToString())
            {
                decimal SummeAbschlusskosten = Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "SummeAbschlusskostenPlus"));

                decimal GrundBeitragPlus = Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "GrundBeitragPlus"));
                GrundBeitragPlus *= Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "Plusfaktor"));
                laufendeKosten += GrundBeitragPlus * SummeAbschlusskosten;
                // Only when the unit-cost lookup returned exactly 0 is a second share added. It
                // uses the GrundBeitragPlus value without Plusfaktor, times the non-Plus
                // SummeAbschlusskosten.
                if (stueckkosten == 0)
                {
                    decimal GrundBeitrag = Convert.ToDecimal(_beitraege.Beitrag(
                     _tar.TarifID,
                      _geschlecht,
                      _alter,
                     _rabatt,
                     true,
                     null,
                     "GrundBeitragPlus"));
                    SummeAbschlusskosten = Convert.ToDecimal(_beitraege.Beitrag(
                        _tar.TarifID,
                         _geschlecht,
                        _alter,
                        _rabatt,
                        true,
                        null,
                        "SummeAbschlusskosten"));
                    laufendeKosten += GrundBeitrag * SummeAbschlusskosten;
                }
            }
            else
            {
                // Other tariffs multiply the stored annual premium by the SummeAbschlusskosten
                // rate. Without that premium or its amount, only the unit costs remain.
                BT_Beitrag beitrag = _tar.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                if (beitrag != null)
                {
                    if (beitrag.Betrag.HasValue)
                    {
                        decimal SummeAbschlusskosten = Convert.ToDecimal(_beitraege.Beitrag(
                            _tar.TarifID,
                             _geschlecht,
                            _alter,
                            _rabatt,
                            true,
                            null,
                            "SummeAbschlusskosten"));
                        laufendeKosten += beitrag.Betrag.Value * Convert.ToDecimal(SummeAbschlusskosten);
                    }
                }
            }

            return laufendeKosten;
        }

        /// <summary>
        /// Berechnet den Beitrag der Verwaltungskosten im Vollversicherungsbereich
        /// </summary>
        static private decimal VerwaltungskostenVollversicherung(BT_Tarif _tar, BT_BTRG _beitraege, int _geschlecht, int _alter, BT_BTRG.Rabatt _rabatt)
        {
            // Follows the same three-part structure as LaufendeKostenVollversicherung, but uses
            // the administration value names.
            decimal verwaltungskosten = 0;
            double stueckkosten = _beitraege.Beitrag(
               _tar.TarifID,
                _geschlecht,
                _alter,
                _rabatt,
                true,
                null,
                "VerwaltungStueckkosten");
            // Zero or negative administration unit costs add nothing here. Only exactly 0 enables
            // the extra basic share further down.
            if (stueckkosten > 0)
            {
                // Ableben scales the unit costs by the first monthly-relief value; no such value
                // means no unit-cost share.
                if (_tar.TarifID == BT_Tarif.KV_TARIFE.Ableben.ToString())
                {
                    BT_VersicherungssummeOderLeistung vsol = _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
                    if (vsol != null)
                    {
                        if (vsol.Wert != null) verwaltungskosten += Convert.ToDecimal(stueckkosten) * vsol.Wert.Value;
                    }
                }
                else
                {
                    verwaltungskosten += Convert.ToDecimal(stueckkosten);
                }
            }
            // For Compact100 and Bonus the "Plus" share is GrundBeitragPlus × Plusfaktor ×
            // VerwaltungskostenPlus. This local Verwaltungskosten differs from the accumulator
            // verwaltungskosten only by case.
            if (_tar.TarifID == BT_Tarif.KV_TARIFE.Compact100.ToString()
                || _tar.TarifID == BT_Tarif.KV_TARIFE.Bonus.ToString())
            {
                decimal Verwaltungskosten = Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "VerwaltungskostenPlus"));

                decimal GrundBeitragPlus = Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "GrundBeitragPlus"));
                GrundBeitragPlus *= Convert.ToDecimal(_beitraege.Beitrag(
                    _tar.TarifID,
                     _geschlecht,
                    _alter,
                    _rabatt,
                    true,
                    null,
                    "Plusfaktor"));
                verwaltungskosten += GrundBeitragPlus * Verwaltungskosten;
                // Reuses the local Verwaltungskosten variable for the non-Plus rate and pairs it
                // with GrundBeitragPlus without Plusfaktor.
                if (stueckkosten == 0)
                {
                    decimal GrundBeitrag = Convert.ToDecimal(_beitraege.Beitrag(
                     _tar.TarifID,
                      _geschlecht,
                      _alter,
                     _rabatt,
                     true,
                     null,
                     "GrundBeitragPlus"));
                    Verwaltungskosten = Convert.ToDecimal(_beitraege.Beitrag(
                        _tar.TarifID,
                         _geschlecht,
                        _alter,
                        _rabatt,
                        true,
                        null,
                        "Verwaltungskosten"));
                    verwaltungskosten += GrundBeitrag * Verwaltungskosten;
                }

            }
            else
            {
                // Other tariffs apply the Verwaltungskosten rate to the stored annual premium.
                // Example: 600 × 0.03 = 18.
                BT_Beitrag beitrag = _tar.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                if (beitrag != null)
                {
                    if (beitrag.Betrag.HasValue)
                    {
                        decimal Verwaltungskosten = Convert.ToDecimal(_beitraege.Beitrag(
                            _tar.TarifID,
                             _geschlecht,
                            _alter,
                            _rabatt,
                            true,
                            null,
                            "Verwaltungskosten"));
                        verwaltungskosten += beitrag.Betrag.Value * Convert.ToDecimal(Verwaltungskosten);
                    }
                }
            }

            return verwaltungskosten;
        }
    }
}
