/*
 * Prefixes a message with the name of the method that called the generator, read from the current
 * stack trace.
 */
using System.Diagnostics;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public class BT_BestandsaktionLebenMeldungsGenerator
    {
        private readonly object synchronisationLock = new object();

        public string GeneriereMeldungsText(string meldung)
        {
            lock (synchronisationLock)
            {
                var stackTrace = new StackTrace();
                var methodenName = string.Empty;
                // Frame 0 is this method itself, so index 1 is its direct caller.
                var frameIndex = 1;
                methodenName = stackTrace.GetFrame(frameIndex).GetMethod().Name;
                return " Methode: " + methodenName + " " + meldung;
            }
        }
    }
}
