using System;
using System.IO;
using System.Text;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX
{
    /// <summary>
    /// Schreibt einen bei der Tarifrechnung aufgetretenen Fehler zusammen mit dem BiPRO-Modell, an dem
    /// er auftrat, in die Loggingtabelle (EXCEPTION_LOG).
    /// </summary>
    internal static class Loggingmodul
    {
        /// <summary>
        /// Nutzer- und Serverkennung kommen aus der Umgebung des Prozesses; das Modell wird mit dem
        /// BiPRO-Serialisierer als XML abgelegt.
        /// </summary>
        internal static void SchreibeFehlerInLoggingDatenbank(Exception fehler, BT_TAA datenZurBerechnung)
        {
            var datenFürLoggingTabelle = new DatenFürLoggingTabelle
            {
                AufgetretenerFehler = fehler,
                BiPROModellAlsString = SerialisiereModell(datenZurBerechnung),
                Nutzerkennung = Environment.UserName,
                Serverkennung = Environment.MachineName
            };

            using (var loggingtabelle = new Loggingtabelle())
            {
                loggingtabelle.SchreibeInLoggingtabelle(datenFürLoggingTabelle);
            }
        }

        private static string SerialisiereModell(BT_TAA datenZurBerechnung)
        {
            if (datenZurBerechnung == null)
            {
                return null;
            }

            var serialisierer = new BT_Serialisierer(datenZurBerechnung.GetType());
            using (var stream = new MemoryStream())
            {
                serialisierer.Serialisiere(stream, datenZurBerechnung);
                Encoding encoding = serialisierer.XmlEncoding ?? Encoding.UTF8;
                return encoding.GetString(stream.ToArray());
            }
        }
    }
}
