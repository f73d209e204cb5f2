/*
 * Maps the insured person's age to an age class, which serves as the group when premium tables are
 * looked up. The constructor checks that an age is present and stores it. BestimmeGruppe returns
 * the smallest of the bounds 15, 20, 40, 60 and 70 that the age does not exceed, so 33 gives 40.
 * It throws for negative ages and for ages above 70.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.StationäreZusatzversicherungBeiUnfall.TarifVersion201501
{
    class AltersklassenFabrik : IGruppeFabrik
    {
        private int alter;

        public AltersklassenFabrik(int? alter)
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(alter, UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            // The existence check runs before Value is read, so a missing age is reported with the
            // age message rather than failing on the nullable.
            this.alter = alter.Value;
        }

        public int BestimmeGruppe()
        {
            // Negative ages cannot reach the bound chain, which would otherwise place them in
            // class 15.
            if(alter < 0)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }

            // Each bound is inclusive: 15 gives 15, 16 gives 20, 70 gives 70 and 71 falls through.
            if (alter <= 15)
            {
                return 15;
            }
            else
                if (alter <= 20)
                {
                    return 20;
                }
                else
                    if (alter <= 40)
                    {
                        return 40;
                    }
                    else
                        if (alter <= 60)
                        {
                            return 60;
                        }
                        else
                            if (alter <= 70)
                            {
                                return 70;
                            }
            
            // Reached only for ages above 70, which have no class in this tariff.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);

        }
    }
}
