using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.ServiceModel;

using SYRIVO.Net.Global.Konfiguration;
using System.ServiceModel.Channels;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Web;

namespace SYRIVO.Service {
    /// <summary>
    /// Zuständig für Configs und Logging
    /// </summary>
    public class ConfigCollection {
        /// <summary>
        /// Online: aus Service.Host laufend? Dann kann man die Config aus der Web-Config nehmen, Sonst aus der aktuellen dll-Config
        /// </summary>
        public static bool isonline {
            get {
                // Computed once on first read and cached in _online; afterwards only the setter
                // changes it.
                if (!_online.HasValue) {
                    Assembly enAs = Assembly.GetEntryAssembly();
                    // A missing entry assembly, or one whose name lacks SYRIVO.Service.Host,
                    // counts as online; running inside the host executable counts as offline.
                    if(enAs==null || enAs.FullName.IndexOf("SYRIVO.Service.Host",StringComparison.CurrentCultureIgnoreCase)==-1) {
                        _online = true;
                    } else {
                        _online = false;
                    }
                }
                return _online.Value;
            }
            set {
                // Assigning isonline also forces the separate public field online to false,
                // whatever value was assigned.
                _online = value;
                online = false; /// zu Debug/Schnittstellentests durch XSD
            }
        }

        public static bool online = true;

        public static bool? _online = null;

        #region diverse Daten (Pfade, etc.)

        /// <summary>
        ///  Dateiname + Pfad für die Host-Config-Datei
        /// Zuständiger Pfad: Hauptverzeichnis, mittlerweile eine Ebene höher
        /// </summary>
        private static string FileName {
            get {
                string rueck = Assembly.GetExecutingAssembly().CodeBase;
                Match match = UNCFind.Match(rueck);

                if(match.Success) {
                    rueck = rueck.Substring(match.Length);
                }
                rueck = Path.GetDirectoryName(rueck);
                // Goes one level above the assembly folder: for C:/app/bin/x.dll the result is
                // C:\app\SYRIVO.Net_Service.config. This does not check that the file exists.
                rueck = Directory.GetParent(rueck).ToString() + @"\SYRIVO.Net_Service.config";

                return rueck;
            }
        }
        private static string FileName_Search {
            get {
                string rueck = Assembly.GetExecutingAssembly().CodeBase;
                try {
                    Match match = UNCFind.Match(rueck);

                    if(match.Success) {
                        rueck = rueck.Substring(match.Length);
                    }
                    rueck = Path.GetDirectoryName(rueck);
                    // Walks up from the assembly folder until a folder holding the config file is
                    // found or the drive root is reached.
                    while(Directory.GetFiles(rueck).Count(x => x.EndsWith(@"\SYRIVO.Net_Service.config")) == 0 && Directory.GetParent(rueck) != null) {
                        rueck = Directory.GetParent(rueck).ToString();
                    }
                    // If the walk stopped at the root, the file counts as not found and "" is
                    // returned, even if the file lies in the root itself.
                    if(Directory.GetParent(rueck) != null) {
                        rueck = rueck + @"\SYRIVO.Net_Service.config";
                    } else {
                        rueck = "";
                    }
                } catch {
                    // Any IO or path error also yields "", so callers must handle an empty result.
                    rueck = "";
                }
                return rueck;
            }
        }

        public static Guid offlineClientID = System.Guid.Empty;   /// für Offline-Betrieb

        /// <summary>
        /// Basisadresse (Schema, Host, Port) der Web-Anwendung, unter der ihre Dienste die privaten Dienste
        /// derselben Anwendung aufrufen: appSetting "PrivateServiceBaseUrl", z.B. http://localhost:8080
        /// </summary>
        public static string PrivateServiceBaseUrl = System.Configuration.ConfigurationManager.AppSettings["PrivateServiceBaseUrl"];

        #endregion

        #region TestModus für INPUT1-Streams
        /// <summary>
        /// TestModus für INPUT1-Streams
        /// </summary>
        public static bool HasLogger = false;

        public static Regex UNCFind = new Regex(@"^[^/]+:/+");

        #region CALLID FÜR LOGGING
        /// <summary>
        /// Behälter für CallIDs, in der Regel benötigt, weil Log in anderen Threads des gleichen GlobalApsObjects stehen, 
        /// aber trotzdem die gleiche call-Id brauchen.
        /// - auch ine ASMX-Context verfügbar :/
        /// </summary>
        public static Dictionary<int, string> _s_callIDs = new Dictionary<int, string>();

        #region Log-spezifisch
        /// <summary>
        /// Datenlogging überhaupt enthalten ...
        /// </summary>
        /// <param name="serv"></param>
        /// <param name="category"></param>
        /// <param name="tag"></param>
        /// <param name="txt"></param>
        /// <param name="withStackTrace"></param>

        public enum Log_severity {
            unknown = -1
            , crit_Exception = 0
            , logic_Exception = 1
            , problem = 2
            , info = 3
            , debug = 4
            , InfoExtended = 5
        }

        public static void Log(Log_severity serv, int category, string tag, string txt, bool withStackTrace = false) {
            DateTime _ts = DateTime.Now;
            int _thread_id = System.Threading.Thread.CurrentThread.ManagedThreadId;
            Guid _client_id = Guid.Empty;
            Guid _call_id = Guid.Empty; ;

            OperationContext oc = OperationContext.Current;
            if(oc != null) {
                // Only the first header with this exact name is used.
                MessageHeader mymess = oc.IncomingMessageHeaders.FirstOrDefault(x => x.Name == @"Response_CallID") as MessageHeader;
                if(mymess != null) {
                    string clientID = mymess.ToString();
                    // Cuts 17 characters off the front and 18 off the back of the header's string
                    // form to leave "callGuid;clientGuid"; any change to the header's XML shape
                    // breaks this and throws.
                    clientID = clientID.Substring(17, clientID.Length - 35);
                    string[] ids = clientID.Split(';');
                    _call_id = new Guid(ids[0]);
                    _client_id = new Guid(ids[1]);
                }
            }
            // Without a WCF call ID, falls back to the ID recorded for this thread, so work on
            // worker threads still logs under the right call.
            if(_call_id == Guid.Empty) {
                /// dann sollten wir probieren, die Dinge anderweitig aufzugreifen
                lock(_s_callIDs) {
                    if(_s_callIDs.ContainsKey(_thread_id)) {
                        string[] ids = _s_callIDs[_thread_id].Split(';');
                        _call_id = new Guid(ids[0]);
                        _client_id = new Guid(ids[1]);
                    }
                }
            }
            Log(_ts, _thread_id, _client_id, _call_id, serv, category, tag, txt, withStackTrace, true);
        }
        #endregion
         
        /// <summary>
        /// Method to write log to database or somewhere else
        /// </summary>
        /// <param name="_ts">Timestamp</param>
        /// <param name="_thread_id"></param>
        /// <param name="_client_id"></param>
        /// <param name="_call_id"></param>
        /// <param name="_severity"></param>
        /// <param name="_category"></param>
        /// <param name="_tag"></param>
        /// <param name="_txt"></param>
        /// <param name="_withStackTrace"></param>
        /// <param name="_DB"></param>
        public static void Log(DateTime _ts, int _thread_id, Guid _client_id, Guid _call_id, Log_severity _severity, int _category, string _tag, string _txt, bool _withStackTrace = false, bool _DB = true) {
            /// Keine Logeinträge von BF-Rechnern
            try {
                /// Hier versuchen wir mal, ob es einen Web-Context gibt, der uns sagt, wir sollen nicht loggen
                /// Das verlangsamt aussschließlich den Real-Server
                HttpContext hc = HttpContext.Current;
                // A request header name or value containing NO_LOG suppresses the entry
                // completely. Errors while reading headers are swallowed and logging carries on.
                if(hc != null) {
                    String allheaders = "";
                    foreach(var hi in hc.Request.Headers) {
                        allheaders += hi.ToString() + "=" + hc.Request.Headers.Get(hi.ToString()) + "||";
                    }
                    if(allheaders.Contains("NO_LOG")) {
                        return;
                    }
                }
            } catch {

            }
            try {
                LOG_DATA dt = new LOG_DATA {
                    ts = _ts
                    , thread_id = _thread_id
                    , client_id = _client_id
                    , call_id = _call_id
                    , severity = (int)_severity
                    , cat = _category
                    , hint = _tag
                    , txt = _txt
                    , DB = _DB
                };

                if(_withStackTrace) {
                    try {
                        // Captured on the calling thread, because the background writer would
                        // otherwise record its own stack.
                        StackTrace st = new StackTrace(true);
                        dt.stack = st.ToString();
                    } catch {
                    }
                }
                // Only the first entry after the flag is cleared starts a worker; later entries
                // just join the queue.
                lock(_s_Log_Queue) {
                    _s_Log_Queue.Enqueue(dt);
                    if(!_s_inTPool) {
                        ThreadPool.QueueUserWorkItem(do_Log_Queue);
                        _s_inTPool = true;
                    }
                }
                // Signals outside the lock; an AutoResetEvent drops extra Set calls, so the worker
                // drains the whole queue on each wake-up.
                _s_Log_Waiter.Set();

            } catch(Exception ex) {
                // The retry uses no stack trace, but if it fails again it recurses and can end in
                // a stack overflow.
                Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, System.Guid.Empty, System.Guid.Empty, Log_severity.logic_Exception, 0, "Log", ex.ToString(), false, false);
            }
        }

        public class LOG_DATA {
            public Int32 thread_id;
            public DateTime ts = DateTime.Now;
            public Guid client_id = System.Guid.Empty;
            public Guid call_id = System.Guid.Empty;
            public int severity = (int)Log_severity.unknown;
            public int cat = -1;   // - noch nicht zugeordnet
            public String hint = "not set";
            public String txt = "";
            public String stack = "";
            public Boolean DB = true;
        }

        /// <summary>
        /// neues Logging kommt hier rein, wenn eine Datenbank wegen der Anwendung vorhanden ist.
        /// neu: kann eine neue Komponente im Host-Fenster sein oder Datenbank
        /// </summary>
        public delegate void logMyData(LOG_DATA dt);
        /// <summary>
        /// With no subscriber, entries are still dequeued but discarded.
        /// </summary>
        public static event logMyData LogMyData;

        
        private static Queue<LOG_DATA> _s_Log_Queue = new Queue<LOG_DATA>();
        private static AutoResetEvent _s_Log_Waiter = new AutoResetEvent(false);

        private static bool _s_inTPool = false;
        /// <summary>
        /// Runs forever on one thread-pool thread, keeping that thread busy for the whole life of
        /// the process.
        /// </summary>
        private static void do_Log_Queue(Object o) {
            while(true) {
                LOG_DATA dat = null;
                try {
                    _s_Log_Waiter.WaitOne();
                    int cnt = 0;
                    lock(_s_Log_Queue) {
                        cnt = _s_Log_Queue.Count;
                    }
                    // Count is read again after each entry, so entries added meanwhile are handled
                    // in the same pass.
                    while(cnt > 0) {
                        dat = null;
                        lock(_s_Log_Queue) {
                            dat = _s_Log_Queue.Dequeue();
                        }
                        if(dat != null && LogMyData != null) {
                            // Handlers run outside the lock, so a slow handler delays only the
                            // writer, not callers of Log.
                            LogMyData(dat);
                        }
                        lock(_s_Log_Queue) {
                            cnt = _s_Log_Queue.Count;
                        }
                    }
                } catch(Exception ex) {
                    // A handler exception is logged back into the same queue and the loop
                    // continues; a failure while handling such an error entry is not logged again.
                    if(dat == null || dat.hint != "do_Log_Queue") {
                        Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, System.Guid.Empty, System.Guid.Empty, Log_severity.logic_Exception, 0, "do_Log_Queue", ex.ToString(), false, false);
                    } else {
                        _s_Log_Waiter.Set();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
