/*
 * Computes the dog liability base premium for the shared liability calculator. The base class
 * calls BerechneTarifGrundbeitrag, which looks up the table base premium, applies the deductible
 * discount and multiplies the result by the insured quantity. Each step replaces
 * letztesZwischenErgebnis and appends it to rechenWeg, so every step reads the previous step's
 * result. Group and subgroup are always 0 for this tariff.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.HundeHaftpflicht.TarifVersion201701
{
    internal class Produktrechner : HaftpflichtProduktrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff) : base(produktZugriff)
        {
        }

        protected override void BerechneGrundbeitrag()
        {
            // 1.1 Grundbeitrag
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragHundeHaftpflicht(datenFürBeitragstabellenZugriff,
                    ERundungsart.NichtRunden);

            // The base premium is written back before the deductible is applied, so the stored
            // value is the undiscounted table amount.
            haftpflichtZugriff.SetzeGrundBeitrag(letztesZwischenErgebnis.Ergebnis);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        protected override void BerechneTarifGrundbeitrag()
        {
            // 3.1 Grundberechnung für Pauschalbeitrag ist die Grundberechnung auf den BerechnungsGrundbeitrag.
            BerechneGrundbeitrag();

            // 3.2 Selbstbehalt wird bestimmt.
            BerechneAbschlagSelbstbehalt();
            // Keeps the amount after the deductible; BerechneGesamtGrundbeitrag later records it
            // as the step's base before multiplication.
            grundbeitragNachSelbstbehalt =
                StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.NichtRunden);

            // 3.3 Gesamtgrundbeitrag wird berechnet.	
            BerechneGesamtGrundbeitrag();
        }

        protected override int BestimmeGruppe()
        {
            return 0;
        }

        protected override int BestimmeUntergruppe()
        {
            return 0;
        }

        private void BerechneAbschlagSelbstbehalt()
        {
            IElementIdFabrik selbstbehaltElementIdFabrik = ErstelleElementIdFabrikFürSelbstbehalt();

            // The deductible step starts from the amount left by BerechneGrundbeitrag, so the two
            // must run in this order.
            letztesZwischenErgebnis = rechenFunktionen.BerechneAbschlagSelbstbehalt(letztesZwischenErgebnis.Ergebnis,
                selbstbehaltElementIdFabrik, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);

            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneGesamtGrundbeitrag()
        {
            // The wagnis quantity must be present before it is read.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<decimal?>(haftpflichtZugriff.GetWagnisMenge(), HaftpflichtSpezifischeMeldungsTexte.WagnisMenge);
            // The cast to int drops any fraction, so a quantity of 2.7 becomes 2.
            int gewählteLeistung = (int) haftpflichtZugriff.GetWagnisMenge().Value;

            // 3.3.1 BerechnungsGrundbeitrag wird mit der Leistungsmenge (wagnisMenge) multipliziert.
            decimal ergebnisGesamtGrundbeitrag = letztesZwischenErgebnis.Ergebnis*gewählteLeistung;

            // Turns the current result into a factor multiplication step: BasisAddition holds the
            // amount before, Faktor the quantity and Ergebnis the product.
            letztesZwischenErgebnis.BasisAddition = grundbeitragNachSelbstbehalt;

            letztesZwischenErgebnis.Ergebnis = ergebnisGesamtGrundbeitrag;
            letztesZwischenErgebnis.Typ = EZwischenergebnistyp.Faktormultiplikation;
            letztesZwischenErgebnis.Text = AllgemeineMeldungstexte.Angebotsbezeichnung;
            letztesZwischenErgebnis.Faktor = gewählteLeistung;
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private IElementIdFabrik ErstelleElementIdFabrikFürSelbstbehalt()
        {
            return new SelbstbehaltElementIdFabrik(haftpflichtZugriff);
        }
    }
}
