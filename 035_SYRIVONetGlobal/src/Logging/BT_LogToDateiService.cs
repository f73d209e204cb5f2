using System;
using System.IO;
using System.Text;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Schreibt Logdaten als Textzeilen an das Ende einer Datei (BT_LogToDateiKonfiguration.Datei).
    /// Dient auch als Standard-Logger, wenn kein Ziel konfiguriert ist.
    /// </summary>
    internal class BT_LogToDateiService : BT_LoggingService
    {
        /// <summary>
        /// Mehrere Instanzen können in dieselbe Datei schreiben.
        /// </summary>
        private static readonly object s_lockObject = new object();

        /// <summary>
        /// Tells the initializer which configuration class to read for this target.
        /// </summary>
        public static Type ConfigurationType
        {
            get
            {
                return typeof(BT_LogToDateiKonfiguration);
            }
        }

        public override IBT_LogServiceKonfiguration Konfiguration
        {
            get;
            set;
        }

        public BT_LogToDateiKonfiguration DateiKonfiguration
        {
            get
            {
                return this.Konfiguration as BT_LogToDateiKonfiguration;
            }
        }

        /// <summary>
        /// Hängt die Logdaten an die Datei an: eine Kopfzeile (Zeitpunkt, Level, Bereich, Maschine,
        /// Applikation) und die Einträge als XML.
        /// </summary>
        public override void Log(IBT_LogDaten _logDaten)
        {
            if (_logDaten == null) throw new ArgumentNullException("_logDaten");

            string datei = DateiKonfiguration.Datei;
            string kopf = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}",
                _logDaten.Zeitpunkt, _logDaten.LogLevel, _logDaten.LogBereich, _logDaten.MaschinenName, _logDaten.Applikation);

            // Kopfzeile, danach die Einträge in ihrer XML-Form (mit allen Feldern der Eintragsklassen).
            StringBuilder text = new StringBuilder();
            text.Append(kopf).AppendLine();
            if (_logDaten.LogEintraege != null)
            {
                text.Append(_logDaten.LogEintraege.ToXml()).AppendLine();
            }

            lock (s_lockObject)
            {
                string verzeichnis = Path.GetDirectoryName(Path.GetFullPath(datei));
                if (!Directory.Exists(verzeichnis))
                {
                    Directory.CreateDirectory(verzeichnis);
                }
                File.AppendAllText(datei, text.ToString(), Encoding.UTF8);
            }
        }

        public override string ToString()
        {
            return String.Format("{0}; Datei: {1};", base.ToString(), DateiKonfiguration != null ? DateiKonfiguration.Datei : null);
        }
    }
}
