using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using SYRIVO.MELTENEX;

namespace SYRIVO.MELTENEX.Kommunikation
{
    /// <summary>
    /// Each worker thread owns one server instance of the same pipe name; all instances share the
    /// static thread list, pipe name and end event, so a second PipeServer changes the first one's
    /// pipe name and replaces its end event.
    /// </summary>
    public class PipeServer : PipeBasis
    {
        const int BUFFER_SIZE = 65535;
        const int MAX_TIME_FUER_READ = 60000;

        private static string pipeName = "pipe";
        /// <summary>
        /// Read once when the type is initialised; it fixes both the number of worker threads and
        /// the maximum server instances allowed for the pipe name.
        /// </summary>
        private static int maxAnzahlThreads = INI.AnzahlPipes;
        private static List<Thread> m_threads = new List<Thread>();
        private static Ereignisse m_ereignisse = null;
        private static AutoResetEvent m_endeEvent = null;

        private bool m_beendigungLaeuft;
        private string beendigungsString = "</MELTENEX_INIT>";
        private Abarbeiter abarbeiter;
        private PipeServerCounter m_serverInVerwendung = new PipeServerCounter();

        public PipeServer()
        {
            m_serverInVerwendung.zaehler = 0;
            PipeServer.m_ereignisse = new Ereignisse();
            m_ereignisse.ThreadBeendet += new EventHandler<eventargs>(threadBeendetEH);
            m_endeEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Assigning the pipe name here changes the static field, which every later worker thread
        /// of any PipeServer uses.
        /// </summary>
        public PipeServer(string _pipename, string _beendigungsString)
            : this()
        {
            pipeName = _pipename;
            beendigungsString = _beendigungsString;
        }

        public Abarbeiter AbarbeitungsMethode
        {
            get { return abarbeiter; }
            set { abarbeiter = value; }
        }

        public string BeendigungsString
        {
            get { return beendigungsString; }
            set { beendigungsString = value; }
        }

        public string PipeName
        {
            get { return pipeName; }
            set { pipeName = value; }
        }

        /// <summary>
        /// Startet alle Threads und initialisiert sie
        /// </summary>
        public void Start(bool _synchron)
        {
            for (int i = 0; i < PipeServer.maxAnzahlThreads; i++)
            {
                ThreadStart ts = new ThreadStart(ServerThread);
                Thread thread = new Thread(ts);
                thread.IsBackground = true;
                lock (m_threads)
                {
                    PipeServer.m_threads.Add(thread);
                }
                thread.Start();
            }
            // With a synchronous start the caller blocks until Stop sets the end event.
            if (_synchron)
            {
                PipeServer.EndeEvent.WaitOne();
            }
        }

        /// <summary>
        /// Server über Beendigung informieren, damit im Hauptthread keine Fehler geworfen werden
        /// Threads und Pipe-server beenden
        /// </summary>
        public void Stop()
        {
            // Set first so that worker threads starting now return at once and the end-of-thread
            // handler starts no replacement threads.
            m_beendigungLaeuft = true;
            //alle wartenden Threads stoppen
            PipeServer.EndeEvent.Set();
            //alle Server beenden
            TrenneAlleServer();
            //alle Threads sicher beenden
            BeendeAlleThreads();
        }

        protected void BeendeAlleThreads()
        {
            lock (m_threads)
            {
                foreach (Thread t in m_threads)
                {
                    if (t.IsAlive)
                    {
                        // Thread.Abort raises ThreadAbortException in the worker; a worker blocked
                        // on ConnectionBeendetEvent ends there without reaching its catch logging.
                        t.Abort();
                    }
                }
            }
        }

        protected void TrenneAlleServer()
        {
            lock (m_serverInVerwendung)
            {
                if (m_serverInVerwendung.Servers != null)
                {
                    foreach (PipeServerDaten psd in m_serverInVerwendung.Servers)
                    {
                        // Closing the stream ends the pending connection wait; the callback then
                        // receives ObjectDisposedException or OperationCanceledException and
                        // swallows it.
                        psd.Server.Close();
                    }
                }
            }
        }

        /// <summary>
        /// StarteNeuenThread startet einen neuen Thread.
        /// Dieser Neustart wird mit dem Aufruf der eigenen Thread Prozedur im Event ThreadBeendetEH gekoppelt.
        /// </summary>
        protected void StarteNeuenThread()
        {
            Thread thread = new Thread(ServerThread);
            thread.IsBackground = true;
            lock (m_threads)
            {
                // Read under the lock on the thread list, so the slot found stays valid for the
                // assignment below.
                int offen = Offene_ThreadNumber;
                if (offen == -1)
                {
                    PipeServer.m_threads.Add(thread);
                }
                else
                {
                    //an dieser Stelle war bereits ein Thread beendet. Aus Performance-Gründen wird dieser nicht dynamisch entfernt,
                    //sondern erst hier überschrieben
                    PipeServer.m_threads[offen] = thread;
                }
            }
            thread.Start();
        }

        #region Property-Methoden
        protected static AutoResetEvent EndeEvent
        {
            get { return m_endeEvent; }
        }
        #endregion

        #region Eventhandler
        private void threadBeendetEH(object src, eventargs mea)
        {
            lock (m_serverInVerwendung)
            {
                // The counter goes down once per finished request, matching the increment made
                // after EndWaitForConnection in the callback.
                m_serverInVerwendung.zaehler--;
            }
            if (!m_beendigungLaeuft)
            {
                StarteNeuenThread();
            }
        }
        #endregion

        #region Funktions-Methoden

        /// <summary>
        /// Offene_ThreadNumber gibt die Number der Thread zurück, die gerade beendet wurden.
        /// Wenn keine beendet wurden -1
        /// </summary>
        private static int Offene_ThreadNumber
        {
            get
            {
                int offenenNummer = -1;
                int i = 0;
                for (i = 0; i < m_threads.Count; i++)
                {
                    if (!m_threads[i].IsAlive)
                    {
                        offenenNummer = i;
                        break;
                    }
                }
                // The loop reaches Count only when no dead thread was found, so this check agrees
                // with the -1 default.
                if (i == m_threads.Count)
                {
                    return -1;
                }
                return offenenNummer;
            }
        }

        /// <summary>
        /// ServerThread ist das Ziel um einen neuen Thread zu instanziieren und anschließend zu starten.
        /// </summary>
        private void ServerThread()
        {
            if (m_beendigungLaeuft)
            {
                return;
            }
            PipeServerDaten psd = null;
            try
            {
                //Anmerkung: man sollte die Pipesecurity unbedingt fixieren,
                //da evtl. von anderen Prozessen auf den Server zugegriffen wird und dieser dann unter anderen Rechten
                //angesprochen wird
                PipeSecurity ps = PipeSecurityGenerator.GeneriereSecurity();
                //Instanziieren des PipeServerStreams
                NamedPipeServerStream pipeServerStream = new NamedPipeServerStream(PipeServer.pipeName,
                                         PipeDirection.InOut, PipeServer.maxAnzahlThreads, PipeTransmissionMode.Byte,
                                        PipeOptions.Asynchronous, BUFFER_SIZE, BUFFER_SIZE, ps);
                psd = new PipeServerDaten(pipeServerStream);
                lock (m_serverInVerwendung)
                {
                    m_serverInVerwendung.AddServer(psd);
                }
                //auf eingehende Verbindungen warten (client muss ein natives Handle auf die Pipe haben) 
                pipeServerStream.BeginWaitForConnection(WaitForConnectionCallback, psd);
                // This worker blocks here while the callback runs on a thread-pool thread; only
                // the callback sets this event.
                psd.ConnectionBeendetEvent.WaitOne();
                //nachdem der Datenaustausch durchgeführt wurde und auch das Callback beendet wurde,
                //kann dieser Thread ebenfalls beendet werden
            }
            catch (IOException e)
            {
                LogUtil.Log("Pipe IO Exception  : " + e.Message + e.StackTrace);
            }
            catch (Exception e)
            {
                LogUtil.Log("Pipe Exception  : " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// WaitForConnectionCallback ist die Callback Funktion, welche aufgerufen wird, wenn eine Anfrage aufläuft.
        /// </summary>
        /// <param name="_result"></param>
        private void WaitForConnectionCallback(IAsyncResult _result)
        {
            PipeServerDaten psd = _result.AsyncState as PipeServerDaten;
            NamedPipeServerStream pipeServerStream = psd.Server;
            try
            {
                pipeServerStream.EndWaitForConnection(_result);
                lock (m_serverInVerwendung)
                {
                    // Decremented again by threadBeendetEH when the request is finished.
                    m_serverInVerwendung.zaehler++;
                }
                if (INI.LogJN)
                {
                    Console.Beep(3000, 12);
                }
                try
                {
                    //Daten lesen, um zu wissen um welchen Client es sich handelt. Login?
                    string daten = LeseDatenEin(pipeServerStream);

                    string ergebnis = abarbeiter(daten);

                    SchreibeDaten(pipeServerStream, ergebnis);
                    Thread waitForPipeDrain = new Thread(delegate(object par)
                    {
                        NamedPipeServerStream pipe = par as NamedPipeServerStream;
                        pipe.WaitForPipeDrain();
                        pipe.Disconnect();
                        pipe.Close();
                    });
                    //PollCheck erzwingt ein Ende. Es wird auf den Thread gewartet. Der bekommt einPipeServerStream object als Übergabe
                    //angeboten. Wenn gewollt, kann beim Überschreiten des Timeouts die Stream-Schließ-Routine aufgerufen
                    //werden.
                    Win32.PollCheck(100, INI.Timeout_Dope, waitForPipeDrain, pipeServerStream, delegate(object par) { NamedPipeServerStream pipe = par as NamedPipeServerStream; pipe.Close(); });
                }
                catch (IOException e)
                {
                    LogUtil.Log("Pipe IO Exception  : " + e.Message);
                    pipeServerStream.Close();
                }
                catch (Exception e)
                {
                    LogUtil.Log("Pipe Exception  : " + e.Message + e.StackTrace);
                    pipeServerStream.Close();
                }
                finally
                {
                    //psd kann null sein, wenn zwischen PipeServer_BeginWaitForConnection und dem Callback die Verbindung getrennt wird
                    //dies passiert z.B. wenn ein MakroStop während einer PipeAnfrage von einem Client aufgerufen wird.
                    //Der Client wird beendet, da der INI-Timeout überschritten wird. Daraufhin behält der Server dennoch die Pipe-
                    //Verbindung. Da das aber eigentlich nicht sein sollte.
                    if (psd != null)
                    {
                        lock (m_serverInVerwendung)
                        {
                            m_serverInVerwendung.DeleteServer(psd);
                        }
                    }
                    // Raised even after an IOException, so a failed request still decrements the
                    // counter and gets a replacement worker.
                    m_ereignisse.MsgThreadBeendetEvent();
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            // Runs after a swallowed cancel or dispose exception too, so the waiting worker thread
            // is always released.
            psd.ConnectionBeendetEvent.Set();
        }

        /// <summary>
        /// SchreibeDaten wird aufgerufen, wenn man die gelesenen Daten weiter verarbeiten muss.
        /// </summary>
        /// <param name="pipeServer"></param>
        private void SchreibeDaten(NamedPipeServerStream pipeServer, string daten)
        {
            // Uses the system ANSI code page, the same one LeseDatenEin and the client use.
            StreamWriter wr = new StreamWriter(pipeServer, Encoding.Default) { AutoFlush = true };
            wr.Write(daten);
        }

        /// <summary>
        /// Liest die Daten ein, welche vom Client gesendet wurden und anschließend formatiert werden.
        /// </summary>
        /// <param name="pipeServerStream">Der Stream der Pipe</param>
        /// <returns>Die eingelesenen Daten</returns>
        private string LeseDatenEin(NamedPipeServerStream pipeServerStream)
        {
            byte[] puffer = new byte[BUFFER_SIZE];
            string str = string.Empty;
            StringBuilder sb = new StringBuilder();
            int intLoop = 0;
            int iAnzZeichEingelesen = 0;

            do
            {
                IAsyncResult result = pipeServerStream.BeginRead(puffer, 0, puffer.Length, null, null);
                if (!result.AsyncWaitHandle.WaitOne(MAX_TIME_FUER_READ, true))
                {
                    break;
                }
                iAnzZeichEingelesen = pipeServerStream.EndRead(result);
                // Only the bytes read are decoded. The data read so far is searched together with
                // the current block, so a marker split across two reads is found.
                str = Encoding.Default.GetString(puffer, 0, iAnzZeichEingelesen);
                sb.Append(str);
                if (endeErreicht(sb.ToString().ToCharArray()) > -1)
                {
                    break;
                }
                intLoop += iAnzZeichEingelesen - 1;
                puffer = new byte[BUFFER_SIZE];
            } while (iAnzZeichEingelesen > 0);

            str = sb.ToString();
            return str;
        }

        /// <summary>
        /// WarteAufOffenePipe wartet, bis ein Pipe frei geworden ist.
        /// </summary>
        private void WarteAufOffenePipe()
        {
            
            Thread warte_auf_pipe = new Thread(delegate(object par)
            {
                while (!IsPipeVerfuegbar)
                {
                    Thread.Sleep(50);
                }
            });
            Win32.PollCheck(100, INI.Timeout_Dope, warte_auf_pipe, null, delegate(object par) { NamedPipeServerStream pipe = par as NamedPipeServerStream; pipe.Close(); });
        }

        private bool IsPipeVerfuegbar
        {
            get
            {
                bool istVerfuegbar = false;
                lock (m_serverInVerwendung)
                {
                    istVerfuegbar = m_serverInVerwendung.zaehler < PipeServer.maxAnzahlThreads;
                }
                return istVerfuegbar;
            }
        }

        protected int endeErreicht(char[] str)
        {
            string teststring = new string(str);
            int result = -1;
            int pos = -1;
            if ((pos = teststring.IndexOf(beendigungsString)) >= 0)
            {
                // Returns the index just past the end string; for "</MELTENEX_INIT>" at 10 the result
                // is 21.
                result = pos + beendigungsString.Length;
            }
            else if ((pos = getEndOfDefaultCommands(teststring)) >= 0)
            {
                result = pos;
            }
            return result;
        }

        /// <summary>
        /// Compares every string constant of EN_ANFRAGE_BEFEHLE against the upper-cased data, so a
        /// control command needs no end string.
        /// </summary>
        protected int getEndOfDefaultCommands(string data)
        {
            int result = -1;
            int pos = -1;
            FieldInfo[] enANFRAGE_BEFEHLE_Felder = typeof(EN_ANFRAGE_BEFEHLE).GetFields();
            foreach (FieldInfo fi in enANFRAGE_BEFEHLE_Felder)
            {
                object o = fi.GetValue(null);
                if (o != null && o is string)
                {
                    string acessCode = o as string;
                    if ((pos = data.ToUpper().IndexOf(acessCode)) >= 0)
                    {
                        result = pos + acessCode.Length;
                        break;
                    }
                }
            }
            return result;
        }

        protected int endeErreicht(byte[] str)
        {
            char[] chars = Encoding.Default.GetChars(str);
            return endeErreicht(chars);
        }

        #endregion Funktions-Methoden

        #region Klassen
        public delegate string Abarbeiter(string _eingang);

        public static class EN_ANFRAGE_BEFEHLE
        {
            public const string Stop = "<##'STOPES'##>";
            public const string ReloadDB = "<##'RELOADDB'##>";
            public const string Pause = "<##'PAUSE'##>";
            public const string Continue = "<##'RESUME'##>";
            public const string Version = "<##'VERSION'##>";
            public const string DeleteCache = "<##'DELCACHE'##>";
        }

        private class Ereignisse
        {
            public event EventHandler<eventargs> ThreadBeendet;
            public void MsgThreadBeendetEvent()
            {
                EventHandler<eventargs> ebEreignis = ThreadBeendet;
                if (ebEreignis != null)
                {
                    ebEreignis(this, new eventargs());
                }
            }
        }
        private class eventargs : EventArgs { }
        #endregion Klassen

    }

    /// <summary>
    /// Holds one server stream with an ID and the event that tells its worker thread the request is
    /// finished.
    /// </summary>
    class PipeServerDaten
    {

        public NamedPipeServerStream Server
        {
            get;
            set;
        }

        public Guid ID
        {
            get;
            set;
        }

        public AutoResetEvent ConnectionBeendetEvent
        {
            get;
            set;
        }


        public PipeServerDaten(NamedPipeServerStream _serverStream)
        {
            Server = _serverStream;
            ID = Guid.NewGuid();
            ConnectionBeendetEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// ID wird für das Logging benötigt
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ID.ToString(); ;
        }
    }
}
