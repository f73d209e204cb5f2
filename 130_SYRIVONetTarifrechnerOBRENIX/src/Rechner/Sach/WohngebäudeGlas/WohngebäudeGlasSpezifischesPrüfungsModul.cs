/*
 * Validates a product access object before calculation: it rejects null, runs the general standard
 * checks, then requires a tax rate and a sum insured to be present in the BiPRO data.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas
{
    internal static class WohngebäudeGlasSpezifischesPrüfungsModul
    {
        internal static void PrüfeSpezifischeUndAllgemeineEingangsgrößen(
            BiPROZugriffProduktWohngebäudeGlas produktZugriff)
        {
            if (produktZugriff == null)
            {
                // Rejecting null first means none of the check calls below ever receives a null
                // access object.
                throw new ArgumentNullException("produktZugriff");
            }
            // Besides the general inputs, checks that insurance tax and sum insured exist before
            // any premium is read.
            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktZugriff);
            // Only the tax rate of type Versicherungsteuer_1 is required here, and it is reported
            // with the general message text.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktZugriff.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1),
                AllgemeineMeldungstexte.Steuersatz);
            // Unlike the tax rate, a missing sum insured is reported with this product's own
            // message text.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetVersicherungssumme(),
                WohngebäudeGlasSpezifischeMeldungsTexte.Versicherungssumme);
        }
    }
}
