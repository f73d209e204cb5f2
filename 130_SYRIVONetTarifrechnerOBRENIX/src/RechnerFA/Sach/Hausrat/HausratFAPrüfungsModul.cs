/*
 * Checks the standard inputs of a household contents product before a calculation. It rejects a
 * null product, runs the general checks first, and then requires an insured sum, building that
 * error text from the sum message formatted with the product's line of business.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat
{
    static class HausratFAPrüfungsModul
    {
        public static void PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen( BiPROZugriffProduktHausrat produktdaten )
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen( produktdaten );
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetVersicherungssumme(),
                string.Format(AllgemeinesPrüfungsModul.Kultur, HausratSpezifischeMeldungsTexte.Versicherungssumme, produktdaten.GetSparte()));
        }
    }
}
