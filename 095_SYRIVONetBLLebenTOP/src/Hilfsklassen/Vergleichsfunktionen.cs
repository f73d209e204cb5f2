/*
 * Ranks two computed sales products against the customer's wish held in Vorgaben.
 * IstErstesBesserAlsZweites is the only public entry. Depending on the optimisation path, it
 * either compares premiums directly, or first measures a weighted deviation of maturity,
 * disability and death benefits from the wish and uses premiums only to break ties. The benefit
 * readers take values from the first product of each sales product, trying the product level
 * before the main cover. The Gesamt flag switches every reader between total figures with surplus
 * and guaranteed figures.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.VersorgungBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenTOP.Hilfsklassen
{
    internal static class Vergleichsfunktionen
    {
        /// <summary>
        /// Vergleich ob VP1 zum Kunden passt (VP1 ist besser als VP2)
        /// </summary>
        public static bool IstErstesBesserAlsZweites(BT_Verkaufsprodukt erstesVp, BT_Verkaufsprodukt zweitesVp, Vorgaben vorgabe)
        {
            // The Bonitaet path looks only at price; every other path ranks by closeness to the
            // wish first and compares price only on a tie.
            if (vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.Bonitaet)
                return IstErstesBilligerAlsZweites(erstesVp, zweitesVp, vorgabe);
            else
                return IstErstesExakterAlsZweites(erstesVp, zweitesVp, vorgabe);

        }

        /// <summary>
        /// Returns true when the first product is strictly cheaper. Net premium per payment mode is
        /// used when Gesamt is set, gross premium otherwise. A null first product leaves its price
        /// at 0.
        /// </summary>
        private static bool IstErstesBilligerAlsZweites(BT_Verkaufsprodukt erstesVp, BT_Verkaufsprodukt zweitesVp, Vorgaben vorgabe)
        {
            decimal preisErstesProdukt = default(decimal);
            decimal preisZweitesProdukt = default(decimal);

            if (vorgabe.Daten.UeberschussUndInvestment.Gesamt)
            {
                if (erstesVp.Produkt[0] != null)
                    preisErstesProdukt = erstesVp.Produkt[0].Get_NettobeitragGemaessZahlweise();
                if (zweitesVp.Produkt[0] != null)
                    preisZweitesProdukt = zweitesVp.Produkt[0].Get_NettobeitragGemaessZahlweise();
            }
            else
            {
                if (erstesVp.Produkt[0] != null)
                    preisErstesProdukt = erstesVp.Produkt[0].Get_BruttobeitragGemaessZahlweise();
                if (zweitesVp.Produkt[0] != null)
                    preisZweitesProdukt = zweitesVp.Produkt[0].Get_BruttobeitragGemaessZahlweise();
            }
            // When both prices are 0 this also returns false.
            if (preisErstesProdukt == 0) // weil ein Ergebnis keinen Beitrag hat ist anderes per se besser
                return false; // zweites gewinnt;
            // Only reached when the first price is non-zero, so a zero second price makes the
            // first win. Example: 120 vs 0 gives true, 100 vs 120 gives true, 120 vs 120 gives
            // false.
            if (preisZweitesProdukt == 0)
                return true;
            else
                return preisErstesProdukt < preisZweitesProdukt;
        }

        /// <summary>
        /// Computes a weighted deviation from the same wish for each product, and the smaller
        /// deviation wins. On an exact tie, such as both 0, the decision falls back to the price
        /// comparison, so equally fitting products are still ordered.
        /// </summary>
        private static bool IstErstesExakterAlsZweites(BT_Verkaufsprodukt erstesVp, BT_Verkaufsprodukt zweitesVp, Vorgaben vorgabe)
        {
            var kundenwunsch = vorgabe.Wunsch;
            var ablaufZv1 = GetAblaufsleistung(erstesVp, vorgabe);
            var ablaufZv2 = GetAblaufsleistung(zweitesVp, vorgabe);
            var invalidenZv1 = GetInvalidenleistung(erstesVp, vorgabe);
            var invalidenZv2 = GetInvalidenleistung(zweitesVp, vorgabe);
            var todZv1 = GetTodesleistung(erstesVp, vorgabe);
            var todZv2 = GetTodesleistung(zweitesVp, vorgabe);

            decimal abweichungZv1 = BestimmeAbweichung(ablaufZv1, invalidenZv1, todZv1, kundenwunsch);
            decimal abweichungZv2 = BestimmeAbweichung(ablaufZv2, invalidenZv2, todZv2, kundenwunsch);
            if (abweichungZv1 == abweichungZv2)
                return IstErstesBilligerAlsZweites(erstesVp, zweitesVp, vorgabe);

            return abweichungZv1 < abweichungZv2;
        }

        /// <summary>
        /// Sums weighted absolute differences, and a missing maturity benefit counts as 0.
        /// Annuity-type wishes get ten times the weight of capital wishes, and maturity outweighs
        /// the other benefits by a factor of 100. Example with a capital wish: maturity 98,000 vs
        /// wished 100,000 gives 2,000 × 100 = 200,000, and disability 950 vs 1,000 gives 50 × 1 =
        /// 50, for 200,050 before death benefits.
        /// </summary>
        private static decimal BestimmeAbweichung(decimal? ablauf, decimal invaliden, decimal[] tod, GewuenschteLeistungen wunsch)
        {
            if (ablauf == null)
                ablauf = 0;
            int gewichtungAblauf = wunsch.AblaufleistungRente ? 1000 : 100;
            int gewichtungInvaliden = wunsch.InvalidenleistungRente ? 10 : 1;
            int gewichtungTod = wunsch.TodesfallleistungRente ? 10 : 1;

            decimal abweichung = Math.Abs(ablauf.Value - wunsch.Ablaufwunsch) * gewichtungAblauf;
            abweichung += Math.Abs(invaliden - wunsch.Invalidenwunsch) * gewichtungInvaliden;
            // Only as many death entries are compared as both arrays hold, so extra entries in the
            // longer array are not counted.
            var laenge = Math.Min(tod.Length, wunsch.Todeswunsch.Length);
            for (int i = 0; i < laenge; i++)
            {
                // With an annuity wish, each entry is scaled from monthly to yearly (×12) and
                // compared against the first wished value. Otherwise entry i is compared with wish
                // i.
                if (wunsch.TodesfallleistungRente)
                    abweichung += Math.Abs(tod[i] * 12 - wunsch.Todeswunsch[0]) * gewichtungTod;
                else
                    abweichung += Math.Abs(tod[i] - wunsch.Todeswunsch[i]) * gewichtungTod;
            }
            return abweichung;
        }

        /// <summary>
        /// Returns null when no maturity benefit is wished, or when neither the capital flag nor
        /// the annuity flag is set. Capital wishes read the capital directly, and annuity results
        /// are yearly amounts.
        /// </summary>
        private static decimal? GetAblaufsleistung(BT_Verkaufsprodukt vp, Vorgaben vorgabe)
        {
            decimal? ablaufsleistung = null;
            GewuenschteLeistungen wunsch = vorgabe.Wunsch;
            bool gesamt = vorgabe.Daten.UeberschussUndInvestment.Gesamt;
            if (!wunsch.Ablaufleistung)
                return null;
            if (wunsch.AblaufleistungKapital)
                ablaufsleistung = GetKapitalwert(vp, gesamt);
            else if (wunsch.AblaufleistungRente)
            {
                // An annuity main cover supplies the monthly annuity, scaled to a yearly amount.
                // Any other product, or a missing annuity value, converts the capital into an annuity.
                if (vp.GetLebenProdukte()[0].GetHauptVersicherung() is BT_Rente)
                    ablaufsleistung = GetRentenwert(vp, gesamt) * 12;
                if (ablaufsleistung == null)
                {
                    ablaufsleistung = GetKapitalwert(vp, gesamt);
                    if (ablaufsleistung == null)
                        return null;
                    // Example: capital 100,000 with a resulting monthly annuity of 400 becomes 400
                    // × 12 = 4,800 per year.
                    ablaufsleistung = MtlRenteAusKapital(ablaufsleistung.Value, vorgabe.Daten) * 12;
                }
            }
            return ablaufsleistung;
        }

        /// <summary>
        /// Returns the guaranteed monthly disability annuity, or 0 when disability is not wished or
        /// the product has no work-capacity cover. The BUZ annuity for the insured person is
        /// preferred; otherwise the first BT_ArbeitskraftAbsicherung elementary product is used.
        /// </summary>
        private static decimal GetInvalidenleistung(BT_Verkaufsprodukt vp, Vorgaben vorgabe)
        {
            if (!vorgabe.Wunsch.Invalidenleistung)
                return 0;
            BT_Produkt produkt = vp.GetLebenProdukte()[0];
            if (!produkt.HatArbeitskraftAbsicherung())
                return 0;

            var arbeitsunfaehigkeitsabsicherung
                = produkt.GetBuzRenteR(vorgabe.Daten.Personen.VersichertePerson)
                  ?? produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().First();

            if (arbeitsunfaehigkeitsabsicherung == null)
                return 0;
            return arbeitsunfaehigkeitsabsicherung.GetGarantierteRenteMonatlich();
        }

        /// <summary>
        /// With TodAlleJahre the array holds DauerInJahren + 1 values (20 years gives 21, index 0
        /// to 20), otherwise only 2. A missing course or missing entries give 0. An annuity wish is
        /// delegated to GetHinterbliebenenrente, which always uses the full duration.
        /// </summary>
        private static decimal[] GetTodesleistung(BT_Verkaufsprodukt vp, Vorgaben vorgabe)
        {
            int laenge = vorgabe.Optimierungseigenschaften.TodAlleJahre
                             ? vorgabe.Daten.TermineUndDauern.DauerInJahren
                             : 1;
            decimal[] todesleistungen = new decimal[laenge + 1];
            BT_Produkt produkt = vp.GetLebenProdukte()[0];

            if (vorgabe.Wunsch.TodesfallleistungRente)
            {
                return GetHinterbliebenenrente(vp, vorgabe);
            }
            else
            {
                var todesVerlauf = GetTodesVerlauf(vorgabe, produkt);
                for (int i=0; i<=laenge; i++)
                {
                    // Count < i + 1 means entry i does not exist, which keeps the loop from
                    // reading past the end of a course shorter than the requested length.
                    if ((todesVerlauf == null) || (todesVerlauf.Verlaufseintrag == null) || (todesVerlauf.Verlaufseintrag.Count < i+1))
                        todesleistungen[i] = 0;
                    else
                        todesleistungen[i] = todesVerlauf.Verlaufseintrag[i]?.Betrag ?? 0;
                }
            }
            return todesleistungen;
        }

        /// <summary>
        /// The product-level value takes precedence, and the main cover is consulted only when the
        /// product reports none.
        /// </summary>
        private static decimal? GetKapitalwert(BT_Verkaufsprodukt vp, bool gesamt)
        {
            var ergebnis = GetKapitalwertAusProduktebene(vp, gesamt);
            if (ergebnis == null)
                ergebnis = GetKapitalwertAusElementarprodukt(vp, gesamt);
            return ergebnis;
        }

        private static decimal? GetKapitalwertAusProduktebene(BT_Verkaufsprodukt vp, bool gesamt)
        {
            var vsolListe = vp.Produkt[0].VersicherungssummeOderLeistung;
            return GetKapitalwertAusVsol(gesamt, vsolListe);
        }

        /// <summary>
        /// In guaranteed mode, a last fallback derives the capital from the sum insured of a
        /// capital-forming main cover. In total mode there is no such fallback, so null can be
        /// returned.
        /// </summary>
        private static decimal? GetKapitalwertAusElementarprodukt(BT_Verkaufsprodukt vp, bool gesamt)
        {
            decimal? ergebnis = null;
            BT_Produkt produkt = vp.GetLebenProdukte()[0];
            BT_Elementarprodukt hv = produkt.GetHauptVersicherung();
            var vsolListe = hv.VersicherungssummeOderLeistung;
            ergebnis = GetKapitalwertAusVsol(gesamt, vsolListe);
            if ((ergebnis == null) && !gesamt)
                ergebnis = GetKapitalwertAusVersicherungssumme(produkt, hv);
            return ergebnis;
        }

        /// <summary>
        /// Returns the value of the first matching entry: total maturity benefit when gesamt is
        /// set, guaranteed maturity benefit otherwise. Returns null when none matches.
        /// </summary>
        private static decimal? GetKapitalwertAusVsol(bool gesamt, System.Collections.Generic.IEnumerable<BT_VersicherungssummeOderLeistung> liste)
        {
            decimal? ergebnis = null;
            if (gesamt)
            {
                foreach (var vsol in liste)
                    if (vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung)
                    {
                        ergebnis = vsol.Wert;
                        break;
                    }
            }
            else
            {
                foreach (var vsol in liste)
                    if (vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung)
                    {
                        ergebnis = vsol.Wert;
                        break;
                    }
            }
            return ergebnis;
        }

        /// <summary>
        /// Only capital-forming main covers qualify. When the fifth character of the product name
        /// is "9", the sum is scaled by Tarifstufe as a percentage, using 100 when it is unset.
        /// Example: 50,000 at Tarifstufe 80 gives 40,000.
        /// </summary>
        private static decimal? GetKapitalwertAusVersicherungssumme(BT_Produkt produkt, BT_Elementarprodukt hv)
        {
            if (!(hv is BT_KapitalbildendeVersicherung))
                return null;

            decimal ergebnis = hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            if (produkt.Bezeichnung.Substring(0, 5).EndsWith("9"))
            {
                var tarifstufe = hv.Tarifstufe ?? 100;
                ergebnis = ergebnis * tarifstufe / 100;
            }
            return ergebnis;
        }

        /// <summary>
        /// Uses the same precedence as GetKapitalwert: product level first, then the main cover,
        /// with no further fallback.
        /// </summary>
        private static decimal? GetRentenwert(BT_Verkaufsprodukt vp, bool gesamt)
        {
            var ergebnis = GetRentenwertAusProdukt(vp, gesamt);
            if (ergebnis == null)
                ergebnis = GetRentenwertAusElementarprodukt(vp, gesamt);
            return ergebnis;
        }

        private static decimal? GetRentenwertAusProdukt(BT_Verkaufsprodukt vp, bool gesamt)
        {
            var vsolListe = vp.Produkt[0].VersicherungssummeOderLeistung;
            return GetRentenwertAusVsol(gesamt, vsolListe);
        }

        private static decimal? GetRentenwertAusElementarprodukt(BT_Verkaufsprodukt vp, bool gesamt)
        {
            var hv = vp.GetLebenProdukte()[0].GetHauptVersicherung();
            var vsolListe = hv.VersicherungssummeOderLeistung;
            return GetRentenwertAusVsol(gesamt, vsolListe);
        }

        /// <summary>
        /// Matches only monthly amounts in the currency unit, so other units or payment modes lead
        /// to null. The caller multiplies the monthly result by 12.
        /// </summary>
        private static decimal? GetRentenwertAusVsol(bool gesamt, System.Collections.Generic.IEnumerable<BT_VersicherungssummeOderLeistung> liste)
        {
            decimal? ergebnis = null;
            if (gesamt)
            {
                foreach (var vsol in liste)
                    if ((vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente) 
                        && (vsol.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                        && (vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)) 
                    {
                        ergebnis = vsol.Wert;
                        break;
                    }
            }
            else
            {
                foreach (var vsol in liste)
                    if ((vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
                        && (vsol.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                        && (vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8))
                    {
                        ergebnis = vsol.Wert;
                        break;
                    }
            }
            return ergebnis;
        }

        /// <summary>
        /// In total mode, the scenario is Garantie unless the main cover carries
        /// ProfitAussichtenSzenarioGarantie100, in which case the Zuweisung course is used. In
        /// guaranteed mode, the first guaranteed death-benefit course is taken regardless of
        /// scenario. Returns null when nothing matches.
        /// </summary>
        private static BT_Verlauf GetTodesVerlauf(Vorgaben vorgabe, BT_Produkt produkt)
        {
            BT_Verlauf ergebnis = null;
            var elv = produkt.GetHauptVersicherung();
            if (vorgabe.Daten.UeberschussUndInvestment.Gesamt)
            {
                BT_ST_Szenario sz = BT_ST_Szenario.Garantie;
                var PaSz100 = elv.Produktattribut.Contains(BT_ST_Produktattribut.ProfitAussichtenSzenarioGarantie100);
                if (PaSz100)
                    sz = BT_ST_Szenario.Zuweisung;
                foreach (var verlauf in produkt.Verlauf)
                    if (verlauf.ArtID==BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12
                        && (verlauf.UeberschussSatzTyp == sz))
                    {
                        ergebnis = verlauf;
                        break;
                    }
            }
            else
            {
                foreach (var verlauf in produkt.Verlauf)
                    if (verlauf.ArtID==BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11)
                    {
                        ergebnis = verlauf;
                        break;
                    }
            }
            return ergebnis;
        }

        /// <param name="vp">Verkaufsprodukt mit vollzogenen Produkt-Berechnungen</param>
        /// <param name="vorgabe">Anforderungen an Kunden-Tarif</param>
        private static decimal[] GetHinterbliebenenrente(BT_Verkaufsprodukt vp, Vorgaben vorgabe)
        {
            var laenge = vorgabe.Daten.TermineUndDauern.DauerInJahren;
            decimal[] todesleistungen= new decimal[laenge + 1];
            var todesVerlauf = new BT_Verlauf();
            foreach (var verlauf in vp.GetLebenProdukte()[0].Verlauf)
                if (verlauf.ArtID==BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116
                    && verlauf.UeberschussSatzTyp==BT_ST_Szenario.Garantie)
                {
                    todesVerlauf=verlauf;
                    break;
                }

            for (int i = 0; i <= laenge; i++)
            {
                if ((todesVerlauf.Verlaufseintrag == null) || (todesVerlauf.Verlaufseintrag.Count < i + 1))
                    todesleistungen[i] = 0;
                else
                    todesleistungen[i] = todesVerlauf.Verlaufseintrag[i]?.Betrag ?? 0;
            }
            return todesleistungen;
        }

        /// <summary>
        /// Converts a capital into a monthly annuity with a rate from BT_KapitalRente, keyed by the
        /// Endalter term in years and, except for tariff generation 2013, the insured person's sex.
        /// For that generation, null is passed as the sex. The rate is applied per 100,000, so a
        /// rate of 400 on 100,000 capital yields 400.
        /// </summary>
        private static decimal MtlRenteAusKapital(decimal kapital, Versicherungsdaten daten)
        {
            var endalter = daten.TermineUndDauern.Endalter.LaufzeitJahre;

            BT_ST_Geschlecht? geschlecht = null;
            if (daten.Tarifauswahl.Tarifgeneration != BT_EnumTarifgenerationErweitert.Tarifgeneration2013_2013)
                    geschlecht = daten.Personen.VersichertePerson.Geschlecht;

            var prozent = BT_KapitalRente.MtlRente(endalter, geschlecht);
            return (prozent/100000) * kapital;
        }
    }
}
