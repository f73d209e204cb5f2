/*
 * Checks the input of a residential building product before calculation. It first checks for null,
 * then runs the general standard checks, and finally checks that one tax rate is present.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude
{
    internal static class WohngebäudeSpezifischesPrüfungsModul
    {
        internal static void PrüfeSpezifischeUndAllgemeineEingangsgrößen(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktZugriff);
            // The nullable rate for Versicherungsteuer_1 is passed to the generic existence check
            // together with the tax-rate message text; no other tax type is checked here.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<decimal?>(produktZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
        }
    }
}
