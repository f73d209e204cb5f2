using System;
using System.Diagnostics;
using System.Text;
using System.Reflection;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Factory-Builder-Pattern für IBT_LogDaten
    /// zum bequemen Erzeugen genau definierter logging-Objekte	
    /// </summary>
    public static class BT_LogDatenFactory
    {
        /// <summary>
        /// Erzeugt ein StandardLog-Objekt
        /// </summary>
        /// <param name="_logLevel">>Loglevel (siehe enum BT_LogLevel)</param>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeStandard(BT_LogLevel _logLevel, BT_LogBereich _bereich)
        {
            // Always creates a BT_LogDaten, so callers may cast the result back to it.
            // LogEintraege starts as null and each caller must assign or add entries. Zeitpunkt is
            // local time, not UTC.
            IBT_LogDaten erg = new BT_LogDaten
                                   {
                                       LogBereich = _bereich,
                                       LogEintraege = null,
                                       LogLevel = _logLevel,
                                       MaschinenName = Environment.MachineName,
                                       Zeitpunkt = DateTime.Now,
                                       Applikation = Log4BT.Applikation
                                   };
            return erg;
        }

        /// <summary>
        /// Erzeugt ein Informationsobjekt
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeInformation(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            // The caller is found by walking the stack past frames from the logging namespace, so
            // how deeply this call is nested inside the factory does not change the result.
            String caller = getCallingAssembly();
            var erg  = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.INFO, _bereich);
            // Each factory method stores exactly one entry of the matching type, except the CalneDex
            // overloads, which add a second entry.
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragInfo { Meldung = _meldung, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt ein Statisticsobjekt
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeStatistics(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.STATISTICS, _bereich);
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragInfo { Meldung = _meldung, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Ergänzt Logdaten um einen Serviceaufrufeintrag
        /// </summary>
        /// <param name="_logDaten">zu ergänzende Logdaten</param>
        /// <param name="_serviceEintrag">Eintrag</param>
        public static void AddServiceInfos(IBT_LogDaten _logDaten, BT_LogEintragService _serviceEintrag)
        {
            // Creates the list on first use so this works both on records from ErzeugeStandard
            // (list null) and on records that already have entries. A null _logDaten throws
            // NullReferenceException.
            if (_logDaten.LogEintraege == null)
            {
                _logDaten.LogEintraege = new BT_LogEintraege();
            }
            _logDaten.LogEintraege.Add(_serviceEintrag);
        }

        /// <summary>
        /// Erzeugt ein Tracingobjekt
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_info">MethodBase Objekt. Wird automatisch befüllt wenn "MethodBase.GetCurrentMethod()" aufgerufen wird.</param>
        /// <param name="_event">Event (siehe enum <see cref="BT_LogTraceEvent"/>)</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeTrace(BT_LogBereich _bereich, MethodBase _info, BT_LogTraceEvent _event)
        {
            if (_info == null)
            {
                throw new ArgumentNullException("_info");
            }

            // The method signature is followed directly by the reflected type's full name, with no
            // separator, e.g. "Void Speichern()Firma.Modul.Kunde".
            var sb = new StringBuilder(_info.ToString());
            sb.Append(_info.ReflectedType.FullName);

            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.TRACE, _bereich);
            // Trace entries carry no caller assembly; the method text above identifies the origin.
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragTrace { Event = _event, Methode = sb.ToString() } };
            return erg;
        }

        /// <summary>
        /// Erzeugt ein Debugobjekt
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeDebug(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.DEBUG, _bereich);
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragDebug { Meldung = _meldung, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt ein Warnungsobjekt
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeWarnung(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.WARNUNG, _bereich);
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragWarnung { Meldung = _meldung, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt einen Fataler Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFatalerFehler(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.FATALER_FEHLER, _bereich);
            // This overload has no exception, so the current call stack outside the logging
            // namespace is captured instead.
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragFatalerFehler { Meldung = _meldung, StackTrace = getStackTraceString(), CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt einen Fataler Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFatalerFehler(BT_LogBereich _bereich, Exception _exception)
        {
            if (_exception == null)
            {
                throw new ArgumentNullException("_exception");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.FATALER_FEHLER, _bereich);
            // StackTrace is filled by the InnerException setter from the exception's ToString(),
            // not from the current stack.
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragFatalerFehler { Meldung = _exception.Message, InnerException = _exception, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt einen Fataler Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFatalerFehler(BT_LogBereich _bereich, Exception _exception, String _meldung)
        {
            if (_exception == null)
            {
                throw new ArgumentNullException("_exception");
            }

            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            String caller = getCallingAssembly();
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.FATALER_FEHLER, _bereich);
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragFatalerFehler { Meldung = _meldung, InnerException = _exception, CallingAssembly = caller } };
            return erg;
        }

        /// <summary>
        /// Erzeugt einen Fataler Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <param name="_fehlerId">Fehler Guid als string</param>
        /// <param name="_fall">Fall als Byte Array</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFatalerFehler(BT_LogBereich _bereich, String _meldung, string _fehlerId, byte[] _fall)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }
            if (_fehlerId == null)
            {
                throw new ArgumentNullException("_fehlerId");
            }
            if (_fall == null)
            {
                throw new ArgumentNullException("_fall");
            }

            String caller = getCallingAssembly();

            string stackTrace = getStackTraceString();
            // Order matters for readers of the record: the message entry comes first and the CalneDex
            // entry second.
            var fehler = new BT_LogEintragFehlerCalneDex { Fall = _fall, FehlerId = _fehlerId };

            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.FATALER_FEHLER, _bereich);
            erg.LogEintraege = new BT_LogEintraege { new BT_LogEintragFatalerFehler { Meldung = _meldung, StackTrace = stackTrace, CallingAssembly = caller } };
            erg.LogEintraege.Add(fehler);
            return erg;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, Exception _exception)
        {
            if (_exception == null)
            {
                throw new ArgumentNullException("_exception");
            }

            // The exception message becomes the entry text; the stack comes from the exception via
            // the InnerException setter.
            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_exception.Message);
            eintragFehler.InnerException = _exception;

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            return logDaten;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, Exception _exception, String _meldung)
        {
            if (_exception == null)
            {
                throw new ArgumentNullException("_exception");
            }

            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_meldung);
            eintragFehler.InnerException = _exception;

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            return logDaten;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, String _meldung)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_meldung);
            // Without an exception the current call stack outside the logging namespace is
            // recorded instead.
            eintragFehler.StackTrace = getStackTraceString();

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            return logDaten;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <param name="_meldung">Meldung</param>
        /// <param name="_fehlerId">Fehler Guid als string</param>
        /// <param name="_fall">Fall als Byte Array</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, Exception _exception, String _meldung, string _fehlerId, byte[] _fall)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            if (_fehlerId == null)
            {
                throw new ArgumentNullException("_fehlerId");
            }

            if (_fall == null)
            {
                throw new ArgumentNullException("_fall");
            }

            // _exception is not checked here; when it is null the InnerException setter leaves
            // StackTrace as an empty string.
            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_meldung);
            eintragFehler.InnerException = _exception;

            var fehler = new BT_LogEintragFehlerCalneDex { Fall = _fall, FehlerId = _fehlerId };

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            logDaten.LogEintraege.Add(fehler);
            return logDaten;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_meldung">Meldung</param>
        /// <param name="_fehlerId">Fehler Guid als string</param>
        /// <param name="_fall">Fall als Byte Array</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, String _meldung, string _fehlerId, byte[] _fall)
        {
            if (_meldung == null)
            {
                throw new ArgumentNullException("_meldung");
            }

            if (_fehlerId == null)
            {
                throw new ArgumentNullException("_fehlerId");
            }

            if (_fall == null)
            {
                throw new ArgumentNullException("_fall");
            }

            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_meldung);
            eintragFehler.StackTrace = getStackTraceString();

            // Message entry first, CalneDex entry second, as in the other CalneDex overloads.
            var fehler = new BT_LogEintragFehlerCalneDex { Fall = _fall, FehlerId = _fehlerId };

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            logDaten.LogEintraege.Add(fehler);
            return logDaten;
        }

        /// <summary>
        /// Erzeugt einen Fehler
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <param name="_exception">Exception</param>
        /// <param name="_fehlerId">Fehler Guid als string</param>
        /// <param name="_fall">Fall als Byte Array</param>
        /// <returns>Instanz eines IBT_LogDaten-Objekts</returns>
        public static IBT_LogDaten ErzeugeFehler(BT_LogBereich _bereich, Exception _exception, string _fehlerId, byte[] _fall)
        {
            if (_exception == null)
            {
                throw new ArgumentNullException("_exception");
            }

            if (_fehlerId == null)
            {
                throw new ArgumentNullException("_fehlerId");
            }

            if (_fall == null)
            {
                throw new ArgumentNullException("_fall");
            }

            BT_LogEintragFehler eintragFehler = erzeugeLogEintragFehler(_exception.Message);
            eintragFehler.InnerException = _exception;

            var fehler = new BT_LogEintragFehlerCalneDex { Fall = _fall, FehlerId = _fehlerId };

            IBT_LogDaten logDaten = erzeugeFehlerLogDaten(_bereich);
            logDaten.LogEintraege.Add(eintragFehler);
            logDaten.LogEintraege.Add(fehler);
            return logDaten;
        }

        /// <summary>
        /// Erstellt eine Instanz der LogEintragFehler-Klasse.
        /// </summary>
        /// <param name="_meldung">Meldung</param>
        /// <returns></returns>
        private static BT_LogEintragFehler erzeugeLogEintragFehler(string _meldung)
        {
            // If finding the caller fails the entry is still created, with an empty
            // CallingAssembly.
            string caller = string.Empty;
            try
            {
                caller = getCallingAssembly();
            }
            catch { }
            return new BT_LogEintragFehler { Meldung = _meldung, CallingAssembly = caller };
        }

        /// <summary>
        /// Erstellt eine Instanz der LogEintragWarnung-Klasse.
        /// </summary>
        /// <param name="_meldung">Meldung</param>
        /// <returns></returns>
        private static BT_LogEintragWarnung erzeugeLogEintragWarnung(string _meldung)
        {
            string caller = string.Empty;
            try
            {
                caller = getCallingAssembly();
            }
            catch { }
            return new BT_LogEintragWarnung { Meldung = _meldung, CallingAssembly = caller };
        }

        /// <summary>
        /// Erstellt eine Instanz der LogEintragInfo-Klasse.
        /// </summary>
        /// <param name="_meldung">Meldung</param>
        /// <returns></returns>
        private static BT_LogEintragInfo erzeugeLogEintragInfo(string _meldung)
        {
            string caller = string.Empty;
            try
            {
                caller = getCallingAssembly();
            }
            catch { }
            return new BT_LogEintragInfo { Meldung = _meldung, CallingAssembly = caller };
        }

        /// <summary>
        /// Erstellt eine Instanz des BT_LogDaten-ObjektS.
        /// </summary>
        /// <param name="_bereich">Applikationsbereich (siehe enum <see cref="BT_LogBereich"/>)</param>
        /// <returns></returns>
        private static IBT_LogDaten erzeugeFehlerLogDaten(BT_LogBereich _bereich)
        {
            var erg = (BT_LogDaten)ErzeugeStandard(BT_LogLevel.FEHLER, _bereich);
            // Error records always start with an empty list, so callers can add entries without a
            // null check.
            erg.LogEintraege = new BT_LogEintraege();
            return erg;
        }

        /// <summary>
        /// Returns the assembly-qualified name of the type of the first frame outside the logging
        /// namespace, or an empty string when none is found or any step throws.
        /// </summary>
        private static string getCallingAssembly()
        {
            string caller = String.Empty;

            try
            {
                StackFrame fCalling = getCallingFrame();
                if (fCalling != null)
                {
                    caller = fCalling.GetMethod().ReflectedType.AssemblyQualifiedName;
                }
            }
            catch { } // Airbag: Fehler beim bestimmen der aufrufenden Assembly sind nicht weiter schlimm da es nur Logginginformationen sind.

            return caller;
        }

        /// <summary>
        /// Frames are ordered innermost first, so the first frame whose namespace is not under the
        /// logging namespace is the nearest outside caller.
        /// </summary>
        private static StackFrame getCallingFrame()
        {
            var trace = new StackTrace(true);
            StackFrame[] frames = trace.GetFrames();
            try
            {
                if (frames != null)
                {
                    // Frames mit Methoden von der Logging Assembly weg-filtern
                    foreach (StackFrame frame in frames)
                    {
                        // A frame without method, declaring type or namespace (for example a type
                        // in the global namespace) stops the search, and the method then returns
                        // null even if outside frames follow.
                        if (frame.GetMethod() == null || frame.GetMethod().DeclaringType == null || frame.GetMethod().DeclaringType.Namespace == null)
                        {
                            break;
                        }

                        // StartsWith also skips sub-namespaces such as the Aspekte namespace, so
                        // aspect code is not reported as caller.
                        if (!frame.GetMethod().DeclaringType.Namespace.StartsWith(typeof(BT_LogDatenFactory).Namespace))
                        {
                            return frame;
                        }
                    }
                }
            }
            catch { } // Airbag: Fehler beim bestimmen des aufrufenden StackTrace ist nicht weiter schlimm da es nur Logginginformationen sind.

            return null;
        }

        private static string getStackTraceString()
        {
            // Passing true requests file, line and column data; without debug symbols the file
            // name is null and line and column are 0.
            var trace = new StackTrace(true);
            StackFrame[] frames = trace.GetFrames();
            var sb = new StringBuilder();
            try
            {
                if (frames != null)
                {
                    foreach (StackFrame frame in frames)
                    {
                        // Stops at the first frame lacking method, type or namespace; everything
                        // below it is left out of the text.
                        if (frame.GetMethod() == null || frame.GetMethod().DeclaringType == null || frame.GetMethod().DeclaringType.Namespace == null)
                        {
                            break;
                        }

                        // Frames of the logging namespace itself are left out, so the text starts
                        // at the code that requested the log entry.
                        if (!frame.GetMethod().DeclaringType.Namespace.StartsWith(typeof(BT_LogDatenFactory).Namespace))
                        {
                            sb.AppendLine(
                                String.Format(
                                    "Dateiname: {0} Methode: {1} Zeile: {2} Spalte: {3}  ",
                                    frame.GetFileName(),
                                    frame.GetMethod(),
                                    frame.GetFileLineNumber(),
                                    frame.GetFileColumnNumber()));
                        }
                    }
                }
            }
            catch { } // Airbag: Fehler beim bestimmen des Stacktrace ist nicht weiter schlimm da es nur Logginginformationen sind.

            // On failure part of the text built so far is returned; when nothing fits the result
            // is an empty string.
            return sb.ToString();
        }
    }
}
