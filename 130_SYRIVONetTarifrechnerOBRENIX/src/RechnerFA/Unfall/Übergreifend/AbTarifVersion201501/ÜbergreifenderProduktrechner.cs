/*
 * Base class for accident product calculators that price each optional coverage module separately
 * and add the results up. InitialisiereProduktBerechnung must run first, because it creates the
 * calculation path, the premium-table lookup data with group and subgroup, and the cost factor
 * factory, and it resets the running total. Each Berechne method then follows the same steps: skip
 * the module if it is not chosen, compute it unrounded via rechenFunktionen, write the premium
 * back into the FA coverage, add it to aktuelleZwischensumme and append it to rechenWeg.
 * Subclasses choose which modules to call and in what order.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Csharp.Attribute;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501 {

    [ExcludeFromCodeCoverage, UnitTest("SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.TarifVersion201707", "ÜbergreifenderProduktrechnerTest")]
    internal abstract class ÜbergreifenderProduktrechner : AllgemeinerFAProduktrechner {

        #region protected Felder

        /// <summary>
        /// Running total of all modules computed so far. It holds unrounded values because every
        /// module is requested with ERundungsart.NichtRunden.
        /// </summary>
        protected decimal aktuelleZwischensumme;

        /// <summary>
        /// Shared lookup key for every module's premium-table access; it is built in
        /// InitialisiereProduktBerechnung and is unset until then.
        /// </summary>
        protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;

        /// <summary>
        /// Holds a KostenfaktorZugriffsdatenFabrik once initialisation has run, and every module
        /// calculation receives it.
        /// </summary>
        protected IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik;

        /// <summary>
        /// Overwritten by each module that is actually computed. A skipped module leaves the
        /// previous module's result here, so it holds only the most recent computed step.
        /// </summary>
        protected Zwischenergebnis letztesZwischenergebnis;

        /// <summary>
        /// Typed accident view over the product data. It supplies the chosen sums, serves as the
        /// gate for each module and receives the computed premiums.
        /// </summary>
        protected BiPROZugriffProduktUnfall produktZugriffUnfall;

        /// <summary>
        /// Not assigned in this class, so it must be set before any Berechne method runs.
        /// </summary>
        protected UnfallspezifischeRechenfunktionen rechenFunktionen;

        #endregion protected Felder

        #region public Konstruktoren

        public ÜbergreifenderProduktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten) {
            // The accident accessor is built from the same product data handed to the base class,
            // so reads and writes go to one product.
            produktZugriffUnfall = new BiPROZugriffProduktUnfall(produktDaten);
        }

        #endregion public Konstruktoren

        #region protected Methoden

        /// <summary>
        /// Modules with a chosen value, such as this one, are gated by SollBerechnetWerden on the
        /// nullable getter. The getter is read again for .Value only after that check passes.
        /// </summary>
        protected void BerechneAktivSchadenhilfe() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetAktivSchadenhilfe())) {
                return;
            }

            // NichtRunden keeps the module premium unrounded, so no rounding error builds up in
            // the total; for example, 12.3456 plus 3.21 gives 15.5556.
            letztesZwischenergebnis = rechenFunktionen.BerechneAktivSchadenhilfe(produktZugriffUnfall.GetAktivSchadenhilfe().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            // The premium is written together with its euro value, in the currency unit named by
            // the Waehrungsschluessel.
            produktZugriffUnfall.SchreibeBeitragInFADeckungAktivSchadenhilfe(letztesZwischenergebnis.Ergebnis,
                                                                             letztesZwischenergebnis.Eurowert,
                                                                             BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            // Each Berechne method adds to the sum only after writing back. Calling a module twice
            // without re-initialising counts its premium twice.
            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            // The step is appended in call order, so the order of Berechne calls sets the order of
            // steps in the calculation path.
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Flat modules without a chosen sum are gated by a boolean Ist...Abgeschlossen check
        /// instead of SollBerechnetWerden.
        /// </summary>
        protected void BerechneFamilienSchutzbrief() {
            if (!produktZugriffUnfall.IstFamilienSchutzbriefAbgeschlossen()) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneFamilienSchutzbrief(datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            // Only the premium is written for this module; no euro value or currency unit is
            // passed.
            produktZugriffUnfall.SchreibeBeitragInFADeckungFamilienSchutzbrief(letztesZwischenergebnis.Ergebnis);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the child invalidity-on-illness sum as input.
        /// </summary>
        protected void BerechneKinderInvaliditätsschutzBeiKrankheit() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetKinderInvaliditätsschutzBeiKrankheit())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneInvaliditätsschutzBeiKrankheitFürKinder(produktZugriffUnfall.GetKinderInvaliditätsschutzBeiKrankheit().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungKinderInvalitätsschutzBeiKrankheit(letztesZwischenergebnis.Ergebnis,
                                                                                              letztesZwischenergebnis.Eurowert,
                                                                                              BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the chosen KosmetischeOperationen value as
        /// input.
        /// </summary>
        protected void BerechneKosmetischeOperationen() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetKosmetischeOperationen())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneKosmetischeOperationen(produktZugriffUnfall.GetKosmetischeOperationen().Value, datenFürBeitragstabellenZugriff, kostenfaktorZugriffsdatenFabrik, ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungKosmetischeOperationen(letztesZwischenergebnis.Ergebnis,
                                                                                  letztesZwischenergebnis.Eurowert,
                                                                                  BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the chosen daily hospital benefit as input.
        /// </summary>
        protected void BerechneKrankenhaustagegeld() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetKrankenhaustagegeld())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneKrankenhaustagegeld(produktZugriffUnfall.GetKrankenhaustagegeld().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungKrankenhaustagegeld(letztesZwischenergebnis.Ergebnis,
                                                                               letztesZwischenergebnis.Eurowert,
                                                                               BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Gated by IstRehaPlusAbgeschlossen. Unlike the other modules, the element id comes from a
        /// factory that reads the product data instead of being fixed.
        /// </summary>
        protected void BerechneRehaPlus() {
            if (!produktZugriffUnfall.IstRehaPlusAbgeschlossen()) {
                return;
            }

            // A new factory is built on each call, so it reflects the product data at calculation
            // time.
            IElementIdFabrik elementIdFabrik = new RehaPlusElementIdFabrik(produktZugriffUnfall);

            letztesZwischenergebnis = rechenFunktionen.BerechneRehaPlus(datenFürBeitragstabellenZugriff,
                elementIdFabrik,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            // Only the premium is written, with no euro value or currency unit.
            produktZugriffUnfall.SchreibeBeitragInFADeckungRehaPlus(letztesZwischenergebnis.Ergebnis);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Gated by IstSofortServiceUnfallAbgeschlossen. It needs no input value and writes only
        /// the premium.
        /// </summary>
        protected void BerechneSofortServiceUnfall() {
            if (!produktZugriffUnfall.IstSofortServiceUnfallAbgeschlossen()) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneSofortService(datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungSofortService(letztesZwischenergebnis.Ergebnis);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the chosen death benefit as input.
        /// </summary>
        protected void BerechneTodesfallleistung() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetTodesfallleistung())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneTodesfallleistung(produktZugriffUnfall.GetTodesfallleistung().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungTodesfallleistung(letztesZwischenergebnis.Ergebnis, letztesZwischenergebnis.Eurowert, BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the chosen transitional benefit as input.
        /// </summary>
        protected void BerechneÜbergangsleistung() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetÜbergangsleistung())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneÜbergangsleistung(produktZugriffUnfall.GetÜbergangsleistung().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungÜbergangsleistung(letztesZwischenergebnis.Ergebnis,
                                                                             letztesZwischenergebnis.Eurowert,
                                                                             BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Same pattern as AktivSchadenhilfe, using the chosen daily allowance from GetTagegeld as
        /// input.
        /// </summary>
        protected void BerechneUnfallTagegeld() {
            if (!SollBerechnetWerden(produktZugriffUnfall.GetTagegeld())) {
                return;
            }

            letztesZwischenergebnis = rechenFunktionen.BerechneTagegeld(produktZugriffUnfall.GetTagegeld().Value,
                datenFürBeitragstabellenZugriff,
                kostenfaktorZugriffsdatenFabrik,
                ERundungsart.NichtRunden);

            produktZugriffUnfall.SchreibeBeitragInFADeckungTagegeld(letztesZwischenergebnis.Ergebnis,
                letztesZwischenergebnis.Eurowert,
                BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);

            aktuelleZwischensumme += letztesZwischenergebnis.Ergebnis;

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
        }

        /// <summary>
        /// Must be called before any Berechne method. Calling it again starts a new calculation
        /// path and a zero total, which discards steps recorded earlier.
        /// </summary>
        protected void InitialisiereProduktBerechnung() {
            // Anlegen des Rechenweges
            rechenWeg = new Rechenweg();
            // The path is labelled with the product's own name from the base class product data.
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

            // DatenFürBeitragstabellenzugriff vorbereiten
            IBeitragssetFabrik beitragssetFabrik = new BeitragssetFabrik(produktZugriffUnfall);
            // The general base data must be created first, because group and subgroup are then set
            // on the object returned here.
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);

            // The group comes from the insured person's age band via the age class factory.
            IGruppeFabrik gruppenFabrik = new AltersklassenFabrik(produktZugriffUnfall);
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();

            IUntergruppeFabrik untergruppenFabrik = new UntergruppenFabrik(produktZugriffUnfall);
            // The subgroup is derived separately from the same accident product data and completes
            // the lookup key.
            datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();

            // Creating the cost factor factory here means every later module calculation uses the
            // same instance.
            kostenfaktorZugriffsdatenFabrik = new KostenfaktorZugriffsdatenFabrik(produktZugriffUnfall);

            // Setzen der Wert für die aktuelle Zwischensumme auf 0
            aktuelleZwischensumme = default(decimal);
        }

        #endregion protected Methoden
    }
}
