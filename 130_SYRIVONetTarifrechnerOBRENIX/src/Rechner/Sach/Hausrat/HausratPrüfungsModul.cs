/*
 * Validates the input data of a household contents product before it is rated. A null product
 * throws ArgumentNullException. Otherwise the general checks run first, then four product values
 * are passed to PrüfeAufExistenzInBiPRO, each with its own message text.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat
{
    internal static class HausratPrüfungsModul
    {
        public static void PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen(BiPROZugriffProduktHausrat produktdaten)
        {
            if (produktdaten == null)
                throw new ArgumentNullException("produktdaten");

            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktdaten);
            // Only this message text is formatted, using the module's Kultur and the product's
            // Sparte. The other three checks pass fixed texts.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetVersicherungssumme(), string.Format(AllgemeinesPrüfungsModul.Kultur, HausratSpezifischeMeldungsTexte.Versicherungssumme, produktdaten.GetSparte()));
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifzone(), SachSpezifischeMeldungsTexte.Tarifzone);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSelbstbeteiligungWert(), SachSpezifischeMeldungsTexte.SelbstbehaltWert);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetPaket(), AllgemeineMeldungstexte.Paket);
        }
    }
}
