/*
 * Maps the sum insured to a tariff group: exactly 3,000,000 gives group 1, 5,000,000 gives group 2
 * and 10,000,000 gives group 3. Any other value throws a KeineGruppeFürVersicherungssumme error.
 * The constructor rejects null access, checks that the sum exists and converts it to int once.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701
{
    internal class GruppeFabrik : IGruppeFabrik
    {
        int versicherungssumme;
        public GruppeFabrik(BiPROZugriffProduktHaftpflicht produktDatenHaftpflicht)
        {
            if (produktDatenHaftpflicht == null)
                throw new ArgumentNullException("produktDatenHaftpflicht");
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenHaftpflicht.GetVersicherungssumme(), HaftpflichtSpezifischeMeldungsTexte.Versicherungssumme);
            // The cast truncates toward zero, so a value of 3000000.5 becomes 3000000 and falls
            // into group 1.
            versicherungssumme = (int)produktDatenHaftpflicht.GetVersicherungssumme().Value;
        }

        public int BestimmeGruppe()
        {
            switch (versicherungssumme)
            {
                case 3000000:
                    return 1;
                case 5000000:
                    return 2;
                case 10000000:
                    return 3;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.KeineGruppeFürVersicherungssumme, versicherungssumme);
            }
        }
    }
}
