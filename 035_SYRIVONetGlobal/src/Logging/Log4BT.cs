using System;
using System.Diagnostics;
using System.IO;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Statischer Zugang zum Logging: erzeugt die Logdaten über BT_LogDatenFactory und gibt sie
    /// an die eine BT_Log4BT-Instanz des Prozesses (die konfigurierten Logging-Ziele).
    /// Ein Fehler im Logging selbst wird nur als Trace ausgegeben und nie an den Aufrufer
    /// weitergereicht.
    /// </summary>
    public static class Log4BT
    {
        private static readonly Lazy<BT_Log4BT> s_logger = new Lazy<BT_Log4BT>(() => new BT_Log4BT(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        private static string s_applikation;

        /// <summary>
        /// Name der Applikation, der in jeden Logeintrag geschrieben wird. Ohne Setzen gilt
        /// Logging/Allgemein/Applikation aus der Konfiguration.
        /// </summary>
        public static string Applikation
        {
            get
            {
                if (s_applikation != null)
                {
                    return s_applikation;
                }
                try
                {
                    if (s_logger.Value.AllgemeineKonfiguration != null)
                    {
                        return s_logger.Value.AllgemeineKonfiguration.Applikation;
                    }
                }
                catch (Exception err)
                {
                    Trace.TraceError(err.ToString());
                }
                return null;
            }
            set { s_applikation = value; }
        }

        /// <summary>
        /// Die Logger-Instanz des Prozesses.
        /// </summary>
        public static BT_Log4BT Logger
        {
            get { return s_logger.Value; }
        }

        public static void Debug(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeDebug(_bereich, _meldung));
        }

        public static void Info(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeInformation(_bereich, _meldung));
        }

        public static void Warnung(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeWarnung(_bereich, _meldung));
        }

        /// <summary>
        /// Statistik-Eintrag (z.B. Laufzeiten).
        /// </summary>
        public static void Stats(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeStatistics(_bereich, _meldung));
        }

        public static void Fehler(BT_LogBereich _bereich, Exception _exception)
        {
            log(() => BT_LogDatenFactory.ErzeugeFehler(_bereich, _exception));
        }

        public static void Fehler(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeFehler(_bereich, _meldung));
        }

        public static void Fehler(BT_LogBereich _bereich, Exception _exception, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeFehler(_bereich, _exception, _meldung));
        }

        /// <summary>
        /// Fehler mit dem Fall (z.B. den gespeicherten Daten) als Anhang; die Fehler-Id ist eine neue Guid.
        /// </summary>
        public static void Fehler(BT_LogBereich _bereich, Exception _exception, Stream _fall)
        {
            log(() => BT_LogDatenFactory.ErzeugeFehler(_bereich, _exception, Guid.NewGuid().ToString(), leseFall(_fall)));
        }

        /// <summary>
        /// Fehler mit Meldung und dem Fall als Anhang; die Fehler-Id ist eine neue Guid.
        /// </summary>
        public static void Fehler(BT_LogBereich _bereich, Exception _exception, String _meldung, Stream _fall)
        {
            log(() => BT_LogDatenFactory.ErzeugeFehler(_bereich, _exception, _meldung ?? String.Empty, Guid.NewGuid().ToString(), leseFall(_fall)));
        }

        public static void FatalerFehler(BT_LogBereich _bereich, Exception _exception)
        {
            log(() => BT_LogDatenFactory.ErzeugeFatalerFehler(_bereich, _exception));
        }

        public static void FatalerFehler(BT_LogBereich _bereich, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeFatalerFehler(_bereich, _meldung));
        }

        public static void FatalerFehler(BT_LogBereich _bereich, Exception _exception, String _meldung)
        {
            log(() => BT_LogDatenFactory.ErzeugeFatalerFehler(_bereich, _exception, _meldung));
        }

        /// <summary>
        /// Fataler Fehler mit dem Text der Meldung und dem Fall als Anhang; die Fehler-Id ist eine neue Guid.
        /// </summary>
        public static void FatalerFehler(BT_LogBereich _bereich, IBT_Meldung _meldung, Stream _fall)
        {
            log(() => BT_LogDatenFactory.ErzeugeFatalerFehler(_bereich, _meldung.Text ?? String.Empty, Guid.NewGuid().ToString(), leseFall(_fall)));
        }

        /// <summary>
        /// Loggt vom Aufrufer selbst zusammengestellte Logdaten.
        /// </summary>
        public static void BenutzerDefiniert(IBT_LogDaten _logDaten)
        {
            log(() => _logDaten);
        }

        /// <summary>
        /// Wartet, bis alle angenommenen Logdaten geschrieben sind.
        /// </summary>
        public static void Flush()
        {
            if (s_logger.IsValueCreated)
            {
                s_logger.Value.Flush();
            }
        }

        private static void log(Func<IBT_LogDaten> _erzeuge)
        {
            try
            {
                IBT_LogDaten daten = _erzeuge();
                if (daten != null)
                {
                    s_logger.Value.Log(daten);
                }
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        /// <summary>
        /// Liest den ganzen Inhalt des Streams (von Anfang an, wenn er positionierbar ist).
        /// </summary>
        private static byte[] leseFall(Stream _fall)
        {
            if (_fall == null)
            {
                return new byte[0];
            }
            var memoryStream = _fall as MemoryStream;
            if (memoryStream != null)
            {
                return memoryStream.ToArray();
            }
            using (var kopie = new MemoryStream())
            {
                if (_fall.CanSeek)
                {
                    _fall.Position = 0;
                }
                _fall.CopyTo(kopie);
                return kopie.ToArray();
            }
        }
    }
}
