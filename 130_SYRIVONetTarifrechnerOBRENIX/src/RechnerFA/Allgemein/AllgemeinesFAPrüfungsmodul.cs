/*
 * Validates product data before a calculation: after a null guard, four values pass the shared
 * existence check in fixed order, then a business-line value must be present.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein
{
    /// <summary>
    /// Checks the inputs every calculator needs and throws on the first missing one.
    /// </summary>
    internal static class AllgemeinesFAPrüfungsmodul
    {
        public static void PrüfeAllgemeineStandardEingangsgrößen(BiPROZugriffProdukt produktdaten)
        {
            // Must run before the checks below, which all call methods on produktdaten and would
            // otherwise fail with a NullReferenceException instead.
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetDauer(), AllgemeineMeldungstexte.Dauer);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            // Only the rate for Versicherungsteuer_1 is checked; other tax kinds are not required
            // here.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);

            // At least one of the two lines of business must be set.
            if (produktdaten.GetSparte() == null && produktdaten.GetWeitereSparte() == null)
            {
                // The helper only builds the exception from the missing-information text and the
                // business-line label; this method throws it.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.FehlendeInformationInBiPROModell, AllgemeineMeldungstexte.ProduktSparte);
            }
        }
    }
}
