namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    using System;
    
    /// <summary>
    /// Used to compare dates by day only.
    /// </summary>
    internal static class Datumsnormalisierer
    {
        /// <summary>
        /// Normalisiert die Angabe des Tages in einem Datum auf 0:00 Uhr.
        /// </summary>
        /// <param name="zuNormalisierendesDatum">
        /// Das Datum was normalisiert werden soll.
        /// </param>
        /// <returns>
        /// Das normalisierte Datum.
        /// </returns>
        internal static DateTime NormalisiereDatum(DateTime zuNormalisierendesDatum)
        {
            // The time is dropped but the Kind is not kept, so the result always has
            // DateTimeKind.Unspecified.
            return new DateTime(year: zuNormalisierendesDatum.Year, month: zuNormalisierendesDatum.Month, day: zuNormalisierendesDatum.Day);
        }
    }
}
