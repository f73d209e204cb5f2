/*
 * Calculates the premium of a pension product whose pension coverage is keyed by a fixed list of
 * sums and which has no add-on modules. BerechneProdukt prices the pension and the active claims
 * help. It then names the subtotal as basic tariff premium, applies the special surcharge or
 * discount, and derives gross premiums per payment mode.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Rente80Plus.TarifVersion201501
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
            // The helpers depend on the rechenFunktionen field set here, so they run only inside
            // this block.
            using (rechenFunktionen = new UnfallspezifischeRechenfunktionen())
            {
                InitialisiereProduktBerechnung();

                this.BerechneDeckungsbeiträge();

                // With no add-on step, the basic tariff premium is just pension plus active claims
                // help.
                SetzeBenannteZwischensumme(this.aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

                letztesZwischenergebnis = BerechneSonderZuAbschlag(
                    new Zwischenergebnis { Ergebnis = aktuelleZwischensumme },
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                this.BerechneBruttobeiträgeNachZahlweisen(this.letztesZwischenergebnis.Ergebnis);

                SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// Erstellt die Berechnung der Deckungsbeiträge.
        /// </summary>
        private void BerechneDeckungsbeiträge()
        {
            // Only these two coverages are priced. The other accident coverages of the shared base
            // are not called.
            this.BerechneRente();

            this.BerechneAktivSchadenhilfe();
        }

        /// <summary>
        /// Errechnet den Beitrag der Rentendeckung.
        /// </summary>
        private void BerechneRente()
        {
            // The factory's constructor rejects a missing pension sum, and BestimmeElementId
            // accepts only 250, 500, 750 or 1000. For example, a sum of 500 gives 5017000 + 500 /
            // 10 = 5017050.
            var elementIdFabrik = new UnfallRente80PlusElementIdFabrik(
                    this.produktZugriffUnfall);

            // There is no early return and no sum or premium-free flag is passed. The table entry
            // is selected through the element-ID factory instead.
            this.letztesZwischenergebnis =
                this.rechenFunktionen.BerechneRente(
                    elementIdFabrik,
                    this.datenFürBeitragstabellenZugriff,
                    this.kostenfaktorZugriffsdatenFabrik,
                    ERundungsart.Kaufmännische2StelligeTausendstelRundung);

            // Premium and euro amount go to the pension coverage with per-mille as the unit.
            this.produktZugriffUnfall.SchreibeBeitragInFADeckungRente(
                this.letztesZwischenergebnis.Ergebnis,
                this.letztesZwischenergebnis.Eurowert,
                BT_ST_Berechnungseinheit.Promille_11);

            // The result feeds the subtotal and the trace like every other coverage step.
            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        }
        #endregion
    }
}
