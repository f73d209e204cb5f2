/*
 * Runs the shared input checks on the product data first and then checks that a tax rate exists
 * for the Versicherungsteuer_1 tax type, passing the tax-rate message text for the case where it
 * is missing.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using HP = SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using DM = SYRIVO.Net.DM;
using NVG = SYRIVO.Net.DM.Zendelio;
using BiPRODT = SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht
{
    internal static class HaftpflichtSpezifischesPrüfungsModul
    {
        public static void PrüfeStandardEingangsgrößen(BiPROZugriffProdukt produktZugriff)
        {
            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktZugriff);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSteuersatz(BiPRODT.BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
        }
    }
}
