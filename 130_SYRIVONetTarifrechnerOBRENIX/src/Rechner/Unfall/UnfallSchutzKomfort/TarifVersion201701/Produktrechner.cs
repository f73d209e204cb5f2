/*
 * Configures the shared accident calculator for the Komfort tariff of 2017. It builds the
 * premium-table access data for one insured person from an age-class group factory and a subgroup
 * factory derived from that person. It selects commercial rounding to two places for the
 * elementary steps. It switches on the calculation steps this product uses in rechenVektor.
 * Compared with the Kompakt calculator, it adds steps such as rehabilitation, hospital allowance
 * with recovery money, cosmetic operations, pain money and inpatient accident cover.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        /// <summary>
        /// Group and subgroup come from two separate factories, and the base method combines them
        /// into the lookup key for the premium tables.
        /// </summary>
        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungszugriff)
        {
            // The subgroup depends on the insured person taken from the coverage together with the
            // product access held by the base class.
            UntergruppenFabrik untergruppenFabrik = new UntergruppenFabrik(deckungszugriff.GetVersichertePerson(), zugriffUnfallProdukt);
            // This AltersklassenFabrik takes the product and coverage access, unlike the int-based
            // class of the same name in the inpatient supplementary tariff.
            AltersklassenFabrik gruppenFabrik = new AltersklassenFabrik(zugriffUnfallProdukt,deckungszugriff);
            return ErstelleZugriffsdatenAnhandVonFabriken(gruppenFabrik, untergruppenFabrik);
        }

        /// <summary>
        /// Selects the rounding mode named for commercial rounding to two decimal places; the
        /// Kompakt and Mobil calculators select the same mode.
        /// </summary>
        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        /// <summary>
        /// Switches on 25 steps by setting their flags to true. rechenVektor is indexed by the step
        /// enum cast to int, so each flag sits at its enum value. The order of the assignments here
        /// has no effect.
        /// </summary>
        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            // Rounding down the family premium is switched on for this product, as it is in the
            // Kompakt and Mobil calculators.
            rechenVektor[(int)ERechenschritte.Rechenschritt5FamilienBeitragAbrunden] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KarenzzeitKrankheitAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehaplusAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5SVNR1AufDatentypBT_String30Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallrentenauswählenUndBetragstabelleInitialisieren] = true;
            // This step chooses hospital allowance with recovery money included, which matches the
            // two IDs of the hospital allowance factory.
            rechenVektor[(int)ERechenschritte.Rechenschritt5KrankenhaustagegeldmitGenesungsgeldinklausuliertauswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KarenzzeitAllgemeinAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5TagegeldAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrau] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5InvaliditaetsleistungauswählenUndBetragsmatrixInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragsmatrixAnhandAlterMannFrauKaufmaennischausfuehren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5ÜbergangsleistungAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehamanagementErwachseneAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5TodesfallleistungAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehamanagementKinderAuswählen] = true;
            // This step goes with the cosmetic operations factory and its amounts of 5000 and
            // 10000.
            rechenVektor[(int)ERechenschritte.Rechenschritt5KosmetischeOperationenauswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5SchmerzengeldAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehatagegeldAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KrankentaggeldauswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallstationärAuswählen] = true;
            // The accident protection letter step is switched on here and in both sibling
            // calculators; each tariff supplies its own element ID base.
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallSchutzbriefAuswaehlen] = true;
        }
    }
}
