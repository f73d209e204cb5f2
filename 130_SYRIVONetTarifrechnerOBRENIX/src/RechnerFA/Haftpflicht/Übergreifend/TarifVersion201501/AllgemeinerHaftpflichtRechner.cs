/*
 * Abstract base for liability calculators. It fixes the order of one calculation run and leaves
 * the product-specific premium steps, the group choice and the setting of premiums to subclasses.
 * BerechneProdukt creates HaftpflichtRechenFunktionen in a using block, so the functions are
 * disposed when the run ends. Inside that block the steps run in this order: initialisation, the
 * subclass calculation, the special surcharge or discount rounded commercially to two places, the
 * gross premiums per payment mode, the setting of premiums and the closing step. The running
 * result passes from step to step in letztesZwischenErgebnis.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht;

using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Übergreifend.TarifVersion201501
{
    abstract class AllgemeinerHaftpflichtRechner : AllgemeinerFAProduktrechner
    {
        protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
        protected BiPROZugriffProduktHaftpflicht haftpflichtZugriff;
        protected Zwischenergebnis letztesZwischenErgebnis;
        protected HaftpflichtRechenFunktionen rechenFunktionen;
        public AllgemeinerHaftpflichtRechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
        {
           
            // The liability-specific accessor wraps the same product data that is handed to the
            // base constructor.
            haftpflichtZugriff = new BiPROZugriffProduktHaftpflicht(produktDaten);
        }
        public override void BerechneProdukt()
        {
            using (rechenFunktionen = new HaftpflichtRechenFunktionen())
            {
                InitialisiereProduktBerechnung();
                BerechneHaftpflichtFAProdukt();
                // Applies the special surcharge or discount to the result left by the subclass
                // steps and replaces the running result with it. The gross premiums are then based
                // on this value.
                letztesZwischenErgebnis = BerechneSonderZuAbschlag(letztesZwischenErgebnis, ERundungsart.KaufmännischAufZweiStellenRunden);
                BerechneBruttobeiträgeNachZahlweisen(letztesZwischenErgebnis.Ergebnis);
                SetzeBeiträge();
                SchliesseBerechnungAb();
            }
        }
        private void InitialisiereProduktBerechnung()
        {
            AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen(haftpflichtZugriff);
            rechenWeg = new Rechenweg();
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();
            IBeitragssetFabrik beitragssetFabrik = new Rechner.Haftpflicht.Übergreifend.TarifVersion201701.Beitragssetfabrik(haftpflichtZugriff);
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);
            IUntergruppeFabrik untergruppeFabrik = new UntergruppeFabrik(haftpflichtZugriff);
            // The subgroup is stored in the table access data before BestimmeGruppe runs, so the
            // abstract group step sees it already set.
            datenFürBeitragstabellenZugriff.Untergruppe = untergruppeFabrik.BestimmeUntergruppe();
            BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Tarifvariante = 0;
            // Resets the running total to zero so that the first step of
            // BerechneHaftpflichtFAProdukt starts from an empty result.
            letztesZwischenErgebnis.Ergebnis = 0;
        }
        protected abstract void BerechneHaftpflichtFAProdukt();
        protected abstract void BestimmeGruppe();
        protected abstract void SetzeBeiträge();
    }
}
