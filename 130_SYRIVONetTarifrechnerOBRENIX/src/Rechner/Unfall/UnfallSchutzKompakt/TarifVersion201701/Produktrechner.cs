/*
 * Configures the shared accident calculator for the Kompakt tariff of 2017. It builds the lookup
 * data for a person in the same way as the Komfort calculator, combining an age-class group with a
 * subgroup derived from that person. It uses commercial rounding to two places. It switches on
 * only 13 calculation steps: family rounding, text length limits, general waiting time, sickness
 * daily allowance, invalidity, transitional benefit, death benefit and the protection letter,
 * together with their table lookups.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701
{
    class Produktrechner : AllgemeinerUnfallrechner
    {
        public Produktrechner(BiPROZugriffProdukt produktZugriff)
            : base(produktZugriff)
        {
        }

        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungszugriff)
        {
            // The subgroup is derived from the insured person and the product access.
            UntergruppenFabrik untergruppenFabrik = new UntergruppenFabrik(deckungszugriff.GetVersichertePerson(), zugriffUnfallProdukt);
            // The age class needs both the product and the coverage access.
            AltersklassenFabrik gruppenFabrik = new AltersklassenFabrik(zugriffUnfallProdukt, deckungszugriff);
            // The base method combines both factories into the premium-table key.
            return ErstelleZugriffsdatenAnhandVonFabriken(gruppenFabrik, untergruppenFabrik);
        }

        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.KaufmännischAufZweiStellenRunden;
        }


        /// <summary>
        /// Only the flags set here become true. The steps that Komfort adds, such as
        /// rehabilitation, cosmetic operations and inpatient cover, stay off for this product.
        /// </summary>
        protected override void SetzeBerechenbareSchritteInRechenvektor()
        {
            rechenVektor[(int)ERechenschritte.Rechenschritt5FamilienBeitragAbrunden] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5SVNR1AufDatentypBT_String30Beschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KarenzzeitAllgemeinAuswählen] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5KrankentaggeldauswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrau] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5InvaliditaetsleistungauswählenUndBetragsmatrixInitialisieren] = true;
            // This step is the table lookup by child age and by adult age and sex, used by the
            // invalidity matrix set up in the previous step.
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5ÜbergangsleistungAuswählenUndBetragstabelleInitialisieren] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder] = true;
            rechenVektor[(int)ERechenschritte.Rechenschritt5TodesfallleistungAuswählenUndBetragstabelleInitialisieren] = true;
            // The protection letter is switched on, but the Kompakt factory allows only the value
            // 3.
            rechenVektor[(int)ERechenschritte.Rechenschritt5UnfallSchutzbriefAuswaehlen] = true;
        }
    }
}
