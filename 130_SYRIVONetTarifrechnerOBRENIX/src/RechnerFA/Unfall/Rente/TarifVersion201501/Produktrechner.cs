/*
 * Calculates the premium of an accident product built around a pension coverage, with the same
 * flow as the other products on ÜbergreifenderProduktrechner. Coverage premiums, led by the
 * pension, and three add-on modules feed the running subtotal. The subtotal becomes the named
 * basic tariff premium, receives the special surcharge or discount, and is then spread over the
 * payment modes. No complete-protection module is priced here.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Rente.TarifVersion201501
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
            // The helpers read the rechenFunktionen field, so they may only run within this using
            // block.
            using (rechenFunktionen = new UnfallspezifischeRechenfunktionen())
            {
                InitialisiereProduktBerechnung();

                this.BerechneDeckungsbeiträge();

                this.BerechneZusatzschutzBausteine();

                // The subtotal is named before the surcharge step, so the basic tariff premium
                // excludes the surcharge.
                SetzeBenannteZwischensumme(this.aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

                // A new intermediate result carrying only the subtotal is the input. The surcharge
                // result is rounded commercially to two places.
                letztesZwischenergebnis = BerechneSonderZuAbschlag(
                    new Zwischenergebnis { Ergebnis = aktuelleZwischensumme },
                    ERundungsart.KaufmännischAufZweiStellenRunden);

                // Gross premiums per payment mode use the surcharged result.
                this.BerechneBruttobeiträgeNachZahlweisen(this.letztesZwischenergebnis.Ergebnis);

                SchliesseBerechnungAb();
            }
        }

        /// <summary>
        /// Erstellt die Berechnung der Deckungsbeiträge.
        /// </summary>
        private void BerechneDeckungsbeiträge()
        {
            // The pension takes the place of the invalidity benefit as the first coverage. The
            // remaining coverage steps are inherited.
            this.BerechneRente();

            this.BerechneTodesfallleistung();

            this.BerechneÜbergangsleistung();

            this.BerechneUnfallTagegeld();

            this.BerechneKrankenhaustagegeld();

            this.BerechneKosmetischeOperationen();

            this.BerechneAktivSchadenhilfe();

            this.BerechneKinderInvaliditätsschutzBeiKrankheit();
        }

        /// <summary>
        /// Errechnet den Beitrag der Rentendeckung.
        /// </summary>
        private void BerechneRente()
        {
            // Without an approved pension sum the method returns early, leaving the subtotal and
            // the trace unchanged.
            if (!AllgemeinerFAProduktrechner.SollBerechnetWerden(
                this.produktZugriffUnfall.GetRenteVersicherungssumme()))
            {
                return;
            }

            // The pension sum, premium-free flag, table data and cost factors give the premium,
            // rounded with the two-digit thousandths rule.
            this.letztesZwischenergebnis =
                this.rechenFunktionen.BerechneRente(
                    this.produktZugriffUnfall.GetRenteVersicherungssumme().Value,
                    this.produktZugriffUnfall.GetRenteBeitragsfrei(),
                    this.datenFürBeitragstabellenZugriff,
                    this.kostenfaktorZugriffsdatenFabrik,
                    ERundungsart.Kaufmännische2StelligeTausendstelRundung);

            // Premium and euro amount are written to the pension coverage with per-mille as the
            // unit.
            this.produktZugriffUnfall.SchreibeBeitragInFADeckungRente(
                this.letztesZwischenergebnis.Ergebnis,
                this.letztesZwischenergebnis.Eurowert,
                BT_ST_Berechnungseinheit.Promille_11);

            // Each priced coverage adds its result here and records itself in the trace.
            this.aktuelleZwischensumme += this.letztesZwischenergebnis.Ergebnis;

            this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenergebnis);
        }

        /// <summary>
        /// Erstellt die Berechnung der Zusatzschutzbausteine.
        /// </summary>
        private void BerechneZusatzschutzBausteine()
        {
            // Only three add-ons are priced; complete protection is not part of this product.
            this.BerechneRehaPlus();

            this.BerechneSofortServiceUnfall();

            this.BerechneFamilienSchutzbrief();
        }
        #endregion
    }
}
