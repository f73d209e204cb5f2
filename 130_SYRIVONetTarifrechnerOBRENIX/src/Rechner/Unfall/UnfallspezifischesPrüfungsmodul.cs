/*
 * Validates accident input by rejecting null, then running the general standard input checks. It
 * then checks that a Versicherungsteuer_1 rate is present, reporting a missing rate with the
 * Steuersatz message text.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall
{
    /// <summary>Gemeinsame Prüfungen der Eingabedaten für Unfall.</summary>
    internal static class UnfallspezifischesPrüfungsmodul
    {
        internal static void PrüfeUnfallSpezifischeUndAllgemeineEingangsgrößen(BiPROZugriffProduktUnfall zugriffUnfallDaten)
        {
            if (zugriffUnfallDaten == null)
            {
                throw new ArgumentNullException("zugriffUnfallDaten");
            }

            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(zugriffUnfallDaten);

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallDaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), AllgemeineMeldungstexte.Steuersatz);
        }
    }
}
