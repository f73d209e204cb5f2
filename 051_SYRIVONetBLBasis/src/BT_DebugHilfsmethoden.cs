namespace SYRIVO.Net.BL.Basis
{
    using System.Diagnostics;
    using SYRIVO.Net.Global.Logging;
    /// <summary>
    /// Times are logged at Debug level in the Leistung area. Measurements at or below MinStopwatch
    /// are dropped.
    /// </summary>
    public static class BT_DebugHilfsmethoden
    {
        /// <summary>
        /// Ausgabe nur, wenn die gemessene Zeit diese Mindestzeit in Sekunden überschreitet oder keine gesetzt ist.
        /// </summary>
        public static double? MinStopwatch = null;
        
        /// <summary>
        /// Ermittlung der in Sekunden benötigten Zeit
        /// </summary>
        /// <param name="_methodenname">Methodenname</param>
        /// <param name="_stopwatch">Stopwatch Klasse</param>
        /// <param name="_konsole">bei True wird die Meldung nicht in die Logbereich ausgegeben</param>
        public static void ZeitAusgeben(string _methodenname, Stopwatch _stopwatch, bool _konsole = false)
        {
            var meldung = "Benoetigte Zeit ";
            meldung += _methodenname;
            // Both values are cast to float first, so the result has only about 7 significant
            // digits. For example, 3,000,000 ticks at a frequency of 10,000,000 gives 0.3 seconds.
            double leistung = _stopwatch.ElapsedTicks / (float)System.Diagnostics.Stopwatch.Frequency;
            if (MinStopwatch == null || leistung > MinStopwatch)
            {
                meldung += ": " + leistung + " Sekunden";
                // With _konsole set to true, the message is built but not output anywhere.
                if (!_konsole)
                {
                    Log4BT.Debug(BT_LogBereich.Leistung, meldung);
                }
            }
        }
    }
}
