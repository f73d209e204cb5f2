using System;
using System.IO;
using System.Security.AccessControl;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Kapselt alle Methoden, um mit dem CSV Dateien umzugehen
    /// </summary>
    public static class BT_Dateihandler
    {
        /// <summary>
        /// Versucht eine Datei zu löschen
        /// Die Datei muss exitieren und es muss ein qualifizierter Dateiname uebergeben werden
        /// </summary>
        /// <param name="qualifizierterDateiName">Qualifizierter Dateipfad zum löschen der aktuellen Datei</param>
        public static void TryLoescheDatei(string qualifizierterDateiName)
        {
            // A missing file or empty name is a no-op rather than an error.
            if (string.IsNullOrEmpty(qualifizierterDateiName) == false && File.Exists(qualifizierterDateiName))
            {
                try
                {
                    // Delete failures (locked file, missing rights) are logged and swallowed, so
                    // callers cannot tell whether the file is gone.
                    File.Delete(qualifizierterDateiName);
                }
                catch (Exception ex)
                {
                    //Logge den Fehler
                    SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.Applikation, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    //Ignoriere den Fehler der evtl. auftritt.
                }
            }
        }               
    }
}
