using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz
{
    /// <summary>
    ///     Klasse, die allgemeine Prüfungen für die RechtsSchutz-Produktrechner durchführt.
    /// </summary>
    internal class RechtsSchutzPrüfungsModul
    {
        /// <summary>
        ///     Prüft, ob alle RechtsSchutz-Standardeingangsgrößen in der übergebenen Instanz sind.
        /// </summary>
        /// <param name="produktdaten">Zu prüfende Instanz</param>
        /// <exception cref="TarifrechnerFehlerdatei.InvaliderAufrufException">
        ///     Wird geworfen, wenn Eingangsgrößen in der
        ///     übergebenen Instanz fehlen.
        /// </exception>
        public static void PrüfeAllgemeineUndRechtsSchutzSpezifischeStandardEingangsgrößen(BiPROZugriffProduktRechtsSchutz produktdaten)
        {
            // Rejects a missing argument up front, so the general check below never sees null.
            if(produktdaten == null)
            {
                throw new ArgumentNullException(nameof(produktdaten));
            }

            // The general standard inputs are checked first, so a failure there is reported before
            // the deductible is looked at.
            AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktdaten);

            // The deductible is the one legal-protection-specific required input; its absence
            // throws with the Selbstbehalt message.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWertSelbstbeteiligung(), RechtsSchutzSpezifischeMeldungsTexte.Selbstbehalt);
        }
    }
}
