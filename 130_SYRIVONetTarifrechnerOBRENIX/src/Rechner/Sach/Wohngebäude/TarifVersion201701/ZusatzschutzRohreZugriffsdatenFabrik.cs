/*
 * Maps the insured sum for additional pipe cover to contribution table keys. The constructor
 * checks that the sum exists and stores it as an int. BestimmeElementId turns that sum into an
 * element id, while the group is fixed at 2 and the subgroup at 0.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal class
        ZusatzschutzRohreZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik, IElementIdFabrik, IUntergruppeFabrik
        , IGruppeFabrik
    {
        private readonly int versicherungssumme;

        public ZusatzschutzRohreZugriffsdatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetVersicherungssummeRohre(),
                WohngebäudeSpezifischeMeldungsTexte.VersicherungssummeZusatzSchutzRohre);

            // The cast truncates any fraction, so 1500.50 is stored as 1500 and matches the first
            // case.
            versicherungssumme = (int) produktZugriff.GetVersicherungssummeRohre().Value;
        }

        public int BestimmeElementId()
        {
            // Only the sums 1500, 3000 and 5000 have element ids. Any other sum, for example 2000,
            // falls through to the error, which carries the sum.
            switch (versicherungssumme)
            {
                case 1500:
                    return 5006001;

                case 3000:
                    return 5006002;

                case 5000:
                    return 5006003;
            }

            throw
                AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    WohngebäudeSpezifischeMeldungsTexte.KeineElementIdFürVersicherungssummeZusatzschutzRohre,
                    versicherungssumme);
        }

        public int BestimmeGruppe()
        {
            return 2;
        }

        public int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
