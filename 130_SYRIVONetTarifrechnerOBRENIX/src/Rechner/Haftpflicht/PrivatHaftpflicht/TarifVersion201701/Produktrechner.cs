/*
 * Computes the tariff base premium for this product as a chain in which each step takes the
 * previous step's Ergebnis. The chain runs through the table base premium, a household-size
 * surcharge and a deductible discount, followed by optional key-loss, KomfortPlus and
 * Forderungsausfall extensions. After the deductible step, a rounded copy is kept in
 * grundbeitragNachSelbstbehalt, and every extension reads it as a second input, so it must be
 * assigned before BerechneDeckungserweiterungen runs. Named subtotals are recorded after the
 * deductible step and after the extensions. Group and subgroup are both fixed at 0.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using HP = SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using DM = SYRIVO.Net.DM;
using NVG = SYRIVO.Net.DM.Zendelio;
using BiPRODT = SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.PrivatHaftpflicht.TarifVersion201701
{
    class Produktrechner : HaftpflichtProduktrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff) : base(produktZugriff) { }

        protected override void BerechneGrundbeitrag()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneGrundbeitragPrivatHaftpflicht(datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            haftpflichtZugriff.SetzeGrundBeitrag(letztesZwischenErgebnis.Ergebnis);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

        }
        protected override void BerechneTarifGrundbeitrag()
        {
            BerechneGrundbeitrag();
            BerechneGrundbeitragsbezogeneZuAbschläge();
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragNachSB);
            // This value is assigned here, between the deductible step and the extensions, because
            // all three extension methods pass it to their calculation.
            grundbeitragNachSelbstbehalt = StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.Rechnerisches_Runden);
            BerechneDeckungserweiterungen();
            SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragNachDeckungserweiterung);
            grundbeitragNachDeckungserweiterung = StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.Rechnerisches_Runden);
        }
        protected override int BestimmeGruppe() { return 0; }
        protected override int BestimmeUntergruppe() { return 0; }

        protected int ErmittleHaushaltsgrößeIndex()
        {
            var haushaltsGrößenIndexFabrik = new HaushaltsgrößeIndexFabrik(haftpflichtZugriff);
            return haushaltsGrößenIndexFabrik.BestimmeHaushaltsgrößeIndex();
        }
        protected IElementIdFabrik ErstelleElementIdFabrikFürSelbstbehalt()
        {
            return new SelbstbehaltElementIdFabrik(haftpflichtZugriff);
        }
        private void BerechneAbschlagSelbstbehalt()
        {
            // The deductible lookup receives a factory that derives the element ID, rather than a
            // preset ElementId on the table-access object.
            var selbstbehaltElementIdFabrik = ErstelleElementIdFabrikFürSelbstbehalt();
            letztesZwischenErgebnis = rechenFunktionen.BerechneAbschlagSelbstbehalt(letztesZwischenErgebnis.Ergebnis, selbstbehaltElementIdFabrik, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
        private void BerechneDeckungserweiterungen()
        {
            // A single key-loss step runs if either flag is set, and it runs only once even when
            // both flags are set.
            if (haftpflichtZugriff.IstDeckungserweiterungSchlüsselverlustBerufEnthalten() || haftpflichtZugriff.IstDeckungserweiterungSchlüsselverlustPrivatEnthalten())
            {
                BerechneDeckungserweiterungSchlüsselverlust();
            }

            // The extensions run in this fixed order, and each one is applied to the result left
            // by the one before it.
            if (haftpflichtZugriff.IstDeckungserweiterungKomfortPlusEnthalten())
            {
                BerechneDeckungserweiterungKomfortPlus();
            }

            if (haftpflichtZugriff.IstDeckungserweiterungForderungsausfallEnthalten())
            {
                BerechneDeckungserweiterungForderungsausfall();
            }
        }
        private void BerechneDeckungserweiterungForderungsausfall()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneDeckungserweiterungForderungsausfall(letztesZwischenErgebnis.Ergebnis, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            haftpflichtZugriff.SetzeBeitragFürDeckung(DM.Bipro.Datentypen.BT_EnumDeckungBasis.Forderungsausfalldeckung_0408, StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.Rechnerisches_Runden));
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
        private void BerechneDeckungserweiterungKomfortPlus()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneDeckungserweiterungKomfortPlus(letztesZwischenErgebnis.Ergebnis, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            haftpflichtZugriff.SetzeBeitragFürDeckung(NVG.Haftpflicht.BT_EnumDeckungErweitert.KomfortPlus_0416, StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.Rechnerisches_Runden));
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneDeckungserweiterungSchlüsselverlust()
        {
            letztesZwischenErgebnis = rechenFunktionen.BerechneDeckungserweiterungSchlüsselverlust(letztesZwischenErgebnis.Ergebnis, grundbeitragNachSelbstbehalt, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
            // The same euro change is stored for the job or the private key-loss coverage,
            // depending on the komfort and kompakt flags. It is stored for both if both flags are
            // true and for neither if both are false, yet the step is still added to the path.
            if (komfort)
            {
                haftpflichtZugriff.SetzeBeitragFürDeckung(NVG.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415, StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.Rechnerisches_Runden));
            }
            if (kompakt)
            {
                haftpflichtZugriff.SetzeBeitragFürDeckung(NVG.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustPrivat_0412, StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.Rechnerisches_Runden));
            }
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }

        private void BerechneGrundbeitragsbezogeneZuAbschläge()
        {
            // The surcharge must come before the deductible step, because the deductible step
            // works on its result.
            BerechneZuschlagHaushaltsgröße();
            BerechneAbschlagSelbstbehalt();
        }

        private void BerechneZuschlagHaushaltsgröße()
        {
            // The household-size index is offset by 1002000, so index 2 gives element ID 1002002.
            // It is assigned on the same object that the surcharge lookup on the next line
            // receives.
            datenFürBeitragstabellenZugriff.ElementId = ErmittleHaushaltsgrößeIndex() + 1002000;

            letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagHaushaltsgrößePHV(letztesZwischenErgebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
            rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
        }
    }
}
