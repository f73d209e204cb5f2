/*
 * Assigns an accident insured person to a subgroup ID based on tariff variant, age, position in
 * the contract and danger class. The constructor reads all inputs once and requires age and
 * variant. The danger class is optional and is only checked when a rule needs it.
 * BestimmeUntergruppe tests the rules in a fixed order, and both danger-class branches share one
 * private mapping.
 */
using System;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
    internal class UntergruppenFabrik : IUntergruppeFabrik
    {
        #region Instanzvariablen

        private int alter;
        private bool ersteVersichertePerson;
        /// <summary>
        /// This is nullable because persons handled by the other rules need no danger class, for
        /// example a child under 16.
        /// </summary>
        private BT_ST_Gefahrengruppe? gefahrengruppe;
        private BT_EnumVarianteBasis tarifvariante;

        #endregion

        #region Konstruktoren

        public UntergruppenFabrik(BT_VersichertePerson versichertePerson, BiPROZugriffProduktUnfall zugriffUnfallDaten)
        {
            if ( versichertePerson == null )
            {
                throw new ArgumentNullException("versichertePerson");
            }
            if ( zugriffUnfallDaten == null )
            {
                throw new ArgumentNullException("zugriffUnfallDaten");
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallDaten.GetAlterEinerVersichertenPerson(versichertePerson.PartnerID),
                                                             UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallDaten.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);

            gefahrengruppe = versichertePerson.Gefahrengruppe;
            // This flag only affects persons aged 65 to 79.
            ersteVersichertePerson = zugriffUnfallDaten.PersonIstErsteVersichertePerson(versichertePerson.PartnerID);
            alter = zugriffUnfallDaten.GetAlterEinerVersichertenPerson(versichertePerson.PartnerID).Value;
            tarifvariante = zugriffUnfallDaten.GetTarifvariante();
        }

        #endregion

        #region Implementierung der Schnittstelle IUntergruppeFabrik

        public int BestimmeUntergruppe()
        {
            // The age check runs before the variant rules, so a negative age throws even for the
            // apprentice variant.
            if ( alter < 0 )
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineUntergruppeFürAlter,
                                                                     alter);
            }
            // Both variant checks come before the age rules. Variant 21 gives the apprentice
            // subgroup at any age, and variant 16 uses the danger class at any age.
            if ( tarifvariante == BT_EnumVarianteErweitert.AuszubildendenTarif_21 )
            {
                return (Int32) UnfallspezifischeElementIds.AuszubildendenTarif;
            }
            if ( tarifvariante == BT_EnumVarianteErweitert.ErwachseneKinderVonMitarbeitern_16 )
            {
                return BestimmeGruppeAnhandDerGefahrengruppe();
            }
            // The age bands are: under 16 goes to pupils, 16 to 64 goes by danger class, 65 to 79
            // depends on being the first insured person, and 80 or older is individual. For
            // example, a second insured person aged 70 gets FamilieDritte, and at 80 gets
            // IndividuelleVersichertePerson.
            if ( alter < 16 )
            {
                return (Int32) UnfallspezifischeElementIds.VorschulkinderUndSchüler;
            }
            if ( alter < 65 )
            {
                return BestimmeGruppeAnhandDerGefahrengruppe();
            }
            if ( alter < 80 )
            {
                return ersteVersichertePerson ? (Int32) UnfallspezifischeElementIds.IndividuelleVersichertePerson : (Int32) UnfallspezifischeElementIds.FamilieDritte;
            }
            return (Int32) UnfallspezifischeElementIds.IndividuelleVersichertePerson;
        }

        #endregion

        #region Private Methoden

        private int BestimmeGruppeAnhandDerGefahrengruppe()
        {
            // The danger class is required only on this path, so a missing class fails only for
            // persons routed here.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(gefahrengruppe, UnfallspezifischeMeldungstexte.Gefahrengruppe);

            // Only classes A and B have a subgroup; every other class reaches the throw below.
            switch ( gefahrengruppe )
            {
                case BT_ST_Gefahrengruppe.GefahrengruppeA_A:
                    return (Int32) UnfallspezifischeElementIds.Büro;
                case BT_ST_Gefahrengruppe.GefahrengruppeB_B:
                    return (Int32) UnfallspezifischeElementIds.Handwerk;
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineUntergruppeFürGefahrengruppe, gefahrengruppe);
        }

        #endregion
    }
}
