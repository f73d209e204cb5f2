/*
 * Client side of a named pipe. The constructors fill a PipeClientDaten with server, name,
 * per-attempt timeout and attempt count. VerbindeDich opens an in/out stream with Impersonation
 * level and retries PipeClientConnecter.Connect until it succeeds or the attempts run out. On
 * success it wraps the stream in Sw and Sr and sets IsConnected; on failure it closes the stream
 * and reports through MeldungsMethode.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class PipeClient : PipeBasis
    {
        private NamedPipeClientStream pipeClient;
        /// <summary>
        /// Set only by VerbindeDich on success and cleared by TrenneDich; a failed connect leaves
        /// an earlier value untouched.
        /// </summary>
        public bool IsConnected = false;

        public delegate void delMeldungsMethode(string _meldung);

        protected PipeClientDaten pipeClientDaten = new PipeClientDaten();
        private delMeldungsMethode meldungsMethode;

        public PipeClientDaten PipeDaten
        {
            get { return pipeClientDaten; }
        }

        public PipeClient()
        {

        }

        /// <summary>
        /// Takes timeout and attempt count from INI and passes a null MeldungsMethode, so failures
        /// of this form show only in the return value and the log.
        /// </summary>
        public PipeClient(string _pipeServer, string _pipeName) :
            this(_pipeServer, _pipeName, Encoding.Default, null, INI.DopeMaxZeitProVerbindungsVersuch, INI.DopeMaxVerbindungsVersuche)
        {
        }

        public PipeClient(string _pipeServer, string _pipeName, Encoding _enc, delMeldungsMethode _meldungsMethode, int _timeout, int _maxVersuche)
        {
            pipeClientDaten.PipeServer = _pipeServer;
            pipeClientDaten.PipeName = _pipeName;
            pipeClientDaten.MaxZeitProVerbindungsVersuch = _timeout;
            pipeClientDaten.MaxVerbindungsVersuche = _maxVersuche;

            this.MeldungsMethode = _meldungsMethode;
            this.Enc = _enc;
        }

        public delMeldungsMethode MeldungsMethode
        {
            get { return meldungsMethode; }
            set { meldungsMethode = value; }
        }

        private Encoding enc;
        public Encoding Enc
        {
            get
            {
                return enc;
            }
            set
            {
                enc = value;
            }
        }


        private StreamWriter sw;
        public StreamWriter Sw
        {
            get { return sw; }
            set { sw = value; }
        }


        private StreamReader sr;
        public StreamReader Sr
        {
            get { return sr; }
            set { sr = value; }
        }

        public bool VerbindeDich()
        {
            bool istVerbunden = false;
            try
            {
                pipeClient = new NamedPipeClientStream(pipeClientDaten.PipeServer, pipeClientDaten.PipeName,
                                                       PipeDirection.InOut, PipeOptions.WriteThrough,
                                                       TokenImpersonationLevel.Impersonation);

                // Only ConnectException counts as a failed attempt, so MaxVerbindungsVersuche 3
                // gives up after three timeouts or missing-pipe errors, while other exceptions end
                // the loop at once.
                uint anzVersuche = 0;

                while (!istVerbunden && anzVersuche < pipeClientDaten.MaxVerbindungsVersuche)
                {
                    try
                    {
                        PipeClientConnecter connecter = new PipeClientConnecter(pipeClient);
                        connecter.Connect(pipeClientDaten.MaxZeitProVerbindungsVersuch);

                        // Both wrappers use Encoding.Default regardless of Enc and share the one
                        // pipe stream.
                        Sw = new StreamWriter(pipeClient, Encoding.Default);
                        Sr = new StreamReader(pipeClient, Encoding.Default);
                        istVerbunden = true;
                    }
                    catch (ConnectException)
                    {
                        anzVersuche++;
                        LogUtil.Log(String.Format("WARNUNG: PipeClient Connect gescheitert Versuch {0} / {1}", anzVersuche, pipeClientDaten.MaxVerbindungsVersuche));
                    }
                }

                if (istVerbunden == false)
                {
                    pipeClient.Close();
                    if (MeldungsMethode != null)
                    {
                        // With the default of 300 this reads "MaxZeitProVerbindungsVersuch von 300
                        // ms erreicht", even when the attempts failed because the pipe was
                        // missing.
                        string meldung = "MaxZeitProVerbindungsVersuch von " + pipeClientDaten.MaxZeitProVerbindungsVersuch.ToString() + " ms erreicht";
                        MeldungsMethode(meldung);
                    }
                }
                else
                {
                    // Verbindung war erfolgreich
                    this.IsConnected = true;
                }
            }
            catch (ArgumentNullException e1)
            {
                // Argument errors, such as an invalid server, name or timeout, skip the retries,
                // go to MeldungsMethode if it is set, and make the method return false.
                if (MeldungsMethode != null)
                {
                    string meldung = e1.Message;
                    MeldungsMethode(meldung);
                }
            }
            catch (ArgumentOutOfRangeException e2)
            {
                if (MeldungsMethode != null)
                {
                    string meldung = e2.Message;
                    MeldungsMethode(meldung);
                }
            }
            catch (ArgumentException e3)
            {
                // Must stay after its two subclasses above, or those catch blocks would become
                // unreachable and fail to compile.
                if (MeldungsMethode != null)
                {
                    string meldung = e3.Message;
                    MeldungsMethode(meldung);
                }
            }

            return istVerbunden;
        }


        public void TrenneDich()
        {
            // Requires an earlier VerbindeDich, since the stream field is assigned only there.
            pipeClient.Close();
            this.IsConnected = false;
        }

        private static void ConnectCallback(Object parameter)
        { 

        }
    }
}
