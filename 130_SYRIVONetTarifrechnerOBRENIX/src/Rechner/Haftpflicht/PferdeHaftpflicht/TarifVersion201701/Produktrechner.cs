/*
 * Computes the tariff base premium for this product as a chain of steps, each of which builds a
 * new letztesZwischenErgebnis from the previous step's Ergebnis and appends it to the calculation
 * path. The order in BerechneTarifGrundbeitrag sets the chain: table base premium times the risk
 * quantity, then an optional quantity discount, then one surcharge per matching coverage. The
 * group is taken from the sum insured through GruppeFabrik, and the subgroup is fixed at 0.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;
using SYRIVO.Net.DM.Zendelio.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.PferdeHaftpflicht.TarifVersion201701
{
    class Produktrechner : HaftpflichtProduktrechner
    {
        private int wagnisMenge;
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
            // The existence check runs before .Value is read on the next line, and the cast to int
            // truncates toward zero, so a quantity of 2.7 becomes 2.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(haftpflichtZugriff.GetWagnisMenge(), HaftpflichtSpezifischeMeldungsTexte.WagnisMenge);
            wagnisMenge = (int)haftpflichtZugriff.GetWagnisMenge().Value;
        }

        protected override void BerechneGrundbeitrag()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPferdeHaftpflicht(datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            // The unrounded table premium is scaled by the quantity, so 80.50 with 2 units gives
            // 161.00. Rounding is left to the later steps.
            letztesZwischenErgebnis.Ergebnis = letztesZwischenErgebnis.Ergebnis*wagnisMenge;
            haftpflichtZugriff.SetzeGrundBeitrag(letztesZwischenErgebnis.Ergebnis);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
        protected override void BerechneTarifGrundbeitrag()
        {
            BerechneGrundbeitrag();
            BerechneMengenNachlass();
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragNachMengenachlass);
            BerechneDeckungserweiterungen();
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragNachDeckungserweiterung);
            // Only this stored copy is rounded, and letztesZwischenErgebnis keeps its unrounded
            // value.
            grundbeitragNachDeckungserweiterung = StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.Rechnerisches_Runden);
        }
        protected override int BestimmeGruppe()
        {
            var gruppeFabrik = new GruppeFabrik(haftpflichtZugriff);
            return gruppeFabrik.BestimmeGruppe();
        }
        protected override int BestimmeUntergruppe() { return 0; }
       
        private void BerechneDeckungserweiterungen()
        {
            // Count is read again on every pass. Each Reitbeteiligung coverage adds one more
            // surcharge to the result of the previous pass, so two such coverages compound.
            for (int i = 0; i < haftpflichtZugriff.GetAlleDeckungenMitArtId(BT_EnumDeckungErweitert.Reitbeteiligung).Count; i++)
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneDeckungserweiterungReitbeteiligung(letztesZwischenErgebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
                haftpflichtZugriff.SetzeBeitragFürDeckung(BT_EnumDeckungErweitert.Reitbeteiligung, StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.Rechnerisches_Runden));
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
            }
        }
        private void BerechneMengenNachlass()
        {
            // When the flag is not set, the running result passes through unchanged and
            // aktuelleZwischenSumme is left as it was.
            if (haftpflichtZugriff.GetMengenNachlassGewährt())
            {
                letztesZwischenErgebnis = rechenFunktionen.BerechneMengenNachlass(letztesZwischenErgebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
                rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
                aktuelleZwischenSumme = letztesZwischenErgebnis.Ergebnis;
            }
        }
    }
}
