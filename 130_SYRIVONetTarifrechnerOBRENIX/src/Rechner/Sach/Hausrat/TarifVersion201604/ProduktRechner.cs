/*
 * Works out a contents-insurance premium for one product from its sum insured, a set of per-mille
 * rates and table lookups. BerechneProdukt runs the steps in a fixed order. First it initialises
 * state and validates the inputs. Then the BestimmeFaktoren methods turn tariff rates into
 * combined per-mille factors, and the BerechneBeitrag methods turn factors and table results into
 * amounts that are added to a running subtotal. Every rate, amount and label is appended to a
 * Rechenweg, which is finally handed back to the product data. The methods share mutable fields
 * for this work: the lookup keys, the two dictionaries, the last intermediate result and the
 * subtotal.
 */
using System.Collections.Generic;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Holds the calculation state for one run of BerechneProdukt. Because that state lives in
    /// instance fields, one instance must not run two calculations at the same time.
    /// </summary>
    internal class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Running total of all contribution amounts added so far; it is reset to zero at
        /// initialisation and recorded under BeitragssatzSummeVorFaktoren once every contribution
        /// has been added.
        /// </summary>
        private decimal aktuelleZwischenSumme;
        /// <summary>
        /// Amounts by kind, including the sum insured itself under Versicherungssumme. A kind that
        /// was never added reads as 0.
        /// </summary>
        private DictionaryMitStandardWert<EBeitragsarten, decimal> beiträge;
        /// <summary>
        /// Shared lookup keys for the contribution tables. Each table access first overwrites
        /// Gruppe and Untergruppe, because earlier steps leave their own values behind.
        /// </summary>
        private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
        /// <summary>
        /// Per-mille rates and multipliers by kind. A kind that was never added reads as 0, so an
        /// uninsured hazard contributes nothing to a sum of products.
        /// </summary>
        private DictionaryMitStandardWert<EFaktoren, decimal> faktoren;
        /// <summary>
        /// Product-specific view of the product data; it answers which covers are chosen and
        /// supplies the sums insured.
        /// </summary>
        private BiPROZugriffProduktHausrat hausratZugriff;
        /// <summary>
        /// Most recent result from a table lookup or from a recorded line. Later steps read its
        /// Ergebnis or Promillewert right after the call that produced it.
        /// </summary>
        private Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// Assigned inside the using block of BerechneProdukt, so it is disposed when that method
        /// ends, even if an exception is thrown.
        /// </summary>
        private HausratRechenFunktionen rechenFunktionen;
        /// <summary>
        /// Ordered list of steps that becomes the detailed result. Steps appear in the exact order
        /// in which the methods append them.
        /// </summary>
        private Rechenweg rechenWeg;
        /// <summary>
        /// Set only when elemental cover is chosen, and then passed to the elemental base-rate
        /// lookup.
        /// </summary>
        private IBeitragstabellenZugriffsdatenFabrik zugriffsDatenFabrik;

        /// <summary>
        /// Dictionary whose read indexer returns a fixed default instead of throwing for an unknown
        /// key. The hiding indexer has only a getter, so entries must be written with Add, which
        /// throws on a duplicate key.
        /// </summary>
        private class DictionaryMitStandardWert<TKey, TValue> : Dictionary<TKey, TValue>
        {
            private TValue standardWert;

            public DictionaryMitStandardWert(TValue standardWert)
            {
                this.standardWert = standardWert;
            }

            /// <summary>
            /// Hides the base indexer for reads through this type. A read through a plain
            /// Dictionary reference would still throw on a missing key.
            /// </summary>
            public new TValue this[TKey key]
            {
                get
                {
                    // A null key returns the default instead of reaching ContainsKey, which would
                    // throw on null.
                    if (key == null)
                        return standardWert;
                    if (ContainsKey(key))
                    {
                        return base[key];
                    }
                    return standardWert;
                }
            }
        }

        /// <summary>
        /// Wraps the same product data in a product-specific accessor, which the rest of the class
        /// uses for every coverage query.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            hausratZugriff = new BiPROZugriffProduktHausrat(produktDaten);
        }

        /// <summary>
        /// Runs the whole calculation. The order matters: factors must be determined before the
        /// contribution methods read them, and every contribution step needs the Versicherungssumme
        /// entry that initialisation adds.
        /// </summary>
        public override void BerechneProdukt()
        {
            // The calculation helpers stay valid only inside this block, so every step that uses
            // them must be called from here.
            using (rechenFunktionen = new HausratRechenFunktionen())
            {
                // Must run first. It creates fresh dictionaries, so calling BerechneProdukt again
                // does not hit duplicate-key errors from Add.
                InitialisiereProduktBerechnung();

                // The four-hazards step runs first among the factor steps. It only writes its own
                // factor keys, and the later steps read none of them.
                BestimmeFaktorenVierGefahren();
                BestimmeFaktorenElementarSchutz();
                BestimmeFaktorenÜberspannung();
                BestimmeFaktorenFahrraddiebstahl();

                // Records the sum insured as the first amount line, with a label that formats the
                // product name using the shared culture.
                SetzeBenannteZwischensumme(beiträge[EBeitragsarten.Versicherungssumme], string.Format(AllgemeinesPrüfungsModul.Kultur,
                    HausratSpezifischeMeldungsTexte.Versicherungssumme, hausratZugriff.GetBezeichnung()));

                // Each contribution method adds its amount to aktuelleZwischenSumme. The two
                // deductible steps add negative differences whenever the deductible multiplier is
                // below 1.
                BerechneBeitragVierGefahren();
                BerechneBeitragElementarSchutz();
                BerechneBeitragWerterhöhungEinbruchmeldeanlage();
                BerechneBeitragÜberspannung();
                BerechneBeitragFahrraddiebstahl();
                BerechneBeitragElektronikSchutz();
                BerechneBeitragSachenInBankschließfach();
                BerechneBeitragSachenImSportverein();
                BerechneBeitragRollstuhl();
                BerechneBeitragFreieEinschlüsse();
                // The deductible steps come after the base contributions: the bicycle deductible
                // reads the amount that BerechneBeitragFahrraddiebstahl stored.
                BerechneBeitragSelbstbehaltVierGefahren();
                BerechneBeitragSelbstbehaltÜberspannung();
                BerechneBeitragSelbstbehaltFahrraddiebstahl();
                // Records the total of every amount added above.
                SetzeBenannteZwischensumme(aktuelleZwischenSumme, HausratSpezifischeMeldungsTexte.BeitragssatzSummeVorFaktoren);

                BerechneNettobeiträgeNachZahlweise();
                BerechneBruttobeiträgeNachZahlweise();
                // Publishes the collected steps as the detailed result of the product data.
                SchliesseBerechnungAb();
            }
        }

        protected static void BerechneNettobeiträgeNachZahlweise()
        {
        }

        private static void BerechneBruttobeiträgeNachZahlweise()
        {
        }

        private static void WendeFaktorenAufGefahrGrundbeitragAn()
        {
        }

        /// <summary>
        /// Adds a flat electronics contribution from the table, read with neutral lookup keys. No
        /// per-mille factor is applied to it here.
        /// </summary>
        private void BerechneBeitragElektronikSchutz()
        {
            if (!hausratZugriff.IstElektronikSchutzVorhanden())
                return;

            // Clears Gruppe, Untergruppe and Tarifvariante so that no hazard group from an earlier
            // step is used for this lookup.
            SetzeNeutralenDatenbankZugriff();
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragElektronikSchutz(
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            beiträge.Add(EBeitragsarten.ElektronikSchutz, letztesZwischenErgebnis.Ergebnis);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.ElektronikSchutz],
                HausratSpezifischeMeldungsTexte.BeitragssatzElektronikSchutz);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.ElektronikSchutz];
        }

        /// <summary>
        /// Elemental amount is the sum insured times the combined per-mille rate. For example,
        /// 50000 × 0.4 / 1000 = 20.
        /// </summary>
        private void BerechneBeitragElementarSchutz()
        {
            // The factor for this step exists only if BestimmeFaktorenElementarSchutz ran under
            // the same condition. Otherwise the rate would read as 0.
            if (!hausratZugriff.IstElementarVersichert())
                return;
            beiträge.Add(EBeitragsarten.ElementarSchutz,
                beiträge[EBeitragsarten.Versicherungssumme]*faktoren[EFaktoren.ElementarSchutzBeitragssatz]/1000);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.ElementarSchutz],
                HausratSpezifischeMeldungsTexte.BeitragssatzElementarSchutz);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.ElementarSchutz];
        }

        /// <summary>
        /// The bicycle amount is the table amount times the zone and compensation-limit
        /// multipliers, with no division by 1000, because the table value is already an amount. For
        /// example, 30 × 1.2 × 1.5 = 54.
        /// </summary>
        private void BerechneBeitragFahrraddiebstahl()
        {
            if (!hausratZugriff.IstFahrraddiebstahlVersichert())
                return;
            // Reads the FahrraddiebstahlTarifbeitrag entry stored by
            // BestimmeFaktorenFahrraddiebstahl.
            beiträge.Add(EBeitragsarten.FahrraddiebstahlOhneSelbstbehalt,
                beiträge[EBeitragsarten.FahrraddiebstahlTarifbeitrag]*faktoren[EFaktoren.FahrraddiebstahlTarifzone]*
                faktoren[EFaktoren.FahrraddiebstahlEntschädigungsgrenze]);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.FahrraddiebstahlOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzFahrraddiebstahlOhneSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.FahrraddiebstahlOhneSelbstbehalt];
        }

        /// <summary>
        /// Records each free inclusion as its own step, in the order the accessor returns them.
        /// These results are appended to Rechenweg only, not to beiträge or aktuelleZwischenSumme.
        /// </summary>
        private void BerechneBeitragFreieEinschlüsse()
        {
            foreach (var freierEinschluss in hausratZugriff.GetAlleFreienEinschlüsse())
            {
                letztesZwischenErgebnis =
                    AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(freierEinschluss, ERundungsart.NichtRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Wheelchair cover is priced from its own sum insured. The getter is read a second time
        /// for the Value, so it must return the same non-null result both times.
        /// </summary>
        private void BerechneBeitragRollstuhl()
        {
            // SollBerechnetWerden decides whether this cover is priced at all. Only after it
            // passes is .Value read.
            if (!SollBerechnetWerden(hausratZugriff.GetVersicherungssummeRollstuhl()))
                return;

            SetzeNeutralenDatenbankZugriff();
            letztesZwischenErgebnis = rechenFunktionen.BerechneRollstuhlSchutzEinbruchDiebstahl(
                hausratZugriff.GetVersicherungssummeRollstuhl().Value, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            beiträge.Add(EBeitragsarten.RollstuhlGesamt, letztesZwischenErgebnis.Ergebnis);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.RollstuhlGesamt],
                HausratSpezifischeMeldungsTexte.BeitragssatzRollstuhlGesamt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.RollstuhlGesamt];
        }

        /// <summary>
        /// Prices items at a sports or leisure club from their own value. The fire, burglary and
        /// tap-water results are recorded as steps, but only the overall result is stored and
        /// added.
        /// </summary>
        private void BerechneBeitragSachenImSportverein()
        {
            if (!SollBerechnetWerden(hausratZugriff.GetHausratImSportFreizeitverein()))
                return;
            var vmSport = hausratZugriff.GetHausratImSportFreizeitverein().Value;

            SetzeNeutralenDatenbankZugriff();
            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenImSportvereinFeuer(vmSport,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenImSportvereinEinbruchDiebstahl(vmSport,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenImSportvereinLeitungswasser(vmSport,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            // letztesZwischenErgebnis is overwritten by each call, so the amount stored below is
            // the overall result, not a sum of the three partial results.
            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenImSportvereinGesamt(vmSport,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            beiträge.Add(EBeitragsarten.SachenImSportvereinGesamt, letztesZwischenErgebnis.Ergebnis);

            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.SachenImSportvereinGesamt],
                HausratSpezifischeMeldungsTexte.BeitragssatzSachenImSportvereinGesamt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.SachenImSportvereinGesamt];
        }

        /// <summary>
        /// Same pattern as the sports-club cover: three recorded partial lookups for items in
        /// safe-deposit boxes, then only the overall result is stored and added.
        /// </summary>
        private void BerechneBeitragSachenInBankschließfach()
        {
            if (!SollBerechnetWerden(hausratZugriff.GetSachenInBankschließfächern()))
                return;
            var vmBankschl = hausratZugriff.GetSachenInBankschließfächern().Value;

            SetzeNeutralenDatenbankZugriff();
            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenInBankschließfachFeuer(vmBankschl,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenInBankschließfachEinbruchDiebstahl(vmBankschl,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenInBankschließfachLeitungswasser(vmBankschl,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            letztesZwischenErgebnis = rechenFunktionen.BerechneSachenInBankschließfachGesamt(vmBankschl,
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            beiträge.Add(EBeitragsarten.SachenInBankschließfachGesamt, letztesZwischenErgebnis.Ergebnis);

            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.SachenInBankschließfachGesamt],
                HausratSpezifischeMeldungsTexte.BeitragssatzSachenInBankschließfächernGesamt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.SachenInBankschließfachGesamt];
        }

        /// <summary>
        /// The deductible amount is the difference that the deductible multiplier makes. For
        /// example, 54 × 0.9 = 48.6, and 48.6 − 54 = −5.4 is added, which leaves 48.6 in the
        /// subtotal.
        /// </summary>
        private void BerechneBeitragSelbstbehaltFahrraddiebstahl()
        {
            if (!hausratZugriff.IstFahrraddiebstahlVersichert())
                return;
            // Needs the FahrraddiebstahlOhneSelbstbehalt entry. This step therefore has to run
            // after BerechneBeitragFahrraddiebstahl in the same run.
            beiträge.Add(EBeitragsarten.FahrraddiebstahlMitSelbstbehalt,
                beiträge[EBeitragsarten.FahrraddiebstahlOhneSelbstbehalt]*
                faktoren[EFaktoren.FahrraddiebstahlSelbstbehalt]);
            beiträge.Add(EBeitragsarten.FahrraddiebstahlSelbstbehalt,
                beiträge[EBeitragsarten.FahrraddiebstahlMitSelbstbehalt] -
                beiträge[EBeitragsarten.FahrraddiebstahlOhneSelbstbehalt]);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.FahrraddiebstahlSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzFahrraddiebstahlSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.FahrraddiebstahlSelbstbehalt];
        }

        /// <summary>
        /// Applies the per-mille difference between the rates with and without a deductible, as
        /// computed in BestimmeFaktorenÜberspannung. A negative rate lowers the subtotal.
        /// </summary>
        private void BerechneBeitragSelbstbehaltÜberspannung()
        {
            if (!hausratZugriff.IstÜberspannungsSchutzVersichert())
                return;
            beiträge.Add(EBeitragsarten.ÜberspannungSelbstbehalt,
                beiträge[EBeitragsarten.Versicherungssumme]*faktoren[EFaktoren.ÜberspannungNurSelbstbehalt]/1000);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.ÜberspannungSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzÜberspannungNurSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.ÜberspannungSelbstbehalt];
        }

        /// <summary>
        /// Runs even when none of the four hazards is insured. In that case the rate reads as 0 and
        /// the amount is 0.
        /// </summary>
        private void BerechneBeitragSelbstbehaltVierGefahren()
        {
            // Together with the base rate and the valuables rate, this makes the subtotal equal
            // the sum insured times the full rate. For example, at 50000: 2.0‰ → 100, 0.2‰ → 10
            // and −0.3‰ → −15 give 95.
            beiträge.Add(EBeitragsarten.VierGefahrenSelbstbehalt,
                beiträge[EBeitragsarten.Versicherungssumme]*(faktoren[EFaktoren.VierGefahrenNurSelbstbehalt]/1000));
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.VierGefahrenSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzVierGefahrenSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.VierGefahrenSelbstbehalt];
        }

        /// <summary>
        /// Surge amount without a deductible is the sum insured times the combined surge rate per
        /// mille.
        /// </summary>
        private void BerechneBeitragÜberspannung()
        {
            if (!hausratZugriff.IstÜberspannungsSchutzVersichert())
                return;
            beiträge.Add(EBeitragsarten.ÜberspannungOhneSelbstbehalt,
                beiträge[EBeitragsarten.Versicherungssumme]*faktoren[EFaktoren.ÜberspannungOhneSelbstbehalt]/1000);
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.ÜberspannungOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzÜberspannungOhneSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.ÜberspannungOhneSelbstbehalt];
        }

        /// <summary>
        /// Uses the combined four-hazards rate without valuables and without a deductible. The
        /// valuables and deductible parts are added by separate steps.
        /// </summary>
        private void BerechneBeitragVierGefahren()
        {
            beiträge.Add(EBeitragsarten.VierGefahrenOhneWertsachenUndOhneSelbstbehalt,
                beiträge[EBeitragsarten.Versicherungssumme]*
                (faktoren[EFaktoren.VierGefahrenOhneWertsachenUndOhneSelbstbehalt]/1000));
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.VierGefahrenOhneWertsachenUndOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.BeitragssatzVierGefahrenOhneWertsachenUndSelbstbehalt);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.VierGefahrenOhneWertsachenUndOhneSelbstbehalt];
        }

        /// <summary>
        /// Adds only the valuables increment, that is, the rate with valuables minus the rate
        /// without them, applied to the sum insured.
        /// </summary>
        private void BerechneBeitragWerterhöhungEinbruchmeldeanlage()
        {
            beiträge.Add(EBeitragsarten.EndschädigungWertsachenEinbruchmeldeanlage,
                beiträge[EBeitragsarten.Versicherungssumme]*
                (faktoren[EFaktoren.VierGefahrenNurWertsachen]/1000));
            SetzeBenannteZwischensumme(beiträge[EBeitragsarten.EndschädigungWertsachenEinbruchmeldeanlage],
                HausratSpezifischeMeldungsTexte.BeitragssatzWerterhöhungEinbruchmeldeanlage);
            aktuelleZwischenSumme += beiträge[EBeitragsarten.EndschädigungWertsachenEinbruchmeldeanlage];
        }

        /// <summary>
        /// Looks up the burglary per-mille rate from the table, using the burglary group and
        /// subgroup 0.
        /// </summary>
        private void BerechneGrundbeitragEinbruchDiebstahl()
        {
            // The shared lookup keys must be set before every table call, because the previous
            // step may have left a different group there.
            datenFürBeitragstabellenZugriff.Gruppe = EGefahr.EINBRUCHDIEBSTAHL.ToInt32();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHausrat(
                beiträge[EBeitragsarten.Versicherungssumme],
                datenFürBeitragstabellenZugriff,ERundungsart.NichtRunden);
            // Stored through ErgänzeFaktoren, so a rate that already exists for this key is kept
            // and the new one is ignored.
            ErgänzeFaktoren(EFaktoren.TarifBeitragssatzEinbruchDiebstahl, letztesZwischenErgebnis.Promillewert);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            WendeFaktorenAufGefahrGrundbeitragAn();
        }

        /// <summary>
        /// Looks up the fire per-mille rate in the same way, using the fire group.
        /// </summary>
        private void BerechneGrundbeitragFeuer()
        {
            datenFürBeitragstabellenZugriff.Gruppe = EGefahr.FEUER.ToInt32();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHausrat(
                beiträge[EBeitragsarten.Versicherungssumme],
                datenFürBeitragstabellenZugriff,ERundungsart.NichtRunden);
            ErgänzeFaktoren(EFaktoren.TarifBeitragssatzFeuer, letztesZwischenErgebnis.Promillewert);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            WendeFaktorenAufGefahrGrundbeitragAn();
        }

        /// <summary>
        /// Looks up the tap-water per-mille rate, using the tap-water group.
        /// </summary>
        private void BerechneGrundbeitragLeitungswasser()
        {
            datenFürBeitragstabellenZugriff.Gruppe = EGefahr.LEITUNGSWASSER.ToInt32();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHausrat(
                beiträge[EBeitragsarten.Versicherungssumme],
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            ErgänzeFaktoren(EFaktoren.TarifBeitragssatzLeitungswasser, letztesZwischenErgebnis.Promillewert);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            WendeFaktorenAufGefahrGrundbeitragAn();
        }

        /// <summary>
        /// Looks up the storm per-mille rate, using the storm group.
        /// </summary>
        private void BerechneGrundbeitragSturm()
        {
            datenFürBeitragstabellenZugriff.Gruppe = EGefahr.STURM.ToInt32();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHausrat(
                beiträge[EBeitragsarten.Versicherungssumme],
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            ErgänzeFaktoren(EFaktoren.TarifBeitragssatzSturm, letztesZwischenErgebnis.Promillewert);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            WendeFaktorenAufGefahrGrundbeitragAn();
        }

        /// <summary>
        /// Works out the elemental rate as the product of the table base rate, the elemental level
        /// and the general level, then records it as a factor line.
        /// </summary>
        private void BestimmeFaktorenElementarSchutz()
        {
            if (!hausratZugriff.IstElementarVersichert())
                return;

            // The factory receives the product accessor. The lookup call uses it together with the
            // shared lookup keys.
            zugriffsDatenFabrik = new GrundbeitragElementarZugriffsdatenFabrik(hausratZugriff);
            letztesZwischenErgebnis =
                rechenFunktionen.BerechneGrundbeitragElementarSchutz(beiträge[EBeitragsarten.Versicherungssumme],
                    zugriffsDatenFabrik, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            ErgänzeFaktoren(EFaktoren.ElementarSchutzGrundbeitrag, letztesZwischenErgebnis.Promillewert);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            // If either level multiplier is missing, it reads as 0 and the combined rate becomes
            // 0.
            ErgänzeFaktoren(EFaktoren.ElementarSchutzBeitragssatz,
                faktoren[EFaktoren.ElementarSchutzGrundbeitrag]*
                faktoren[EFaktoren.ElementarSchutzNiveau]*
                faktoren[EFaktoren.Niveau]);
            WeiseFaktorAus(faktoren[EFaktoren.ElementarSchutzBeitragssatz],
                HausratSpezifischeMeldungsTexte.FaktorElementarSchutz);
        }

        /// <summary>
        /// Stores the bicycle table amount under FahrraddiebstahlTarifbeitrag for the later amount
        /// steps. No factor line is recorded here.
        /// </summary>
        private void BestimmeFaktorenFahrraddiebstahl()
        {
            if (!hausratZugriff.IstFahrraddiebstahlVersichert())
                return;

            SetzeNeutralenDatenbankZugriff();
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragFahrraddiebstahl(
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            beiträge.Add(EBeitragsarten.FahrraddiebstahlTarifbeitrag, letztesZwischenErgebnis.Ergebnis);
        }

        /// <summary>
        /// Builds the surge rates step by step, each depending on the one before: base × zone ×
        /// limit × level; then that rate times the deductible multiplier; then the difference
        /// between the two.
        /// </summary>
        private void BestimmeFaktorenÜberspannung()
        {
            if (!hausratZugriff.IstÜberspannungsSchutzVersichert())
                return;

            datenFürBeitragstabellenZugriff.Gruppe = EGefahr.ÜBERSPANNUNG.ToInt32();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHausrat(
                beiträge[EBeitragsarten.Versicherungssumme],
                datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            ErgänzeFaktoren(EFaktoren.ÜberspannungGrundbeitrag, letztesZwischenErgebnis.Promillewert);

            ErgänzeFaktoren(EFaktoren.ÜberspannungOhneSelbstbehalt,
                faktoren[EFaktoren.ÜberspannungGrundbeitrag]*
                faktoren[EFaktoren.ÜberspannungTarifzone]*
                faktoren[EFaktoren.ÜberspannungEntschädigungsgrenze]*
                faktoren[EFaktoren.Niveau]);
            WeiseFaktorAus(faktoren[EFaktoren.ÜberspannungOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorÜberspannungOhneSelbstbehalt);

            ErgänzeFaktoren(EFaktoren.ÜberspannungMitSelbstbehalt,
                faktoren[EFaktoren.ÜberspannungOhneSelbstbehalt]*
                faktoren[EFaktoren.ÜberspannungSelbstbehalt]);
            WeiseFaktorAus(faktoren[EFaktoren.ÜberspannungMitSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorÜberspannungMitSelbstbehalt);

            // The deductible-only rate is usually negative. For example, 0.5 × 0.8 − 0.5 = −0.1‰.
            ErgänzeFaktoren(EFaktoren.ÜberspannungNurSelbstbehalt,
                faktoren[EFaktoren.ÜberspannungMitSelbstbehalt] -
                faktoren[EFaktoren.ÜberspannungOhneSelbstbehalt]);
            WeiseFaktorAus(faktoren[EFaktoren.ÜberspannungNurSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorÜberspannungNurSelbstbehalt);
        }

        /// <summary>
        /// Looks up a base rate only for the hazards that are insured. A missing hazard reads as 0
        /// and drops out of each sum below.
        /// </summary>
        private void BestimmeFaktorenVierGefahren()
        {
            if (hausratZugriff.IstFeuerVersichert())
            {
                BerechneGrundbeitragFeuer();
            }
            if (hausratZugriff.IstEinbruchDiebstahlVersichert())
            {
                BerechneGrundbeitragEinbruchDiebstahl();
            }
            if (hausratZugriff.IstLeitungswasserVersichert())
            {
                BerechneGrundbeitragLeitungswasser();
            }
            if (hausratZugriff.IstSturmVersichert())
            {
                BerechneGrundbeitragSturm();
            }

            // Each hazard's base rate is scaled by zone, use and level, and the four results are
            // added. For example, 1.0 + 0.5 + 0.3 + 0.2 per mille, with all multipliers at 1,
            // gives 2.0‰.
            ErgänzeFaktoren(EFaktoren.VierGefahrenOhneWertsachenUndOhneSelbstbehalt,
                faktoren[EFaktoren.TarifBeitragssatzFeuer]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                +
                faktoren[EFaktoren.TarifBeitragssatzEinbruchDiebstahl]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                +
                faktoren[EFaktoren.TarifBeitragssatzLeitungswasser]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                +
                faktoren[EFaktoren.TarifBeitragssatzSturm]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                );
            WeiseFaktorAus(faktoren[EFaktoren.VierGefahrenOhneWertsachenUndOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorVierGefahrenOhneWertsachenUndSelbstbehalt);

            // Same sum, except that only the burglary term also carries the burglar-alarm
            // value-increase multiplier.
            ErgänzeFaktoren(EFaktoren.VierGefahrenMitWertsachenUndOhneSelbstbehalt,
                faktoren[EFaktoren.TarifBeitragssatzFeuer]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                +
                faktoren[EFaktoren.TarifBeitragssatzEinbruchDiebstahl]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]*
                faktoren[EFaktoren.WerterhöhungEinbruchmeldeanlage]
                +
                faktoren[EFaktoren.TarifBeitragssatzLeitungswasser]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                +
                faktoren[EFaktoren.TarifBeitragssatzSturm]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]
                );
            WeiseFaktorAus(faktoren[EFaktoren.VierGefahrenMitWertsachenUndOhneSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorVierGefahrenMitWertsachenOhneSelbstbehalt);

            // The valuables-only rate is just the extra burglary share. For example, 0.5 × 1.4 −
            // 0.5 = 0.2‰.
            ErgänzeFaktoren(EFaktoren.VierGefahrenNurWertsachen,
                faktoren[EFaktoren.VierGefahrenMitWertsachenUndOhneSelbstbehalt] -
                faktoren[EFaktoren.VierGefahrenOhneWertsachenUndOhneSelbstbehalt]);
            WeiseFaktorAus(faktoren[EFaktoren.VierGefahrenNurWertsachen],
                HausratSpezifischeMeldungsTexte.FaktorVierGefahrenNurWertsachen);

            // Applies the deductible multiplier to every term of the rate with valuables.
            ErgänzeFaktoren(EFaktoren.VierGefahrenMitWertsachenUndMitSelbstbehalt,
                faktoren[EFaktoren.TarifBeitragssatzFeuer]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]*
                faktoren[EFaktoren.Selbstbehalt]
                +
                faktoren[EFaktoren.TarifBeitragssatzEinbruchDiebstahl]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]*
                faktoren[EFaktoren.WerterhöhungEinbruchmeldeanlage]*
                faktoren[EFaktoren.Selbstbehalt]
                +
                faktoren[EFaktoren.TarifBeitragssatzLeitungswasser]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]*
                faktoren[EFaktoren.Selbstbehalt]
                +
                faktoren[EFaktoren.TarifBeitragssatzSturm]*
                faktoren[EFaktoren.Tarifzone]*
                faktoren[EFaktoren.Nutzungsart]*
                faktoren[EFaktoren.Niveau]*
                faktoren[EFaktoren.Selbstbehalt]
                );
            WeiseFaktorAus(faktoren[EFaktoren.VierGefahrenMitWertsachenUndMitSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorVierGefahrenMitWertsachenUndSelbstbehalt);

            // The deductible-only rate is measured against the rate with valuables, so base +
            // valuables + deductible add up to the full rate.
            ErgänzeFaktoren(EFaktoren.VierGefahrenNurSelbstbehalt,
                faktoren[EFaktoren.VierGefahrenMitWertsachenUndMitSelbstbehalt] -
                faktoren[EFaktoren.VierGefahrenMitWertsachenUndOhneSelbstbehalt]);
            WeiseFaktorAus(faktoren[EFaktoren.VierGefahrenNurSelbstbehalt],
                HausratSpezifischeMeldungsTexte.FaktorVierGefahrenNurSelbstbehalt);
        }

        /// <summary>
        /// First write wins: if a key already exists, the new value is silently dropped instead of
        /// throwing as Add would.
        /// </summary>
        private void ErgänzeFaktoren(EFaktoren faktorArt, decimal wert)
        {
            if (!faktoren.ContainsKey(faktorArt))
                faktoren.Add(faktorArt, wert);
        }

        /// <summary>
        ///     Initialisiert die Produktspezifischen Daten. Der Initialisierungsmechanismus für die Beitragssätze liegt in
        ///     diesem Fall etwas anders als beim allgemeine Initialisierungsmechanismus für andere Produkte.
        ///     Daher deaktivieren wir die Standardinitialisierung der Beitragssätze.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            // Both dictionaries are created with a default of 0m, so a lookup of any kind that was
            // not set yields zero.
            beiträge = new DictionaryMitStandardWert<EBeitragsarten, decimal>(0m);
            faktoren = new DictionaryMitStandardWert<EFaktoren, decimal>(0m);

            // Validation runs before the sum insured is read with .Value just below.
            HausratPrüfungsModul.PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen(hausratZugriff);

            beiträge.Add(EBeitragsarten.Versicherungssumme, hausratZugriff.GetVersicherungssumme().Value);

            rechenWeg = new Rechenweg();
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

            IBeitragssetFabrik fabrik = new BeitragsSetFabrik(hausratZugriff);
            // The base data comes from the general base class. The premium set is then chosen by
            // the product-specific factory and written into the same object.
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            datenFürBeitragstabellenZugriff.Beitragsset = fabrik.BestimmeBeitragsSet();

            aktuelleZwischenSumme = 0.0M;
        }

        private void SchliesseBerechnungAb()
        {
            Produktdaten.DetaillierteErgebnisse = rechenWeg;
        }

        /// <summary>
        /// Appends a labelled amount line and leaves it in letztesZwischenErgebnis.
        /// </summary>
        private void SetzeBenannteZwischensumme(decimal wert, string bezeichnung)
        {
            letztesZwischenErgebnis = new Zwischenergebnis()
            {
                Typ = EZwischenergebnistyp.AusweisungWert,
                Ergebnis = wert,
                Text = bezeichnung
            };
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        /// <summary>
        /// Also resets Tarifvariante, which the hazard-specific lookups do not touch.
        /// </summary>
        private void SetzeNeutralenDatenbankZugriff()
        {
            datenFürBeitragstabellenZugriff.Gruppe = 0;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.Tarifvariante = 0;
        }

        /// <summary>
        /// Appends a labelled factor line. Factor lines carry Faktor, whereas amount lines carry
        /// Ergebnis.
        /// </summary>
        private void WeiseFaktorAus(decimal faktor, string text)
        {
            letztesZwischenErgebnis = new Zwischenergebnis()
            {
                Typ = EZwischenergebnistyp.AusweisungFaktor,
                Faktor = faktor,
                Text = text
            };
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
    }
}
