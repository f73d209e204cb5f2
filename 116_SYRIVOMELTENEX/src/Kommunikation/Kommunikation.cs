using System;
using System.Diagnostics;
using System.Threading;
using SYRIVO.MELTENEX.Kommunikation;
using System.Runtime.CompilerServices;


namespace SYRIVO.MELTENEX.Kommunikation 
{
    /// <summary>
    /// Klasse bildet den in INI festegelgten INI-Pipenamen auf eine C#-Klasse ab.
    /// Dabei wird grundsätzlich bei jedem Listen ein neuer PipeServer gestartet.
    /// Die Zuordnung der Meldung an die Datenverarbeitung erfolgt i.w. in der Klasse
    /// PipeServer.
    /// Um Fehler auf andere Maschinen melden zu können, benötigt der Client einen Delegaten,
    /// der beim auftreten des Exceptionhandlers aufgerufen wird und eine Fehlermeldung
    /// entgegennimmt.
    /// </summary>
    public class Kommunikation
    {
        #region Attribute
        public delegate void MeldungsMethode(string _meldung);
        /// <summary>
        /// Methode für die die Fehlermeldung.
        /// </summary>
        private MeldungsMethode m_FehlerMeldungsMethode;
        /// <summary>
        /// Die Abarbeitungs-Methode
        /// </summary>
        private PipeServer.Abarbeiter m_AbarbeitungsMethode;
        /// <summary>
        /// Der Pipe-Server, der in einem anderen Thread läuft.
        /// </summary>
        private PipeServer m_pipeServer;
        /// <summary>
        /// Definition eines Ereignisses, auf das man sich im Hauptthread warten kann um das Prg zu beenden, ohne die Threads zu zerstören
        /// </summary>
        private AutoResetEvent m_endeEvent;
        #endregion Attribute

        #region Konstruktoren
        /// <summary>
        /// KONSTRUKTOR Klasse Kommunikation
        /// </summary>
        /// <param name="_abarbeiter">Abarbeitungsmethode der Pipe-Daten</param>
        public Kommunikation(PipeServer.Abarbeiter _abarbeiter)
        {
            m_AbarbeitungsMethode = _abarbeiter;
        }
        #endregion Konstruktoren

        #region Funktions-Methoden
        /// <summary>
        /// Starten des Pipe-Servers mit Fehler-Meldung-Delegaten.
        /// </summary>
        /// <param name="_pipe_name"></param>
        /// <param name="_silent"></param>
        /// <param name="_meldungsMethode"></param>
        /// <param name="_endeEvent"></param>
        public void Listen(string _pipe_name, bool _silent, Kommunikation.MeldungsMethode _meldungsMethode, AutoResetEvent _endeEvent)
        {
            m_FehlerMeldungsMethode = _meldungsMethode;
            m_endeEvent = _endeEvent;
            // Starts the worker threads without blocking, so this returns at once.
            Listen(_pipe_name, _silent);
        }

        /// <summary>
        /// Starten des Pipe-Servers
        /// </summary>
        /// <param name="_pipe_name"></param>
        public void Listen(string _pipe_name, bool _silent)
        {
            try
            {
                // The EventLog source may be missing or not creatable without rights; logging must
                // not stop the server from starting.
                EventLog.WriteEntry("EvneNex_Steuerung", "Pipe listening on " + _pipe_name, EventLogEntryType.Information);
            }
            catch { }
            m_pipeServer = new PipeServer(_pipe_name, "</MELTENEX_INIT>");
            m_pipeServer.AbarbeitungsMethode = new PipeServer.Abarbeiter(Abarbeiter);
            m_pipeServer.Start(false);
        }

        /// <summary>
        /// Aufruf der Abarbeitung übergebener Definitionen.
        /// </summary>
        /// <param name="_eingang">Eingangsdaten</param>
        /// <returns>Ausgangsdaten</returns>
        public string Abarbeiter(string _eingang)
        {
            // The handler gets the text cleaned up first, not the raw pipe data.
            string anfrage = datenOptimieren(_eingang);
            return m_AbarbeitungsMethode(anfrage);
        }

        /// <summary>
        /// Prüft, ob Kommunikation-Pipe verfügbar ist
        /// </summary>
        /// <param name="_server"></param>
        /// <param name="_pipeName"></param>
        /// <returns></returns>
        public static bool Check_Pipe(string _server, string _pipeName)
        {
            PipeClient pc = new PipeClient(_server, _pipeName);
            // Connecting and disconnecting again is the only check; no request is sent.
            bool result = pc.VerbindeDich();
            pc.TrenneDich();
            return result;
        }

        /// <summary>
        /// Removes CR, LF and '\0'; the '\0' characters include the padding that LeseDatenEin adds
        /// from the unused buffer. Afterwards "&amp;0D;" becomes a line break and "&amp;0A;" is
        /// dropped, so "a&amp;0D;&amp;0A;b" becomes "a\nb".
        /// </summary>
        private string datenOptimieren(string _eingang)
        {
            string result = "";
            for (int i = 0; i < _eingang.Length; i++)
            {
                char ch = _eingang[i];
                switch (ch)
                {
                    case '\n':
                        break;
                    case '\r':
                        break;
                    case '\0':
                        break;
                    default:
                        // Appending char by char copies the whole string each time; the cost grows
                        // with the square of the length.
                        result += ch;
                        continue;
                }
                ch = '0';
            }
            result = result.Replace("&0D;", "\n");
            result = result.Replace("&0A;", "");
            return result;
        }

        /// <summary>
        /// Stoppen des Pipe-Servers.
        /// erst nachdem die zugehörigen Variablen initialisiert wurden (PipeServer.m_pipeServer)
        /// </summary>
        public void Stop()
        {
            //m_pipeServer kann beim Init von anderen Programmen eine Anfrage bekommen,
            //bevor der Server hier gestoppt werden soll. Dann wird er noch nicht gestoppt.
            while (m_pipeServer == null)
            {
                Thread.Sleep(100);
            }
            m_pipeServer.Stop();
        }

        /// <summary>
        /// Aufgaben des Clients: Der Client ist hier nur ein Client, der
        /// einen Thread zum Zeitpunkt des Aufrufs startet und mit stop-Kommando
        /// wieder beendet.
        /// </summary>
        public static void Stop(string _server, string _pipeName)
        {
            PipeClient pclient = new PipeClient(_server, _pipeName);
            try
            {
                pclient.VerbindeDich();
                pclient.Sw.AutoFlush = true;
                // The stop command needs no end string, since the server recognises every command
                // constant by itself.
                pclient.Sw.Write(PipeServer.EN_ANFRAGE_BEFEHLE.Stop);
                // Blocks until the server answers or closes the pipe.
                pclient.Sr.Read();
            }
            finally
            {
                pclient.TrenneDich();
            }
        }
        #endregion Funktions-Methoden
    }
}
