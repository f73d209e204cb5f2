/*
 * Reads the print-output settings, mostly directory paths. Each method loads the
 * "DruckausgabeKonfiguration" section through BT_Konfiguration.GetKonfiguration on every call and
 * keeps no state of its own. If the configured value has zero length, the method returns
 * string.Empty. Otherwise the document path is returned as stored, while the password, ELMEVEX and
 * image paths first go through DirectoryUtil.getDirectoryWithReplacedPlaceholder.
 */
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.IO;

namespace SYRIVO.Net.BL.Druckausgabesteuerung
{
    /// <summary>
    /// Stellt Funktionalität bereit, um für das SYRIVO-Dokumentenmanagement-System benötigte Konfigurationseinstellungen 
    /// auszulesen
    /// </summary>
    public static class BT_Konfigurationsklasse
    {
        /// <summary>
        /// Methode, um Dokumentepfad aus der entsprechenden Konfigurationsdatei auszulesen
        /// </summary>
        /// <returns></returns>
        internal static string DokumentenpfadAusConfigAuslesen()
        {
            //Globale Konfiguration laden
            BT_DruckausgabeSteuerungKonfiguration Config = BT_Konfiguration.GetKonfiguration<BT_DruckausgabeSteuerungKonfiguration>("DruckausgabeKonfiguration");
            #region Erstmal absichern
            // A string length can't be negative, so "<= 0" acts as "== 0" and only catches an
            // empty setting.
            if (Config.DokumentPfad.Length <= 0)
            {
                return string.Empty;
            }
            #endregion
            
            // Unlike the three paths below, the document path is returned as stored, with no
            // placeholder replacement.
            return Config.DokumentPfad;
        }

        /// <summary>
        /// Holt Pfad zu Passwortschutzkomponenten
        /// </summary>
        /// <returns></returns>
        internal static string PW_PfadAusConfigAuslesen()
        {
            //Konfigurationsdaten laden
            BT_DruckausgabeSteuerungKonfiguration Config = BT_Konfiguration.GetKonfiguration<BT_DruckausgabeSteuerungKonfiguration>("DruckausgabeKonfiguration");
            #region Erstmal absichern
            if (Config.PW_Pfad.Length <= 0)
            {
                return string.Empty;
            }
            #endregion

            // Placeholder replacement runs only on a non-empty value, so an unset path reaches the
            // caller as string.Empty rather than as a converted empty path.
            return DirectoryUtil.getDirectoryWithReplacedPlaceholder(Config.PW_Pfad);
        }
        /// <summary>
        /// Holt Pfad zu TEXTBAUSTEINE
        /// </summary>
        /// <returns></returns>
        internal static string ELMEVEX_PfadAusConfigAuslesen()
        {
            //Konfiguration laden
            BT_DruckausgabeSteuerungKonfiguration Config = BT_Konfiguration.GetKonfiguration<BT_DruckausgabeSteuerungKonfiguration>("DruckausgabeKonfiguration");
            #region Erstmal absichern
            if (Config.ELMEVEX_Pfad.Length <= 0)
            {
                return string.Empty;
            }
            #endregion

            // Same sequence as for the password path: the empty check first, then placeholder
            // replacement on the configured text.
            return DirectoryUtil.getDirectoryWithReplacedPlaceholder(Config.ELMEVEX_Pfad);
        }
        /// <summary>
        /// Holt Pfad zu IMAGES
        /// </summary>
        /// <returns></returns>
        internal static string IMAGES_PfadAusConfigAuslesen()
        {
            // The section is looked up again here rather than being shared with the other methods.
            BT_DruckausgabeSteuerungKonfiguration Config = BT_Konfiguration.GetKonfiguration<BT_DruckausgabeSteuerungKonfiguration>("DruckausgabeKonfiguration");
            #region Erstmal absichern
            if (Config.IMAGES_Pfad.Length <= 0)
            {
                return string.Empty;
            }
            #endregion
            // Image paths are resolved like the ELMEVEX and password paths, so a caller can rely
            // on the same placeholder handling for all three.
            return DirectoryUtil.getDirectoryWithReplacedPlaceholder(Config.IMAGES_Pfad);
        }
    }
}
