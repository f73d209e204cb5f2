/*
 * Turns the start and end months of a seasonal licence plate into a yearly premium factor. The
 * constructor checks both months and captures them, and BestimmeFaktor divides the season length
 * in months by twelve.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class SaisonKennzeichenFaktorFabrik: IFaktorFabrik {
        private readonly BT_ST_Monat saisonEnde;
        private readonly BT_ST_Monat saisonStart;

        public SaisonKennzeichenFaktorFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new ArgumentNullException("produktdaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktdaten.GetSaisonKennzeichenVon(), KFZSpezifischeMeldungsTexte.SaisonKennzeichenVon
            );
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktdaten.GetSaisonKennzeichenBis(), KFZSpezifischeMeldungsTexte.SaisonKennzeichenBis
            );
            saisonStart = produktdaten.GetSaisonKennzeichenVon().Value;
            saisonEnde = produktdaten.GetSaisonKennzeichenBis().Value;
        }

        public decimal BestimmeFaktor() {
            // Dividing by the decimal 12m keeps the fraction. For example, a season length of 6
            // months gives a factor of 0.5, and 12 months gives 1.
            return StandardRechenmodul.BerechneLaufzeitInMonaten(saisonStart, saisonEnde) / 12m;
        }
    }
}
