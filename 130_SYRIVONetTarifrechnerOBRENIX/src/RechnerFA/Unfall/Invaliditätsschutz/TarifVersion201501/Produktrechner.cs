/*
 * Calculates the premium of an accident product built around an invalidity benefit, on top of the
 * shared ÜbergreifenderProduktrechner. BerechneProdukt runs a fixed sequence inside one
 * calculation-functions scope. It prices the coverages, then the add-on modules, records the named
 * subtotal, applies the special surcharge or discount, and derives gross premiums per payment
 * mode. Each premium step adds its result to the running subtotal aktuelleZwischensumme and
 * appends it to the calculation trace. The order of calls therefore fixes the order of the trace.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Invaliditätsschutz.TarifVersion201501
{
    /// <summary>
    /// Berechnet ein Produkt unseres Tarifs (Deckung + Beitragstabelle + Nachberechnung).
    /// </summary>
    internal class Produktrechner : ÜbergreifenderProduktrechner
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Produktrechner"/>-Klasse.
        /// </summary>
        /// <param name="produktDaten">Der Produkt-Zugriff.</param>
        public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Berechnet das Produkt.
        /// </summary>
        public override void BerechneProdukt()
        {
            // The using statement assigns the shared field rechenFunktionen, so every helper below
            // must run inside this block. Afterwards the field still refers to the disposed
            // instance.
            using (rechenFunktionen = new UnfallspezifischeRechenfunktionen())
            {
                // The base-class initialisation runs before any premium step.
                InitialisiereProduktBerechnung();

                this.BerechneDeckungsbeiträge();

                this.BerechneZusatzschutzBausteine();

                // The sum of coverage and add-on premiums is recorded as the named basic tariff
                // premium before any surcharge touches it.
                SetzeBenannteZwischensumme(this.aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

                // The surcharge or discount works on a new intermediate result that holds only the
                // subtotal. It is rounded commercially to two places, unlike the per-coverage
                // steps.
                letztesZwischenergebnis = BerechneSonderZuAbschlag(
                    new Zwischenergebnis { Ergebnis = aktuelleZwischensumme },
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                // Gross premiums per payment mode start from the surcharged result, not from the
                // raw subtotal.
                this.BerechneBruttobeiträgeNachZahlweisen(this.letztesZwischenergebnis.Ergebnis);

                SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// Erstellt die Berechnung der Deckungsbeiträge.
        /// </summary>
        private void BerechneDeckungsbeiträge()
        {
            // The call order sets the order of steps in the trace. The invalidity benefit is the
            // only coverage step defined in this class.
            this.BerechneInvaliditätsleistung();

            this.BerechneTodesfallleistung();

            this.BerechneÜbergangsleistung();

            this.BerechneUnfallTagegeld();

            this.BerechneKrankenhaustagegeld();

            this.BerechneKosmetischeOperationen();

            this.BerechneAktivSchadenhilfe();

            this.BerechneKinderInvaliditätsschutzBeiKrankheit();
        }

        /// <summary>
        /// Errechnet den Beitrag der Invaliditätsleistung.
        /// </summary>
        private void BerechneInvaliditätsleistung()
        {
            // Without an approved invalidity sum the coverage adds nothing. The sum's .Value is
            // read only after this check.
            if (!AllgemeinerFAProduktrechner.SollBerechnetWerden(
                this.produktZugriffUnfall.GetInvaliditätsleistungVersicherungssumme()))
            {
                return;
            }

            // The premium is derived from the sum, the premium-free flag, the table data and the
            // cost factors, and rounded with the two-digit thousandths rule.
            this.letztesZwischenergebnis =
                this.rechenFunktionen.BerechneInvaliditätsleistung(
                    this.produktZugriffUnfall.GetInvaliditätsleistungVersicherungssumme().Value,
                    this.produktZugriffUnfall.GetInvaliditätsleistungBeitragsfrei(),
                    this.datenFürBeitragstabellenZugriff,
                    this.kostenfaktorZugriffsdatenFabrik,
                    ERundungsart.Kaufmännische2StelligeTausendstelRundung);

            // Both the premium and the euro amount are written back, with per-mille as the unit.
            this.produktZugriffUnfall.SchreibeBeitragInFADeckungInvaliditätsleistung(
                this.letztesZwischenergebnis.Ergebnis,
                this.letztesZwischenergebnis.Eurowert,
                BT_ST_Berechnungseinheit.Promille_11);

            // The subtotal accumulates only executed steps; a skipped coverage contributes
            // nothing.
            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        }

        /// <summary>
        /// Errechnet den Beitrag des Komplettschutzes.
        /// </summary>
        private void BerechneKomplettSchutz()
        {
            // Complete protection is priced only when agreed. Unlike the sum-based coverages, it
            // needs no sum insured.
            if (!this.produktZugriffUnfall.IstKomplettSchutzAbgeschlossen())
            {
                return;
            }

            this.letztesZwischenergebnis =
                this.rechenFunktionen.BerechneKomplettSchutz(
                    this.datenFürBeitragstabellenZugriff,
                    this.kostenfaktorZugriffsdatenFabrik,
                    ERundungsart.KaufmännischAufZweiStellenRunden);

            // Only the premium is written. No euro amount or unit is passed for this module.
            this.produktZugriffUnfall.SchreibeBeitragInFADeckungKomplettSchutz(
                this.letztesZwischenergebnis.Ergebnis);

            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        }

        /// <summary>
        /// Erstellt die Berechnung der Zusatzschutzbausteine.
        /// </summary>
        private void BerechneZusatzschutzBausteine()
        {
            this.BerechneRehaPlus();

            this.BerechneSofortServiceUnfall();

            this.BerechneFamilienSchutzbrief();

            // Complete protection runs last among the add-ons. Its step therefore follows
            // Reha-Plus, the immediate service and the family protection letter in the trace.
            this.BerechneKomplettSchutz();
        }
        #endregion
    }
}
