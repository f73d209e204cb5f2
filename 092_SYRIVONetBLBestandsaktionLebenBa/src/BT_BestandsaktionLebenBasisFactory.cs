/*
 * Static factory for two shared building blocks of the Bestandsaktion logic. The first is a chain
 * of action-specific special handlers. It is built once on the first request, under a lock, and
 * then returned to every caller. The second is the data service for the configured data basis,
 * which is created anew on each call from a configuration element. Both methods log any exception
 * under the BestandsaktionLeben log area with the text "Fehler bei" and the method name, and then
 * rethrow it.
 */
using System;
using System.Reflection;

using SYRIVO.Helper.Common;

using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Sicherheit;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;

using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Factory für die Bestandsaktionen
    /// </summary>
    public static class BT_BestandsaktionLebenBasisFactory
    {
        #region Variablen

        /// <summary>
        /// Fehlerhinweis
        /// </summary>
        private const String FehlerHinweis = "Fehler bei";

        /// <summary>
        /// Hier ist die Kette einfacherer mit COR
        /// </summary>
        private static BT_AktionsspezifischeSonderbehandlungen aktionsspezifischeValidierungCofR;

        /// <summary>
        /// Sperrobjekt für den Aufbau der Kette
        /// </summary>
        private static readonly Object kettenSperre = new Object();

        #endregion Variablen

        #region Methoden

        /// <summary>
        /// Methode zur Bereitstellung der Kette der aktionsspezifischen Sonderbehandlungen
        /// </summary>
        /// <returns>Aktionsbearbeiter</returns>
        public static BT_AktionsspezifischeSonderbehandlungen AktionsspezifischeSonderbehandlungCOR()
        {
            try
            {
                // All calls lock on one shared object, so the chain is built only once.
                lock (kettenSperre)
                {
                    // noch nicht vorhanden?
                    if (aktionsspezifischeValidierungCofR == null)
                    {
                        //Hier können weitere Aktionen ohne das bestehende Fremdsystem ergänzt werden
                        aktionsspezifischeValidierungCofR = new BT_Aktion206spezifischeSonderbehandlungen();
                        // The 302 handler is set as successor of the 206 handler, which gives a
                        // chain of two links with the 206 handler at the head.
                        BT_AktionsspezifischeSonderbehandlungen naechstesGlied = new BT_Aktion302spezifischeSonderbehandlungen();
                        aktionsspezifischeValidierungCofR.SetNachfolger(naechstesGlied);
                    }
                }

                // Every caller receives the same head instance. Any state the handlers keep is
                // therefore shared by all callers.
                return aktionsspezifischeValidierungCofR;
            }
            catch (Exception ex)
            {
                // The error is logged first and then rethrown, so callers still see the exception.
                Log4BT.Fehler(BT_LogBereich.BL_LP_BestandsaktionLeben, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Methode zur Bereitstellung des Datendienstes
        /// </summary>
        /// <param name="element">Konfigurationselement</param>
        /// <returns>Datendienst</returns>
        public static BT_IBestandsaktionMelleNortenService ResolveMelleNortenService(BT_BestandsaktionMelleNortenbasisKonfigurationsElement element)
        {
            // If element is null, this stays null and is returned without an exception.
            BT_IBestandsaktionMelleNortenService datenService = null;
            try
            {
                lock (new Object())
                {
                    if (element != null)
                    {
                        // Datenbank is the only supported case. Nichtgesetzt, the default when the
                        // attribute is missing, falls into the default branch like every other
                        // value.
                        switch (element.DatenbasisTyp)
                        {
                            case BT_BestandsaktionenMelleNortenbasisTyp.Datenbank:
                                {
                                    datenService = new BT_BestandsaktionMelleNortenbankDatenService();
                                    // The access information comes straight from the configuration
                                    // attribute and is an empty string if the attribute is
                                    // missing.
                                    datenService.Zugriffsinformation = element.Zugriffsinformation;
                                    break;
                                }
                            default:
                                {
                                    // The exception message is the enum name, for example
                                    // "Nichtgesetzt". This exception is logged and rethrown by the
                                    // catch below.
                                    throw new NotImplementedException(element.DatenbasisTyp.ToString());
                                }
                        }
                    }
                }
                // On success this is a new service instance for each call, never a cached one.
                return datenService;
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and rethrown.
                Log4BT.Fehler(BT_LogBereich.BL_LP_BestandsaktionLeben, ex, FehlerHinweis + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #endregion Methoden
    }
}
