/*
 * Calculates the FA contribution for dog liability. The group comes from the package, and the
 * basic contribution is looked up for the number of dog liability covers. SetzeBeiträge then
 * splits that total evenly across the covers. The lookup data, last intermediate result, rate
 * functions and path are inherited state that these overrides read and update.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Übergreifend.TarifVersion201501;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Hund.TarifVersion201501
{
    internal class Produktrechner : AllgemeinerHaftpflichtRechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            // This is created after the base constructor has validated the product data; the
            // overrides read the covers and the package through it.
            this.haftpflichtZugriff = new BiPROZugriffProduktHaftpflicht(produktDaten);
        }

        protected override void BerechneHaftpflichtFAProdukt()
        {
            BerechneGrundbeitragHaftpflichtFA();
        }

        protected override void BestimmeGruppe()
        {
            IGruppeFabrik gruppeFabrik = new GruppeFabrik(this.haftpflichtZugriff);

            this.datenFürBeitragstabellenZugriff.Gruppe = gruppeFabrik.BestimmeGruppe();
        }

        protected override void SetzeBeiträge()
        {
            // Each cover gets an equal, unrounded monthly share of the last result: 30.00 over
            // three covers gives 10.00 each, stored as total contribution.
            decimal beitrag = StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenErgebnis.Ergebnis / this.haftpflichtZugriff.GetAnzahlHaftpflichtDeckungen(), ERundungsart.NichtRunden);

            var alleHaftpflichtdeckungen = this.haftpflichtZugriff.GetAlleHaftpflichtDeckungen();
            foreach (var deckung in alleHaftpflichtdeckungen)
            {
                BiPROZugriffProduktbaustein.SetBeitrag(deckung, beitrag, BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, null);
            }
        }

        private void BerechneGrundbeitragHaftpflichtFA()
        {
            // At least one cover is required; the count goes into the lookup together with the
            // factor 0.1m.
            if (this.haftpflichtZugriff.GetAnzahlHaftpflichtDeckungen() > 0)
            {
                this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneHundehaftpflichtFA(this.datenFürBeitragstabellenZugriff, this.haftpflichtZugriff.GetAnzahlHaftpflichtDeckungen(), 0.1m);
                this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
            }
            else
            {
                // The error object is created and thrown, so the calculation stops.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.FAAnzahlHundeNichtZulässig, this.haftpflichtZugriff.GetAnzahlHaftpflichtDeckungen());
            }
        }
    }
}
