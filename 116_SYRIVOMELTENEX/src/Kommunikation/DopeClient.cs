using System;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Threading;

using SYRIVO.Meltenex.Global.Caching.BasisCache;
using EVNENEX.Kommunikation.Properties;

using SYRIVO.MELTENEX.Win32;

namespace SYRIVO.MELTENEX.Kommunikation
{
    /// <summary>
    /// DopeClient implementiert alle Kommunikation mit dem Programm Dope
    /// </summary>
    public class DopeClient : PipeClient
    {
        #region Constant

        /// <summary>
        /// maximale Pufferlänge für einzugebende Dope-Rechnungsdaten in einem Lesevorgang
        /// </summary>
        private const int BUFFER_SIZE = 65535;

        /// <summary>
        /// Konstante für Return Value von Dope
        /// </summary>
        private const string RESPONE_WERT_BEI_ERFOLG = "208";

        /// <summary>
        /// Konstanten für Fehlermeldungen
        /// </summary>
        private const String FEHLER_RUECKANTWORT = "Dope hat Fehler gemeldet";
        private const String FEHLER_TIMEOUT = "Dope hat nach Timeout nicht reagiert";
        private const String FEHLER_BEIM_LESEN = "Kann nicht von Dope Pipe lesen";
        private const String FEHLER_BEIM_SCHREIBEN = "Kann nicht an Dope Pipe schreiben";
        private const String FEHLER_VERBINDUNG = "Kann keine Verbindung zu Dope herstellen";

        /// <summary>
        /// standardmässig endet ein Übertragungsvorgang wenn man auf eine #0 stösst 
        /// was in Hex das Folgende ist
        /// </summary>
        private string beendigungsString = "0201FEFF00000000FFFE0102";

        #endregion

        #region Statics
        static private BT_SimpleCache _cache = null;
        static private int _sendCounter = 0;
        /// <summary>
        /// Time of the last finished CallDope; with the start value, the first spacing wait in
        /// CallDope always comes out negative and is skipped.
        /// </summary>
        static DateTime _zeitDopeZuletztFertig = new DateTime(2008, 1, 1);

        /// <summary>
        /// Gibt an, ob Dope-Anfragen zur Zeit gestoppt sind.
        /// Dopes werden in das DopeCache verschoben und sollen dann von
        /// Threads aus dem Homeserver abgearbeitet werden
        /// </summary>
        static private bool _dopePaused = false;
        #endregion

        #region Konstruktor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="_progVersion">ProgrammVersion des aufrufenden Programms > ClientVersion</param>
        /// <param name="_meldungsMethode">Delegatenmethode </param>
        /// <param name="_timeout">Timeout für den Lesevorgang</param>
        /// <param name="_anzahlVersuche">Anzahl Verbindungsversuche bis abgebrochen werden soll</param>
        public DopeClient(string _progVersion,
                          delMeldungsMethode _meldungsMethode,
                          Int32 _timeout,
                          Int32 _anzahlVersuche)
        {
            // The cache is shared by all instances and is created only once, and only for a local
            // cache setting; with any other non-"Kein" setting it stays null.
            if (_cache == null)
            {
                if (INI.CacheDaten.CacheArt == IniDaten.CacheEnum.SimpleCache)
                {
                    _cache = new BT_SimpleCache(INI.CacheDaten.MaxEntries, CachingStrategies.LFU);
                }
            }
            PipeNameBuilder myNameBuilder = new PipeNameBuilder(System.Windows.Forms.SystemInformation.UserName, _progVersion);
            myNameBuilder.IsService = INI.IsService;
            pipeClientDaten.PipeServer = INI.SERVER_Name;
            // Overwrites the pipe data with the Dope pipe name for this user, version and service
            // setting.
            pipeClientDaten.PipeName = myNameBuilder.BuildPipeName(PipeNameBuilder.PipeKunde.Dope);

            LogUtil.Log("Pipe To Dope: " + pipeClientDaten.PipeName + " Auf Server: " + pipeClientDaten.PipeServer);

            MeldungsMethode = _meldungsMethode;
            pipeClientDaten.MaxVerbindungsVersuche = _anzahlVersuche;

            if (!VerbindeDich())
            {
                if (_meldungsMethode != null)
                {
                    _meldungsMethode(FEHLER_VERBINDUNG);
                }

                // The constructor throws if it cannot connect, so a DopeClient that exists has
                // always connected.
                throw new DopeException(FEHLER_VERBINDUNG);
            }
        }
        public DopeClient(string _pipeServer,
                          string _pipeName,
                          delMeldungsMethode _meldungsMethode,
                          Int32 _timeout,
                          Int32 _anzahlVersuche)
            : base(_pipeServer, _pipeName, System.Text.Encoding.UTF7, _meldungsMethode, _timeout, _anzahlVersuche)
        {
            if (!VerbindeDich())
            {
                if (_meldungsMethode != null)
                {
                    _meldungsMethode(FEHLER_VERBINDUNG);
                }
                throw new DopeException(FEHLER_VERBINDUNG);
            }
        }
        #endregion

        #region Properties
        public string BeendigungsString
        {
            get { return beendigungsString; }
            set { beendigungsString = value; }
        }
        #endregion

        /// <summary>
        /// Return String
        /// </summary>
        /// <returns></returns>
        public String Sende(String _xml, Int32 _timeout)
        {
            return this.Sende(_xml, true, _timeout);
        }

        #region public Methoden

                /// <summary>
        /// Sendet die Fragen XML zu Dope und ermittelt optional die Rückantwort.
        /// Optional wird nur ein Timeout zur verfügung gestellt, welcher sicherstellt,
        /// daß das aufrufende Programm nicht ewig hängt, falls es zwar eine Fehlerrückmeldung
        /// von Dope gibt, aber warum auch immer Dope bereits beendet ist und die Pipe
        /// somit nicht geschlossen werden kann.
        /// </summary>
        /// <param name="_xml">Fragen XML für Dope</param>
        /// <param name="_antwortErwartet">falls true wird auf eine Antwort gewartet</param>
        /// <param name="_timeout">falls Antwort erwartet und Dope antwortet nach _timeout Millisekunden
        /// nicht wird ein Abbruch erzwungen und eine Exception geworfen</param>
        /// <returns></returns>
        public String Sende(String _xml, Boolean _antwortErwartet, Int32 _timeout)
        {
            String rueck = String.Empty;
            SendeDaten sendeDaten = new SendeDaten(_xml, _antwortErwartet);
            // The timeout is stored on the shared pipe data, so it applies to every later call on
            // this instance.
            pipeClientDaten.Timeout = _timeout;

            sende(sendeDaten);
            rueck = sendeDaten.RueckXml;
            return rueck;
        }

        /// <summary>
        /// Sets the finished event only on success; after an error or cancel, a waiter on
        /// EventBeendet is never released.
        /// </summary>
        private void sendeVorgangErledigt(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                SendeDaten sendeDaten = e.Result as SendeDaten;
                sendeDaten.EventBeendet.Set();
            }
        }

        /// <summary>
        /// Sendet die Antwortsdaten zu Dope
        /// </summary>
        /// <param name="sendeDaten">Daten mit SendeXml und String für Rückantwort </param>
        private void schreibe(SendeDaten sendeDaten)
        {
            String xml = sendeDaten.SendeXml;
            try
            {
                // XML in Bytestream des Codes UTF7 umwandeln
                Char[] schreibePuffer = Encoding.UTF7.GetChars(Encoding.UTF7.GetBytes(xml));

                Char[] dopeEnde;
                // Zeichen für Ende der Client XMl in Bytestream umwandeln:
                dopeEnde = new Char[beendigungsString.Length / 2];
                // Each two hex digits become one char; the 24-digit default gives 12 terminator
                // chars written after the XML.
                for (int count = 0; count < beendigungsString.Length / 2; count++)
                {
                    dopeEnde[count] = (char)Convert.ToUInt16(beendigungsString.Substring(count * 2, 2), 16);
                }

                // Puffer auf Pipe schreiben:
                Sw.AutoFlush = true;

                Sw.Write(schreibePuffer);
                Sw.Write(dopeEnde);
            }
            catch (Exception e)
            {
                throw new DopeException(FEHLER_BEIM_SCHREIBEN, e);
            }
            if (INI.LogJN)
            {
                LogUtil.Log("Schreibvorgang an Dope erledigt");
            }
        }

        /// <summary>
        /// Liest die Antwortsdaten von Dope
        /// </summary>
        /// <returns>ReturnString</returns>
        private String lese()
        {
            // ReturnStream bestimmen:
            String Rueck = String.Empty;

            try
            {
                ArrayList bufferListe = new ArrayList();
                Char[] lesePuffer = new Char[BUFFER_SIZE];
                Int32 gelesenerIndex;
                Int32 lagerIndex = -1;

                // lesen solange man nicht am Bufferende ankommt
                while ((gelesenerIndex = Sr.Read(lesePuffer, 0, lesePuffer.Length)) != 0)
                {
                    // Log Lo Feedback for small buffers
                    if (gelesenerIndex < 300 && INI.LogJN)
                    {
                        LogUtil.Log("Dope Lesevorgang mit Kleinstmenge " + gelesenerIndex.ToString());
                    }

                    // Buffer anlegen und mit Buffer erfassen, in Liste stecken
                    UebertragungsBuffer derBuffer = new UebertragungsBuffer(lesePuffer, gelesenerIndex);
                    bufferListe.Add(derBuffer);

                    // Only the last 10 times the hex string's length in chars is searched; with
                    // the default 24 that is 240 chars.
                    Int32 letztelaenge = BeendigungsString.Length * 10;
                    //Testbuffer zusammenstellen:
                    Char[] testBuffer = new Char[letztelaenge];
                    Int32 testIndex = 0;

                    // von hinten nach vorne den Buffer zusammenbauen:
                    for (Int32 count = (bufferListe.Count - 1); count >= 0; count--)
                    {
                        UebertragungsBuffer tmpBuffer = bufferListe[count] as UebertragungsBuffer;
                        Char[] tmpCharBuffer = tmpBuffer.Buffer;

                        //daten des windows eintragen
                        Int32 startCopyIndex = Math.Max(tmpBuffer.GeleseneBytes - letztelaenge + testIndex, 0);
                        Int32 tmpBufferLen = tmpBuffer.GeleseneBytes - startCopyIndex;
                        // Chars go to the right-hand end of testBuffer; if fewer than the window
                        // were read, the left part stays zero-filled.
                        Int32 dest = letztelaenge - testIndex - tmpBufferLen;

                        //Daten werden reinkopiert:
                        System.Array.Copy(tmpCharBuffer, startCopyIndex, testBuffer, dest, tmpBufferLen);

                        testIndex += tmpBufferLen;

                        if (testIndex >= letztelaenge)
                        {
                            break;
                        }
                    }
                    // testen ob ende dieser Lesevorgänge erreicht ist
                    // falls nicht wird Lesevorgang mit dem nächsten Durchlauf fortgesetzt
                    try
                    {
                        // Returns the terminator's position in testBuffer, or -1; an exception
                        // counts as not found and reading goes on.
                        lagerIndex = PipeBasis.endeErreicht(testBuffer, this.beendigungsString, testIndex);
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Log(ex.Message);
                        lagerIndex = -1;
                    }

                    if (lagerIndex > -1)
                    {
                        // Everything from the terminator onwards is cut from the newest chunks
                        // backwards, so the terminator is not part of the reply.
                        Int32 bytesZuSubtrahieren = testIndex - lagerIndex;
                        for (Int32 count = (bufferListe.Count - 1); count >= 0; count--)
                        {
                            if (bytesZuSubtrahieren <= 0)
                            {
                                break;
                            }
                            UebertragungsBuffer tmpBuffer = bufferListe[count] as UebertragungsBuffer;
                            LogUtil.Log("BytesZuSubtrahieren: " + bytesZuSubtrahieren.ToString());
                            Int32 zuSubtrahieren = Math.Min(bytesZuSubtrahieren, tmpBuffer.GeleseneBytes);
                            LogUtil.Log("zuSubtrahieren: " + zuSubtrahieren.ToString());
                            tmpBuffer.GeleseneBytes -= zuSubtrahieren;
                            bytesZuSubtrahieren -= zuSubtrahieren;
                        }
                        break;
                    }

                    // A new array for each read, because every UebertragungsBuffer keeps its own
                    // array.
                    lesePuffer = new char[BUFFER_SIZE];
                }

                // Zuerst den Rückstring zusammenbauen:
                foreach (UebertragungsBuffer uebBuffer in bufferListe)
                {
                    Rueck += new String(uebBuffer.Buffer).Substring(0, uebBuffer.GeleseneBytes);
                }

            }
            catch (Exception exc)
            {
                throw new DopeException(exc.Message, exc);
            }

            return Rueck;
        }
        /// <summary>
        /// Loescht den Cache, falls er existiert und eingeschaltet ist
        /// </summary>
        public static bool LoescheCache()
        {
            Boolean result = false;
            if (_cache != null)
            {
                // Clears only when the cache exists and is still set to local; returns whether a
                // reset happened.
                if (INI.CacheDaten.CacheArt == IniDaten.CacheEnum.SimpleCache)
                {
                    _cache.Reset();
                    result = true;
                }
            }

            return result;
        }

        #endregion


        /// <summary>
        /// Kommunikation mit Dope. Schreibt SendeXm und schreibt ReturnXml ins Sendeobjekt.
        /// </summary>
        /// <param name="sendeDaten">String mit der Client Frage in Xml Form, Rückantwort-Objekt</param>
        private void sende(SendeDaten sendeDaten)
        {
            LogUtil.Log("Sendevorgang an Dope gestaret");
            
            String xml = string.Empty;
            String hashKey = string.Empty;
            Boolean isResponseFromCache = false;

            //wait until Dope is not paused:
            SpinWait.SpinUntil(() => !DopePaused);

            Stopwatch sw = new Stopwatch(); sw.Start();

            if (INI.CacheDaten.CacheArt != IniDaten.CacheEnum.Aus)
            {
                // The stop command is never looked up in the cache, so it always reaches Dope.
                if (!sendeDaten.SendeXml.Equals(Settings.Default.StopDopeXml))
                {
                    MD5CryptoServiceProvider myMD5 = new MD5CryptoServiceProvider();
                    // The MD5 digest is turned into a string with the default code page to use as
                    // the cache key; the same request XML always gives the same key.
                    Byte[] tmpbytes = myMD5.ComputeHash(Encoding.Default.GetBytes(sendeDaten.SendeXml));
                    hashKey = Encoding.Default.GetString(tmpbytes);

                    // Uses _cache when the setting is not "Kein"; the constructor creates it only
                    // for the local setting.
                    Object cacheResult = _cache.Pull(hashKey);
                    if (cacheResult != null)
                    {
                        xml = cacheResult as String;
                        isResponseFromCache = true;
                    }
                }
            }

            if (!isResponseFromCache)
            {
                //Nun den Clientstring senden:
                try
                {
                    schreibe(sendeDaten);
                }
                catch (DopeException)
                {
                    throw;
                }

                if (sendeDaten.AntwortErwartet)
                {
                    // Jetzt falls gefordert warten auf Antwortsklient:
                    try
                    {
                        xml = lese();
                        // Throws DopeException when the status is not 208, so failed replies are
                        // never cached below.
                        AnalysiereDopeReply(xml);
                    }
                    catch (DopeException)
                    {
                        throw;
                    }
                }

                if (INI.LogJN)
                {
                    LogUtil.Log("Dope Sendevorgang komplett durch" + xml.Substring(0, Math.Min(xml.Length, 30)));
                }

                // The result is discarded, so the returned and cached XML keep their line breaks.
                entferneLeerzeichen(xml);
            }

            sw.Stop();
            sendeDaten.RueckXml = xml;

            if (!isResponseFromCache)
            {
                if (INI.CacheDaten.CacheArt != IniDaten.CacheEnum.Aus)
                {
                    //not from cache so add to cache
                    _cache.Put(hashKey, xml);
                }
            }
            //#Analysedaten:
            if (INI.LoggingArt == LogArt.Cache)
            {
                StringBuilder sb = new StringBuilder();
                // Fields are "#"-separated: request, elapsed ms, reply length, from cache, cache
                // stats.
                sb.Append("#cachelog#");
                sb.Append(sendeDaten.SendeXml);
                sb.Append("#");
                sb.Append(sw.ElapsedMilliseconds.ToString());
                sb.Append("#");
                sb.Append(sendeDaten.RueckXml.Length.ToString());
                sb.Append("#");
                sb.Append(isResponseFromCache.ToString());
                sb.Append("#");
                sb.Append(_cache != null ? _cache.GetCacheStats().ToString() : string.Empty);

                LogUtil.Log(sb.ToString());
            }
        }


        /// <summary>
        /// Entfernt die Leerzeichen Cr/Lf aus Dopexml  
        /// </summary>
        /// <param name="text"></param>
        private static void entferneLeerzeichen(string text)
        {
            text = text.Replace(Environment.NewLine, string.Empty);
        }



        /// <summary>
        /// wertet die Rueckantwort von Dope aus. Falls ein FEHLER aufgetreten ist,
        /// wird der geworfen. Man kann das Protokoll mit der Rückmeldung Wert 208 bestbestätigen.
        /// </summary>
        /// <param name="_xml">Von Dope zurückgelieferte Xml Datei</param>
        public static void AnalysiereDopeReply(String _xml)
        {
            try
            {
                XmlDocument antwortDoc = new XmlDocument();
                antwortDoc.LoadXml(_xml);
                // A missing reply element or statusCode attribute raises NullReferenceException,
                // which the generic catch turns into a DopeException.
                XmlNodeList nodes = antwortDoc.GetElementsByTagName("reply");
                String code = nodes.Item(0).Attributes.GetNamedItem("statusCode").Value;

                // falls einer der Fehlerwerte auftritt
                // wird eine Exception geworfen
                if (code != RESPONE_WERT_BEI_ERFOLG)
                {
                    String fehlerText = string.Format("{0} : Code: {1}", FEHLER_RUECKANTWORT, code);

                    if (INI.LogJN)
                    {
                        LogUtil.Log(fehlerText);
                    }

                    throw new DopeException(fehlerText);
                }
            }
            catch (DopeException ex)
            {
                LogUtil.Log(ex.Message + ex.StackTrace);
                // Wraps again so the logged DopeException becomes the inner exception.
                throw new DopeException(ex);
            }
            catch (Exception ex)
            {
                LogUtil.Log(ex.Message + ex.StackTrace);
                throw new DopeException(FEHLER_RUECKANTWORT, ex);
            }
        }

        /// <summary>
        /// holt aus Dope-Antwort-XML die Base64-PDF-Darstellung
        /// </summary>
        /// <param name="_xml">Dope-Antwort-XML</param>
        /// <returns>PDF als Base64-String oder empty</returns>
        public static String getPDF(String _xml)
        {
            String pdfString = String.Empty;

            // An empty reply or a parse failure both give an empty string; null input goes into
            // LoadXml and is swallowed by the catch.
            if (_xml != String.Empty)
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(_xml);
                    XmlNodeList nl = doc.GetElementsByTagName("fdoc-value");
                    // Only the first fdoc-value element is used; if there is none, the exception
                    // is swallowed and an empty string is returned.
                    pdfString = nl.Item(0).InnerText;
                }
                catch
                {
                    // gesucht wurde eine ungültige XML
                }
            }
            return pdfString;
        }

        /// <summary>
        /// Gibt an, ob Dope-Anfragen zur Zeit gestoppt sind.
        /// Dopes werden in das DopeCache verschoben und sollen dann von
        /// Threads aus dem Homeserver abgearbeitet werden
        /// </summary>
        static public bool DopePaused
        {
            get
            {
                return _dopePaused;
            }
            set
            {
                _dopePaused = value;
            }
        }


        /// <summary>
        /// falls der Dope-Server in der dope.properties-Datei vorbelegt wurde,
        /// wird dieser An diesem Arbeitsplatz benutzt
        /// </summary>
        public static string getPipeServerFromProps(IniFile _ini)
        {
            string erg = string.Empty;

            erg = _ini.GetValueFromIni("");


            return erg;
        }

        /// <summary>
        /// Kills Dope-Prozess
        /// </summary>
        public static void Kill_Dope()
        {

            try
            {
                String path;
                String DopeEXE = null;
                Process[] DopeProcessArray = null;
                Process curProcess = null;

                try
                {
                    curProcess = Process.GetCurrentProcess();
                    path = curProcess.MainModule.FileName;
                    path = Path.GetDirectoryName(path);

                    DopeEXE = INI.DOPE_JAVA_PFAD;
                    String tmp = Path.GetDirectoryName(DopeEXE);
                    String DopeProcessName = Path.GetFileNameWithoutExtension(DopeEXE);
                    // Finds candidate processes by the file name of the configured executable; the
                    // full path is compared below.
                    DopeProcessArray = Process.GetProcessesByName(DopeProcessName);
                }
                catch (Exception e)
                {
                    if (INI.LogJN) LogUtil.Log("Fehler: Holen der java-Prozesse" + e.Message);
                }


                // If the lookup above failed, the array is null and the foreach throws; the outer
                // empty catch swallows that.
                foreach (Process java in DopeProcessArray)
                {
                    try
                    {
                        #region Erklärung
                        // der codeteil hinter dem if-Abfrage prüft ob der Java Prozesname aus der Ini mit dem 
                        // Ini Porzess übereinstimmt-
                        #endregion
                        if (java.MainModule.FileName.ToLower() == DopeEXE.ToLower())
                        {
                            java.Kill();

                            break;
                        }

                    }
                    catch (Exception e)
                    {
                        if (INI.LogJN) 
                        {
                            LogUtil.Log("Kein Dope Prozess findbar / CATCH" + e.Message);
                        }
                    }
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// Statische Methode um ohne einzupacken schnell mit Dope Rechnungen zu realisieren
        /// </summary>
        /// <param name="_version">Version der aufrufenden Software</param>
        /// <param name="_xml">Eigentliche Dope-XML</param>
        /// <returns></returns>
        public static String CallDope(String _version, String _xml)
        {
            return CallDope(_version, _xml, true);
        }

        /// <summary>
        /// Statische Methode um ohne einzupacken schnell mit Dope Rechnungen zu realisieren
        /// </summary>
        /// <param name="_version">Version der aufrufenden Software</param>
        /// <param name="_xml">Eigentliche Dope-XML</param>
        /// <param name="_antwortErwartet">true wenn es etwas zurückgibt falsch wenn nur versendet werden soll</param>
        /// <returns></returns>
        public static String CallDope(String _version, String _xml, bool _antwortErwartet)
        {
            try
            {
                // The value read here is not used any further.
                Int32 timeToWait = INI.Timeout_Dope;
            }
            catch
            {
            }

            DateTime startzeit = DateTime.Now;

            if (INI.LogJN)
            {
                LogUtil.Log("Erstelle PDF via Dope...");
                LogUtil.Log("Start: " + startzeit.ToString());
            }

            String pdf = String.Empty;

            try
            {
                #region try
                // sync wer wann schreiben kann:
                if (INI.LogJN)
                {
                    System.Console.Beep(100, 100);
                }

                // Admits at most MaxDopeRequests callers at once; the check and the increment are
                // separate steps, so two threads may both pass.
                SpinWait.SpinUntil(() => _sendCounter < INI.MaxDopeRequests);
                System.Threading.Interlocked.Increment(ref _sendCounter);
                LogUtil.Log(String.Format("SendCounter To Dope {0}", _sendCounter));

                // With only one request allowed, keeps DopeTimeToWaitInMs between the end of one
                // call and the start of the next.
                if (INI.MaxDopeRequests == 1)
                {
                    // Example: wait 500 ms, last end 200 ms ago, so it sleeps 300 ms.
                    Int32 diffnextrun = INI.DopeTimeToWaitInMs - (Int32)(DateTime.Now - _zeitDopeZuletztFertig).TotalMilliseconds;
                    if (diffnextrun > 0)
                    {
                        System.Threading.Thread.Sleep(diffnextrun);
                    }
                }

                LogUtil.Log("Instanziiere DopeClient...");

                DopeClient myDopeClient = new DopeClient(_version,
                                                       null,
                                                       INI.DopeMaxZeitProVerbindungsVersuch,
                                                       INI.DopeMaxVerbindungsVersuche);

                LogUtil.Log("Sende xml an Dope...");

                String rueck = myDopeClient.Sende(_xml, _antwortErwartet, INI.Timeout_Dope);

                if (INI.LogJN)
                {
                    // Replies of 50 chars or fewer are logged as "Keine Antwort" even when they
                    // are not empty.
                    LogUtil.Log("Antwort erhalten" + (rueck.Length > 50 ? rueck.Substring(0, 50) : "Keine Antwort"));
                }

                if (_antwortErwartet)
                {
                    // An empty reply becomes an error only when a reply was asked for.
                    if (string.IsNullOrWhiteSpace(rueck))
                    {
                        throw new DopeException("Dope lieferte keine PDF!\n" + _xml);
                    }
                    pdf = DopeClient.getPDF(rueck);

                    LogUtil.Log("Antwort gelesen");
                }
            }
            catch (DopeException ex)
            {
                if (INI.LogJN)
                {
                    LogUtil.Log("FEHLER: Dope nicht erreichbar " + ex.ToString());
                }

                // throw ex resets the stack trace to this line.
                throw ex;
            }
            #endregion
            finally
            {
                // Runs on success and on failure, so the counter always drops and the spacing
                // timer restarts.
                _zeitDopeZuletztFertig = DateTime.Now;
                System.Threading.Interlocked.Decrement(ref _sendCounter);
            }

            if (INI.LogJN)
            {
                DateTime endzeit = DateTime.Now;
                TimeSpan dopeDauer = endzeit.Subtract(startzeit);
                LogUtil.Log("Dope-Dauer:" + dopeDauer.TotalMilliseconds);

            }


            return pdf;
        }

        /// <summary>
        /// Ruft über einen Anonymous Pipe Dope auf. Benötigt wird der Dateiname
        /// der XML Datei, die an Dope übergeben wird
        /// ACHTUNG: Die Funktion ist noch nicht implementiert
        /// </summary>
        /// <param name="_Dateiname">Dateiname der Datei</param>
        /// <returns>Rückgabe des Dope <see>Dopeobjekt</see></returns>
        public static String Call_Dope(String _Dateiname)
        {
            throw new NotImplementedException("Noch nicht unterstützt");
        }


        /// <summary>
        /// Startet Dope
        /// </summary>
        /// <returns>bool, ob Pipe upgedatet werden konnte</returns>
        public static Boolean Start_Dope()
        {
            return Start_Dope(true);
        }

        /// <summary>
        /// Startet Dope
        /// </summary>
        /// <param name="_lockDB">gibt an, ob Dope-DB vorab gelockt werden soll</param>
        /// <returns>bool, ob Pipe upgedatet werden konnte</returns>
        public static Boolean Start_Dope(bool _lockDB)
        {
            Boolean result = false;
            try
            {
                String myBatPath = INI.DOPE_PFAD + "StartDope.bat";

                if (_lockDB)
                {
                    try
                    {
                        // Lock errors are only logged; start-up goes on anyway.
                        setzeDBlckReadonly();
                    }
                    catch (DopeException ex)
                    {
                        LogUtil.Log(ex.Message + ex.StackTrace);
                    }
                }

                if (!DopeUeberpruefer.UeberpruefeDopeProperties())
                {
                    LogUtil.Log("Dope.Properties ungültig");
                    throw new DopeException("Dope.Properties ungültig");
                }

                // Runs StartDope.bat in the Dope folder with its window hidden; true means only
                // that the process was started.
                result = new Process
                {
                    StartInfo = { 
                                    FileName = myBatPath ,
                                    WorkingDirectory = INI.DOPE_PFAD,
                                    WindowStyle = ProcessWindowStyle.Hidden
                                }
                }.Start();

                // Clears the pause flag so the waiting sende calls go on.
                DopePaused = false;
            }
            catch (Exception e)
            {
                LogUtil.Log("Probleme beim Dope Start: " + e.Message + e.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Versucht die db.lck in den readonly-Modus zu versetzen
        /// </summary>
        private static void setzeDBlckReadonly()
        {
            String strPath = INI.DOPE_PROG_PFAD + @"DOPEDB\db.lck";
            try
            {

                if (!File.Exists(strPath))
                {
                    // Creates the lock file if it is missing, then sets it read-only.
                    using (StreamWriter sw = File.CreateText(strPath))
                    {
                        sw.WriteLine("DS gesperrt");
                        sw.Close();
                    }
                }

                FileAttributes atts = File.GetAttributes(strPath);
                if ((atts & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                {
                    File.SetAttributes(strPath, File.GetAttributes(strPath) | FileAttributes.ReadOnly);
                }
            }
            catch (Exception ex)
            {
                throw new DopeException("DB.lck kann nicht gesperrt werden", ex);
            }
        }


        /// <summary>
        /// Beendet Dope
        /// </summary>
        /// <param name="_wait">bool, ob gewartet werden soll. Falls Beende_Dope True liefert, bedeutet das, Dope kommt von der Beendigung
        /// aber nicht , daß Dope auch beendet ist (i.d.r. macht Dope noch ein paar Minusten länger aus)
        /// falls _wait=true wird er im default-INI-Timeout-Time auf ein Dope-Beende-Signal warten
        /// falls _wait=false kann man durch IsDopeRunning nachfragen, ob der Dope-Prozess fertig ist</param>
        /// <returns></returns>

        public static Boolean Beende_Dope(string _version, Boolean _wait)
        {
            return Beende_Dope(_version, _wait, false);
        }

        /// <summary>
        /// Beendet Dope (benutzt Timeout)
        /// </summary>
        /// <param name="_wait">bool, ob gewartet werden soll. Falls Beende_Dope True liefert, bedeutet das, Dope kommt von der Beendigung
        /// aber nicht , daß Dope auch beendet ist (i.d.r. macht Dope noch ein paar Minusten länger aus)
        /// falls _wait=true wird er im default-INI-Timeout-Time auf ein Dope-Beende-Signal warten
        /// falls _wait=false kann man durch IsDopeRunning nachfragen, ob der Dope-Prozess fertig ist
        /// Killt Dope nach Timeout </param>
        /// <returns></returns>
        public static bool Beende_Dope(String _version, bool _wait, bool _killNachWait)
        {
            try
            {
                // Sends the stop XML without waiting for a reply; as the stop XML, it is kept out
                // of cache lookups.
                CallDope(_version, Settings.Default.StopDopeXml, false);

                if (_wait)
                {
                    LogUtil.Log("Warte auf Beendigung von Dope...");

                    if (_killNachWait)
                    {
                        WaitForDopeStop(INI.Timeout_Dope, true);
                    }
                    else
                    {
                        // -1 waits with no time limit until no Dope process is found.
                        WaitForDopeStop(-1);
                    }
                }

                if (INI.LogJN)
                {
                    LogUtil.Log("Dope beendet");
                }
            }
            catch (Exception exc)
            {
                if (INI.LogJN)
                {
                    LogUtil.Log("Problem beim Beenden von Dope " + exc.Message);
                }
            }
            // Always returns true, even when stopping failed.
            return true;
        }

        /// <summary>
        /// Wait for Dope to Shut Down
        /// </summary>
        /// <param name="_maxzeit">maxmimale Wartezeit in Milli-Sekunden</param>
        private static bool WaitForDopeStop(Int32 _maxzeit)
        {
            return WaitForDopeStop(_maxzeit, false);
        }


        /// <summary>
        /// Wait for Dope to Shut Down
        /// </summary>
        /// <param name="_maxzeit">maxmimale Wartezeit in Milli-Sekunden</param>
        private static bool WaitForDopeStop(Int32 _maxzeit, Boolean _prozessKillNachMaxZeit)
        {
            TimerCallback tcb = WaitForDopeStopTCB;
            AutoResetEvent autoEvent = new AutoResetEvent(false);
            // Checks every 500 ms, starting after 200 ms, whether Dope is still running.
            Timer stateTimer = new Timer(tcb, autoEvent, 200, 500);
            Boolean timeout = !autoEvent.WaitOne(_maxzeit, true);
            // The timer is stopped before it is disposed so no further callbacks fire.
            stateTimer.Change(-1, -1);
            stateTimer.Dispose();


            // On timeout Kill_Dope runs even when _prozessKillNachMaxZeit is false.
            if (timeout)
            {
                if (INI.LogJN)
                {
                    LogUtil.Log("Timeout beim Beenden von Dope erreicht, Kille Prozesse");
                }

                try
                {
                    Kill_Dope();
                }
                catch
                {
                    if (INI.LogJN)
                    {
                        LogUtil.Log("Exception beim Killen der Prozesse");
                    }
                }
            }
            
            return !timeout;
        }

        /// <summary>
        /// Timer-Callback für das Warten auf das Dope-Ende
        /// </summary>
        /// <param name="stateInfo"></param>
        private static void WaitForDopeStopTCB(object stateInfo)
        {
            LogUtil.Log("WaitForDopeStop");
            AutoResetEvent autoEvent = (AutoResetEvent)stateInfo;
            if (!Dope_Running)
            {
                autoEvent.Set();
            }
        }

        /// <summary>
        /// Gibt an, ob Dope noch läuft
        /// Ursprünglich so abgelegt, daß Dope nur vom Aktuellen User ausgelesen wurde
        /// Nun werden alle Dope-Prozesse getestet
        /// </summary>
        public static bool Dope_Running
        {
            get
            {
                // Despite the summary, only processes of the current user are counted.
                return IsDopeRunning(true);
            }
        }

        /// <summary>
        /// Gibt an, ob Dope-Prozesse laufen, von allen betroffenen Prozesses
        /// vom angemeldeten Benutzer
        /// </summary>
        /// <param name="_nurDerzBenutzer">wenn true, dann wird nur nach dem aktuellen Benutzer gesucht</param>
        /// <returns>wahr, wenn Dope noch existiert</returns>
        public static bool IsDopeRunning(bool _nurDerzBenutzer)
        {
            Boolean found = false;

            try
            {
                String path;
                String DopeEXE = null;
                Process[] DopeProcessArray = null;
                Process curProcess = null;

                try
                {
                    curProcess = Process.GetCurrentProcess();
                    path = curProcess.MainModule.FileName;
                    path = Path.GetDirectoryName(path);

                    DopeEXE = INI.DOPE_JAVA_PFAD;
                 
                    string tmp = Path.GetDirectoryName(DopeEXE);
                    string DopeProcessName = Path.GetFileNameWithoutExtension(DopeEXE);
                    if (INI.LogJN)
                    {
                        LogUtil.Log("Ueberpruefe Dope in " + tmp);
                    }
                    DopeProcessArray = Process.GetProcessesByName(DopeProcessName);
                    if (INI.LogJN)
                    {
                        LogUtil.Log("Prozessanzahl: " + DopeProcessArray.Length);
                    }
                }
                catch (Exception e)
                {
                    if (INI.LogJN)
                    {
                        LogUtil.Log("Fehler: Holen der java-Prozesse" + e.Message);
                    }
                }


                // A failed lookup leaves the array null; the outer empty catch then returns false.
                foreach (Process java in DopeProcessArray)
                {
                    try
                    {
                        #region Hinweis
                        // der codeteil hinter dem if-Abfrage prüft ob der Java Prozesname aus der Ini mit dem 
                        // Ini Porzess übereinstimmt-
                        #endregion

                        if (INI.LogJN)
                        {
                            LogUtil.Log("Prozess Prüfung: " + java.MainModule.FileName + " mit " + DopeEXE);
                        }

                        if (java.MainModule.FileName.ToLower() == DopeEXE.ToLower())
                        {
                            found = true;

                            // A process owner that cannot be read keeps found true, because the
                            // exception is only logged.
                            if (_nurDerzBenutzer)
                            {
                                try
                                {
                                    WindowsIdentity curUser = WindowsIdentity.GetCurrent();
                                    string ProcUserName = Win32.GetProcessOwner(java.Id);
                                    // The owner name must match the current identity in exactly
                                    // the same form, ignoring case.
                                    if (ProcUserName.ToLower() != curUser.Name.ToLower())
                                    {
                                        found = false;
                                    }
                                }
                                catch (Exception e)
                                {
                                    if (INI.LogJN)
                                    {
                                        LogUtil.Log("Keine User-Überprüfung " + e.Message + "\n\r" + e.StackTrace);
                                    }
                                }
                            }
                            if (found)
                            {
                                break;
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        if (INI.LogJN)
                        {
                            LogUtil.Log("Keine Dope-Überprüfung " + e.Message);
                        }
                    }
                }
            }
            catch
            {
            }

            if (INI.LogJN)
            {
                LogUtil.Log("Ueberpruefe Dope Ergebnis: " + found);
            }


            return found;
        }
    }
}
