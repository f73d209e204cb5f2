/*
 * Computes the premium of an accident insurance product as a fixed pipeline. It first prices each
 * coverage per insured person, then adds add-on modules and person surcharges. Tariff-level and
 * product-level discounts follow, and at the end net and gross amounts for every payment
 * frequency. BerechneProdukt is the entry point: InitialisiereBerechnung resets all state, and the
 * remaining steps run inside a using block that owns rechenfunktionen. The steps share mutable
 * fields. letztesZwischenergebnis carries the latest step result,
 * aktuelleSummeFürVersichertePersonen holds per-person amounts until SummierePersonen folds them
 * into aktuelleZwischenSumme, and datenFürBeitragstabellenzugriff and elementIdFabrik hold the
 * table lookup inputs. Subclasses enable steps through bits in rechenVektor and supply the
 * per-person access data and the rounding mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using EFachlicheRechenfunktionen = SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303.EFachlicheRechenfunktionen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
   /// <summary>
   ///    Dies ist die generische Implementierung des Rechners für alle Unfall-Produkte.
   /// </summary>
   internal abstract class AllgemeinerUnfallrechner : AllgemeinerProduktrechner
   {
      /// <summary>
      /// Percentages for which BerechneLeistungsbeispiele computes one example each. With five
      /// entries, every priced invalidity or pension coverage adds five steps to its person's
      /// calculation path and attaches five examples to the coverage.
      /// </summary>
      private static readonly int[] Leistungsbeispielgruppen = { 25, 40, 50, 70, 100 };

      /// <summary>
      /// Running amount per insured person, keyed by the insured object's id.
      /// SchließeDeckungsberechnungAb adds each coverage result, the person-level steps overwrite
      /// it, and SummierePersonen adds all values together. Loops over
      /// rechenwegeFürVersichertePersonen.Keys index this dictionary with the same key, so every
      /// person with a calculation path needs an entry here.
      /// </summary>
      protected Dictionary<string, decimal> aktuelleSummeFürVersichertePersonen;

      /// <summary>
      /// Product-wide running amount. It only gets a value in SummierePersonen; from then on each
      /// tariff-level and product-level step reads it and writes its result back. After
      /// BerechneNettoBeiträgeNachZahlweisen it holds the amount for the contract's own payment
      /// frequency rather than the annual amount.
      /// </summary>
      protected decimal aktuelleZwischenSumme;

      ///<summary>
      ///   Beitragsset (Zahlenkombination zum Bestimmen von Grund- und Zuschlagstabellen für Unfall)
      ///</summary>
      protected byte beitragsSet;

      /// <summary>
      /// Table lookup inputs for the step in progress. InitialisiereBerechnung creates a
      /// product-level instance, and SetzeGruppeUndUntergruppe replaces it with the cached data of
      /// the coverage's person before each coverage. The product-wide steps after SummierePersonen
      /// use whatever was assigned last, with Gruppe and Untergruppe set to zero.
      /// </summary>
      protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff;

      /// <summary>
      /// Element id factory found for the coverage being priced. BerechneLeistungsbeispiele reuses
      /// it, so the examples must be computed right after the coverage step that set it. Coverages
      /// priced without a factory leave the previous value in place.
      /// </summary>
      protected IElementIdFabrik elementIdFabrik;

      /// <summary>
      /// Result of the most recent step, used as a register between methods. Steps assign it,
      /// FügeLetztenRechenschrittZuPersonHinzu and the Rechenweg calls record it, and
      /// SetzeBenannteZwischensumme copies its Ergebnis into a labelled step. Any reader must make
      /// sure the intended step ran just before.
      /// </summary>
      protected Zwischenergebnis letztesZwischenergebnis;

      /// <summary>
      /// Net amount per payment frequency. BerechneNettoBeiträgeNachZahlweisen fills it with four
      /// entries and BerechneBruttoBeiträgeNachZahlweisen computes tax from it, so the net step
      /// must come first.
      /// </summary>
      protected Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;

      /// <summary>
      /// Assigned by the using block in BerechneProdukt and disposed when that block ends; all
      /// steps that call it run inside that block.
      /// </summary>
      protected UnfallspezifischeRechenfunktionen rechenfunktionen;

      /// <summary>
      /// Calculation path per insured person, created on first use by
      /// FügeLetztenRechenschrittZuPersonHinzu. Its keys decide which persons the person-level
      /// loops visit. A person whose coverages were all skipped has no entry, so that person gets
      /// no surcharges and no per-person amounts.
      /// </summary>
      protected Dictionary<string, Rechenweg> rechenwegeFürVersichertePersonen;

      /// <summary>
      /// Calculation path for the product-wide steps; SchließeBerechnungAb appends it after the
      /// aggregated per-person paths.
      /// </summary>
      protected Rechenweg übergreifenderRechenweg;

      /// <summary>
      /// Cache of table access data per insured person. The subclass builds a person's data once,
      /// and every later coverage of the same person reuses it.
      /// </summary>
      protected Dictionary<string, DatenFürBeitragstabellenzugriff> zugriffsDatenDerVersichertenPersonen;

      /// <summary>
      /// Accident-specific access built on the product access given to the constructor. Reading
      /// coverages and inputs and writing per-person results goes through it.
      /// </summary>
      protected BiPROZugriffProduktUnfall zugriffUnfallProdukt;

      /// <summary>
      /// Sum of invalidity coverage results per person, filled during the coverage phase.
      /// BerechneZuschlagHeilberufe reads it and throws for a person who has that surcharge but no
      /// entry here.
      /// </summary>
      private Dictionary<string, decimal> grundbeitragInvaliditätsleistungFürVersichertePerson;

      public AllgemeinerUnfallrechner(BiPROZugriffProdukt produktZugriff)
         : base(produktZugriff)
      {
         // The base constructor receives the same product access; this wrapper adds the
         // accident-specific getters and setters used throughout the class.
         zugriffUnfallProdukt = new BiPROZugriffProduktUnfall(produktZugriff);
      }

      /// <summary>
      /// Each tariff builds the table access data for the insured person of the given coverage
      /// here. SetzeGruppeUndUntergruppe calls it only once per person.
      /// ErstelleZugriffsdatenAnhandVonFabriken builds such data from a group factory and a
      /// subgroup factory.
      /// </summary>
      abstract internal DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(
         BiPROZugriffDeckungUnfall deckungszugriff);

      /// <summary>
      /// Rounding mode passed to most elementary steps; the performance examples use fixed
      /// two-place commercial rounding instead.
      /// </summary>
      protected abstract ERundungsart GetRundungsartFürElementareRechenschritte();

      /// <summary>
      /// Called by InitialisiereBerechnung right after rechenVektor is created with all bits false.
      /// The implementation sets the bit of each EFachlicheRechenfunktionen step the tariff
      /// supports. A coverage whose type bit stays false makes the coverage loops throw.
      /// </summary>
      protected abstract void SetzeBerechenbareSchritteInRechenvektor();

      /// <summary>
      /// Runs the pipeline in a fixed order; later steps read the sums that earlier steps leave
      /// behind, so the calls cannot be reordered freely. Everything up to SummierePersonen works
      /// on per-person sums, everything after on the single product-wide sum.
      /// </summary>
      public override void BerechneProdukt()
      {
         // Must run first: it validates the inputs and creates the dictionaries, the Beitragsset
         // and rechenVektor that every later step uses.
         InitialisiereBerechnung();

         using (rechenfunktionen = new UnfallspezifischeRechenfunktionen())
         {
            // Add-on modules are skipped in this pass and priced only after the tariff level
            // factor. This way the factor applies to coverage premiums but not to add-on premiums.
            BerechneGrundbeiträgeFürDeckungen();

            //Summe der bis zu diesem Zeitpunkt berechneten Bestandteile auf zwei Stellen für die Folgeberechnungen runden.
            RundeAktuelleZwischensummeFürAlleVersichertenPersonen();
            // Records each person's rounded coverage total as a labelled step. It also writes that
            // total, split across payment frequencies, to the person's premium entries of the
            // given type.
            SetzeBenannteZwischensummeFürVersichertePersonen(
               UnfallspezifischeMeldungstexte.ZwischenergebnisNachDeckungen,
               SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumBeitragErweitert.SummenabhaengigerGrundbeitragVP);

            // Adjusts the per-person coverage totals; the add-on premiums priced on the next line
            // are added to the already adjusted sums.
            BerechneZuAbschlagTarifniveaufaktor();
            BerechneGrundbeiträgeFürZusatzschutzBausteine();

            // The per-person sum now includes add-on modules and is written as each person's
            // tariff base premium.
            SetzeBenannteZwischensummeFürVersichertePersonen(
               UnfallspezifischeMeldungstexte.ZwischenergebnisTarifgrundbeitragFürPerson,
               BT_EnumBeitragErweitert.Tarifgrundbeitrag);

            //Personenbezogene Daten
            BerechnePersonenbezogeneZuAbschläge();
            // Per-person value after the surcharges, written as the person's net premium before
            // any product-wide discount.
            SetzeBenannteZwischensummeFürVersichertePersonen(
               UnfallspezifischeMeldungstexte.ZwischenergebnisNettobeitragProVersicherterPerson,
               BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            // From here on only aktuelleZwischenSumme changes; the per-person sums are final.
            SummierePersonen();

            //Tarif-Grundbeitragsbezogene Daten
            BerechneTarifGrundbeitragBezogeneZuAbschläge();
            // Records the sum after the tariff-level discounts and writes it, split across payment
            // frequencies, to the product.
            SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Tarifjahresbeitrag,
               BT_EnumBeitragErweitert.Tarifjahresbeitrag);

            //Zbschläge auf den produktbezogenen Beitrag
            BerechneProduktbezogeneZuAbschläge();

            //Ausweisung des Produktbezogenen Beitrags
            SetzeBenannteZwischensumme(AllgemeineMeldungstexte.Jahresnettobeitrag);

            //Beitragsausweisung – Bestimmung des JahresNettoBeitrages
            //Nettobeitrag wird verteilt auf Nettobeitragsmonat (12 mal), Nettobeitragsquartal (4 mal),
            //Nettobeitragshalbjahr (2 mal) und Nettobeitragsjahr (1 mal)
            BerechneNettoBeiträgeNachZahlweisen();

            //Bestimmung des JahresBruttoBeitrages
            //Bruttobeitrag wird verteilt auf Bruttobeitragsmonat (12 mal), Bruttobeitragsquartal (4 mal),
            //Bruttobeitragshalbjahr (2 mal) und Bruttobeitragsjahr (1 mal)
            //Diese Bruttobeträge werden im Report ausgegeben.
            //Der Ausweis des Brutto-Gesamttarifjahresbeitrages auf BiPRO-Schnittstelle erfolgt in Version 2.4 weiterhin als Jahresbrutto.
            BerechneBruttoBeiträgeNachZahlweisen();

            //Rechenweg aufbereiten für Reportausgabe
            SchließeBerechnungAb();
         }
      }

      /// <summary>
      /// Checks that the id of the insured object, the insured object and the coverage type are
      /// present, putting the coverage's name into each message. Both coverage loops call it before
      /// dispatch, because the id is the key of every per-person dictionary.
      /// </summary>
      internal static void PrüfeDeckungsDatenAufPflichtfelder(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         // Prüfe, dass alle relevanten Informationen für die Tariffierung vorhanden sind.
         AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungszugriff.GetIdDesVersichertenObjektes(),
            String.Format(AllgemeinesPrüfungsModul.Kultur,
               UnfallspezifischeMeldungstexte.EindeutigeIdDesVersichertenObjektes,
               deckungszugriff.GetBezeichnung()));
         AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungszugriff.GetVersichertesObjekt(),
            String.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.VersichertesObjekt,
               deckungszugriff.GetBezeichnung()));
         AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungszugriff.GetDeckungsArt(),
            String.Format(AllgemeinesPrüfungsModul.Kultur, AllgemeineMeldungstexte.DeckungArtId,
               deckungszugriff.GetBezeichnung()));
      }

      /// <summary>
      /// Adds insurance tax in two ways. The first covers all four frequencies from nettobeiträge.
      /// The second covers the single amount in letztesZwischenergebnis, which
      /// BerechneNettoBeiträgeNachZahlweisen leaves as the contract's own per-installment net
      /// amount. This method must therefore run directly after that one.
      /// </summary>
      protected void BerechneBruttoBeiträgeNachZahlweisen()
      {
         Dictionary<BT_ST_Zahlungsweise, decimal> dictionaryAufgeteilterJahresBeitragMitSteuern =
            AllgemeineRechenfunktionen.BerechneVersicherungssteuern(nettobeiträge,
               Produktdaten
                  .GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
               GetRundungsartFürElementareRechenschritte());

         // Berechne Versicherungssteuer.
         letztesZwischenergebnis =
            AllgemeineRechenfunktionen.BerechneVersicherungssteuer(
               StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenergebnis.Ergebnis), zugriffUnfallProdukt
                  .GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
               GetRundungsartFürElementareRechenschritte());

         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);

         // Records the taxed amount under its name on the product-wide path, using the result just
         // assigned.
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachVersicherungssteuer);

         var zahlweisenListe = new BT_ST_Zahlungsweise[dictionaryAufgeteilterJahresBeitragMitSteuern.Keys.Count];
         dictionaryAufgeteilterJahresBeitragMitSteuern.Keys.CopyTo(zahlweisenListe, 0);

         // SetzeBruttobeitrag
         foreach (BT_ST_Zahlungsweise zahlweise in zahlweisenListe)
         {
            // The gross amount per frequency is stored rounded, while the unrounded value goes in
            // as a subtotal.
            Produktdaten.SetBruttoBeitrag(
               StandardRechenmodul.RundeGemäßRundungsart(dictionaryAufgeteilterJahresBeitragMitSteuern[zahlweise]),
               zahlweise);
            Produktdaten.FügeZwischensummeHinzu(dictionaryAufgeteilterJahresBeitragMitSteuern[zahlweise], 11, zahlweise);

            // Tax per frequency is rounded gross minus rounded net, so stored net plus stored tax
            // equals stored gross exactly. For example, 10.95 gross and 9.20 net give 1.75 tax.
            Produktdaten.SetSteuernFürZahlweise(StandardRechenmodul.RundeGemäßRundungsart(dictionaryAufgeteilterJahresBeitragMitSteuern[zahlweise]) - StandardRechenmodul.RundeGemäßRundungsart(
               nettobeiträge[zahlweise]),
               zugriffUnfallProdukt.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), zahlweise,
               BT_ST_Steuerart.Versicherungsteuer_1);
         }
      }

      /// <summary>
      /// Starts every frequency from the same annual sum, applies the surcharge for that frequency,
      /// then splits the result into installments. The loop only stores these values. A separate
      /// chain on aktuelleZwischenSumme uses the contract's own frequency and updates the
      /// calculation path, aktuelleZwischenSumme and letztesZwischenergebnis.
      /// </summary>
      protected void BerechneNettoBeiträgeNachZahlweisen()
      {
         // Seeds all four frequency keys from the same sum; the loop below visits exactly these
         // keys.
         nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = aktuelleZwischenSumme;
         nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = aktuelleZwischenSumme;
         nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = aktuelleZwischenSumme;
         nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = aktuelleZwischenSumme;

         // The loop iterates a copy of the keys because its body writes back into nettobeiträge.
         var zahlweisenListe = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
         nettobeiträge.Keys.CopyTo(zahlweisenListe, 0);

         foreach (BT_ST_Zahlungsweise zahlweise in zahlweisenListe)
         {
            // A new factory is created for each frequency, so each iteration computes the
            // surcharge for its own frequency.
            nettobeiträge[zahlweise] = rechenfunktionen.BerechneZahlweiseZuAbschlag(nettobeiträge[zahlweise],
               new ZahlweiseZuAbschlagElementIdFabrik(zahlweise), datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte()).Ergebnis;
            Produktdaten.FügeZwischensummeHinzu(nettobeiträge[zahlweise], 10, zahlweise);

            // Only the value after the split is rounded and stored as the net premium; the values
            // before and after the split go in as unrounded subtotals.
            nettobeiträge[zahlweise] = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(nettobeiträge[zahlweise],
               zahlweise,
               GetRundungsartFürElementareRechenschritte()).Ergebnis;
            Produktdaten.FügeZwischensummeHinzu(nettobeiträge[zahlweise], 14, zahlweise);
            //Runden des Nettobeitrags als letztes Element berechnung der Zahlungsweise.
            Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[zahlweise]),
               zahlweise);
         }

         // Zahlweisezuschlag.
         letztesZwischenergebnis = rechenfunktionen.BerechneZahlweiseZuAbschlag(aktuelleZwischenSumme,
            new ZahlweiseZuAbschlagElementIdFabrik(zugriffUnfallProdukt), datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         //Prüfe, ob ein Zuschlag/Nachlass berechnet wurde. Falls ja, ergänze die Daten.
         if (letztesZwischenergebnis.ÄnderungInEuro != Decimal.Zero)
         {
            Produktdaten.SetZahlweisezuschlagInEuro(letztesZwischenergebnis.ÄnderungInEuro);
            Produktdaten.SetZahlweisezuschlagInProzent(letztesZwischenergebnis.Prozentwert);
         }
         // The surcharge step is logged even when it changed nothing; only the product's surcharge
         // fields depend on a non-zero change.
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);

         // Die Daten für den Berechnungsbericht sind nun fertig initialisiert.
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachZuschlagZahlweise);

         // Ausgabe der nach Zahlweisen aufgeteilten Jahresnettobeiträge für Berechnungsbericht in Rohform.
         letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(letztesZwischenergebnis.Ergebnis,
            zugriffUnfallProdukt.GetZahlweise().Value,
            GetRundungsartFürElementareRechenschritte());

         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         // From here aktuelleZwischenSumme holds the per-installment amount for the contract's
         // frequency, not the annual amount.
         aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
         // Wiederhole die korrekte Zahlweise Ausweisung.
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachBeitragsaufteilungZahlweise);
      }

      /// <summary>
      /// Combines the general access data with group and subgroup from the two factories and with
      /// beitragsSet. Because beitragsSet is set in InitialisiereBerechnung, this only yields the
      /// right Beitragsset after that method has run.
      /// </summary>
      protected DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenAnhandVonFabriken(
         IGruppeFabrik gruppenFabrik,
         IUntergruppeFabrik untergruppenFabrik)
      {
         DatenFürBeitragstabellenzugriff zugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

         zugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
         zugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
         zugriff.Beitragsset = beitragsSet;

         return zugriff;
      }

      /// <summary>
      /// Appends letztesZwischenergebnis to the person's path, creating the path on first use with
      /// a title that contains the person's full name. This method is what adds persons to
      /// rechenwegeFürVersichertePersonen. The person-level loops that enumerate those keys only
      /// pass ids that are already keys, so no entry is added during enumeration.
      /// </summary>
      protected void FügeLetztenRechenschrittZuPersonHinzu(string idDerPerson)
      {
         Rechenweg rechenweg;

         if (!rechenwegeFürVersichertePersonen.ContainsKey(idDerPerson))
         {
            rechenweg = new Rechenweg
            {
               Bezeichnung =
                  String.Format(AllgemeinesPrüfungsModul.Kultur,
                     UnfallspezifischeMeldungstexte.ZwischenergebnisBerechnungFürPerson,
                     zugriffUnfallProdukt.GetVollenNamen(idDerPerson))
            };
            rechenwegeFürVersichertePersonen.Add(idDerPerson, rechenweg);
         }
         else
         {
            rechenweg = rechenwegeFürVersichertePersonen[idDerPerson];
         }

         rechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
      }

      /// <summary>
      /// Builds the detailed result: the per-person paths aggregated under one heading, then the
      /// product-wide steps, titled with the product's name. An override replaces this assembly.
      /// </summary>
      protected virtual void SchließeBerechnungAb()
      {
         Produktdaten.DetaillierteErgebnisse = AggregiereRechenWegDokumentationen(
            rechenwegeFürVersichertePersonen.Values,
            UnfallspezifischeMeldungstexte.ZwischenergebnisAlleVersichertenPersonen);
         Produktdaten.DetaillierteErgebnisse.FügeAlleRechenschritteHinzu(übergreifenderRechenweg);
         Produktdaten.DetaillierteErgebnisse.Bezeichnung = zugriffUnfallProdukt.GetBezeichnung();
      }

      /// <summary>
      /// Stores the coverage's premium on the coverage and adds it to the person's running sum. For
      /// example, coverages of 30.00 and 12.40 for the same person leave 42.40. It reads
      /// letztesZwischenergebnis, so it must directly follow the coverage's pricing step.
      /// </summary>
      protected void SchließeDeckungsberechnungAb(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         deckungszugriff.SetDeckungsbeitrag(letztesZwischenergebnis.Ergebnis);

         if (!aktuelleSummeFürVersichertePersonen.ContainsKey(deckungszugriff.GetIdDesVersichertenObjektes()))
         {
            aktuelleSummeFürVersichertePersonen.Add(deckungszugriff.GetIdDesVersichertenObjektes(), 0.0m);
         }

         aktuelleSummeFürVersichertePersonen[deckungszugriff.GetIdDesVersichertenObjektes()] +=
            letztesZwischenergebnis.Ergebnis;
      }

      /// <summary>
      /// Records the current result again under a name as a display step, without changing the
      /// value. Any step meant to appear under this name must have set letztesZwischenergebnis
      /// first.
      /// </summary>
      protected void SetzeBenannteZwischensumme(string benennung)
      {
         letztesZwischenergebnis = new Zwischenergebnis
         {
            Typ = EZwischenergebnistyp.AusweisungWert,
            Text = benennung,
            Ergebnis = letztesZwischenergebnis.Ergebnis
         };
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
      }

      /// <summary>
      /// Also stores the value as a subtotal under the given index for one payment frequency,
      /// annual by default. Because of zahlweise.Value, passing null explicitly throws
      /// InvalidOperationException.
      /// </summary>
      protected void SetzeBenannteZwischensumme(string benennung, int index,
         BT_ST_Zahlungsweise? zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1)
      {
         SetzeBenannteZwischensumme(benennung);
         Produktdaten.FügeZwischensummeHinzu(letztesZwischenergebnis.Ergebnis, index, zahlweise.Value);
      }

      /// <summary>
      /// Also splits the value across payment frequencies and writes each share to the product as
      /// the given premium type. The local nettobeiträge hides the field of the same name; the
      /// field is not touched.
      /// </summary>
      protected void SetzeBenannteZwischensumme(string bezeichnung, BT_EnumBeitragBasis beitragsart)
      {
         SetzeBenannteZwischensumme(bezeichnung);

         Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge =
            AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweise(letztesZwischenergebnis.Ergebnis);

         foreach (BT_ST_Zahlungsweise zahlweise in nettobeiträge.Keys)
         {
            zugriffUnfallProdukt.SetBeitrag(nettobeiträge[zahlweise], zahlweise, beitragsart);
         }
      }

      /// <summary>
      /// For each person with a path, records the person's running sum as a step. Its text comes
      /// from using benennung as a format string whose {0} receives the person's full name. Amounts
      /// reach the product only when beitragsArt is not null; with the default null, only the paths
      /// are extended.
      /// </summary>
      protected void SetzeBenannteZwischensummeFürVersichertePersonen(string benennung,
         BT_EnumBeitragBasis beitragsArt = null)
      {
         // Reads aktuelleSummeFürVersichertePersonen by each path key, which throws
         // KeyNotFoundException if a person has a path but no sum.
         foreach (string personenId in rechenwegeFürVersichertePersonen.Keys)
         {
            letztesZwischenergebnis = new Zwischenergebnis
            {
               Typ = EZwischenergebnistyp.AusweisungWert,
               Text = String.Format(AllgemeinesPrüfungsModul.Kultur, benennung,
                  zugriffUnfallProdukt.GetVollenNamen(personenId)),
               Ergebnis = aktuelleSummeFürVersichertePersonen[personenId]
            };
            FügeLetztenRechenschrittZuPersonHinzu(personenId);

            Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge =
               AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweise(letztesZwischenergebnis.Ergebnis);

            foreach (BT_ST_Zahlungsweise zahlweise in nettobeiträge.Keys)
            {
               SchreibeBeitragProPersonNachBiPRO(beitragsArt, personenId, nettobeiträge[zahlweise], zahlweise);
            }
         }
      }

      /// <summary>
      /// Selects the complete access data for the coverage's person, taking it from the cache or
      /// having the subclass build it. Every coverage pricing method calls it before reading
      /// datenFürBeitragstabellenzugriff.
      /// </summary>
      protected void SetzeGruppeUndUntergruppe(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         // Das erste mal werden die Zugriffsdaten für diese Person bestückt und für Folgedeckungen gespeichert.
         if (zugriffsDatenDerVersichertenPersonen.ContainsKey(deckungszugriff.GetIdDesVersichertenObjektes()))
         {
            datenFürBeitragstabellenzugriff =
               zugriffsDatenDerVersichertenPersonen[deckungszugriff.GetIdDesVersichertenObjektes()];
         }
         else
         {
            datenFürBeitragstabellenzugriff = ErstelleZugriffsdatenFürVersichertePerson(deckungszugriff);
            zugriffsDatenDerVersichertenPersonen.Add(deckungszugriff.GetIdDesVersichertenObjektes(),
               datenFürBeitragstabellenzugriff);
         }
      }

      /// <summary>
      /// Adds all per-person sums into aktuelleZwischenSumme and logs the total on the product-wide
      /// path. For example, 80.00 and 45.50 give 125.50; with no persons the total is zero.
      /// </summary>
      protected void SummierePersonen()
      {
         aktuelleZwischenSumme = 0m;
         foreach (decimal betragProSubject in aktuelleSummeFürVersichertePersonen.Values)
         {
            aktuelleZwischenSumme += betragProSubject;
         }

         letztesZwischenergebnis = new Zwischenergebnis
         {
            Typ = EZwischenergebnistyp.AusweisungWert,
            Ergebnis = aktuelleZwischenSumme,
            Text = UnfallspezifischeMeldungstexte.ZwischenergebnisSummeAllerVersichertenPersonen
         };
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);

         // Hilfsschalter wieder zurücksetzen.
         datenFürBeitragstabellenzugriff.Gruppe = 0;
         datenFürBeitragstabellenzugriff.Untergruppe = 0;
      }

      /// <summary>
      /// Coverage types priced in the first loop; the add-on loop skips every coverage that matches
      /// one of them.
      /// </summary>
      private static bool ElementarproduktIstDeckung(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         return deckungszugriff.IstInvaliditätsleistung() ||
                deckungszugriff.IstKosmetischeOperationen() ||
                deckungszugriff.IstKrankenhaustagegeld() ||
                deckungszugriff.IstTodesfallleistung() ||
                deckungszugriff.IstRente() ||
                deckungszugriff.IstTagegeld() ||
                deckungszugriff.IstÜbergangsleistung() ||
                deckungszugriff.IstAktivSchadenhilfe() ||
                deckungszugriff.IstRoomingIn() ||
                deckungszugriff.IstSuchBergungsUndRettungskosten() ||
                deckungszugriff.IstKinderInvaliditätsschutz();
      }

      /// <summary>
      /// Add-on types priced in the second loop; the first loop skips them. A coverage that matches
      /// neither list is not skipped by the first loop, finds no branch there and reaches its
      /// error.
      /// </summary>
      private static bool ElementarproduktIstZusatzbaustein(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         return deckungszugriff.IstRehaPlusKinder() ||
                deckungszugriff.IstRehaPlusErwachsener() ||
                deckungszugriff.IstRehaPlusSenior() ||
                deckungszugriff.IstSofortServiceUnfall() ||
                deckungszugriff.IstFamilienSchutzbrief() ||
                deckungszugriff.IstUnfallSchutzbrief() ||
                deckungszugriff.IstKomfortPlus() ||
                deckungszugriff.IstKundenPlusMobil();
      }

      /// <summary>
      /// Adds to the person's existing total, so several invalidity coverages of one person add up.
      /// </summary>
      private void AktualisiereGrundbeitragInvaliditätsleistung(decimal betrag, string personenId)
      {
         if (grundbeitragInvaliditätsleistungFürVersichertePerson.ContainsKey(personenId))
         {
            grundbeitragInvaliditätsleistungFürVersichertePerson[personenId] += betrag;
         }
         else
         {
            grundbeitragInvaliditätsleistungFürVersichertePerson.Add(personenId, betrag);
         }
      }

      /// <summary>
      /// Applies the promotional discount from the product when SollBerechnetWerden accepts it. The
      /// named subtotal is recorded either way; when the discount is skipped, it repeats the
      /// Ergebnis of the previous step.
      /// </summary>
      private void BerechneAktionsNachlass()
      {
         decimal? aktionsnachlass = zugriffUnfallProdukt.GetAktionsnachlass();
         if (SollBerechnetWerden(aktionsnachlass))
         {
            letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneAktionsnachlass(aktuelleZwischenSumme,
               aktionsnachlass.Value, GetRundungsartFürElementareRechenschritte());
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
            übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            Produktdaten.SetAktionsnachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         }

         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachAktionsnachlass, 5);
      }

      /// <summary>
      /// The insured sum is not an input to the price; it only decides whether the coverage is
      /// priced at all. When it is skipped, the coverage gets no step, no Deckungsbeitrag and no
      /// share of the person's sum.
      /// </summary>
      private void BerechneAktivSchadenhilfe(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeAktivSchadenHilfeElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis = rechenfunktionen.BerechneAktivSchadenhilfe(elementIdFabrik,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Applied only when the product sets the flag; the named subtotal is recorded in both cases.
      /// </summary>
      private void BerechneDauerNachlass()
      {
         if (zugriffUnfallProdukt.GetDauernachlass())
         {
            letztesZwischenergebnis = rechenfunktionen.BerechneDauernachlass(aktuelleZwischenSumme,
               datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());
            Produktdaten.SetDauernachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
            Produktdaten.SetDauernachlassInProzent(letztesZwischenergebnis.Prozentwert);
            übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
         }
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachDauernachlass, 9);
      }

      /// <summary>
      /// Applied to the product-wide sum. The euro amount and percentage go through
      /// zugriffUnfallProdukt, whereas most other discounts write them to Produktdaten.
      /// </summary>
      private void BerechneZentaTorNachlass()
      {
         letztesZwischenergebnis = rechenfunktionen.BerechneZentaTorNachlass(aktuelleZwischenSumme,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         zugriffUnfallProdukt.SetZentaTorNachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         zugriffUnfallProdukt.SetZentaTorNachlassInProzent(letztesZwischenergebnis.Prozentwert);
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
      }

      /// <summary>
      /// Like BerechneZentaTorNachlass, it writes the amount and percentage through
      /// zugriffUnfallProdukt and records no named subtotal of its own.
      /// </summary>
      private void BerechneElektronischesEinzugsverfahrenNachlass()
      {
         letztesZwischenergebnis = rechenfunktionen.BerechneElektronischesEinzugsverfahrenEEVNachlass(
            aktuelleZwischenSumme,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         zugriffUnfallProdukt.SetElektronischesEinzugsverfahrenEEVNachlassInEuro(letztesZwischenergebnis.
            ÄnderungInEuro);
         zugriffUnfallProdukt.SetElektronischesEinzugsverfahrenEEVNachlassInProzent(letztesZwischenergebnis.
            Prozentwert);
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
      }

      /// <summary>
      /// An add-on priced from its element id factory and the person's access data, with no insured
      /// sum. The coverage's premium-free flag is passed to the calculation.
      /// </summary>
      private void BerechneFamilienSchutzbrief(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik =
            Fabrikenfinder.FindeFamilienSchutzbriefElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneFamilienSchutzbrief(elementIdFabrik, deckungszugriff.IstBeitragsfrei(),
               datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      private void BerechneGrundbeiträgeFürDeckungen()
      {
         foreach (BiPROZugriffDeckungUnfall deckungszugriff in zugriffUnfallProdukt.GetAlleDeckungen())
         {
            if (ElementarproduktIstZusatzbaustein(deckungszugriff))
            {
               continue;
            }

            PrüfeDeckungsDatenAufPflichtfelder(deckungszugriff);

            if (rechenVektor[(int)EFachlicheRechenfunktionen.Invaliditätsleistung] &&
                deckungszugriff.IstInvaliditätsleistung())
            {
               BerechneInvaliditätsleistung(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.Rente] && deckungszugriff.IstRente())
            {
               BerechneRente(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.AktivSchadenHilfe] &&
                     deckungszugriff.IstAktivSchadenhilfe())
            {
               BerechneAktivSchadenhilfe(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.Krankenhaustagegeld] &&
                     deckungszugriff.IstKrankenhaustagegeld())
            {
               BerechneKrankenhaustagegeld(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.KosmetischeOperationen] &&
                     deckungszugriff.IstKosmetischeOperationen())
            {
               BerechneKosmetischeOperationen(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.Todesfallleistung] &&
                     deckungszugriff.IstTodesfallleistung())
            {
               BerechneTodesfallleistung(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.SuchBergungsRettungsKosten] &&
                     deckungszugriff.IstSuchBergungsUndRettungskosten())
            {
               BerechneAktivSchadenhilfe(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.Tagegeld] && deckungszugriff.IstTagegeld())
            {
               BerechneTagegeld(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.TagegeldFesterNachFestprozenten] &&
                     deckungszugriff.IstÜbergangsleistung())
            {
               BerechneÜbergangsleistung(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.KinderInvaliditätsschutZ]
                     && deckungszugriff.IstKinderInvaliditätsschutz())
            {
               BerechneKinderInvaliditätsschutz(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.RoomingIn] && deckungszugriff.IstRoomingIn())
            {
               BerechneRoomingIn(deckungszugriff);
            }
            else
            {
               throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                  UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar,
                  deckungszugriff.GetDeckungsArt().Wert, zugriffUnfallProdukt.GetSparte(),
                  zugriffUnfallProdukt.GetPaket()?.Wert);
            }
         }
      }

      /// <summary>
      /// Runs after the tariff level factor, so these premiums enter the per-person sums without
      /// that factor. The three Reha variants share BerechneRehaPlus; their only coverage-specific
      /// inputs there are the element id factory found for the coverage and the person's access
      /// data.
      /// </summary>
      private void BerechneGrundbeiträgeFürZusatzschutzBausteine()
      {
         foreach (BiPROZugriffDeckungUnfall deckungszugriff in zugriffUnfallProdukt.GetAlleDeckungen())
         {
            if (ElementarproduktIstDeckung(deckungszugriff))
            {
               continue;
            }

            PrüfeDeckungsDatenAufPflichtfelder(deckungszugriff);

            if ((rechenVektor[(int)EFachlicheRechenfunktionen.RehaPlusKinder] &&
                 deckungszugriff.IstRehaPlusKinder()))
            {
               BerechneRehaPlus(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.RehaPlusErwachsene] &&
                     deckungszugriff.IstRehaPlusErwachsener())
            {
               BerechneRehaPlus(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.RehaPlusSenior] &&
                     deckungszugriff.IstRehaPlusSenior())
            {
               BerechneRehaPlus(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.SofortServiceUnfall] &&
                     deckungszugriff.IstSofortServiceUnfall())
            {
               BerechneSofortServiceUnfall(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.UnfallSchutzbrief] &&
                     deckungszugriff.IstUnfallSchutzbrief())
            {
               BerechneUnfallSchutzbrief(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.KomfortPlus] &&
                     deckungszugriff.IstKomfortPlus())
            {
               BerechneKomfortPlus(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.FamilienSchutzBrief] &&
                     deckungszugriff.IstFamilienSchutzbrief())
            {
               BerechneFamilienSchutzbrief(deckungszugriff);
            }
            else if (rechenVektor[(int)EFachlicheRechenfunktionen.KundenPlus] &&
                     deckungszugriff.IstKundenPlusMobil())
            {
               BerechneKundenPlusMobil(deckungszugriff);
            }
            else
            {
               throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                  UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar,
                  deckungszugriff.GetDeckungsArt().Wert, zugriffUnfallProdukt.GetSparte(),
                  zugriffUnfallProdukt.GetPaket()?.Wert);
            }
         }
      }

      /// <summary>
      /// Besides the usual steps, adds the result to the invalidity total used by the Heilberufe
      /// surcharge and appends the performance examples. The examples reuse elementIdFabrik and the
      /// access data set here, so they must come last.
      /// </summary>
      private void BerechneInvaliditätsleistung(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeInvaliditätsleistungElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis = rechenfunktionen.BerechneInvaliditätsleistung(
            deckungszugriff.GetVersicherungssumme().Value, elementIdFabrik, datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         AktualisiereGrundbeitragInvaliditätsleistung(letztesZwischenergebnis.Ergebnis,
            deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
         BerechneLeistungsbeispiele(deckungszugriff, Leistungsbeispielgruppen);
      }

      /// <summary>
      /// Priced from the insured sum and the access data only; no factory is looked up, so
      /// elementIdFabrik keeps the value from the previous coverage.
      /// </summary>
      private void BerechneKinderInvaliditätsschutz(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);

         letztesZwischenergebnis =
            rechenfunktionen.BerechneInvaliditätsschutzBeiKrankheitFürKinder(
               deckungszugriff.GetVersicherungssumme().Value, datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Called only when the product sets the combination discount flag, so its named subtotal
      /// appears only in that case.
      /// </summary>
      private void BerechneKombinachlass()
      {
         letztesZwischenergebnis = rechenfunktionen.BerechneKombinachlass(aktuelleZwischenSumme,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         Produktdaten.SetKombinachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         Produktdaten.SetKombinachlassInProzent(letztesZwischenergebnis.Prozentwert);
         aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;

         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachKombinachlass, 6);
      }

      /// <summary>
      /// Priced from the person's access data alone, with neither an insured sum nor a factory.
      /// </summary>
      private void BerechneKomfortPlus(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         letztesZwischenergebnis = rechenfunktionen.BerechneKomfortPlus(datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      private void BerechneKosmetischeOperationen(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeKosmetischeOperationenElementIdFabrik(deckungszugriff,
            zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneKosmetischeOperationen(deckungszugriff.GetVersicherungssumme().Value,
               elementIdFabrik, datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// A coverage that includes Genesungsgeld also needs the KrankenhaustagegeldPlus bit; without
      /// it, the calculation stops with DeckungNichtVerfügbar naming that variant. This check comes
      /// after the insured sum test, so a skipped coverage never throws here.
      /// </summary>
      private void BerechneKrankenhaustagegeld(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         if (deckungszugriff.GenesungsGeldIstAbgeschlossen() && !rechenVektor[(int)
            EFachlicheRechenfunktionen.KrankenhaustagegeldPlus])
         {
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
               UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar,
               UnfallspezifischeMeldungstexte.KrankenhaustagegeldPlus, zugriffUnfallProdukt.GetSparte(),
               zugriffUnfallProdukt.GetPaket()?.Wert);
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeKrankenhaustagegeldElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneKrankenhaustagegeld(deckungszugriff.GetVersicherungssumme().Value,
               elementIdFabrik, datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Like BerechneKomfortPlus, priced from the person's access data alone.
      /// </summary>
      private void BerechneKundenPlusMobil(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         letztesZwischenergebnis = rechenfunktionen.BerechneKundenPlusMobil(datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// For each percentage, computes an example with fixed two-place commercial rounding, logs it
      /// on the person's path and attaches it to the coverage. The examples never enter the
      /// person's running sum. letztesZwischenergebnis is left holding the last example.
      /// </summary>
      private void BerechneLeistungsbeispiele(BiPROZugriffDeckungUnfall deckungszugriff, int[] prozentsätze)
      {
         foreach (int prozentsatz in prozentsätze)
         {
            letztesZwischenergebnis =
               rechenfunktionen.BerechneLeistungsbeispiel(deckungszugriff.GetVersicherungssumme().Value, prozentsatz,
                  elementIdFabrik, datenFürBeitragstabellenzugriff,
                  ERundungsart.KaufmännischAufZweiStellenRunden);

            FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

            deckungszugriff.FügeLeistungsbeispielHinzu(letztesZwischenergebnis.Ergebnis, prozentsatz);
         }
      }

      /// <summary>
      /// Three per-person passes in order: Heilberufe, Reiter, then Risiko. Before each call,
      /// letztesZwischenergebnis is seeded with the person's sum, and the called method replaces it
      /// only when the surcharge applies. Writing it back therefore leaves the sum unchanged
      /// otherwise: with 100.00 and no Reiter surcharge, 100.00 is written back.
      /// </summary>
      private void BerechnePersonenbezogeneZuAbschläge()
      {
         if (rechenVektor[(int)EFachlicheRechenfunktionen.ZuschlagHeilberufe])
         {
            foreach (string idDerPerson in rechenwegeFürVersichertePersonen.Keys)
            {
               letztesZwischenergebnis = new Zwischenergebnis
               {
                  Ergebnis = aktuelleSummeFürVersichertePersonen[idDerPerson],
               };
               BerechneZuschlagHeilberufe(idDerPerson);
               aktuelleSummeFürVersichertePersonen[idDerPerson] = letztesZwischenergebnis.Ergebnis;
               zugriffUnfallProdukt.FügeZwischensummeHinzu(
                  aktuelleSummeFürVersichertePersonen[idDerPerson], 1,
                  idDerPerson, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
         }

         if (rechenVektor[(int)EFachlicheRechenfunktionen.ReiterZuAbschlag])
         {
            foreach (string idDerPerson in rechenwegeFürVersichertePersonen.Keys)
            {
               letztesZwischenergebnis = new Zwischenergebnis
               {
                  Ergebnis = aktuelleSummeFürVersichertePersonen[idDerPerson],
               };
               BerechneReiterzuschlag(idDerPerson);
               aktuelleSummeFürVersichertePersonen[idDerPerson] = letztesZwischenergebnis.Ergebnis;
               zugriffUnfallProdukt.FügeZwischensummeHinzu(
                  aktuelleSummeFürVersichertePersonen[idDerPerson], 1,
                  idDerPerson, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
         }

         // Schreibe alle Ergebnisse bis zu diesem Punkt in die Jobdaten.
         SetzeBenannteZwischensummeFürVersichertePersonen(
            UnfallspezifischeMeldungstexte.ZwischenergebnisNachReiterzuschlagUndHeilberuf);

         if (rechenVektor[(int)EFachlicheRechenfunktionen.Risikozuschlag])
         {
            foreach (string idDerPerson in rechenwegeFürVersichertePersonen.Keys)
            {
               letztesZwischenergebnis = new Zwischenergebnis
               {
                  Ergebnis = aktuelleSummeFürVersichertePersonen[idDerPerson],
               };
               BerechneRisikozuschlag(idDerPerson);
               aktuelleSummeFürVersichertePersonen[idDerPerson] = letztesZwischenergebnis.Ergebnis;
               zugriffUnfallProdukt.FügeZwischensummeHinzu(
                  aktuelleSummeFürVersichertePersonen[idDerPerson], 2,
                  idDerPerson, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
         }

         // Schreibe alle Ergebnisse bis zu diesem Punkt in die Jobdaten.
         SetzeBenannteZwischensummeFürVersichertePersonen(UnfallspezifischeMeldungstexte.ZwischenergebnisNachRisikozuschlag);
      }

      /// <summary>
      /// Order is the direct debit discount, the payment route surcharge, then the other two; each
      /// works on the sum the previous one left.
      /// </summary>
      private void BerechneProduktbezogeneZuAbschläge()
      {
         // The electronic direct debit discount and the ZentaTor discount record no named subtotal
         // of their own. Their effect shows only in the next named subtotal.
         if (rechenVektor[(int)EFachlicheRechenfunktionen.ElektronischesEinzugsverfahrenEEVNachlass] &&
             zugriffUnfallProdukt.SollNachlassFürElektronischesEinzugsverfahrenGerechnetWerden())
         {
            BerechneElektronischesEinzugsverfahrenNachlass();
         }
         if (rechenVektor[(int)EFachlicheRechenfunktionen.ZahlweiseZuschlagNachProzent])
         {
            BerechneZahlwegZuschlag();
         }
         if (rechenVektor[(int)EFachlicheRechenfunktionen.ZentaTorNachlass] &&
             zugriffUnfallProdukt.GetZentaTornachlass())
         {
            BerechneZentaTorNachlass();
         }
         if (rechenVektor[(int)EFachlicheRechenfunktionen.Dauernachlass])
         {
            BerechneDauerNachlass();
         }
      }

      /// <summary>
      /// Same pattern as the promotional discount: the named subtotal is recorded even when no
      /// percentage is applied.
      /// </summary>
      private void BerechneRahmenvertragsNachlass()
      {
         decimal? rahmenvertragsnachlass = zugriffUnfallProdukt.GetRahmenvertragsnachlassInProzent();
         if (SollBerechnetWerden(rahmenvertragsnachlass))
         {
            letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(aktuelleZwischenSumme,
               rahmenvertragsnachlass.Value, GetRundungsartFürElementareRechenschritte());
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
            übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            Produktdaten.SetRahmenvertragsnachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         }

         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachRahmenvertragsnachlass, 4);
      }

      /// <summary>
      /// Shared by the three Reha variants; the factory found for the coverage and the person's
      /// access data carry the difference.
      /// </summary>
      private void BerechneRehaPlus(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeRehaPlusElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis = rechenfunktionen.BerechneRehaPlus(elementIdFabrik, datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Reads the person's percentage. When it applies, the calculation uses the seeded
      /// letztesZwischenergebnis as its base, then writes the euro amount for the person and logs
      /// the step. When it does not apply, nothing is logged and the seed stays.
      /// </summary>
      private void BerechneReiterzuschlag(string personenId)
      {
         decimal? reiterzuschlag = zugriffUnfallProdukt.GetReiterzuschlag(personenId);
         if (SollBerechnetWerden(reiterzuschlag))
         {
            letztesZwischenergebnis = UnfallspezifischeRechenfunktionen.BerechneReiterzuschlag(letztesZwischenergebnis,
               reiterzuschlag.Value, GetRundungsartFürElementareRechenschritte());
            zugriffUnfallProdukt.SetReiterzuschlagInEuro(letztesZwischenergebnis.ÄnderungInEuro, personenId);

            FügeLetztenRechenschrittZuPersonHinzu(personenId);
         }
      }

      /// <summary>
      /// Follows the same pattern as invalidity, including performance examples, but the result is
      /// not added to the invalidity total, so it does not count toward the Heilberufe surcharge.
      /// </summary>
      private void BerechneRente(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeRentenElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneRente(deckungszugriff.GetVersicherungssumme().Value, elementIdFabrik,
               datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
         BerechneLeistungsbeispiele(deckungszugriff, Leistungsbeispielgruppen);
      }

      /// <summary>
      /// Same seeding contract as BerechneReiterzuschlag: letztesZwischenergebnis must hold the
      /// person's sum on entry and stays unchanged when no percentage applies.
      /// </summary>
      private void BerechneRisikozuschlag(string personenId)
      {
         decimal? risikozuschlag = zugriffUnfallProdukt.GetRisikozuschlag(personenId);

         if (SollBerechnetWerden(risikozuschlag))
         {
            letztesZwischenergebnis = UnfallspezifischeRechenfunktionen.BerechneRisikozuschlag(letztesZwischenergebnis,
               risikozuschlag.Value, GetRundungsartFürElementareRechenschritte());
            zugriffUnfallProdukt.SetRisikozuschlagInEuro(letztesZwischenergebnis.ÄnderungInEuro, personenId);
            FügeLetztenRechenschrittZuPersonHinzu(personenId);
         }
      }

      /// <summary>
      /// Priced from the insured sum and the access data; no factory is looked up.
      /// </summary>
      private void BerechneRoomingIn(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         letztesZwischenergebnis = rechenfunktionen.BerechneRoomingIn(
            deckungszugriff.GetVersicherungssumme().Value, datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      private void BerechneSofortServiceUnfall(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeSofortServiceElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis = rechenfunktionen.BerechneSofortService(elementIdFabrik,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Adds all special percentages before applying them once, so 5 and -2 give a single 3. With
      /// no entries the total is 0m, which is passed to SollBerechnetWerden like any other value.
      /// </summary>
      private void BerechneSonderZuAbschlag()
      {
         decimal sonderZuAbschlag = 0m;

         foreach (decimal anteilDesZuAbschlags in zugriffUnfallProdukt.GetSonderZuAbschlagInProzent())
         {
            sonderZuAbschlag += anteilDesZuAbschlags;
         }

         if (SollBerechnetWerden(sonderZuAbschlag))
         {
            letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(
               aktuelleZwischenSumme, sonderZuAbschlag, GetRundungsartFürElementareRechenschritte());
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
            übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
            Produktdaten.SetSonderZuAbschlagInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         }
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachSonderZuAbschlag, 3);
      }

      private void BerechneTagegeld(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeTagegeldElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis = rechenfunktionen.BerechneTagegeld(
            deckungszugriff.GetVersicherungssumme().Value, elementIdFabrik, datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Tariff-level steps in fixed order: special, framework contract, promotional, combination,
      /// loyalty. Each reads aktuelleZwischenSumme as the previous one left it. The first three run
      /// whenever their bit is set; the last two also need the product's flag.
      /// </summary>
      private void BerechneTarifGrundbeitragBezogeneZuAbschläge()
      {
         if (rechenVektor[(int)EFachlicheRechenfunktionen.SonderZuAbschlag]) BerechneSonderZuAbschlag();
         if (rechenVektor[(int)EFachlicheRechenfunktionen.Rahmenvertragsnachlass])
            BerechneRahmenvertragsNachlass();
         if (rechenVektor[(int)EFachlicheRechenfunktionen.Aktionsnachlass]) BerechneAktionsNachlass();
         if (rechenVektor[(int)EFachlicheRechenfunktionen.Kombinachlass] &&
             zugriffUnfallProdukt.GetKombinachlass())
         {
            BerechneKombinachlass();
         }
         if (rechenVektor[(int)EFachlicheRechenfunktionen.Treuebonus] &&
             zugriffUnfallProdukt.GetTreuenachlass())
         {
            BerechneTreuenachlass();
         }
      }

      /// <summary>
      /// Standard coverage pattern: skip check, access data, factory, price, log, then add to the
      /// person's sum.
      /// </summary>
      private void BerechneTodesfallleistung(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeTodesfallleistungElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneTodesfallleistung(deckungszugriff.GetVersicherungssumme().Value, elementIdFabrik,
               datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Called only when the product sets the loyalty flag; records its named subtotal only in
      /// that case.
      /// </summary>
      private void BerechneTreuenachlass()
      {
         letztesZwischenergebnis = rechenfunktionen.BerechneTreuenachlass(aktuelleZwischenSumme,
            datenFürBeitragstabellenzugriff,
            GetRundungsartFürElementareRechenschritte());
         Produktdaten.SetTreuenachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro);
         Produktdaten.SetTreuenachlassInProzent(letztesZwischenergebnis.Prozentwert);
         aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
         übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachTreuebonus, 7);
      }

      /// <summary>
      /// Dispatched under the TagegeldFesterNachFestprozenten bit in rechenVektor.
      /// </summary>
      private void BerechneÜbergangsleistung(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         if (!SollBerechnetWerden(deckungszugriff.GetVersicherungssumme()))
         {
            return;
         }

         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik =
            Fabrikenfinder.FindeÜbergangsleistungElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneÜbergangsleistung(deckungszugriff.GetVersicherungssumme().Value, elementIdFabrik,
               datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Priced by BerechneSchutzbrief with the factory found for this coverage; no insured sum is
      /// used.
      /// </summary>
      private void BerechneUnfallSchutzbrief(BiPROZugriffDeckungUnfall deckungszugriff)
      {
         SetzeGruppeUndUntergruppe(deckungszugriff);
         elementIdFabrik = Fabrikenfinder.FindeUnfallSchutzbriefElementIdFabrik(deckungszugriff, zugriffUnfallProdukt);
         letztesZwischenergebnis =
            rechenfunktionen.BerechneSchutzbrief(elementIdFabrik, datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());

         FügeLetztenRechenschrittZuPersonHinzu(deckungszugriff.GetIdDesVersichertenObjektes());

         SchließeDeckungsberechnungAb(deckungszugriff);
      }

      /// <summary>
      /// Applied only when the product sets the payment route flag; the named subtotal is recorded
      /// in both cases.
      /// </summary>
      private void BerechneZahlwegZuschlag()
      {
         if (zugriffUnfallProdukt.GetZahlwegzuschlag())
         {
            letztesZwischenergebnis = rechenfunktionen.BerechneZahlwegzuschlag(aktuelleZwischenSumme,
               datenFürBeitragstabellenzugriff,
               GetRundungsartFürElementareRechenschritte());
            Produktdaten.SetZahlwegzuschlagInEuro(letztesZwischenergebnis.ÄnderungInEuro);
            Produktdaten.SetZahlwegzuschlagInProzent(letztesZwischenergebnis.Prozentwert);
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;
            übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);
         }
         SetzeBenannteZwischensumme(UnfallspezifischeMeldungstexte.ZwischenergebnisNachZuschlagZahlweg, 8);
      }

      /// <summary>
      /// Applies the tariff level factor to each person's sum and logs it on that person's path.
      /// All persons use the access data currently in datenFürBeitragstabellenzugriff. At this
      /// point that is the data of the last coverage priced in BerechneGrundbeiträgeFürDeckungen.
      /// </summary>
      private void BerechneZuAbschlagTarifniveaufaktor()
      {
         if (!rechenVektor[(int)EFachlicheRechenfunktionen.Tarifniveaufaktor])
         {
            return;
         }

         foreach (string idDerPerson in rechenwegeFürVersichertePersonen.Keys)
         {
            letztesZwischenergebnis =
               rechenfunktionen.BerechneZuAbschlagTarifniveau(aktuelleSummeFürVersichertePersonen[idDerPerson],
                  datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());
            aktuelleSummeFürVersichertePersonen[idDerPerson] = letztesZwischenergebnis.Ergebnis;
            FügeLetztenRechenschrittZuPersonHinzu(idDerPerson);
         }

         SetzeBenannteZwischensummeFürVersichertePersonen(
            UnfallspezifischeMeldungstexte.ZwischenergebnisNachTarifniveaufaktor);
      }

      /// <summary>
      /// Requires an invalidity base premium for the person and throws
      /// KeinZuschlagHeilberufeOhneInvaliditätsleistung without one. The surcharge is computed from
      /// that base and the seeded current sum. Its euro amount and percentage are written for the
      /// person.
      /// </summary>
      private void BerechneZuschlagHeilberufe(string personenId)
      {
         if (zugriffUnfallProdukt.GetZuschlagHeilberufe(personenId))
         {
            if (!grundbeitragInvaliditätsleistungFürVersichertePerson.ContainsKey(personenId))
            {
               throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                  UnfallspezifischeMeldungstexte.KeinZuschlagHeilberufeOhneInvaliditätsleistung,
                  personenId);
            }

            letztesZwischenergebnis = rechenfunktionen.BerechneZuschlagHeilberufe(
               grundbeitragInvaliditätsleistungFürVersichertePerson[personenId], letztesZwischenergebnis.Ergebnis,
               datenFürBeitragstabellenzugriff, GetRundungsartFürElementareRechenschritte());
            FügeLetztenRechenschrittZuPersonHinzu(personenId);
            aktuelleZwischenSumme = letztesZwischenergebnis.Ergebnis;

            // Hole Informationen aus Dokumentation der Berechnung und schreibe sie in BiPRO-Datascheme.
            zugriffUnfallProdukt.SetZuschlagHeilberufe(letztesZwischenergebnis.ÄnderungInEuro,
               letztesZwischenergebnis.Prozentwert,
               personenId);
         }
      }

      /// <summary>
      /// Resets all per-run state, so each BerechneProdukt call starts with empty dictionaries and
      /// a fresh product-wide path. The Beitragsset is determined once and stored both on the
      /// product-level access data and in beitragsSet for the per-person access data built later.
      /// </summary>
      private void InitialisiereBerechnung()
      {
         UnfallspezifischesPrüfungsmodul.PrüfeUnfallSpezifischeUndAllgemeineEingangsgrößen(zugriffUnfallProdukt);

         datenFürBeitragstabellenzugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
         IBeitragssetFabrik beitragssetFabrik = new BeitragssetFabrik(zugriffUnfallProdukt);
         beitragsSet = beitragssetFabrik.BestimmeBeitragsSet();
         datenFürBeitragstabellenzugriff.Beitragsset = beitragsSet;

         // One bit per name in EFachlicheRechenfunktionen, all false, so every step stays disabled
         // unless the subclass enables it in the next call.
         rechenVektor = new BitArray(Enum.GetNames(typeof(EFachlicheRechenfunktionen)).Length, false);
         SetzeBerechenbareSchritteInRechenvektor();

         übergreifenderRechenweg = new Rechenweg();
         rechenwegeFürVersichertePersonen = new Dictionary<string, Rechenweg>();
         aktuelleSummeFürVersichertePersonen = new Dictionary<string, decimal>();
         zugriffsDatenDerVersichertenPersonen = new Dictionary<string, DatenFürBeitragstabellenzugriff>();
         nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>(4);
         grundbeitragInvaliditätsleistungFürVersichertePerson = new Dictionary<string, decimal>();
      }

      /// <summary>
      /// Rounds each person's sum after the coverage phase, so the tariff level factor and the
      /// add-ons start from rounded per-person values.
      /// </summary>
      private void RundeAktuelleZwischensummeFürAlleVersichertenPersonen()
      {
         foreach (string personenId in rechenwegeFürVersichertePersonen.Keys)
         {
            aktuelleSummeFürVersichertePersonen[personenId] =
               StandardRechenmodul.RundeGemäßRundungsart(aktuelleSummeFürVersichertePersonen[personenId]);
         }
      }

      /// <summary>
      /// Writes a rounded per-person premium for one frequency only when a premium type is given;
      /// with null, nothing is written.
      /// </summary>
      private void SchreibeBeitragProPersonNachBiPRO(BT_EnumBeitragBasis beitragsArt,
         string personenId, decimal betrag, BT_ST_Zahlungsweise zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1)
      {
         if (beitragsArt != null)
         {
            zugriffUnfallProdukt.SetzeBeitragFürVersichertePerson(beitragsArt, personenId,
               StandardRechenmodul.RundeGemäßRundungsart(betrag), zahlweise);
         }
      }
   }
}
