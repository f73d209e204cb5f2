/*
 * Computes the premium of the WohngebäudeGlas product and records each step in a Rechenweg.
 * BerechneProdukt runs the steps in a fixed order, and they share state through fields. Most steps
 * read aktuelleZwischensumme and replace it with their result, while the inclusion steps add to
 * it. Each step stores its Zwischenergebnis in letztesZwischenErgebnis and appends it to
 * rechenWeg. At the end, net and gross amounts for every payment mode are written to Produktdaten,
 * and rechenWeg is attached as the detailed result. InitialisiereBerechnung must run first,
 * because it validates the input and creates every shared object the later steps use.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas.TarifVersion201701
{
    /// <summary>Orchestriert den Berechungsprozess für das WohngebäudeGlas-Produkt.</summary>
    internal class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// This is the running premium. The base premium sets it, inclusions add to it, and each
        /// surcharge or discount step replaces it with that step's result.
        /// </summary>
        private decimal aktuelleZwischensumme;
        private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
        private IGruppeFabrik gruppenFabrik;
        /// <summary>
        /// This holds the most recent step result. BerechneBruttoBeiträgeNachZahlweisen relies on
        /// it, which works only because the net step leaves the contract's own payment-mode result
        /// here.
        /// </summary>
        private Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// This maps each of the four payment modes to its net amount.
        /// BerechneNettoBeiträgeNachZahlweisen fills it, and the gross step reads it.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;

        private BiPROZugriffProduktWohngebäudeGlas produktDatenWohngebäudeGlas;
        private WohngebäudeGlasRechenFunktionen rechenFunktionen;
        private Rechenweg rechenWeg;
        /// <summary>
        /// This sums only the Sonderkosten and free inclusions, for the SummeDerEinschlüsse entry.
        /// For example, base 100, Sonderkosten 20 and one free inclusion of 5 give 25 here and 125
        /// as the running premium.
        /// </summary>
        private decimal summeEinschlüsse;

        public Produktrechner(BiPROZugriffProdukt produktZugriff) : base(produktZugriff)
        {
            produktDatenWohngebäudeGlas = new BiPROZugriffProduktWohngebäudeGlas(produktZugriff);
        }

        public override void BerechneProdukt()
        {
            // Every step that uses rechenFunktionen must run inside this block, because the object
            // is disposed when the block ends.
            using (rechenFunktionen = new WohngebäudeGlasRechenFunktionen())
            {
                InitialisiereBerechnung();
                BerechneGrundbeitrag();
                BerechneEinschlüsse();

                // This subtotal covers the base premium plus all inclusions, before any surcharge
                // or discount.
                SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

                // Order matters here, because each adjustment works on the result of the previous
                // one.
                BerechneZuAbschlägeVorTarifjahresbeitrag();

                SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifjahresbeitrag);

                BerechneZuAbschlägeNachTarifjahresbeitrag();

                BerechneNettoBeiträgeNachZahlweisen();
                BerechneBruttoBeiträgeNachZahlweisen();

                SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// This must run after the net step, because it reads nettobeiträge and
        /// letztesZwischenErgebnis. Gross amounts for all four modes come from
        /// BerechneVersicherungssteuern, using the Versicherungsteuer_1 rate.
        /// </summary>
        protected void BerechneBruttoBeiträgeNachZahlweisen()
        {
            var bruttos = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(nettobeiträge, Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            // The contract's own payment-mode net, rounded to two places, gets a separate tax step
            // so that it appears in the Rechenweg.
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(letztesZwischenErgebnis.Ergebnis.RundeGemäßRundungsart(ERundungsart.KaufmännischAufZweiStellenRunden), Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

            // The keys are copied into an array, and the loop iterates that array rather than the
            // dictionary.
            var zahlweisen = new BT_ST_Zahlungsweise[bruttos.Keys.Count];
            bruttos.Keys.CopyTo(zahlweisen, 0);
            foreach (var zahlweise in zahlweisen)
            {
                Produktdaten.SetBruttoBeitrag(bruttos[zahlweise].RundeGemäßRundungsart(ERundungsart.KaufmännischAufZweiStellenRunden), zahlweise);
                // The tax per mode is the rounded gross minus the rounded net. For example, 119.00
                // minus 100.00 stores 19.00.
                Produktdaten.SetSteuernFürZahlweise((bruttos[zahlweise].RundeGemäßRundungsart(ERundungsart.KaufmännischAufZweiStellenRunden) - nettobeiträge[zahlweise].RundeGemäßRundungsart(ERundungsart.KaufmännischAufZweiStellenRunden)), Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), zahlweise);
            }
        }

        protected void BerechneNettoBeiträgeNachZahlweisen()
        {
            // All four payment modes start from the same annual net, which is recorded first as
            // Jahresnettobeitrag.
            SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Jahresnettobeitrag);
            nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = aktuelleZwischensumme;
            nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = aktuelleZwischensumme;
            nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = aktuelleZwischensumme;
            nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = aktuelleZwischensumme;

            // Iterating a copy of the keys lets the loop overwrite dictionary values without
            // enumerating the dictionary it is changing.
            var zahlweisen = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
            nettobeiträge.Keys.CopyTo(zahlweisen, 0);
            foreach (var zahlweise in zahlweisen)
            {
                // For each mode, the table-based payment-mode surcharge is applied first.
                // BerechneBeitragNachZahlweise then derives that mode's amount, and the rounded
                // value is stored on Produktdaten.
                nettobeiträge[zahlweise] = rechenFunktionen.BerechneZahlweiseZuAbschlag(nettobeiträge[zahlweise], new ZahlweiseZuAbschlagElementIdFabrik(zahlweise), datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                nettobeiträge[zahlweise] = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(nettobeiträge[zahlweise], zahlweise, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                Produktdaten.SetNettoBeitrag(nettobeiträge[zahlweise].RundeGemäßRundungsart(ERundungsart.KaufmännischAufZweiStellenRunden), zahlweise);
            }

            // The same two steps are repeated for the contract's own payment mode so that they
            // appear in the Rechenweg. GetZahlweise().Value requires a payment mode to be set.
            letztesZwischenErgebnis = rechenFunktionen.BerechneZahlweiseZuAbschlag(aktuelleZwischensumme, new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten), datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(letztesZwischenErgebnis.Ergebnis, Produktdaten.GetZahlweise().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            // The per-mode loop does not touch aktuelleZwischensumme. Only the contract's
            // payment-mode result becomes the new running premium.
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneAktionsnachlass()
        {
            // When SollBerechnetWerden rejects the value, no step is recorded and the running
            // premium is unchanged.
            if (!SollBerechnetWerden(produktDatenWohngebäudeGlas.GetAktionsnachlass()))
                return;

            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneAktionsnachlass(aktuelleZwischensumme, produktDatenWohngebäudeGlas.GetAktionsnachlass().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneDauernachlass()
        {
            // A false flag skips the step entirely.
            if (!produktDatenWohngebäudeGlas.GetDauernachlass())
                return;

            letztesZwischenErgebnis = rechenFunktionen.BerechneDauernachlass(aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneEinschlüsse()
        {
            // Sonderkosten are rated before the free inclusions. Both add to aktuelleZwischensumme
            // and summeEinschlüsse rather than replacing them.
            BerechneSonderkostenGlas();
            BerechneFreieEinschlüsse();
            SetzeBenannteZwischensumme(summeEinschlüsse, SachSpezifischeMeldungsTexte.SummeDerEinschlüsse);
        }

        private void BerechneFreieEinschlüsse()
        {
            if (!produktDatenWohngebäudeGlas.SindFreieEinschlüsseEnthalten())
                return;

            foreach (var freierEinschluss in produktDatenWohngebäudeGlas.GetAlleFreienEinschlüsse())
            {
                // Free inclusions are not rounded, unlike the other steps, which round
                // commercially to two places. Each result is also stored as the inclusion's net
                // premium.
                letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(freierEinschluss, ERundungsart.NichtRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
                aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
                freierEinschluss.SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis);
            }
        }

        private void BerechneGrundbeitrag()
        {
            // This is the first step after initialisation, so it replaces the zero running
            // premium. Its result is also stored as the net premium of the coverage whose art id
            // comes from GetGefahrenDeckung.
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitrag(produktDatenWohngebäudeGlas.GetVersicherungssumme().Value, gruppenFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
            produktDatenWohngebäudeGlas.GetDeckungMitArtId(produktDatenWohngebäudeGlas.GetGefahrenDeckung()).SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis);
        }

        private void BerechneKombinachlass()
        {
            if (!produktDatenWohngebäudeGlas.GetKombinachlass())
                return;

            letztesZwischenErgebnis = rechenFunktionen.BerechneKombinachlass(aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneRahmenvertragsnachlass()
        {
            if (!SollBerechnetWerden(produktDatenWohngebäudeGlas.GetRahmenvertragsnachlassInProzent()))
                return;

            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(aktuelleZwischensumme, produktDatenWohngebäudeGlas.GetRahmenvertragsnachlassInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneSonderkostenGlas()
        {
            if (!SollBerechnetWerden(produktDatenWohngebäudeGlas.GetSonderkosten()))
                return;

            // A Freibetrag must be present whenever Sonderkosten are rated, because it is
            // subtracted next.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenWohngebäudeGlas.GetFreibetragSonderkosten(), WohngebäudeGlasSpezifischeMeldungsTexte.FreibetragSonderkostenGlas);
            // Only the amount above the Freibetrag is rated. For example, Sonderkosten 3000 with
            // Freibetrag 1000 passes 2000 to the table lookup.
            var betrag = produktDatenWohngebäudeGlas.GetSonderkosten() - produktDatenWohngebäudeGlas.GetFreibetragSonderkosten();
            letztesZwischenErgebnis = rechenFunktionen.BerechneSonderkostenGlas(betrag.Value, gruppenFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
            summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;

            // The Sonderkosten premium is stored on the GlasSonderkosten coverage.
            produktDatenWohngebäudeGlas.GetDeckungMitArtId(BT_EnumDeckungErweitert.GlasSonderkosten).SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis);
        }

        private void BerechneSonderZuAbschlag()
        {
            if (!SollBerechnetWerden(produktDatenWohngebäudeGlas.GetSonderZuAbschlagInProzent()))
                return;

            letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(aktuelleZwischensumme, produktDatenWohngebäudeGlas.GetSonderZuAbschlagInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneTreueBonus()
        {
            if (!produktDatenWohngebäudeGlas.GetTreuenachlass())
                return;

            letztesZwischenErgebnis = rechenFunktionen.BerechneTreuenachlass(aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneZahlwegZuschlag()
        {
            if (!produktDatenWohngebäudeGlas.GetZahlwegzuschlag())
                return;

            letztesZwischenErgebnis = rechenFunktionen.BerechneZahlwegzuschlag(aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
        }

        private void BerechneZuAbschlägeNachTarifjahresbeitrag()
        {
            // These two steps come after the Tarifjahresbeitrag subtotal, so they are not part of
            // it.
            BerechneZahlwegZuschlag();
            BerechneDauernachlass();
        }

        private void BerechneZuAbschlägeVorTarifjahresbeitrag()
        {
            // The five steps run in this order. Each one applies to the result of the one before.
            BerechneSonderZuAbschlag();
            BerechneRahmenvertragsnachlass();
            BerechneAktionsnachlass();
            BerechneKombinachlass();
            BerechneTreueBonus();
        }

        private void InitialisiereBerechnung()
        {
            // Validation happens before any state is created, so invalid input stops the
            // calculation before any step runs.
            WohngebäudeGlasSpezifischesPrüfungsModul.PrüfeSpezifischeUndAllgemeineEingangsgrößen(produktDatenWohngebäudeGlas);

            rechenWeg = new Rechenweg();
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

            nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>(4);

            gruppenFabrik = new GruppenFabrik(produktDatenWohngebäudeGlas);
            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDatenWohngebäudeGlas);
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            // The Beitragsset is chosen from the product data, and the table subgroup is fixed at
            // 0 for every lookup.
            datenFürBeitragstabellenZugriff.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;

            // Both sums are reset so that a repeated BerechneProdukt call does not carry over
            // amounts from an earlier run.
            aktuelleZwischensumme = decimal.Zero;
            summeEinschlüsse = decimal.Zero;
        }

        private void SchliesseBerechnungAb()
        {
            // The finished Rechenweg is exposed as the detailed result on the product data.
            Produktdaten.DetaillierteErgebnisse = rechenWeg;
        }

        private void SetzeBenannteZwischensumme(decimal wert, string benennung)
        {
            // This only records a labelled display entry and does not change
            // aktuelleZwischensumme. It does overwrite letztesZwischenErgebnis, so later code must
            // not expect the previous step result there.
            letztesZwischenErgebnis = new Zwischenergebnis
                                      {
                                          Typ = EZwischenergebnistyp.AusweisungWert,
                                          Text = benennung,
                                          Ergebnis = wert
                                      };
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
    }
}
