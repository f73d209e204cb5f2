/*
 * Computes the premium for a product whose coverages must all be
 * StationäreZusatzversicherungBeiUnfall, deriving directly from AllgemeinerProduktrechner.
 * BerechneProdukt runs four steps in a fixed order. InitialisiereBerechnung validates the product
 * data and prepares the lookup data, the Rechenweg and the running sum. ErmittleDeckungsBeiträge
 * adds each coverage's unrounded result to aktuelleZwischensumme,
 * BerechneBruttoBeiträgeNachZahlweisen turns that sum into gross premiums per payment mode, and
 * SchließeBerechnungAb attaches the Rechenweg to Produktdaten. The fields carry the state these
 * steps share.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.StationäreZusatzversicherungBeiUnfall.TarifVersion201501
{
    internal class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Running sum: reset to 0 in InitialisiereBerechnung, raised by each coverage's unrounded
        /// result, and finally set to the premium for the product's own payment mode.
        /// </summary>
        private decimal aktuelleZwischensumme;
        /// <summary>
        /// Built in InitialisiereBerechnung with the Beitragsset filled in, then passed to every
        /// table-based step.
        /// </summary>
        private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff;
        /// <summary>
        /// Holds the most recent step result until it is appended to rechenweg.
        /// </summary>
        private Zwischenergebnis letztesZwischenergebnis;
        /// <summary>
        /// Assigned at the start of the using block in BerechneProdukt and disposed when that block
        /// ends, so the private steps depend on being called from inside it.
        /// </summary>
        private UnfallspezifischeRechenfunktionen rechenfunktionen;
        private Rechenweg rechenweg;
        private BiPROZugriffProduktUnfall zugriffUnfallProdukt;

        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
            // Gives the accident-specific view that the later steps use for ages, coverages,
            // payment mode and the product's master data.
            zugriffUnfallProdukt = new BiPROZugriffProduktUnfall(produktZugriff);
        }

        public override void BerechneProdukt()
        {
            // Must run first, because it resets the sum and creates rechenweg and the lookup data
            // that every later step uses.
            InitialisiereBerechnung();

            using (UnfallspezifischeRechenfunktionen allgemeinerRechenmodul = new UnfallspezifischeRechenfunktionen())
            {
                rechenfunktionen = allgemeinerRechenmodul;
                // Coverage results must be summed before the payment-mode step, which starts from
                // aktuelleZwischensumme.
                ErmittleDeckungsBeiträge();
                BerechneBruttoBeiträgeNachZahlweisen();
                SchließeBerechnungAb();
            }
        }

        private void BerechneBruttoBeiträgeNachZahlweisen()
        {
            // All four payment modes start from the same summed coverage amount, and the capacity
            // of 4 matches the four entries.
            Dictionary<BT_ST_Zahlungsweise, decimal> dictZahlweiseNachBetrag = new Dictionary<BT_ST_Zahlungsweise, decimal>(4);
            dictZahlweiseNachBetrag[BT_ST_Zahlungsweise.Monatlich_8] = aktuelleZwischensumme;
            dictZahlweiseNachBetrag[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = aktuelleZwischensumme;
            dictZahlweiseNachBetrag[BT_ST_Zahlungsweise.Halbjaehrlich_2] = aktuelleZwischensumme;
            dictZahlweiseNachBetrag[BT_ST_Zahlungsweise.Jaehrlich_1] = aktuelleZwischensumme;
            // The keys are copied to an array first, so the loop overwrites entries without
            // enumerating the dictionary it changes.
            BT_ST_Zahlungsweise[] zahlweisen = new BT_ST_Zahlungsweise[dictZahlweiseNachBetrag.Keys.Count];
            dictZahlweiseNachBetrag.Keys.CopyTo(zahlweisen, 0);
            foreach (BT_ST_Zahlungsweise zahlweise in zahlweisen)
            {
                // For each mode, BerechneZahlweiseZuAbschlag is applied without rounding, then
                // BerechneBeitragNachZahlweiseAufMonatsbasis with two-decimal rounding, and the
                // result is stored rounded as the product's gross premium for that mode; none of
                // these results go into rechenweg.
                dictZahlweiseNachBetrag[zahlweise] = rechenfunktionen.BerechneZahlweiseZuAbschlag(dictZahlweiseNachBetrag[zahlweise],
                    new ZahlweiseZuAbschlagElementIdFabrik(zahlweise), datenFürBeitragstabellenzugriff, ERundungsart.NichtRunden).Ergebnis;
                dictZahlweiseNachBetrag[zahlweise] = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweiseAufMonatsbasis(
                    dictZahlweiseNachBetrag[zahlweise], zahlweise, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(dictZahlweiseNachBetrag[zahlweise], ERundungsart.KaufmännischAufZweiStellenRunden), zahlweise);
            }
            // The product's own payment mode is computed again, this time with rounding after the
            // BerechneZahlweiseZuAbschlag step and with both steps logged; the factory is built
            // from zugriffUnfallProdukt instead of from one given mode.
            letztesZwischenergebnis = rechenfunktionen.BerechneZahlweiseZuAbschlag(aktuelleZwischensumme, new ZahlweiseZuAbschlagElementIdFabrik(zugriffUnfallProdukt), datenFürBeitragstabellenzugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweiseAufMonatsbasis(letztesZwischenergebnis.Ergebnis, zugriffUnfallProdukt.GetZahlweise().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            rechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            // The sum ends as this logged result, which can differ from the stored gross premium
            // for the same mode, because that one skipped rounding after the
            // BerechneZahlweiseZuAbschlag step.
            aktuelleZwischensumme = letztesZwischenergebnis.Ergebnis; 
        }

        private void BerechneStationäreZusatzversicherungBeiUnfall(BiPROZugriffDeckungUnfall deckungszugriff)
        {
            IGruppeFabrik altersklassenFabrik = new AltersklassenFabrik(zugriffUnfallProdukt.GetAlterEinerVersichertenPerson(deckungszugriff.GetIdDerVersichertenPerson()));
            // The result stays unrounded so that the sum is exact, and only the coverage's yearly
            // gross premium is rounded. For example, results 10.004 and 20.004 sum to 30.008,
            // while the coverages show 10.00 and 20.00.
            letztesZwischenergebnis = rechenfunktionen.BerechneStationäreZusatzversicherungBeiUnfall(datenFürBeitragstabellenzugriff, altersklassenFabrik, ERundungsart.NichtRunden);
            deckungszugriff.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden), BT_ST_Zahlungsweise.Jaehrlich_1);
            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;
            rechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        private void ErmittleDeckungsBeiträge()
        {
            // A coverage of any other kind aborts the whole calculation with
            // DeckungNichtVerfügbar, even after earlier coverages were added; a product without
            // coverages leaves the sum at 0.
            foreach (var deckung in zugriffUnfallProdukt.GetAlleDeckungen())
            {
                // Mandatory fields are checked by the shared AllgemeinerUnfallrechner helper
                // before the coverage type is tested.
                AllgemeinerUnfallrechner.PrüfeDeckungsDatenAufPflichtfelder(deckung);

                if (deckung.IstStationäreZusatzversicherungBeiUnfall())
                {
                    BerechneStationäreZusatzversicherungBeiUnfall(deckung);
                }
                else
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar, deckung.GetDeckungsArt().Wert, zugriffUnfallProdukt.GetSparte(), zugriffUnfallProdukt.GetPaket().Wert);
            }
        }

        private void InitialisiereBerechnung()
        {
            // The product's master data are checked for presence before anything is built from
            // them.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetKonzerngesellschaft(), AllgemeineMeldungstexte.Konzerngesellschaft);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetZahlweise(), AllgemeineMeldungstexte.Zahlweise);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);

            byte beitragsSet;
            // The Beitragsset comes from the shared BeitragssetFabrik of
            // Übergreifend.AbTarifVersion201303, named with a qualified name.
            IBeitragssetFabrik beitragssetFabrik = new Übergreifend.AbTarifVersion201303.BeitragssetFabrik(zugriffUnfallProdukt);
            beitragsSet = beitragssetFabrik.BestimmeBeitragsSet();

            // Starts from the general base data and then sets the Beitragsset, so every later
            // lookup gets both through this one shared object.
            datenFürBeitragstabellenzugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
            datenFürBeitragstabellenzugriff.Beitragsset = beitragsSet;

            rechenweg = new Rechenweg();
            rechenweg.Bezeichnung = zugriffUnfallProdukt.GetBezeichnung();
            // The first rechenweg entry is a heading, and the later steps append after it.
            letztesZwischenergebnis = new Zwischenergebnis() { Typ = EZwischenergebnistyp.Überschrift, Text = UnfallspezifischeMeldungstexte.ZwischenergebnisÜberschriftProduktberechnung };
            rechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);

            // Reset here so that a repeated BerechneProdukt call does not carry over the previous
            // sum.
            aktuelleZwischensumme = 0.0M;
        }

        private void SchließeBerechnungAb()
        {
            // Runs inside the using block after every step has been logged, and publishes the
            // complete rechenweg as the product's detailed result.
            Produktdaten.DetaillierteErgebnisse = rechenweg;
        }
    }
}
