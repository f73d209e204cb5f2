/*
 * Maps the insured person's age to a group number: ages 0 to 15 give group 2, 3 or 4, and any
 * other age raises the KeineGruppeFürAlter error built by ErstelleFehlermeldung. The age is
 * checked for presence and stored once in the constructor, so BestimmeGruppe only compares the
 * stored integer.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.BieneMajaKompakt.TarifVersion201303
{
    internal class AltersklassenFabrik : IGruppeFabrik
    {
        private int alter;

        public AltersklassenFabrik(int? alter)
        {
            // Runs before alter.Value is read, since reading Value of a null int? would itself
            // throw InvalidOperationException.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(alter, UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            this.alter = alter.Value;
        }

        public int BestimmeGruppe()
        {
            // Negative ages get the same error as ages of 16 and above.
            if (alter < 0)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }

            // Upper bounds are exclusive and checked in ascending order, so age 5 gives 2, age 6
            // gives 3 and age 15 gives 4.
            if (alter < 6)
            {
                // Gruppe 0-5 Jahre
                return 2;
            }

            if (alter < 11)
            {
                // Gruppe 6-10 Jahre
                return 3;
            }

            if (alter < 16)
            {
                // Gruppe 11-15 Jahre
                return 4;
            }
            
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
        }
    }
}
