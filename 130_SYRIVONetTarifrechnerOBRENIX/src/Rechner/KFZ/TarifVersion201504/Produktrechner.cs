/*
 * Computes a motor insurance premium by running a fixed sequence of tariff steps over one running
 * subtotal, aktuelleZwischenSumme. Each step is switched on or off by an entry of rechenVektor,
 * and many also depend on a flag or value from the KFZ product data. An active step gets a
 * Zwischenergebnis from KFZRechenFunktionen, AllgemeineRechenfunktionen or a factory, appends it
 * to the Rechenweg and takes its Ergebnis as the new subtotal. Snapshots taken at fixed points
 * (grundBeitrag1, zwischenSumme9, zwischensumme15, zwischenSumme21) are the bases for later steps,
 * so the call order in BerechneProdukt is part of the result. From zwischenSumme21 on, net
 * premiums are kept per payment mode, taxed into gross premiums, and written back to the BiPRO
 * product data together with the Rechenweg.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Diese Klasse wird vom Assemblyloader der Version 3.2 und höher als Rechnerklasse verwendet.
    /// </summary>
    class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// KFZ-specific access to the product data handed to the constructor. It is created once
        /// there; the steps read their inputs through it, and the final net and gross values are
        /// written back through it.
        /// </summary>
        private BiPROZugriffProduktKFZ produktDatenKFZ;

        // ************* Die Felder haben für verschiedene Zeilen eine Besonderheit:
        // aktuelleZwischenSumme
        // nettobeiträge
        // bruttoBeiträge
        // zwischenSumme9
        // letztesZwischenErgebnis
        // grundBeitrag1

        #region private fields

        private decimal aktuelleZwischenSumme;
        /// <summary>
        /// Lookup context for the premium tables. InitialisiereProduktBerechnung fills it from the
        /// base class and then sets Beitragsset, Gruppe and Untergruppe, before any step passes it
        /// to a table-based calculation.
        /// </summary>
        private DatenFürBeitragstabellenzugriff beitragsTabellenDaten;
        /// <summary>
        /// Gross premium per payment mode. It is assigned only in BerechneVersicherungsSteuer and
        /// read only in SchliesseBerechnungAb, so it stays null until the tax step has run for the
        /// first time.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> bruttoBeiträge;

        // Dies ist eine wichtige Variable, die über einige Rechenschritte hinweg gehalten werden muss:
        private decimal grundBeitrag;

        // grundBeitrag1 ist der Zwischenschritt der Berechnung nach Zeile 1 (Grundbeitrag gemäß Tarifstruktur).
        // Sie wird u.a. von der Funktion BerechneMAIDAbschlag verwendet.
        // Zeile 05
        private decimal grundBeitrag1;

        // Gespeichert wird das letzte Zwischenergebnis, um es an den Rechenweg im aktuellen Produkt anhängen zu können.
        private Zwischenergebnis letztesZwischenErgebnis;
        /// <summary>
        /// Net premium per payment mode. InitialisiereProduktBerechnung creates it empty,
        /// BerechneZahlweiseZuAbschlag seeds it with four entries, and the payment-mode steps then
        /// adjust it in place. Its keys decide which modes get written, converted and taxed.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;
        /// <summary>
        /// Set only while BerechneProdukt runs, by its using statement. The instance is disposed
        /// when that block ends, so every step that calls it has to run inside the block.
        /// </summary>
        private KFZRechenFunktionen rechenFunktionen;
        /// <summary>
        /// Collects each Zwischenergebnis in step order. It is recreated per run and assigned to
        /// Produktdaten.DetaillierteErgebnisse at the end.
        /// </summary>
        private Rechenweg rechenweg;

        // Diese Variablen werden für das Erstellen des Rechenweges benötigt.
        // Sie werden jeweils beim Berechnen der Zeilen 9, 15 und 21 beschrieben
        private decimal zwischensumme15;
        /// <summary>
        /// Read only by BerechneZahlweiseZuAbschlag, where it becomes the starting net value of
        /// every payment mode.
        /// </summary>
        private decimal zwischenSumme21;
        /// <summary>
        /// Base passed to the under-23, under-25 and under-30 surcharges next to the running sum.
        /// It is taken before those steps, so they all compute from the same amount.
        /// </summary>
        private decimal zwischenSumme9;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
            // Wraps the product data for the KFZ-specific getters and setters; the base class
            // receives the same object through base(produktDaten).
            produktDatenKFZ = new BiPROZugriffProduktKFZ(produktDaten);

            // rechenVektor is inherited. Its entries decide which steps run, and each gated step
            // reads one fixed index. These indices are not always the line number in the step's
            // summary: for example, BerechneZuAbschlagNutzer reads index 14, and
            // BerechneZuschlagRabattSchutz reads index 35. The vector built here and the indices
            // used below therefore have to be changed together.
            rechenVektor = ProduktrechnerVektorBereitstellung.ErstelleRechnenVektor(produktDatenKFZ);
        }

        /// <summary>
        /// Kernfunktion des Produktrechners
        /// </summary>
        public override void BerechneProdukt()
        {
            // The same KFZRechenFunktionen instance is both the using variable and the field
            // this.rechenFunktionen. It is disposed when the block ends, which is why the whole
            // sequence, including the final write-back, lies inside it.
            using (KFZRechenFunktionen kFZRechenFunktionen = this.rechenFunktionen = new KFZRechenFunktionen())
            {
                // Must come first. It validates the inputs, creates an empty nettobeiträge and a
                // new Rechenweg, prepares the table data, and sets grundBeitrag and the running
                // sum to 0.
                this.InitialisiereProduktBerechnung();
                this.BerechneGrundBeitrag();
                this.BerechneFaktorBeitragsanpassung();
                // Snapshot of the base after the premium adjustment. When index 3 is off, the
                // running sum still equals grundBeitrag, so a base of 500.00 gives grundBeitrag1 =
                // 500.00. Maklertarif and MAID read this value, so it must be taken before them.
                this.grundBeitrag1 = this.aktuelleZwischenSumme;
                this.BerechneZuAbschlagMaklertarif();
                this.BerechneMAIDAbschlag();
                // Rounding point after the base-level steps, called with ERundungsart.NichtRunden
                // in the same way as the call in SchliesseBerechnungAb.
                this.aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(this.aktuelleZwischenSumme, ERundungsart.NichtRunden);
                this.BerechneZuAbschlagTarifGruppeBCDEFH();
                this.BerechneZuAbschlagTarifK1K2K11K12();
                this.BerechneZuAbschlagFahrzeugAlter();
                this.BerechneZuAbschlagWohneigentum();
                this.BerechneZuAbschlagEinzelfahrerMehrnutzer();
                this.BerechneZweitwagennachlass();
                // Captures the sum after all vehicle, holder and second-car adjustments and before
                // any user-age step. The age surcharges below compute from it, so the user steps
                // must stay after this assignment.
                this.zwischenSumme9 = this.aktuelleZwischenSumme;
                this.BerechneZuAbschlagNutzer();
                this.BerechneZuschlagNutzerUnter23();
                this.BerechneZuschlagNutzerUnter25();
                this.BerechneZuschlagNutzerUnter30();
                this.BerechneZuschlagVersicherungsNehmerIstNichtHalter();
                this.BerechneZuschlagAgenturInkasso();
                this.BerechneFaktorBeitragssatz();
                this.BerechneAbschlagWillkommensBonus();
                this.BerechneMehrvertragsnachlass();
                // Snapshot of the sum after the multi-contract discount and before the special
                // adjustments. It is the common second base that Mitarbeiternachlass, KaskoPlus,
                // GAP, Sonderausstattung and Wertgutachten receive.
                this.zwischensumme15 = this.aktuelleZwischenSumme;
                this.BerechneZuAbschlagSonstiges();
                this.BerechneMitarbeiterNachlass();
                this.BerechneZuschlagKaskoPlus();
                this.BerechneZuschlagGAPDeckung();
                this.BerechneZuschlagSonderausstattung();
                // Second rounding point, again with NichtRunden, between the equipment steps and
                // the protection and season steps.
                this.aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(this.aktuelleZwischenSumme, ERundungsart.NichtRunden);
                this.BerechneZuschlagWertgutachten();
                this.BerechneZuschlagRabattSchutz();
                this.BerechneZuschlagFahrerSchutz();
                this.BerechneZuschlagEinschlussSchutzbrief();
                this.BerechneFaktorSaisonkennzeichen();
                // Annual net amount after all tariff steps. BerechneZahlweiseZuAbschlag seeds
                // every payment mode from it, so it must be set before that call.
                this.zwischenSumme21 = this.aktuelleZwischenSumme;
                // From here the order is fixed: payment-mode surcharge, conversion per payment
                // mode, net write-back, tax, then gross write-back. Each stage reads the
                // nettobeiträge or bruttoBeiträge contents the stage before it left.
                this.BerechneZahlweiseZuAbschlag();
                this.BerechneBeitragNachZahlweise();
                this.SchreibeNettoBeiträgeNachBiPRO();
                this.BerechneVersicherungsSteuer();
                this.SchliesseBerechnungAb();
            }
        }

        #region privates

        /// <summary>
        /// Kombiniert Zeile 23
        /// <para/>
        /// Willkommensbonus
        /// </summary>
        private void BerechneAbschlagWillkommensBonus()
        {
            // Index 23 gates the welcome bonus. When it is off, the running sum passes through
            // unchanged and no Rechenweg entry is added.
            if (!this.rechenVektor[23])
            {
                return;
            }

            // The welcome-bonus flag is checked for presence before it is read. A false flag then
            // skips the step without a Rechenweg entry.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetWillkommensBonusWirdGewährt(), KFZSpezifischeMeldungsTexte.WillkommensBonusWirdGewährt);
            if (!this.produktDatenKFZ.GetWillkommensBonusWirdGewährt())
            {
                return;
            }

            // The bonus is computed from the running sum and the table data, and its Ergebnis
            // replaces the running sum.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneWillkommensBonus(this.aktuelleZwischenSumme, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeilen 27
        /// <para/>Beitrag nach Zahlweise
        /// </summary>
        private void BerechneBeitragNachZahlweise()
        {
            // Runs without a rechenVektor gate. The running sum is converted for the contract's
            // own Zahlweise with commercial rounding to two places, and the step is recorded in
            // the Rechenweg.
            var ergebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetZahlweise().Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.letztesZwischenErgebnis = ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            // The keys are copied into an array first because the loop writes values back into
            // nettobeiträge. Writing into a Dictionary while enumerating its live Keys collection
            // can invalidate that enumeration.
            var key = new BT_ST_Zahlungsweise[this.nettobeiträge.Keys.Count];
            this.nettobeiträge.Keys.CopyTo(key, 0);
            foreach (var zahlungsweise in key)
            {
                // Each mode's net value, which already carries its own surcharge from
                // BerechneZahlweiseZuAbschlag, is converted for that mode with the same rounding.
                // Only Ergebnis is kept, so these per-mode conversions do not appear in the
                // Rechenweg.
                this.nettobeiträge[zahlungsweise] = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(this.nettobeiträge[zahlungsweise], zahlungsweise, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                // Passes the value through RundeGemäßRundungsart with NichtRunden and stores it
                // with the three-argument SetNettoBeitrag on Produktdaten.
                // SchreibeNettoBeiträgeNachBiPRO later writes the same dictionary again through
                // the KFZ access object.
                Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(this.nettobeiträge[zahlungsweise], ERundungsart.NichtRunden), zahlungsweise, null);
            }
        }

        /// <summary>
        /// Kombiniert Zeile 3
        /// </summary>
        private void BerechneFaktorBeitragsanpassung()
        {
            // Index 3 gates the premium adjustment. When it is off, the running sum keeps the base
            // value set by BerechneGrundBeitrag.
            if (!this.rechenVektor[3])
            {
                return;
            }

            // Computes from grundBeitrag, not from the running sum, and overwrites the running
            // sum. At this point both hold the same value, because BerechneGrundBeitrag ends by
            // copying one into the other.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneFaktorBeitragsanpassung(this.grundBeitrag, this.beitragsTabellenDaten);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile 22
        /// <para/> Faktor Beitragssatz
        /// </summary>
        private void BerechneFaktorBeitragssatz()
        {
            if (!this.rechenVektor[22])
            {
                return;
            }

            // The factor must be present because .Value is read on the next line.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetFaktorBeitragssatz(), KFZSpezifischeMeldungsTexte.FaktorBeitragssatz);
            // Uses the static KFZRechenFunktionen method, so it needs only the running sum and the
            // factor, not the table data.
            this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneAnpassungNachFaktorBeitragssatz(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetFaktorBeitragssatz().Value);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 38
        /// <para/>Saisonkennzeichen
        /// </summary>
        private void BerechneFaktorSaisonkennzeichen()
        {
            if (!this.rechenVektor[38])
            {
                return;
            }

            // The plate type is checked for presence before it is compared.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetKennzeichenart(), KFZSpezifischeMeldungsTexte.Kennzeichenart);
            // Only season plates and oldtimer plates get the factor; any other Kennzeichenart
            // returns here without a Rechenweg entry.
            if (this.produktDatenKFZ.GetKennzeichenart() != BT_ST_Kennzeichenart.AmtlichesSaisonkennzeichen_ZS
                && this.produktDatenKFZ.GetKennzeichenart() != BT_ST_Kennzeichenart.Oldtimerkennzeichen)
            {
                return;
            }

            // The factor comes from a factory built on the KFZ data, not from the table data the
            // other steps use.
            IFaktorFabrik faktorFabrik = new SaisonKennzeichenFaktorFabrik(this.produktDatenKFZ);
            this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneFaktorSaisonKennzeichen(this.aktuelleZwischenSumme, faktorFabrik);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeilen Zeile 1 + 2 + 3
        /// <para/>
        /// Grundbetrag Haftpflicht+Kasko abhängig von Tarifgruppe, Typklasse und Regionalklasse
        /// </summary>
        private void BerechneGrundBeitrag()
        {
            // Zunächst (Zeilen 1 und 2) muss der allgemeine Grundbeitrag gemäß dem Programmbeispiel berechnet werden, da er sich
            // auf den Fall bezieht, in dem keine Zusatzbausteine, wie z.B. Kaskoversicherung, Unfallstod oder Rabattschutz eingebunden sind.
            // Zeile 1 Grundbeitrag für die gewünschte Höhe der Versicherungssummen für die Insassenunfallversicherung
            // Zeile 5.5.1 Rubrik Unfallversicherung -> Berechnung der Vers. für Unfall (Tod und Invalidität)
            if (this.rechenVektor[0]
                && this.produktDatenKFZ.GetVersicherungssummeInsassenUnfallTod().HasValue)
            {
                // Passes the current grundBeitrag, which is 0 after initialisation, together with
                // the sum insured for death, and takes the result as the new grundBeitrag. The
                // step is skipped when no sum for death is given.
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragInsassenUnfallTodesfall(this.grundBeitrag, this.produktDatenKFZ.GetVersicherungssummeInsassenUnfallTod().Value, this.beitragsTabellenDaten);
                this.grundBeitrag = this.letztesZwischenErgebnis.Ergebnis;
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }

            // Zeile 1 Grundbeitrag für die gewünschte Höhe der Versicherungssummen für die Insassenunfallversicherung
            // Zeile 5.5.2 Rubrik Unfallversicherung -> Berechnung der Vers. für Unfall (Tod und Invalidität)
            if (this.rechenVektor[1]
                && this.produktDatenKFZ.GetVersicherungssummeInsassenUnfallInvalidität().HasValue)
            {
                // Same pattern for disability. It receives whatever the death step left in
                // grundBeitrag, so when both are active the two accident steps chain.
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragInsassenUnfallInvalidität(this.grundBeitrag, this.produktDatenKFZ.GetVersicherungssummeInsassenUnfallInvalidität().Value, this.beitragsTabellenDaten);
                this.grundBeitrag = this.letztesZwischenErgebnis.Ergebnis;
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }

            // Zeile 2 Grundbeitrag für die gewünschte Versicherung Kfz-Haftpflicht mit/ohne Kasko
            if (this.rechenVektor[2])
            {
                // The Haftpflicht/Kasko factory receives no prior amount. Its result is assigned
                // to grundBeitrag and replaces what the accident steps stored there, while their
                // entries stay in the Rechenweg.
                IGrundbeitragFabrik grundBeitragFabrik = new GrundbeitragKfzHaftpflichtKaskoFabrik(this.produktDatenKFZ);
                this.letztesZwischenErgebnis = grundBeitragFabrik.BerechneGrundbeitragKfzHaftpflichtKasko();
                this.grundBeitrag = this.letztesZwischenErgebnis.Ergebnis;
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }

            // Hands the base to the running sum. After this, only BerechneFaktorBeitragsanpassung
            // reads grundBeitrag; every other step works on aktuelleZwischenSumme or a snapshot.
            this.aktuelleZwischenSumme = this.grundBeitrag;
        }

        /// <summary>
        /// Kombiniert Zeile 5
        /// </summary>
        private void BerechneMAIDAbschlag()
        {
            // Index 5 gates the MAID discount.
            if (!this.rechenVektor[5])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetMAIDAbschlagInProzent(), KFZSpezifischeMeldungsTexte.MAIDAbschlag);
            // Receives both grundBeitrag1 and the running sum, which may already include the
            // Maklertarif result. The percentage is read through .Value after the presence check
            // above.
            this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneMAIDAbschlag(this.grundBeitrag1, this.aktuelleZwischenSumme, this.produktDatenKFZ.GetMAIDAbschlagInProzent().Value);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile 24
        /// <para/>
        /// Mehrvertragsnachlass
        /// </summary>
        private void BerechneMehrvertragsnachlass()
        {
            // Index 24 gates the multi-contract discount.
            if (!this.rechenVektor[24])
            {
                return;
            }

            // Both the cap id and the percentage are checked for presence before the cap decides
            // whether the discount applies.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetMehrVertragsNachlassDeckelId(), KFZSpezifischeMeldungsTexte.MehrVertragsNachlassDeckelId);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetProzentSatzMehrVertragsNachlass(), KFZSpezifischeMeldungsTexte.ProzentSatzMehrVertragsNachlass);

            // The cap id is compared through its byte value. A value of 0 skips the discount, and
            // any higher value applies it; for example, a value of 2 proceeds.
            if ((byte)this.produktDatenKFZ.GetMehrVertragsNachlassDeckelId().Value > 0)
            {
                // The maximum-contribution factory built from the KFZ data goes into the discount
                // calculation together with the running sum and the percentage.
                var faktorFabrik = new MehrVertragsNachlassMaximalBeitragsFabrik(this.produktDatenKFZ);
                this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneMehrVertragsNachlass(this.aktuelleZwischenSumme, faktorFabrik, this.produktDatenKFZ.GetProzentSatzMehrVertragsNachlass().Value);
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Kombiniert Zeile 26
        /// <para/>
        /// Mitarbeiternachlass
        /// </summary>
        private void BerechneMitarbeiterNachlass()
        {
            // Index 26 gates the employee discount.
            if (!this.rechenVektor[26])
            {
                return;
            }

            // The WerkstattPlus flag is checked for presence before the tariff-variant test. It is
            // therefore required whenever index 26 is on, even for variants that then skip the
            // discount.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetWerkstattPlusWirdAbgeschlossen(), KFZSpezifischeMeldungsTexte.WerkstattPlusWirdAbgeschlossen);
            // Only the variant Haustarif_2, read from the general product data, receives the
            // employee discount.
            if (this.Produktdaten.GetTarifvariante() != BT_EnumVarianteErweitert.Haustarif_2)
            {
                return;
            }

            // Computes from zwischensumme15 instead of the running sum, with the WerkstattPlus
            // flag as extra input. The result still replaces the running sum.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneMitarbeiterNachlass(this.zwischensumme15, this.produktDatenKFZ.GetWerkstattPlusWirdAbgeschlossen(), this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 0.00 + 33
        /// <para/>
        /// Versicherungssteuer
        /// </summary>
        private void BerechneVersicherungsSteuer()
        {
            // The Versicherungsteuer_1 rate must be present; it is read through .Value in both
            // calculations below and again in SchliesseBerechnungAb.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
            // Gross premiums for every payment mode are derived from nettobeiträge with that rate.
            // This replaces the whole bruttoBeiträge dictionary, including any from an earlier
            // run.
            this.bruttoBeiträge = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(this.nettobeiträge, this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            // Separately taxes the running sum, which by now is the premium for the contract's own
            // Zahlweise, and records that step in the Rechenweg.
            this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(this.aktuelleZwischenSumme, this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 31
        /// <para/>
        /// Zahlweise
        /// </summary>
        private void BerechneZahlweiseZuAbschlag()
        {
            // Every payment mode starts from the same annual net amount. For example,
            // zwischenSumme21 = 600.00 gives 600.00 for Jaehrlich_1, Halbjaehrlich_2,
            // Vierteljaehrlich_4 and Monatlich_8. These four keys are the only ones the later
            // dictionary loops see.
            this.nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = this.zwischenSumme21;
            this.nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = this.zwischenSumme21;
            this.nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = this.zwischenSumme21;
            this.nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = this.zwischenSumme21;

            // For the running sum, the element-id factory is built from the whole product data.
            IElementIdFabrik elementIdFabrik = new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten);
            // Has no rechenVektor gate, so this step always runs. It is the only payment-mode
            // surcharge that enters the Rechenweg, and it is rounded commercially to two places.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZahlweiseZuAbschlag(this.aktuelleZwischenSumme, elementIdFabrik, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            // The keys are copied before the loop for the same reason as in
            // BerechneBeitragNachZahlweise: the loop writes into nettobeiträge.
            var key = new BT_ST_Zahlungsweise[this.nettobeiträge.Keys.Count];
            this.nettobeiträge.Keys.CopyTo(key, 0);
            foreach (var zahlungsweise in key)
            {
                // Inside the loop, the factory is built from each Zahlungsweise instead, so every
                // mode gets its own surcharge on its seeded value. Only the Ergebnis is kept.
                IElementIdFabrik zahlweiseZuAbschlagElementIdFabrik = new ZahlweiseZuAbschlagElementIdFabrik(zahlungsweise);
                this.nettobeiträge[zahlungsweise] = this.rechenFunktionen.BerechneZahlweiseZuAbschlag(this.nettobeiträge[zahlungsweise], zahlweiseZuAbschlagElementIdFabrik, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis;
                // Each surcharged net value is stored on Produktdaten right away and is
                // overwritten again after the conversion in BerechneBeitragNachZahlweise.
                Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(this.nettobeiträge[zahlungsweise], ERundungsart.NichtRunden), zahlungsweise, null);
            }
        }

        /// <summary>
        /// Kombiniert Zeile 12
        /// <para/>
        /// Zuabschlag Einzelfahrer/Mehrnutzer
        /// </summary>
        private void BerechneZuAbschlagEinzelfahrerMehrnutzer()
        {
            // Index 12 gates the single-driver or multi-user adjustment.
            if (!this.rechenVektor[12])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetNutzerkreis(), KFZSpezifischeMeldungsTexte.Nutzerkreis);
            // After the Nutzerkreis presence check, the factory picks the element id for the table
            // lookup from the KFZ data.
            IElementIdFabrik elementIdFabrik = new ZuAbschlagEinzelFahrerMehrnutzerElementIdFabrik(this.produktDatenKFZ);
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagEinzelFahrerMehrnutzer(this.aktuelleZwischenSumme, elementIdFabrik, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 10
        /// <para/>
        /// Zuabschlag Fahrzeugalter
        /// </summary>
        private void BerechneZuAbschlagFahrzeugAlter()
        {
            // Index 10 gates the vehicle-age adjustment.
            if (!this.rechenVektor[10])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAltersKlasseFahrzeug(), KFZSpezifischeMeldungsTexte.AltersklasseFahrzeug);
            // The age class must be present because it is read through .Value. It is passed with
            // the running sum and the table data.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagFahrzeugAlter(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetAltersKlasseFahrzeug().Value, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 4
        /// <para/>Zuabschlag Maklertarif
        /// </summary>
        private void BerechneZuAbschlagMaklertarif()
        {
            // Index 4 gates the broker-tariff adjustment.
            if (!this.rechenVektor[4])
            {
                return;
            }

            // The step applies only when the Maklertarif flag is true; otherwise the sum is
            // unchanged and nothing is recorded.
            if (!this.produktDatenKFZ.GetMaklertarif())
            {
                return;
            }

            // Computes from grundBeitrag1 and assigns the result to the running sum, which at this
            // point still equals grundBeitrag1.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneMaklertarifZuAbschlag(this.grundBeitrag1, this.beitragsTabellenDaten);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile 16
        /// <para/>
        /// Zuabschlag Nutzer
        /// </summary>
        private void BerechneZuAbschlagNutzer()
        {
            // Gated by index 14, not by the line number 16 from the summary.
            if (!this.rechenVektor[14])
            {
                return;
            }

            // Both the youngest and the oldest user age must be present; both are read through
            // .Value when the age factories are built.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAlterÄltesterNutzer(), KFZSpezifischeMeldungsTexte.AlterÄltesterNutzer);
            IElementIdFabrik elementIdFabrik = new ZuAbschlagNutzerElementIdFabrik(this.produktDatenKFZ);
            // One GrenzAlterFabrik is built from the youngest user age and one from the oldest.
            // Both go into the calculation on the running sum, together with the element-id
            // factory and the table data.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagNutzer(this.aktuelleZwischenSumme, new GrenzAlterFabrik(this.produktDatenKFZ.GetAlterJüngsterNutzer().Value, this.produktDatenKFZ), new GrenzAlterFabrik(this.produktDatenKFZ.GetAlterÄltesterNutzer().Value, this.produktDatenKFZ), elementIdFabrik, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 25
        /// <para/>
        /// Zuabschlag für Sonstiges
        /// </summary>
        private void BerechneZuAbschlagSonstiges()
        {
            // Index 25 gates the general special adjustment.
            if (!this.rechenVektor[25])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(Produktdaten.GetSonderZuAbschlagInProzent(), AllgemeineMeldungstexte.SonderZuAbschlag);
            // A percentage of exactly 0 skips the step, so it adds no Rechenweg entry. Any other
            // value, positive or negative, is applied.
            if (Produktdaten.GetSonderZuAbschlagInProzent() != 0.0m)
            {
                // Uses the general AllgemeineRechenfunktionen routine on the running sum, without
                // rounding.
                this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(this.aktuelleZwischenSumme, Produktdaten.GetSonderZuAbschlagInProzent().Value, ERundungsart.NichtRunden);
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Kombiniert Zeile K1/K2
        /// <para/>
        /// Zuabschlag Tarifgruppe B/ C / D / E / F / H
        /// </summary>
        private void BerechneZuAbschlagTarifGruppeBCDEFH()
        {
            // Index 7 gates the tariff-group adjustment. It has no further condition here; the
            // factory picks the element id from the KFZ data.
            if (!this.rechenVektor[7])
            {
                return;
            }

            IElementIdFabrik elementIdFabrik = new TarifGruppenBCDEFHElementIdFabrik(this.produktDatenKFZ);
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneTarifGruppenBCDEFHZuAbschlag(this.aktuelleZwischenSumme, elementIdFabrik, this.beitragsTabellenDaten);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile K1/K2/K11/K12
        /// <para/>
        /// Zuabschlag Tarif
        /// </summary>
        private void BerechneZuAbschlagTarifK1K2K11K12()
        {
            // Index 8 gates the tariff-level adjustment.
            if (!this.rechenVektor[8])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetTarifStufe(), KFZSpezifischeMeldungsTexte.Tarifstufe);
            // Only the tariff levels K1, K2, K11 and K12 are affected; any other Tarifstufe
            // returns here without a change.
            if (this.produktDatenKFZ.GetTarifStufe() != BT_ST_Tarifstufe.K1
                && this.produktDatenKFZ.GetTarifStufe() != BT_ST_Tarifstufe.K2
                && this.produktDatenKFZ.GetTarifStufe() != BT_ST_Tarifstufe.K11
                && this.produktDatenKFZ.GetTarifStufe() != BT_ST_Tarifstufe.K12)
            {
                return;
            }

            IElementIdFabrik tarifZuAbschlagElementIdFabrik = new ZuAbschlagTarifK1K2K11K12ElementIdFabrik(this.produktDatenKFZ);
            // The running sum is passed for both amount parameters, and the result is rounded
            // commercially to two places.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagTarifK1K2K11K12(this.aktuelleZwischenSumme, this.aktuelleZwischenSumme, tarifZuAbschlagElementIdFabrik, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 11
        /// <para/>Zuabschlag Wohneigentum
        /// </summary>
        private void BerechneZuAbschlagWohneigentum()
        {
            // Index 11 gates the home-ownership adjustment.
            if (!this.rechenVektor[11])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetVNHatWohneigentum(), KFZSpezifischeMeldungsTexte.VNHatWohneigentum);
            // The ownership flag goes into the calculation as a value. The step runs and is
            // recorded whether the flag is true or false, and the calculation decides the effect.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagWohneigentum(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetVNHatWohneigentum(), this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 21
        /// <para/>
        /// Inkasso
        /// </summary>
        private void BerechneZuschlagAgenturInkasso()
        {
            // Index 21 gates the collection surcharge.
            if (!this.rechenVektor[21])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(Produktdaten.GetZahlweg(), AllgemeineMeldungstexte.Zahlweg);
            // Only the Zahlweg Agenturinkasso triggers the surcharge; every other payment method
            // returns here.
            if (Produktdaten.GetZahlweg() != BT_ST_Zahlungsart.Agenturinkasso)
            {
                return;
            }

            // Computed from the running sum and the table data, without a rounding argument.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagFürZentralUndAgenturInkasso(this.aktuelleZwischenSumme, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 36
        /// <para/>
        /// Zuschlag Einschluss Schutzbrief
        /// </summary>
        private void BerechneZuschlagEinschlussSchutzbrief()
        {
            // Gated by index 37.
            if (!this.rechenVektor[37])
            {
                return;
            }

            // The flag for the breakdown cover is checked for presence and then decides whether
            // the surcharge applies.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetSchutzBriefWirdAbgeschlossen(), KFZSpezifischeMeldungsTexte.SchutzBriefWirdAbgeschlossen);
            if (!this.produktDatenKFZ.GetSchutzBriefWirdAbgeschlossen())
            {
                return;
            }

            // The surcharge is based on the running sum and the table data, and it is rounded
            // commercially to two places.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagEinschlussSchutzbrief(this.aktuelleZwischenSumme, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile 35
        /// <para/>
        /// Zuschlag FahrerSchutz
        /// </summary>
        private void BerechneZuschlagFahrerSchutz()
        {
            // Gated by index 36.
            if (!this.rechenVektor[36])
            {
                return;
            }

            // The driver-protection surcharge applies only when that cover is taken.
            if (!this.produktDatenKFZ.GetFahrerSchutzWirdAbgeschlossen())
            {
                return;
            }

            // A minimum-surcharge factory with no arguments goes into the calculation, with the
            // running sum passed for both amounts and commercial rounding to two places.
            IMindestbeitragFabrik fahrerSchutzMindestZuschlagFabrik = new FahrerSchutzMindestZuschlagFabrik();
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagFahrerSchutz(this.aktuelleZwischenSumme, this.aktuelleZwischenSumme, fahrerSchutzMindestZuschlagFabrik, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 28
        /// <para/>
        /// Zuschlag GAPDeckung
        /// </summary>
        private void BerechneZuschlagGAPDeckung()
        {
            // Index 28 gates both GAP paths below.
            if (!this.rechenVektor[28])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetGAPDeckungWirdAbgeschlossen(), KFZSpezifischeMeldungsTexte.GAPDeckungWirdAbgeschlossen);
            // Table path: GAP is taken and no manual percentage is set. This path and the manual
            // one below have opposite conditions on the manual percentage, so at most one of them
            // runs.
            if (this.produktDatenKFZ.GetGAPDeckungWirdAbgeschlossen() && !this.produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent().HasValue)
            {
                // Die Beiträge für die Beitragsklassen 201, 204, 211, 216, 220, 221, 222, 223, 227 werden aus der Tabelle entnommen und unter Berücksichtigung der Tarifgruppe,
                // Typklasse und Regionalklasse ermittelt.
                if (this.produktDatenKFZ.GetFahrzeugart() == BT_ST_WeitereFahrzeugart.Reisemobil_gemischte_Benutzung
                    && this.produktDatenKFZ.GetFahrzeugverwendung() == BT_ST_Fahrzeugverwendung.PrivatPKW
                    && this.produktDatenKFZ.GetSparte() == BT_ST_Sparte.GewerbeKfz)
                {
                    // A Reisemobil with mixed use, combined with PrivatPKW use and the GewerbeKfz
                    // line, has no table rate. The method throws the error built from those three
                    // values instead of computing.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinGAPÜberBeitragsTabelle, this.produktDatenKFZ.GetFahrzeugart(), this.produktDatenKFZ.GetFahrzeugverwendung(), this.produktDatenKFZ.GetSparte());
                }

                // Table-based surcharge from the running sum and zwischensumme15, not rounded.
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagGAPDeckung(this.aktuelleZwischenSumme, this.zwischensumme15, this.beitragsTabellenDaten, ERundungsart.NichtRunden);
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            }

            if (this.produktDatenKFZ.GetGAPDeckungWirdAbgeschlossen() && this.produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent().HasValue)
            {
                // Manual path: the given percentage is applied through the static function, again
                // with zwischensumme15 as the second amount and no rounding.
                this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneManuellenZuschlagGAPDeckung(this.aktuelleZwischenSumme, this.zwischensumme15, this.produktDatenKFZ.GetManuellerZuschlagGAPDeckungInProzent().Value, ERundungsart.NichtRunden);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Kombiniert Zeile 27
        /// <para/>
        /// Zuschlag KaskoPlus
        /// </summary>
        private void BerechneZuschlagKaskoPlus()
        {
            // Index 27 gates the KaskoPlus surcharge.
            if (!this.rechenVektor[27])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetKaskoPlusWirdAbgeschlossen(), KFZSpezifischeMeldungsTexte.KaskoPlusWirdAbgeschlossen);
            if (!this.produktDatenKFZ.GetKaskoPlusWirdAbgeschlossen())
            {
                return;
            }

            // The third argument is always false here. The calculation gets the running sum and
            // zwischensumme15 and does not round.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagKaskoPlus(this.aktuelleZwischenSumme, this.zwischensumme15, false, this.beitragsTabellenDaten, ERundungsart.NichtRunden);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 17
        /// <para/>
        /// Zuschlag Nutzer unter 23 Jahren
        /// </summary>
        private void BerechneZuschlagNutzerUnter23()
        {
            // Index 15 gates the under-23 surcharge.
            if (!this.rechenVektor[15])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
            // Passes zwischenSumme9, the running sum and the youngest user's age. Unlike the
            // under-30 step, this method makes no age test itself, so the calculation decides from
            // the age.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagNutzerUnter23Jahren(this.zwischenSumme9, this.aktuelleZwischenSumme, this.produktDatenKFZ.GetAlterJüngsterNutzer().Value, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 18
        /// <para/>
        /// Zuschlag Nutzer unter 25 Jahren
        /// </summary>
        private void BerechneZuschlagNutzerUnter25()
        {
            // Index 16 gates the under-25 surcharge.
            if (!this.rechenVektor[16])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
            // Same inputs as the under-23 step. It receives the running sum after that step, while
            // zwischenSumme9 stays the same base for both.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagNutzerUnter25Jahren(this.zwischenSumme9, this.aktuelleZwischenSumme, this.produktDatenKFZ.GetAlterJüngsterNutzer().Value, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 19
        /// <para/>
        /// Zuschlag Nutzer unter 30 Jahren
        /// </summary>
        private void BerechneZuschlagNutzerUnter30()
        {
            // Index 17 gates the under-30 surcharge.
            if (!this.rechenVektor[17])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetAlterJüngsterNutzer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
            // The age test happens here: if the youngest user is 30 or older, the method returns.
            // For example, 30 skips the step and 29 applies it, so the calculation below takes no
            // age argument.
            if (this.produktDatenKFZ.GetAlterJüngsterNutzer().Value >= 30)
            {
                return;
            }

            // Computed from zwischenSumme9 and the running sum with the table data.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagNutzerUnter30Jahren(this.zwischenSumme9, this.aktuelleZwischenSumme, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 34
        /// <para/>
        /// Zuschlag RabattSchutz
        /// </summary>
        private void BerechneZuschlagRabattSchutz()
        {
            // Index 35 gates the discount-protection surcharge.
            if (!this.rechenVektor[35])
            {
                return;
            }

            // The discount-protection flag is checked for presence and then decides whether the
            // step applies.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetRabattSchutzVereinbart(), KFZSpezifischeMeldungsTexte.RabattSchutzVereinbart);
            if (!this.produktDatenKFZ.GetRabattSchutzVereinbart())
            {
                return;
            }

            // The element-id factory and the minimum-surcharge factory are both built from the KFZ
            // data.
            IElementIdFabrik elementIdFabrik = new ZuschlagRabattSchutzElementIdFabrik(this.produktDatenKFZ);
            IMindestbeitragFabrik mindestbeitragFabrik = new RabattSchutzMindestZuschlagFabrik(this.produktDatenKFZ);
            // The running sum is passed for both amounts, and the result is rounded commercially
            // to two places.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagRabattSchutz(this.aktuelleZwischenSumme, this.aktuelleZwischenSumme, elementIdFabrik, mindestbeitragFabrik, this.beitragsTabellenDaten, ERundungsart.KaufmännischAufZweiStellenRunden);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Kombiniert Zeile 29
        /// <para/>Zuschlag Sonderausstattung
        /// </summary>
        private void BerechneZuschlagSonderausstattung()
        {
            // Index 29 gates the special-equipment surcharge.
            if (!this.rechenVektor[29])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetSummeDerZuschlagspflichtigenSonderausstattung(), KFZSpezifischeMeldungsTexte.SummeSonderausstattung);
            // An equipment sum of exactly 0 skips the step.
            if (this.produktDatenKFZ.GetSummeDerZuschlagspflichtigenSonderausstattung() != 0.0m)
            {
                // Also reads the vehicle's total new value through .Value, so that value must be
                // present whenever a nonzero equipment sum is given. zwischensumme15 goes in as
                // the second base.
                this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneZuschlagSonderausstattung(this.aktuelleZwischenSumme, this.zwischensumme15, this.produktDatenKFZ.GetSummeDerZuschlagspflichtigenSonderausstattung().Value, this.produktDatenKFZ.GetFahrzeugGesamtNeuwert().Value);
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Kombiniert Zeile 20
        /// <para/>
        /// Zuschlag wenn VN nicht Halter ist
        /// </summary>
        private void BerechneZuschlagVersicherungsNehmerIstNichtHalter()
        {
            // Gated by index 18.
            if (!this.rechenVektor[18])
            {
                return;
            }

            // The indicator for a different holder is checked for presence and is then passed as a
            // value. The step is recorded in both cases, and the calculation decides the
            // surcharge.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetHalterIstSonstigerAbweichenderHalter(), KFZSpezifischeMeldungsTexte.HalterBezugZuVN);
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneVersicherungsNehmerIstUngleichHalterZuschlag(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetHalterIstSonstigerAbweichenderHalter().Value, this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Kombiniert Zeile 30
        /// <para/>Zuschlag BWGutachten
        /// </summary>
        private void BerechneZuschlagWertgutachten()
        {
            // Gated by index 31.
            if (!this.rechenVektor[31])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetZuschlagWertgutachtenInProzent(), KFZSpezifischeMeldungsTexte.ZuschlagWertgutachtenInProzent);
            // A percentage of exactly 0 skips the step; any other value is applied.
            if (this.produktDatenKFZ.GetZuschlagWertgutachtenInProzent() != 0.0m)
            {
                // Applies the percentage through the static function on the running sum, with
                // zwischensumme15 as the second base.
                this.letztesZwischenErgebnis = KFZRechenFunktionen.BerechneZuschlagWertgutachten(this.aktuelleZwischenSumme, this.zwischensumme15, this.produktDatenKFZ.GetZuschlagWertgutachtenInProzent().Value);
                this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
            }
        }

        /// <summary>
        /// Kombiniert Zeile 13
        /// <para/>
        /// Zuabschlag Zweitwagen
        /// </summary>
        private void BerechneZweitwagennachlass()
        {
            // Index 13 gates the second-car adjustment.
            if (!this.rechenVektor[13])
            {
                return;
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(this.produktDatenKFZ.GetFahrzeugIstZweitwagen(), KFZSpezifischeMeldungsTexte.FahrzeugIstZweitwagen);
            // The second-car flag is passed as a value, so the step is recorded whether the flag
            // is true or false.
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuAbschlagZweitWagen(this.aktuelleZwischenSumme, this.produktDatenKFZ.GetFahrzeugIstZweitwagen(), this.beitragsTabellenDaten);
            this.rechenweg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            this.aktuelleZwischenSumme = this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Alle Felder und Referenztypen, die vor der Berechnung der einzelnen Slots initialisiert werden müssen.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            // A fresh dictionary per run, so net values from an earlier run of the same instance
            // cannot carry over into this one.
            this.nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();

            // Erst mal alle wichtigen Variablen prüfen.
            KFZPrüfungsModul.PrüfeAllgemeineUndKFZSpezifischeStandardEingangsgrößen(this.produktDatenKFZ);
            // A new Rechenweg per run, labelled with the product's Bezeichnung.
            this.rechenweg = new Rechenweg();
            this.rechenweg.Bezeichnung = this.Produktdaten.GetBezeichnung();
            // Clears the last result; each step assigns it anew before using it.
            this.letztesZwischenErgebnis = default(Zwischenergebnis);

            // Starts from the base-class table data, then sets Beitragsset, Gruppe and Untergruppe
            // with their factories before any step passes the object on.
            this.beitragsTabellenDaten = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(this.Produktdaten);
            this.beitragsTabellenDaten.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.produktDatenKFZ);
            this.beitragsTabellenDaten.Gruppe = gruppeFabrik.BestimmeGruppe();

            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(this.produktDatenKFZ);
            this.beitragsTabellenDaten.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();

            // Die Wichtigkeit des Grundbeitrags siehe die Fussnoten in der KFZ-Tabelle
            this.grundBeitrag = 0.0m;
            // The running sum starts at 0, so BerechneGrundBeitrag builds the base from nothing.
            this.aktuelleZwischenSumme = this.grundBeitrag;
        }

        /// <summary>
        /// Kombiniert Zeilen 33 und 1.00 (Schließt die Berechnung ab.)
        /// <para/>
        /// Rundungund Zuweisung der Nettobeiträge.
        /// Berechnung und Zuweisung von Zeile 0.00 (Bruttobeiträge) auf Basis der Nettobeiträge.
        /// Die Ergebnisse werden auf den Ausgabeobjekten zugewiesen.
        /// </summary>
        private void SchliesseBerechnungAb()
        {
            // Am Ende der Überarbeitung von Version 3.5 stellte sich die Frage, ob wirklich erst am Ende oder eher an anderer Stelle gerundet werden sollte.
            // Diese Frage soll im Rahmen weiterer fachtechnischer Untersuchungen geklärt werden. Die Rundung wird darum nur nachrichtlich ausgewiesen.
            this.aktuelleZwischenSumme = StandardRechenmodul.RundeGemäßRundungsart(this.aktuelleZwischenSumme, ERundungsart.NichtRunden);

            // The complete Rechenweg with all recorded steps becomes the detailed result on the
            // product data.
            this.Produktdaten.DetaillierteErgebnisse = this.rechenweg;

            // Bruttobeiträge in die BiPRO-Datenhaltung reinschreiben
            foreach (var key in this.bruttoBeiträge.Keys)
            {
                // Writes each gross premium through the KFZ access object under its payment mode.
                this.produktDatenKFZ.SetBruttoBeitrag(this.bruttoBeiträge[key], key);
                // Tax per mode is gross minus net; for example, 119.00 gross and 100.00 net store
                // 19.00 with the Versicherungsteuer_1 rate. Each gross key is looked up in
                // nettobeiträge, so both dictionaries need the same keys.
                this.produktDatenKFZ.SetSteuernFürZahlweise(this.bruttoBeiträge[key] - this.nettobeiträge[key], this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, key, BT_ST_Steuerart.Versicherungsteuer_1);
            }
        }

        /// <summary>
        /// Schreibt die Nettobeiträge in die BiPRO-Datenhaltung
        /// </summary>
        private void SchreibeNettoBeiträgeNachBiPRO()
        {
            foreach (var key in this.nettobeiträge.Keys)
            {
                // Writes the values through the two-argument SetNettoBeitrag of the KFZ access
                // object. This runs after BerechneBeitragNachZahlweise, so the per-mode
                // conversions are included.
                this.produktDatenKFZ.SetNettoBeitrag(this.nettobeiträge[key], key);
            }
        }

        #endregion
    }
}
