/*
 * Maps the insured person's age to one of the groups 5 to 9, covering ages 16 to 87 with exclusive
 * upper bounds; younger or older ages raise the KeineGruppeFürAlter error. The constructor checks
 * the age for presence and stores it, and BestimmeGruppe works only on that stored value.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.HandwerkerSchutz.TarifVersion201303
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
            // Ages under 16, negative values included, have no group in this tariff.
            if (alter < 16)
            {
                
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }

            // The first bound the age is below decides, so 45 gives 5, 46 gives 6, 64 gives 7, 65
            // gives 8 and 87 gives 9.
            if (alter < 46)
            {
                // Gruppe 16-45 Jahre
                return 5;
            }

            if (alter < 50)
            {
                // Gruppe 46-49 Jahre
                return 6;
            }

            if (alter < 65)
            {
                // Gruppe 50-64 Jahre
                return 7;
            }

            if (alter < 80)
            {
                // Gruppe 65-79 Jahre
                return 8;
            }

            if (alter < 88)
            {
                // Gruppe 80-87 Jahre
                return 9;
            }

            // Reached only for ages of 88 and above.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
        }
    }
}
