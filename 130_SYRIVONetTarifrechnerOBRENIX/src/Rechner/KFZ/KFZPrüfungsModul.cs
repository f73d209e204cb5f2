using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    /// <summary>
    /// Diese Klasse enthält die Prüfungen, die für die KFZ-Rechner gelten.
    /// </summary>
    internal static class KFZPrüfungsModul
    {
        /// <summary>
        /// Diese Methode prüft alle allgemeinen Eingangsdaten, die in jedem Produkt als Mindestumfang vorhanden sein müssen.
        /// </summary>
        public static void PrüfeAllgemeineUndKFZSpezifischeStandardEingangsgrößen(BiPROZugriffProduktKFZ produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }
            // General checks run first, then the motor-specific ones; the first missing value
            // throws, so only one message is reported at a time.
            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktdaten);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetZahlweg(), AllgemeineMeldungstexte.Zahlweg);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWagniskennziffer(), KFZSpezifischeMeldungsTexte.Wagniskennziffer);
        }
    }
}
