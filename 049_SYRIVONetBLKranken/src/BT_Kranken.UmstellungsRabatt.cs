/*
 * Computes the creditable transfer value for one tariff from a person's recorded or estimated
 * transfer amounts, and stores the intermediate results on that tariff. It takes the product's
 * base tariff from a fixed list and uses that tariff's shares to split the transfer amounts into
 * outpatient, inpatient and dental parts. Each part is then apportioned to the given tariff by its
 * share of the product's summed contributions, and divided by present values to give the
 * creditable amounts. Every tariff figure comes from a lookup on the passed BT_BTRG object, keyed
 * by tariff ID, sex, age, discount and a value name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    /// Geschäftslogikkomponente zum Thema Kranken.
    /// </summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Returns the sum of the outpatient, inpatient and dental creditable amounts. It returns 0
        /// when the product has no listed base tariff, and also when either present value is not
        /// above 0.009. _tarif.UebertragungswerteBerechnet is replaced only when a base tariff is
        /// found. When _schaetzung is true, _geschaetzerWert takes the place of the partner data.
        /// </summary>
        private decimal BerechneUmstellungsRabatt(BT_BTRG _beitraege, BT_Person _person, BT_BTRG.Rabatt _rabatt, int _geschlecht, BT_Tarif _tarif, bool _schaetzung = false, decimal _geschaetzerWert = 0)
        {
            decimal anrechenbarerWert = 0;
            BT_KrankenProdukt product = HoleKrankenProdukt(_person);
            // Both the birth date and the product start date must have values, because the next
            // line reads .Value on each of them.
            int alter = BerechneAlter(_person.Geburtsdatum_DateTime, product.Beginn_DateTime, "");
            // Counts calendar years only and ignores month and day: a birth in December 1990 and a
            // start in January 2024 give 34. Only the base tariff's share lookups use this age.
            int alterNachJahrgang = product.Beginn_DateTime.Value.Year - _person.Geburtsdatum_DateTime.Value.Year;
            // Only the first BT_Partnerdaten entry is read. Any further entries have no effect on
            // the result.
            BT_Partnerdaten partnerdaten = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
            decimal? substitutivNeubestand = 0;
            decimal? substitutivAltbestand = 0;
            decimal? stabilisierendNeubestand = 0;
            decimal? stabilisierendAltbestand = 0;
            // The four amounts are nullable. A null amount makes its products null further down,
            // and Convert.ToDecimal turns null into 0, so a missing amount contributes nothing.
            if (partnerdaten != null && partnerdaten.Uebertragungswerte != null && partnerdaten.Uebertragungswerte.Kranken != null && !_schaetzung)
            {
                substitutivNeubestand = partnerdaten.Uebertragungswerte.Kranken.SubstitutiveKVAusNeubestand;
                substitutivAltbestand = partnerdaten.Uebertragungswerte.Kranken.SubstitutiveKVAusAltbestand;
                stabilisierendNeubestand = partnerdaten.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztNeubestand;
                stabilisierendAltbestand = partnerdaten.Uebertragungswerte.Kranken.BeitragsstabilisierendEingesetztAltbestand;
            }
            // In estimate mode the partner data is skipped, and the estimate fills only the
            // new-portfolio substitutive amount. The other three amounts stay 0.
            if (_schaetzung)
            {
                substitutivNeubestand = _geschaetzerWert;
            }
            // The order of this list does not pick the base tariff. The order of the product's
            // tariffs decides which one is chosen.
            List<string> tolerierteTarife = new List<string>
			{
				BT_Tarif.KV_TARIFE.T200a25.ToString(),
				BT_Tarif.KV_TARIFE.T200a30.ToString(),
				BT_Tarif.KV_TARIFE.T210a25.ToString(),
				BT_Tarif.KV_TARIFE.T210a30.ToString(),
				BT_Tarif.KV_TARIFE.T60START.ToString(),
				BT_Tarif.KV_TARIFE.KGT140A25.ToString(),
				BT_Tarif.KV_TARIFE.KGT140A50.ToString(),
				BT_Tarif.KV_TARIFE.KGT140A100.ToString(),
				BT_Tarif.KV_TARIFE.KGT150A50.ToString(),
				BT_Tarif.KV_TARIFE.KGT150A100.ToString(),
				BT_Tarif.KV_TARIFE.KT150.ToString(),
				BT_Tarif.KV_TARIFE.KT160.ToString(),
				BT_Tarif.KV_TARIFE.KT170.ToString(),
				BT_Tarif.KV_TARIFE.KT180.ToString(),
				BT_Tarif.KV_TARIFE.KUF.ToString(),
				BT_Tarif.KV_TARIFE.KUG.ToString()
			};
            BT_Tarif basisTarif = null;
            // The first product tariff whose ID appears anywhere in the list becomes the base
            // tariff. The inner break and the outer break both stop the search at that match.
            using (IEnumerator<BT_Tarif> elementTarife = product.Elementarprodukt.OfType<BT_Tarif>().GetEnumerator())
            {
                while (elementTarife.MoveNext())
                {
                    BT_Tarif elementTarif = elementTarife.Current;
                    foreach (string tarifID in tolerierteTarife)
                    {
                        if (elementTarif.TarifID == tarifID)
                        {
                            basisTarif = elementTarif;
                        }
                        if (basisTarif != null)
                        {
                            break;
                        }
                    }
                    if (basisTarif != null)
                    {
                        break;
                    }
                }
            }
            if (basisTarif != null)
            {
                decimal? grundBeitrag = 0;
                // T200a30 and T210a30 read their base contribution under the "GrundBeitragPlus"
                // value name. Every other listed tariff uses the default lookup.
                if (basisTarif.TarifID != BT_Tarif.KV_TARIFE.T200a30.ToString() && basisTarif.TarifID != BT_Tarif.KV_TARIFE.T210a30.ToString())
                {
                    grundBeitrag = Convert.ToDecimal(_beitraege.Beitrag(basisTarif.TarifID, _geschlecht, alter, _rabatt, true, null, null));
                }
                else
                {
                    grundBeitrag = Convert.ToDecimal(_beitraege.Beitrag(basisTarif.TarifID, _geschlecht, alter, _rabatt, true, null, "GrundBeitragPlus"));
                }
                decimal? ambulantStabilNeu = 0;
                decimal? ambulantStabilAlt = 0;
                decimal? ambulantSubstNeu = 0;
                decimal? ambulantSubstAlt = 0;
                decimal? stationaerStabilNeu = 0;
                decimal? stationaerStabilAlt = 0;
                decimal? stationaerSubstNeu = 0;
                decimal? stationaerSubstAlt = 0;
                decimal? zahnStabilNeu = 0;
                decimal? zahnStabilAlt = 0;
                decimal? zahnSubstNeu = 0;
                decimal? zahnSubstAlt = 0;
                decimal? ambulantAnteil = 0;
                decimal? stationaerAnteil = 0;
                decimal? zahnAnteil = 0;
                // If the base contribution is 0 or negative, all twelve components stay 0. The
                // result is then 0, yet _tarif still receives a BT_UebertragungswerteBerechnet
                // holding zero values.
                if (grundBeitrag > 0)
                {
                    if (basisTarif != null)
                    {
                        // These shares are looked up with the birth-year age. All other lookups in
                        // this method use the age from BerechneAlter.
                        ambulantAnteil = Convert.ToDecimal(_beitraege.Beitrag(basisTarif.TarifID, _geschlecht, alterNachJahrgang, _rabatt, true, null, "AmbulantAnteil"));
                        stationaerAnteil = Convert.ToDecimal(_beitraege.Beitrag(basisTarif.TarifID, _geschlecht, alterNachJahrgang, _rabatt, true, null, "StationaerAnteil"));
                        zahnAnteil = Convert.ToDecimal(_beitraege.Beitrag(basisTarif.TarifID, _geschlecht, alterNachJahrgang, _rabatt, true, null, "ZahnAnteil"));
                    }
                    // Each of the four transfer amounts is split by area share. For example, an
                    // outpatient share of 0.5 and a new-portfolio stabilising amount of 1000 give
                    // 500.
                    ambulantStabilNeu = ambulantAnteil * stabilisierendNeubestand;
                    ambulantStabilAlt = ambulantAnteil * stabilisierendAltbestand;
                    ambulantSubstNeu = ambulantAnteil * substitutivNeubestand;
                    ambulantSubstAlt = ambulantAnteil * substitutivAltbestand;
                    stationaerStabilNeu = stationaerAnteil * stabilisierendNeubestand;
                    stationaerStabilAlt = stationaerAnteil * stabilisierendAltbestand;
                    stationaerSubstNeu = stationaerAnteil * substitutivNeubestand;
                    stationaerSubstAlt = stationaerAnteil * substitutivAltbestand;
                    zahnStabilNeu = zahnAnteil * stabilisierendNeubestand;
                    zahnStabilAlt = zahnAnteil * stabilisierendAltbestand;
                    zahnSubstNeu = zahnAnteil * substitutivNeubestand;
                    zahnSubstAlt = zahnAnteil * substitutivAltbestand;
                }
                decimal summeAmbulant = 0m;
                decimal summeStationaer = 0m;
                decimal summeZahn = 0m;
                // Sums each area's contribution over all tariffs in the product. These sums are
                // the denominators that decide how much of each part the given tariff receives.
                using (IEnumerator<BT_Tarif> produktTarife = product.Elementarprodukt.OfType<BT_Tarif>().GetEnumerator())
                {
                    while (produktTarife.MoveNext())
                    {
                        BT_Tarif produktTarif = produktTarife.Current;
                        summeAmbulant += Convert.ToDecimal(_beitraege.Beitrag(produktTarif.TarifID, _geschlecht, alter, _rabatt, true, null, "AmbulantBeitrag"));
                        summeStationaer += Convert.ToDecimal(_beitraege.Beitrag(produktTarif.TarifID, _geschlecht, alter, _rabatt, true, null, "StationaerBeitrag"));
                        summeZahn += Convert.ToDecimal(_beitraege.Beitrag(produktTarif.TarifID, _geschlecht, alter, _rabatt, true, null, "ZahnBeitrag"));
                    }
                }
                decimal tarifAmbulant = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "AmbulantBeitrag"));
                decimal tarifStationaer = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "StationaerBeitrag"));
                decimal tarifZahn = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "ZahnBeitrag"));
                // The given tariff's fraction of each area. For example, an outpatient
                // contribution of 50 out of a product sum of 200 gives 0.25. A sum that is not
                // positive gives 0 and avoids a division by zero.
                decimal anteilAmbulant = (summeAmbulant > 0m) ? (tarifAmbulant / summeAmbulant) : 0m;
                decimal anteilStationaer = (summeStationaer > 0m) ? (tarifStationaer / summeStationaer) : 0m;
                decimal anteilZahn = (summeZahn > 0m) ? (tarifZahn / summeZahn) : 0m;
                // Applies the tariff's fraction to each component. For example, 0.25 times 500
                // gives 125.
                decimal? uwAmbulantStabilNeu = anteilAmbulant * ambulantStabilNeu;
                decimal? uwAmbulantStabilAlt = anteilAmbulant * ambulantStabilAlt;
                decimal? uwAmbulantSubstNeu = anteilAmbulant * ambulantSubstNeu;
                decimal? uwAmbulantSubstAlt = anteilAmbulant * ambulantSubstAlt;
                decimal? uwStationaerStabilNeu = anteilStationaer * stationaerStabilNeu;
                decimal? uwStationaerStabilAlt = anteilStationaer * stationaerStabilAlt;
                decimal? uwStationaerSubstNeu = anteilStationaer * stationaerSubstNeu;
                decimal? uwStationaerSubstAlt = anteilStationaer * stationaerSubstAlt;
                decimal? uwZahnStabilNeu = anteilZahn * zahnStabilNeu;
                decimal? uwZahnStabilAlt = anteilZahn * zahnStabilAlt;
                decimal? uwZahnSubstNeu = anteilZahn * zahnSubstNeu;
                decimal? uwZahnSubstAlt = anteilZahn * zahnSubstAlt;
                // The new object replaces any earlier one on _tarif. Math.Round on decimal with
                // two places rounds midpoints to even, so 0.125 becomes 0.12.
                _tarif.UebertragungswerteBerechnet = new BT_UebertragungswerteBerechnet
                {
                    UebertragungswertAmbulant = new decimal?(Math.Round(Convert.ToDecimal(uwAmbulantStabilNeu) + Convert.ToDecimal(uwAmbulantStabilAlt) + Convert.ToDecimal(uwAmbulantSubstNeu) + Convert.ToDecimal(uwAmbulantSubstAlt), 2)),
                    UebertragungswertStationaer = new decimal?(Math.Round(Convert.ToDecimal(uwStationaerStabilNeu) + Convert.ToDecimal(uwStationaerStabilAlt) + Convert.ToDecimal(uwStationaerSubstNeu) + Convert.ToDecimal(uwStationaerSubstAlt), 2)),
                    UebertragungswertZahn = new decimal?(Math.Round(Convert.ToDecimal(uwZahnStabilNeu) + Convert.ToDecimal(uwZahnStabilAlt) + Convert.ToDecimal(uwZahnSubstNeu) + Convert.ToDecimal(uwZahnSubstAlt), 2))
                };
                decimal kostensatzfaktor = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "Kostensatzfaktor"));
                decimal rentenbarwertGesamt = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "RentenbarwertGesamt"));
                decimal rentenbarwertZALRORIX = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, alter, _rabatt, true, null, "RentenbarwertZALRORIX"));
                // Both present values share the same cost-rate factor. The ZALRORIX present value is
                // the divisor for new-portfolio amounts, and the total present value is the
                // divisor for old-portfolio amounts.
                decimal barwertZALRORIX = kostensatzfaktor * rentenbarwertZALRORIX;
                decimal barwertGesamt = kostensatzfaktor * rentenbarwertGesamt;
                // Both present values must exceed 0.009 before they are used as divisors.
                // Otherwise the creditable fields stay unset on the new object and the method
                // returns 0.
                if (barwertGesamt > 0.009m && barwertZALRORIX > 0.009m)
                {
                    // Each of the four terms is rounded on its own before they are added. For
                    // example, 125 divided by a ZALRORIX present value of 11 (factor 1.1 × 10) is
                    // 11.3636, which rounds to 11.36. Because of this, the total can differ from
                    // rounding the sum.
                    decimal wert = Math.Round(Convert.ToDecimal(uwAmbulantStabilNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwAmbulantStabilAlt / barwertGesamt), 2);
                    wert += Math.Round(Convert.ToDecimal(uwAmbulantSubstNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwAmbulantSubstAlt / barwertGesamt), 2);
                    _tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertAmbulant = new decimal?(wert);
                    // The outpatient amount starts the running total. The inpatient and dental
                    // amounts are added to it below.
                    anrechenbarerWert = wert;
                    // Same split as for outpatient: new-portfolio terms use the ZALRORIX present
                    // value and old-portfolio terms use the total present value.
                    wert = Math.Round(Convert.ToDecimal(uwStationaerStabilNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwStationaerStabilAlt / barwertGesamt), 2);
                    wert += Math.Round(Convert.ToDecimal(uwStationaerSubstNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwStationaerSubstAlt / barwertGesamt), 2);
                    _tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertStationaer = new decimal?(wert);
                    anrechenbarerWert += wert;
                    // Dental follows the same pattern. Its rounded amount is the last addition to
                    // the returned total.
                    wert = Math.Round(Convert.ToDecimal(uwZahnStabilNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwZahnStabilAlt / barwertGesamt), 2);
                    wert += Math.Round(Convert.ToDecimal(uwZahnSubstNeu / barwertZALRORIX), 2);
                    wert += Math.Round(Convert.ToDecimal(uwZahnSubstAlt / barwertGesamt), 2);
                    _tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertZahn = new decimal?(wert);
                    anrechenbarerWert += wert;
                }
            }
            // Stays 0 on every path that skips the creditable calculation above.
            return anrechenbarerWert;
        }
    }
}
