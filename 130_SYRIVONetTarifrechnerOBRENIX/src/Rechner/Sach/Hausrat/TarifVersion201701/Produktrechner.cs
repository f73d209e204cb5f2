/*
 * Computes the premium for a household-contents product step by step and writes a full calculation
 * trail plus per-payment-mode gross premiums and taxes back into the product data. BerechneProdukt
 * runs a fixed chain in which every step reads the running total from letztesZwischenErgebnis,
 * builds the next intermediate result from it, and appends that result to the Rechenweg. The order
 * of calls therefore decides the amount. From the payment-mode step on, a second dictionary
 * carries one net amount per payment mode, which the tax step turns into gross premiums and tax
 * amounts. Several steps only run when the chosen package is Komfort.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Hausrat premium calculator; the base class supplies Produktdaten and the general
    /// table-lookup data, and this class adds the Hausrat-specific sequence of steps.
    /// </summary>
    class Produktrechner : AllgemeinerProduktrechner
    {
        /// <summary>
        /// Named partial sums of the run; the two Grundbeitrag keys are seeded with zero in
        /// InitialisiereProduktBerechnung, because the += in BerechneStandardGrundbeitrag needs the
        /// keys to already exist.
        /// </summary>
        private Dictionary<EBeitragsarten, decimal> beiträge;

        /// <summary>
        /// One lookup descriptor shared by every table-based step, so a change to Gruppe or
        /// Untergruppe made by one step stays in effect for all later lookups.
        /// </summary>
        private DatenFürBeitragstabellenzugriff datenFürTabellenzugriff;

        /// <summary>
        /// Hausrat-specific view over the same product data that the base class exposes as
        /// Produktdaten; both are read during the run.
        /// </summary>
        private BiPROZugriffProduktHausrat hausratZugriff;

        /// <summary>
        /// Running total of the chain; each step replaces it with its own result, and the next step
        /// starts from its Ergebnis.
        /// </summary>
        private Zwischenergebnis letztesZwischenErgebnis;

        /// <summary>
        /// Net amount per payment mode, filled in BerechneZahlweiseZuAbschlag and converted again
        /// in BerechneBeitragNachZahlweise before tax is added.
        /// </summary>
        private Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;

        /// <summary>
        /// Only usable while BerechneProdukt runs, because the using block there disposes it at the
        /// end of the run.
        /// </summary>
        private HausratRechenFunktionen rechenFunktionen;

        /// <summary>
        /// Ordered list of every recorded step; SchliesseBerechnungAb hands it to the product data
        /// as the detailed result.
        /// </summary>
        private Rechenweg rechenWeg;

        /// <summary>
        /// Set to true only when the package is Komfort; it gates the Elektronik, KomfortPlus,
        /// Kombi, Treue and Dauer steps.
        /// </summary>
        protected bool komfort = false;

        protected bool kompakt = false;


        /// <summary>
        /// Wraps the same product data in the Hausrat accessor; no calculation state exists until
        /// BerechneProdukt initialises it.
        /// </summary>
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            this.hausratZugriff = new BiPROZugriffProduktHausrat(produktDaten);
        }

        /// <summary>
        /// Runs the whole chain; labelled subtotals are inserted between phases, and each one also
        /// becomes the starting value for the next phase.
        /// </summary>
        public override void BerechneProdukt()
        {
            // Everything that touches rechenFunktionen must stay inside this block, since the
            // object is disposed when the block ends.
            using (this.rechenFunktionen = new HausratRechenFunktionen())
            {
                // Must run first: it validates the inputs and creates the dictionaries, the
                // Rechenweg and the lookup data that every later step uses.
                this.InitialisiereProduktBerechnung();

                this.BerechneGrundbeitrag();
                this.SetzeBenannteZwischensumme(
                    HausratSpezifischeMeldungsTexte.GrundbeitragOhneAbzüge,
                    this.beiträge[EBeitragsarten.GrundbeitragOhneAbzüge]);

                // Because this labelled entry replaces the running total, the Wohntyp surcharge
                // starts from the sum after deductible discounts, not from the gross sum set at
                // the end of BerechneGrundbeitrag.
                this.SetzeBenannteZwischensumme(
                    HausratSpezifischeMeldungsTexte.GrundbeitragGesamtAbzüglichSelbstbehalt,
                    this.beiträge[EBeitragsarten.GrundbeitragGesamtAbzüglichSelbstbehalt]);

                this.BerechneZuschlagWohntyp();

                this.BerechneDeckungserweiterungen();

                // The total after the Wohntyp surcharge and all coverage extensions, including
                // free inclusions, is recorded as the tariff base premium.
                this.SetzeBenannteZwischensumme(
                    AllgemeineMeldungstexte.Tarifgrundbeitrag,
                    this.letztesZwischenErgebnis.Ergebnis);

                this.BerechneSonderNachlassZuschlag();

                this.BerechneRahmenvertragsNachlass();

                this.BerechneAktionsnachlass();

                this.BerechneKombinachlass();

                this.BerechneTreuebonus();

                // The annual tariff premium is taken after all percentage and package discounts,
                // and before the payment-route surcharge and the permanent discount.
                this.SetzeBenannteZwischensumme(
                    AllgemeineMeldungstexte.Tarifjahresbeitrag,
                    this.letztesZwischenErgebnis.Ergebnis);

                this.BerechneZuschlagZahlweg();

                this.BerechneDauernachlass();

                this.SetzeBenannteZwischensumme(
                    AllgemeineMeldungstexte.Jahresnettobeitrag,
                    this.letztesZwischenErgebnis.Ergebnis);

                // From here on, the per-mode amounts in nettobeiträge are computed in parallel
                // with the main chain, which follows the contract's own payment mode.
                this.BerechneZahlweiseZuAbschlag();

                this.BerechneBeitragNachZahlweise();

                this.BerechneVersicherungssteuer();

                this.SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// Each extension adds to the running total in this fixed order, so an extension whose
        /// calculation depends on the current total sees the extensions before it.
        /// </summary>
        private void BerechneDeckungserweiterungen()
        {
            this.BerechneDeckungserweiterungWertsachen();

            this.BerechneDeckungserweiterungFahrraddiebstahl();

            this.BerechneDeckungserweiterungÜberspannungsschäden();

            this.BerechneDeckungserweiterungElektronikSchutz();

            this.BerechneDeckungserweiterungDiebstahlRollstühleGehilfen();

            this.BerechneDeckungserweiterungSachenImVerein();

            this.BerechneDeckungserweiterungBankschließfach();

            this.BerechneDeckungserweiterungKomfortPlus();

            this.BerechneDeckungserweiterungFreienEinschluss();
        }

        /// <summary>
        /// The factory picks the table elements for the dwelling type from the Hausrat data, and
        /// the surcharge is then applied to the current total.
        /// </summary>
        private void BerechneZuschlagWohntyp()
        {
            var wohntypElementIdFabrik = new WohntypElementIdFabrik(this.hausratZugriff);

            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZuschlagWohntyp(
                this.letztesZwischenErgebnis.Ergebnis,
                wohntypElementIdFabrik,
                this.datenFürTabellenzugriff,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        private void BerechneAktionsnachlass()
        {
            // Runs only when a campaign discount is present; the value is read again with .Value
            // for the calculation itself.
            if (SollBerechnetWerden(this.hausratZugriff.GetAktionsnachlass()))
            {
                this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneAktionsnachlass(
                this.letztesZwischenErgebnis.Ergebnis,
                this.hausratZugriff.GetAktionsnachlass().Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Turns the annual amount into the amount per instalment, first for the contract's own
        /// mode in the main chain and then for every mode stored in nettobeiträge.
        /// </summary>
        private void BerechneBeitragNachZahlweise()
        {
            this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
                this.letztesZwischenErgebnis.Ergebnis,
                this.hausratZugriff.GetZahlweise().Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

            // The keys are copied first so the loop can write values back without enumerating the
            // dictionary while it changes.
            var keys = new BT_ST_Zahlungsweise[this.nettobeiträge.Keys.Count];
            this.nettobeiträge.Keys.CopyTo(keys, 0);

            foreach (var zahlweise in keys)
            {
                // Each mode is converted with its own payment mode, not the contract's, and the
                // two-decimal commercial result is then rounded down.
                this.nettobeiträge[zahlweise] =
                    StandardRechenmodul.RundeGemäßRundungsart(
                        AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
                            this.nettobeiträge[zahlweise],
                            zahlweise,
                            ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis,
                            ERundungsart.Abrunden);
            }
        }

        private void BerechneDauernachlass()
        {
            // Only granted when the permanent discount flag is set and the package is Komfort;
            // other packages skip it even if the flag is set.
            if (this.hausratZugriff.GetDauernachlass() && this.komfort)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDauernachlass(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungBankschließfach()
        {
            // The table is applied to the insured sum above the allowance; for example, a sum of
            // 5000 with an allowance of 2000 is priced on 3000. The allowance is read with .Value
            // and must have a value whenever the sum does.
            if (SollBerechnetWerden(this.hausratZugriff.GetSachenInBankschließfächern()))
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungBankschließfach(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.hausratZugriff.GetSachenInBankschließfächern().Value
                        - this.hausratZugriff.GetFreibetragSachenInBankschließfächern().Value,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungElektronikSchutz()
        {
            // Both conditions are needed: the cover must be selected and the package must be
            // Komfort.
            if (this.hausratZugriff.IstElektronikSchutzVorhanden() && this.komfort)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungElektronikSchutz(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungFahrraddiebstahl()
        {
            // Unlike most extensions, this one is gated by a boolean flag and has no amount.
            if (this.hausratZugriff.IstFahrraddiebstahlVersichert())
            {
                var fahrradElementIdFabrik = new FahrradElementIdFabrik(this.hausratZugriff);

                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungFahrraddiebstahl(
                    this.letztesZwischenErgebnis.Ergebnis,
                    fahrradElementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

                // A deductible element id above zero means a deductible was chosen; the discount
                // is then based on ÄnderungInEuro, the surcharge that the bicycle step itself just
                // added.
                if (fahrradElementIdFabrik.ErmittleSelbstbehaltElementId() > 0)
                {
                    this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneSelbstbehaltDeckungserweiterung(
                        this.letztesZwischenErgebnis.Ergebnis,
                        this.letztesZwischenErgebnis.ÄnderungInEuro,
                        fahrradElementIdFabrik,
                        this.datenFürTabellenzugriff,
                        ERundungsart.KaufmännischAufZweiStellenRunden);

                    this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                }
            }
        }

        private void BerechneDeckungserweiterungDiebstahlRollstühleGehilfen()
        {
            // Priced on the insured sum for wheelchairs and aids minus their allowance, in the
            // same way as the bank safe-deposit box.
            if (SollBerechnetWerden(this.hausratZugriff.GetVersicherungssummeRollstuhl()))
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungRollstühle(
                    this.letztesZwischenErgebnis.Ergebnis,
                    (this.hausratZugriff.GetVersicherungssummeRollstuhl().Value
                        - this.hausratZugriff.GetFreibetragRollstühle().Value),
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungSachenImVerein()
        {
            // Priced on the amount of contents kept at a sports or leisure club minus its
            // allowance.
            if (SollBerechnetWerden(this.hausratZugriff.GetHausratImSportFreizeitverein()))
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungSachenImVerein(
                    this.letztesZwischenErgebnis.Ergebnis,
                    (this.hausratZugriff.GetHausratImSportFreizeitverein().Value
                        - this.hausratZugriff.GetFreibetragImSportFreizeitverein().Value),
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungÜberspannungsschäden()
        {
            // The percentage only decides whether the step runs; the surcharge is computed from
            // the total insured sum together with the table elements the factory selects.
            if (SollBerechnetWerden(this.hausratZugriff.GetÜberspannungsschädenInProzentDerVersicherungssumme()))
            {
                var überspannungElementIdFabrik = new ÜberspannungElementIdFabrik(this.hausratZugriff);

                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungÜberspannung(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.hausratZugriff.GetVersicherungssumme().Value,
                    überspannungElementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

                // Same pattern as the bicycle deductible: the discount applies to the surge
                // surcharge just added, taken from ÄnderungInEuro.
                if (überspannungElementIdFabrik.ErmittleSelbstbehaltElementId() > 0)
                {
                    this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneSelbstbehaltDeckungserweiterung(
                        this.letztesZwischenErgebnis.Ergebnis,
                        this.letztesZwischenErgebnis.ÄnderungInEuro,
                        überspannungElementIdFabrik,
                        this.datenFürTabellenzugriff,
                        ERundungsart.KaufmännischAufZweiStellenRunden);

                    this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
                }
            }
        }

        private void BerechneDeckungserweiterungWertsachen()
        {
            // Runs when a valuables percentage is set; both the insured sum and the percentage go
            // into the surcharge calculation.
            if (SollBerechnetWerden(this.hausratZugriff.GetWertsachenInProzentDerVersicherungssumme()))
            {
                var wertsachenElementIdFabrik = new WertsachenElementIdFabrik(this.hausratZugriff);

                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungWertsachen(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.hausratZugriff.GetVersicherungssumme().Value,
                    this.hausratZugriff.GetWertsachenInProzentDerVersicherungssumme().Value,
                    wertsachenElementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

                // Add is used, so the key must not exist yet; it cannot, because the dictionary is
                // recreated at initialisation and this line runs at most once per run.
                this.beiträge.Add(EBeitragsarten.BeitragFürWertsachen, this.letztesZwischenErgebnis.ÄnderungInEuro);

                var einbruchElementIdFabrik = new EinbruchmeldeanlageElementIdFabrik(this.hausratZugriff);

                // The burglar-alarm discount is based only on the valuables surcharge stored just
                // above, not on the whole running total.
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneNachlassEinbruchmeldeanlage(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.beiträge[EBeitragsarten.BeitragFürWertsachen],
                    einbruchElementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungKomfortPlus()
        {
            // Needs both the KomfortPlus selection and the Komfort package; here the lookup data
            // is passed before the running total, unlike the other calls.
            if (SollBerechnetWerden(this.hausratZugriff.IstKomfortPlusVorhanden()) && this.komfort)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungKomfortPlus(
                    this.datenFürTabellenzugriff,
                    this.letztesZwischenErgebnis.Ergebnis,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneDeckungserweiterungFreienEinschluss()
        {
            if (SollBerechnetWerden(this.hausratZugriff.SindFreieEinschlüsseEnthalten()))
            {
                // Each free inclusion is priced without rounding, recorded, stored as the
                // inclusion's own net premium, and then added straight onto the running total
                // rather than replacing it.
                foreach (var freierEinschluss in this.hausratZugriff.GetAlleFreienEinschlüsse())
                {
                    var beitrag = AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(
                        freierEinschluss,
                        ERundungsart.NichtRunden);

                    this.rechenWeg.FügeRechenschrittHinzu(beitrag);
                    freierEinschluss.SetNettoBeitrag(beitrag.Ergebnis, 0);

                    this.letztesZwischenErgebnis.Ergebnis += beitrag.Ergebnis;
                }
            }
        }

        /// <summary>
        /// Each insured peril is priced independently and adds to both Grundbeitrag sums; if no
        /// peril is insured, both sums stay at zero.
        /// </summary>
        private void BerechneGrundbeitrag()
        {
            if (this.hausratZugriff.IstFeuerVersichert())
            {
                // Fire, tap water, burglary and storm share one factory type, and the peril id is
                // parsed from a text constant using the shared culture; elemental perils use their
                // own factory.
                this.BerechneStandardGrundbeitrag(
                    new GrundgefahrenElementIdsFabrik(
                        this.hausratZugriff,
                        Convert.ToInt16(HausratSpezifischeMeldungsTexte.FeuerId, AllgemeinesPrüfungsModul.Kultur)));
            }

            if (this.hausratZugriff.IstLeitungswasserVersichert())
            {
                this.BerechneStandardGrundbeitrag(
                    new GrundgefahrenElementIdsFabrik(
                        this.hausratZugriff,
                        Convert.ToInt16(
                            HausratSpezifischeMeldungsTexte.LeitungswasserId,
                            AllgemeinesPrüfungsModul.Kultur)));
            }

            if (this.hausratZugriff.IstEinbruchDiebstahlVersichert())
            {
                this.BerechneStandardGrundbeitrag(
                    new GrundgefahrenElementIdsFabrik(
                        this.hausratZugriff,
                        Convert.ToInt16(
                            HausratSpezifischeMeldungsTexte.EinbruchDiebstahlId,
                            AllgemeinesPrüfungsModul.Kultur)));
            }

            if (this.hausratZugriff.IstSturmVersichert())
            {
                this.BerechneStandardGrundbeitrag(
                    new GrundgefahrenElementIdsFabrik(
                        this.hausratZugriff,
                        Convert.ToInt16(HausratSpezifischeMeldungsTexte.SturmId, AllgemeinesPrüfungsModul.Kultur)));
            }

            if (this.hausratZugriff.IstElementarVersichert())
            {
                this.BerechneStandardGrundbeitrag(new ElementarElementIdsFabrik(this.hausratZugriff));
            }

            // The Grundbeitrag total is placed in a fresh intermediate result, so the steps already
            // recorded keep their own values. The
            // chain continues from the gross sum before deductibles at this point.
            this.letztesZwischenErgebnis = new Zwischenergebnis
                                               {
                                                   Ergebnis = this.beiträge[EBeitragsarten.GrundbeitragOhneAbzüge]
                                               };
        }

        /// <summary>
        /// For one peril, prices the insured sum, adds the gross result to GrundbeitragOhneAbzüge,
        /// optionally applies the deductible discount, and adds the result after any discount to
        /// GrundbeitragGesamtAbzüglichSelbstbehalt.
        /// </summary>
        private void BerechneStandardGrundbeitrag(IElementIdsProGefahrFabrik elementIdFabrik)
        {
            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragHausratProGefahr(
                this.hausratZugriff.GetVersicherungssumme().Value,
                elementIdFabrik,
                this.datenFürTabellenzugriff,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

            this.beiträge[EBeitragsarten.GrundbeitragOhneAbzüge] += this.letztesZwischenErgebnis.Ergebnis;

            // For example, a fire premium of 40.00 with a deductible discount down to 36.00 adds
            // 40.00 to the gross sum and 36.00 to the net sum; without a deductible both sums get
            // 40.00.
            if (elementIdFabrik.ErmittleSelbstbehaltElementId() > 0)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneAbschlagSelbstbehaltProGefahr(
                    this.letztesZwischenErgebnis.Ergebnis,
                    elementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }

            this.beiträge[EBeitragsarten.GrundbeitragGesamtAbzüglichSelbstbehalt] +=
                this.letztesZwischenErgebnis.Ergebnis;
        }

        /// <summary>
        /// Only for the Komfort package; group and subgroup are reset to zero on the shared lookup
        /// data first, and this stays in effect for later steps.
        /// </summary>
        private void BerechneKombinachlass()
        {
            if (this.hausratZugriff.GetKombinachlass() && this.komfort)
            {
                // Lookups in the earlier steps may have left other group values in the shared
                // descriptor, so the combination discount table is addressed explicitly with group
                // 0 and subgroup 0.
                this.datenFürTabellenzugriff.Gruppe = 0;
                this.datenFürTabellenzugriff.Untergruppe = 0;
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneKombinachlass(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneRahmenvertragsNachlass()
        {
            // A percentage discount applied directly to the current total through the general
            // functions, with no table lookup.
            if (SollBerechnetWerden(this.hausratZugriff.GetRahmenvertragsnachlassInProzent()))
            {
                this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.hausratZugriff.GetRahmenvertragsnachlassInProzent().Value,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneSonderNachlassZuschlag()
        {
            // A special surcharge or discount percentage; it is the first adjustment after the
            // tariff base premium is recorded.
            if (SollBerechnetWerden(this.hausratZugriff.GetSonderZuAbschlagInProzent()))
            {
                this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.hausratZugriff.GetSonderZuAbschlagInProzent().Value,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        private void BerechneTreuebonus()
        {
            // Loyalty discount, only in the Komfort package, taken from the table for the current
            // total.
            if (this.hausratZugriff.GetTreuenachlass() && this.komfort)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneTreuenachlass(
                                                        this.letztesZwischenErgebnis.Ergebnis,
                                                        this.datenFürTabellenzugriff,
                                                        ERundungsart.KaufmännischAufZweiStellenRunden);
                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Adds insurance tax to every per-mode net amount, stores gross and tax for each mode, and
        /// then adds tax to the main chain's instalment amount.
        /// </summary>
        private void BerechneVersicherungssteuer()
        {
            var beitrageMitSteuer = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(
                this.nettobeiträge,
                this.Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            var keys = new BT_ST_Zahlungsweise[beitrageMitSteuer.Keys.Count];
            beitrageMitSteuer.Keys.CopyTo(keys, 0);

            foreach (var zahlweise in keys)
            {
                // The gross amount per mode is rounded down before it is stored.
                this.Produktdaten.SetBruttoBeitrag(
                    StandardRechenmodul.RundeGemäßRundungsart(beitrageMitSteuer[zahlweise], ERundungsart.Abrunden),
                    zahlweise,
                    null);

                // Tax is the rounded-down gross minus the rounded-down net, so gross always equals
                // net plus tax; for example, 59.94 gross and 50.37 net give 9.57 tax.
                this.Produktdaten.SetSteuernFürZahlweise(
                    StandardRechenmodul.RundeGemäßRundungsart(beitrageMitSteuer[zahlweise], ERundungsart.Abrunden)
                    - StandardRechenmodul.RundeGemäßRundungsart(
                        this.nettobeiträge[zahlweise],
                        ERundungsart.Abrunden),
                    this.hausratZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                    zahlweise,
                    BT_ST_Steuerart.Versicherungsteuer_1);
            }

            // The main chain gets its own tax step on the instalment amount, which becomes the
            // last recorded step.
            this.letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(
                this.letztesZwischenErgebnis.Ergebnis,
                this.hausratZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }

        /// <summary>
        /// Fills all four payment modes with the same annual net amount, applies the contract's
        /// mode surcharge or discount in the main chain, and then applies each mode's own surcharge
        /// to its copy.
        /// </summary>
        private void BerechneZahlweiseZuAbschlag()
        {
            this.nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = this.letztesZwischenErgebnis.Ergebnis;
            this.nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = this.letztesZwischenErgebnis.Ergebnis;
            this.nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = this.letztesZwischenErgebnis.Ergebnis;
            this.nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = this.letztesZwischenErgebnis.Ergebnis;

            // The first factory is built from the product data, so it reflects the contract's
            // chosen payment mode; the loop below builds one factory per mode instead.
            IElementIdFabrik elementIdFabrik = new ZahlweiseZuAbschlagElementIdFabrik(this.Produktdaten);

            this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZahlweiseZuAbschlag(
                this.letztesZwischenErgebnis.Ergebnis,
                elementIdFabrik,
                this.datenFürTabellenzugriff,
                ERundungsart.KaufmännischAufZweiStellenRunden);

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);

            var keys = new BT_ST_Zahlungsweise[this.nettobeiträge.Keys.Count];
            this.nettobeiträge.Keys.CopyTo(keys, 0);

            foreach (var zahlweise in keys)
            {
                elementIdFabrik = new ZahlweiseZuAbschlagElementIdFabrik(zahlweise);

                // Each per-mode result is rounded commercially to two places inside the call and
                // then rounded down again before it is stored.
                this.nettobeiträge[zahlweise] = StandardRechenmodul.RundeGemäßRundungsart(
                    this.rechenFunktionen.BerechneZahlweiseZuAbschlag(
                    this.nettobeiträge[zahlweise],
                    elementIdFabrik,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden).Ergebnis,
                    ERundungsart.Abrunden);
            }
        }

        private void BerechneZuschlagZahlweg()
        {
            // The payment-route surcharge resets group and subgroup on the shared lookup data
            // before the table access, as the combination discount does.
            if (this.Produktdaten.GetZahlwegzuschlag())
            {
                this.datenFürTabellenzugriff.Gruppe = 0;
                this.datenFürTabellenzugriff.Untergruppe = 0;
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneZahlwegzuschlag(
                    this.letztesZwischenErgebnis.Ergebnis,
                    this.datenFürTabellenzugriff,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
        }

        /// <summary>
        /// Validation runs before any value is read; then the package flags, fresh dictionaries, a
        /// named Rechenweg and lookup data for group 0 are set up.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            HausratPrüfungsModul.PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen(this.hausratZugriff);

            if (this.hausratZugriff.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                this.komfort = true;
            }

            if (this.hausratZugriff.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                this.kompakt = true;
            }

            this.beiträge = new Dictionary<EBeitragsarten, decimal>();
            this.nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();
            this.beiträge.Add(EBeitragsarten.GrundbeitragOhneAbzüge, 0.0m);
            this.beiträge.Add(EBeitragsarten.GrundbeitragGesamtAbzüglichSelbstbehalt, 0.0m);

            this.rechenWeg = new Rechenweg();
            this.rechenWeg.Bezeichnung = this.Produktdaten.GetBezeichnung();
            this.datenFürTabellenzugriff = this.StelleDatenFürTabellenzugriffBereit(0);
        }

        /// <summary>
        /// Extends the general lookup data from the base class with the premium set chosen for this
        /// Hausrat data, the given group and subgroup 0.
        /// </summary>
        private DatenFürBeitragstabellenzugriff StelleDatenFürTabellenzugriffBereit(int gruppe)
        {
            var datenFürTabellenzugriff = this.StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();

            var beitragssetFabrik = new BeitragsSetFabrik(this.hausratZugriff);

            datenFürTabellenzugriff.Beitragsset = beitragssetFabrik.BestimmeBeitragsSet();
            datenFürTabellenzugriff.Gruppe = gruppe;
            datenFürTabellenzugriff.Untergruppe = 0;

            return datenFürTabellenzugriff;
        }

        private void SchliesseBerechnungAb()
        {
            // The detailed result is only attached to the product data at the end, after all steps
            // have been recorded.
            this.Produktdaten.DetaillierteErgebnisse = this.rechenWeg;
        }

        /// <summary>
        /// Records a labelled display value and makes it the new running total, so the next step
        /// continues from exactly this value.
        /// </summary>
        private void SetzeBenannteZwischensumme(string bezeichnung, decimal wert)
        {
            this.letztesZwischenErgebnis = new Zwischenergebnis
                                               {
                                                   Typ = EZwischenergebnistyp.AusweisungWert,
                                                   Ergebnis = wert,
                                                   Text = bezeichnung
                                               };

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
        }
    }
}
