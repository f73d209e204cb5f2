/*
 * Configures the shared accident calculator for the Mobil tariff of 2017. The lookup data for a
 * person combine an age-class group with a fixed subgroup, so the person's other data do not split
 * the premium tables here. It uses commercial rounding to two places. It switches on 22 steps,
 * including steps not enabled by Komfort or Kompakt: the family protection letter, immediate
 * service and accident assistance.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701
{
    class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // The group still depends on age, read through the product and coverage access.
            IGruppeFabrik gruppenFabrik = new AltersklassenFabrik(zugriffUnfallProdukt, deckungsZugriff);
            // The subgroup is built from the constant 0 and not from the insured person, unlike
            // the Komfort and Kompakt calculators.
            IUntergruppeFabrik untergruppenFabrik = new FreieWerteFabrik(0);
            return this.ErstelleZugriffsdatenAnhandVonFabriken(gruppenFabrik, untergruppenFabrik);
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }

        /// <summary>
        /// Sets 22 flags in rechenVektor by enum index. Cosmetic operations, inpatient cover, pain
        /// money and hospital allowance with recovery money are not switched on for this product.
        /// </summary>
        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            rechenVektor[(int)ERechenschritte.Rechenschritt5FamilienBeitragAbrunden] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KarenzzeitKrankheitAuswählen] = true;
            // The family protection letter step goes with FamilienSchutzbriefElementIdFabrik and
            // its fixed ID.
            rechenVektor[(int)ERechenschritte.Rechenschritt5FamilienschutzbriefAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehaplusAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5SVNR1AufDatentypBT_String30Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallrentenauswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken] = true;
            // Immediate service is selected here, and its element ID depends on age through
            // SofortServiceElementIdFabrik.
            rechenVektor[(int)ERechenschritte.Rechenschritt5SofortserviceAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallassistanceAuswählenUndBetragsmatrixInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KarenzzeitAllgemeinAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5TagegeldAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrau] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5InvaliditaetsleistungauswählenUndBetragsmatrixInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5ÜbergangsleistungAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragsmatrixAnhandAlterMannFrauKaufmaennischausfuehren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehamanagementErwachseneAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5TodesfallleistungAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5RehamanagementKinderAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallSchutzbriefAuswaehlen] = true;
        }
    }
}
