using System;
using System.IO;

namespace SYRIVO.Net.Global.IO
{
    /// <summary>
    /// Verzeichnisse der Anwendung (temporäre Ablagen) und das Auflösen von Platzhaltern in
    /// konfigurierten Pfaden.
    /// </summary>
    public static class DirectoryUtil
    {
        /// <summary>
        /// Temporäres Verzeichnis für erzeugte Dateien (PDF, XML, CSV, Logs); wird bei Bedarf angelegt.
        /// </summary>
        public static readonly string TEMP_VERZEICHNIS_EVRADOR = legeVerzeichnisAn(Path.Combine(Path.GetTempPath(), "evrador"));

        /// <summary>
        /// Temporäres Verzeichnis für die Dateien der Nürnberger-Bestandsaktionen.
        /// </summary>
        public static readonly string TEMP_VERZEICHNIS_NUERNBERGER = Path.Combine(TEMP_VERZEICHNIS_EVRADOR, "Nuernberger");

        /// <summary>
        /// Ersetzt die Platzhalter eines Pfades: Umgebungsvariablen in der Form %NAME% sowie
        /// %TEMP_VERZEICHNIS_EVRADOR%, %TEMP_VERZEICHNIS_NUERNBERGER% und %ANWENDUNGSVERZEICHNIS%.
        /// </summary>
        /// <param name="_verzeichnis">Pfad mit Platzhaltern</param>
        /// <returns>Pfad ohne Platzhalter</returns>
        public static string getDirectoryWithReplacedPlaceholder(string _verzeichnis)
        {
            if (_verzeichnis == null) throw new ArgumentNullException("_verzeichnis");

            string pfad = ersetze(_verzeichnis, "%TEMP_VERZEICHNIS_EVRADOR%", TEMP_VERZEICHNIS_EVRADOR);
            pfad = ersetze(pfad, "%TEMP_VERZEICHNIS_NUERNBERGER%", TEMP_VERZEICHNIS_NUERNBERGER);
            pfad = ersetze(pfad, "%ANWENDUNGSVERZEICHNIS%", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            return Environment.ExpandEnvironmentVariables(pfad);
        }

        /// <summary>
        /// Ersetzt einen Platzhalter ohne Beachtung der Groß-/Kleinschreibung.
        /// </summary>
        private static string ersetze(string _text, string _platzhalter, string _wert)
        {
            int position = _text.IndexOf(_platzhalter, StringComparison.OrdinalIgnoreCase);
            while (position >= 0)
            {
                _text = _text.Substring(0, position) + _wert + _text.Substring(position + _platzhalter.Length);
                position = _text.IndexOf(_platzhalter, position + _wert.Length, StringComparison.OrdinalIgnoreCase);
            }
            return _text;
        }

        private static string legeVerzeichnisAn(string _verzeichnis)
        {
            try
            {
                Directory.CreateDirectory(_verzeichnis);
            }
            catch (IOException)
            {
                // Anlegen wird beim Schreiben erneut versucht
            }
            catch (UnauthorizedAccessException)
            {
                // Anlegen wird beim Schreiben erneut versucht
            }
            return _verzeichnis;
        }
    }
}
