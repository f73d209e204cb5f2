/*
 * Collects per-service-call measurements and load data from callers and flushes them to a database
 * logger on a background thread. It also routes general log entries to a file and the database,
 * finds changed field groups for service responses, and gathers trace output into one log entry
 * per activity. rec stores a Data record keyed by ServiceCall_id, sen completes that record with
 * the sent sizes, and post queues a separate update. The first call to rec, post or LogLoadData
 * starts a single worker that wakes every 60 seconds and drains all three queues. The lock on dic
 * guards dic, dic_post and th_worker, while loadData has its own lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace SYRIVO.Service
{
    public static class Log
    {
        /// <summary>
        /// One measurement record for a service call, keyed by ServiceCall_id in the worker's
        /// queues; rec_Ts defaults to the moment the record is built, and the worker's timeouts
        /// measure from it.
        /// </summary>
        public class Data
        {
            public double sizeInKb_Rec;

            public double sizeInKb_Sen;

            public double sizeInKb_Rec_Unc;

            public double sizeInKb_Sen_Unc;

            public Guid client_id = Guid.Empty;
            public Guid ServiceCall_id = Guid.Empty;

            public string Action = "";

            public string Message = "";

            public DateTime rec_Ts = DateTime.Now;


            /// <summary>
            /// Set by sen to the time between rec_Ts and the sen call.
            /// </summary>
            public TimeSpan durationAtServer;


            public DateTime client_rec_Ts = DateTime.Now;

            public double client_durationAtServer;
        }

        /// <summary>
        /// Creates the shared logger lazily under the UNCFind lock. A constructor failure is
        /// swallowed and leaves the field null, so the next read tries again, and nothing is
        /// created while Logger.noDB is set; callers must tolerate a null result.
        /// </summary>
        private static global::SYRIVO.Logger sLogger
        {
            get
            {
                lock (UNCFind)
                {
                    if (!global::SYRIVO.Logger.noDB)
                    {
                        if (_s_logger == null || _s_logger._db.DB_ready)
                        {
                            try
                            {
                                if (_s_logger == null)
                                {
                                    _s_logger = new global::SYRIVO.Logger();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                return _s_logger;
            }
        }

        public static void LogMyData(ConfigCollection.LOG_DATA dt)
        {
            // Indents continuation lines so a multi-line entry stays under its header, e.g.
            // "a\r\nb" becomes "a\r\n\tb".
            string text = dt.txt.Replace("\r\n", "\r\n\t");
            // The header is the timestamp with seven fractional digits, followed by the hint
            // right-aligned in 20 characters.
            Log_File(dt.ts.ToString("yyyy-MM-ddTHH:mm:ss.fffffff") + " " + dt.hint.PadLeft(20) + "\r\n\t" + text);
            // The database write is skipped when the entry is file-only, when the DB is switched
            // off, or when an existing logger reports its DB not ready; failures only reach an
            // attached debugger, so this method does not throw to the caller.
            if (dt.DB && !global::SYRIVO.Logger.noDB && (_s_logger == null || _s_logger._db.DB_ready))
            {
                try
                {
                    sLogger?.insertLogEntry(dt.ts, dt.thread_id, dt.client_id, dt.call_id, dt.severity, dt.cat, dt.hint, dt.txt, dt.stack);
                }
                catch (Exception ex)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Log(dt.cat, dt.hint, ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Appends one line to a log file in the parent of the assembly's directory, and returns
        /// without writing unless the machine name contains the tested substring; every error is
        /// swallowed.
        /// </summary>
        public static void Log_File(string sl)
        {
            try
            {
                if (!Environment.MachineName.Contains("058042"))
                {
                    return;
                }
                // The lock serializes writers so appends from several threads do not collide on
                // the file.
                lock (UNCFind)
                {
                    string text = Assembly.GetExecutingAssembly().CodeBase;
                    System.Text.RegularExpressions.Match match = UNCFind.Match(text);
                    if (match.Success)
                    {
                        text = text.Substring(match.Length);
                    }
                    text = System.IO.Path.GetDirectoryName(text);
                    text = System.IO.Directory.GetParent(text).ToString() + "\\SYRIVO.Net_Service.log";
                    // The file is opened in append mode for each line and closed right away.
                    System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(text, append: true);
                    streamWriter.WriteLine(sl);
                    streamWriter.Close();
                }
            }
            catch
            {
            }
        }

        public static System.Text.RegularExpressions.Regex UNCFind = new System.Text.RegularExpressions.Regex("^[^/]+:/+");

        private static global::SYRIVO.Logger _s_logger = null;

        /// <summary>
        /// Subscribes LogMyData to ConfigCollection's LogMyData event once, using HasLogger as the
        /// guard against a second subscription.
        /// </summary>
        public static void check4Logger()
        {
            if (!ConfigCollection.HasLogger)
            {
                ConfigCollection.HasLogger = true;
                ConfigCollection.LogMyData += LogMyData;
            }
        }


        /// <summary>
        /// The background worker thread; it is read, and assigned only while null, under the lock
        /// on dic.
        /// </summary>
        private static System.Threading.Thread th_worker = null;

        /// <summary>
        /// Received records waiting for their send sizes, keyed by ServiceCall_id; a later rec with
        /// the same id replaces the earlier record.
        /// </summary>
        private static Dictionary<Guid, Data> dic = new Dictionary<Guid, Data>();

        /// <summary>
        /// Updates queued by post, keyed by ServiceCall_id and retried each cycle until written or
        /// expired.
        /// </summary>
        private static Dictionary<Guid, Data> dic_post = new Dictionary<Guid, Data>();
       

        /// <summary>
        /// Load data entries waiting for the next worker cycle; guarded by locking the list itself.
        /// </summary>
        private static List<LoadData> loadData = new List<LoadData>();
        
        /// <summary>
        ///
        /// Das tatsächliche Loggen des Servicecalls erfolgt per Thread, da für das vorhgehende Übertragen der Daten
        /// zum Server noch nicht zur Verfügung steht.
        /// 
        /// Da der Thread immer einige Sekunden wartet führt ein post zu einem geringen Overhead
        /// </summary>
        /// <param name="dt"></param>
        public static void rec(Log.Data dt)
        {
            // A non-empty message is also written as a debug entry, even when the record carries
            // no call id.
            if (dt.Message.Length > 0)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "rec:" + dt.Action, dt.Message, false);
            }
            
            // Without a call id the record cannot be matched by sen, so it is not queued.
            if (dt.ServiceCall_id == Guid.Empty)
            {
                return;
            }
            
            lock (dic)
            {                
                dic[dt.ServiceCall_id] = dt;
                // Starting the worker inside the same lock means only one thread is created when
                // several callers arrive together.
                if (th_worker == null)
                {
                    th_worker = new System.Threading.Thread(worker);
                    th_worker.IsBackground = true;
                    th_worker.Start();
                }
            }
        }

        /// <summary>
        ///
        /// Das tatsächliche Loggen des Servicecalls erfolgt per Thread, da für das vorhgehende Übertragen der Daten
        /// zum Server noch nicht zur Verfügung steht.
        /// 
        /// Da der Thread immer einige Sekunden wartet führt ein post zu einem geringen Overhead
        /// </summary>
        /// <param name="dt"></param>
        public static void post(Log.Data dt)
        {
            if (dt.ServiceCall_id == Guid.Empty)
            {
                return;
            }
            
            lock (dic)
            {
                // Posts with the same id overwrite each other, so only the latest update per call
                // is attempted.
                dic_post[dt.ServiceCall_id] = dt;
                if (th_worker == null)
                {
                    th_worker = new System.Threading.Thread(worker);
                    th_worker.IsBackground = true;
                    th_worker.Start();
                }
            }
        }

        /// <summary>
        /// Loggt Ausführungs-Informationen eines ServiceCalls
        /// </summary>
        /// 
        private static void worker()
        {
            while (true)
            {
                try
                {
                    // The sleep comes first, so the first flush happens at least 60 seconds after
                    // the worker starts.
                    System.Threading.Thread.Sleep(60000);
                    List<Log.Data> tl = new List<Log.Data>();
                    
                    // Only the selection runs under the lock, and the database writes follow
                    // outside it, so rec, sen and post are not held up by them. The loop iterates
                    // a copy because entries are removed from dic inside it.
                    lock (dic)
                    {

                        // einfügen, was da ist (die sizeInKb_Sen muss >0 sein, sonst ist das gläsert
                        foreach (var v in new Dictionary<Guid, Log.Data>(dic).Values)
                        {
                            if (v.sizeInKb_Sen > 0)
                            {
                                tl.Add(v);
                                dic.Remove(v.ServiceCall_id);
                            }
                            else if (v.rec_Ts < DateTime.Now - new TimeSpan(0, 10, 0))
                            {
                                // Records that never got a send size are dropped after 10 minutes;
                                // e.g. one received at 10:00 goes at the first cycle after 10:10.
                                dic.Remove(v.ServiceCall_id);
                            }
                        }
                    }
                    
                    // A fresh logger is created and disposed for each cycle; if its constructor
                    // throws, control goes to the outer catch.
                    using (var sLogger = new global::SYRIVO.Logger())
                    {
                        if (!global::SYRIVO.Logger.noDB)
                        {
                            foreach (var v in tl)
                            {
                                try
                                {
                                    // Each record is written on its own, so one failure does not
                                    // stop the rest; errors only reach an attached debugger.
                                    sLogger.LogPerformance(v);
                                }
                                catch (Exception ex)
                                {
                                    if (System.Diagnostics.Debugger.IsAttached)
                                    {
                                        System.Diagnostics.Debugger.Log(0, "", ex.ToString());
                                        System.Diagnostics.Debugger.Break();
                                    }
                                }
                            }
                        }

                        var tmp_dic_post = new Dictionary<Guid, Log.Data>();
                        
                        lock (dic)
                        {
                            // Takes a snapshot under the lock, then tries each update without
                            // holding it.
                            tmp_dic_post = new Dictionary<Guid, Log.Data>(dic_post);
                        }
                        foreach (var v in tmp_dic_post.Values)
                        {
                            try
                            {
                                // An entry leaves dic_post when LogPerformanceUpdate returns true;
                                // otherwise it stays for retry until its rec_Ts is more than 12
                                // minutes old.
                                if (!global::SYRIVO.Logger.noDB && sLogger != null && sLogger.LogPerformanceUpdate(v))
                                {
                                    lock (dic)
                                    {
                                        dic_post.Remove(v.ServiceCall_id);
                                    }
                                }
                                else if (v.rec_Ts < DateTime.Now - new TimeSpan(0, 12, 0))
                                {
                                    lock (dic)
                                    {
                                        dic_post.Remove(v.ServiceCall_id);
                                    }
                                }

                            }
                            catch
                            {
                                // falls über die Bedienoberfläche die LogDB gelöscht wird ...
                                try
                                {
                                    // An exception discards that entry instead of retrying it in
                                    // later cycles.
                                    lock (dic)
                                    {
                                        dic_post.Remove(v.ServiceCall_id);
                                    }
                                }
                                catch
                                {
                                }


                            }
                        }

                        List<LoadData> loadDataDummy=null;
                        lock(loadData)
                        {
                            // Swaps the queue out under its lock, so LogLoadData callers wait only
                            // for the copy and not for the inserts.
                            loadDataDummy = new List<LoadData>(loadData);
                            loadData.Clear();
                        }                        

                        if (sLogger != null)
                        {
                            foreach (var v in loadDataDummy)
                            {
                                try
                                {
                                    // Load data is inserted whether or not Logger.noDB is set.
                                    sLogger.LoadData_Insert(v);
                                }
                                catch(Exception ex)
                                {
                                    if (System.Diagnostics.Debugger.IsAttached)
                                    {
                                        System.Diagnostics.Debugger.Log(0, "", ex.ToString());
                                        System.Diagnostics.Debugger.Break();
                                    }
                                }
                            }
                        }
                    }
                    
                }
                catch
                {
                    // Any failure in a cycle, such as the logger constructor throwing, clears both
                    // pending call queues. The loop then sleeps and carries on, so the worker
                    // keeps running.
                    lock (dic)
                    {
                        dic.Clear();
                        dic_post.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Completes the record that rec stored for the same call id with the send sizes and the
        /// elapsed server time. When no such record is in dic, for example because the worker
        /// already dropped it, the data is ignored. A positive sizeInKb_Sen set here is what lets
        /// the worker write the record.
        /// </summary>
        public static void sen(Log.Data d)
        {

            if (d.Message.Length > 0)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "sen:" + d.Action, d.Message, false);
            }
            if (d.ServiceCall_id == Guid.Empty)
            {
                return;
            }
            
            // The record is changed under the lock, so the worker never sees it half completed.
            Log.Data dt = null;            
            lock (dic)
            {
                if (dic.ContainsKey(d.ServiceCall_id))
                {
                    dt = dic[d.ServiceCall_id];
                }
                if (dt != null)
                {
                    dt.sizeInKb_Sen = d.sizeInKb_Sen;
                    dt.sizeInKb_Sen_Unc = d.sizeInKb_Sen_Unc;
                    dt.durationAtServer = DateTime.Now - dt.rec_Ts;
                }
            }
        }

        /// <summary>
        /// Queues one load data entry for the worker and starts the worker if it is not running
        /// yet.
        /// </summary>
        public static void LogLoadData(LoadData dt)
        {
            lock (loadData)
            {
                loadData.Add(dt);
            }
            // Reads and starts th_worker under the lock on dic, like rec and post.
            lock (dic)
            {
                if (th_worker == null)
                {
                    th_worker = new System.Threading.Thread(worker);
                    th_worker.IsBackground = true;
                    th_worker.Start();
                }
            }
        }



    }

    /// <summary>
    /// One process-wide string-to-string map held in a static field.
    /// </summary>
    public static class DataXchange
    {
        public static Dictionary<string, string> data2Xchange = new Dictionary<string, string>();
    }

    /// <remarks>
    /// In bestehende Oberfläche muss nur baseinfo hinzugefügt werden
    /// </remarks>
    public abstract class ServiceInfrastructure
    {
        /// <summary>
        /// Returns the current fields of r grouped under string keys; getChangedData needs each
        /// field object to sit in exactly one group, since Single throws otherwise.
        /// </summary>
        protected abstract Dictionary<string, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>> getAllData(SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung r);


        /// <summary>
        /// Applies dt to r, then replaces cp.additionalData with the groups that differ from dt.
        /// When additionalData held a non-blank string that names a group, that group is left out,
        /// and afterwards additionalData holds the dictionary instead of the string. Nothing
        /// changes when dt is null.
        /// </summary>
        protected void SetWert(CallPara cp, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung r)
        {
            if (dt != null)
            {
                r.SetWert(dt);
                var sendList = getChangedData(r, dt);
                if (!string.IsNullOrWhiteSpace(cp.additionalData as string) && sendList.ContainsKey((string)cp.additionalData))
                {
                    sendList.Remove((string)cp.additionalData);
                }
                cp.additionalData = sendList;
            }
        }

        /// <summary>
        /// Compares the original fields with the current ones from getAllData and returns whole
        /// groups. A field is matched by Schluessel, taking the first match only, and removed from
        /// the pool so it cannot match twice. A group with a matched field becomes a candidate and
        /// is returned if any matched value differs.
        /// </summary>
        protected Dictionary<string, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>> getChangedData(SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung r, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> orgData)
        {
            Dictionary<string, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>> result = new Dictionary<string, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>>();

            var sendList = getAllData(r);
            var allData = sendList.SelectMany(x => x.Value).ToList();

            List<string> candidates = new List<string>();

            foreach (var ei in orgData)
            {
                var found = allData.FirstOrDefault(x => x.Schluessel == ei.Schluessel);
                if (found != null)
                {
                    allData.Remove(found);
                    var text = sendList.Single(x => x.Value.Contains(found)).Key;
                    if (!candidates.Contains(text))
                    {
                        candidates.Add(text);
                    }
                    if (!HasSameValue(ei, found))
                    {
                        result[text] = sendList[text];
                    }
                }
            }

            // Unmatched fields add their group only if it is a candidate. Example: groups A{k1,k2}
            // and B{k3} with orgData {k1 unchanged}; A becomes a candidate but k1 adds nothing,
            // leftover k2 then adds A, and k3 cannot add B. The result is A only.
            foreach (var ei in allData)
            {
                var text = sendList.Single(x => x.Value.Contains(ei)).Key;
                // elemnte die von orgData nicht vorkommen dürfen nichts beitragen solange keines aus org vorkommt
                if (candidates.Contains(text))
                {
                    result[text] = sendList[text];
                }
            }

            // Each returned group is logged as a debug entry and to an attached debugger.
            foreach (var entry in result)
            {
                var msg = allg_helper.Log(entry.Value, 0);
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "ServiceInfrastructure", GetType().Name + "-" + entry.Key + " Abweichung:" + msg, false);
                System.Diagnostics.Debugger.Log(0, "Service", GetType().Name + "-" + entry.Key + " Abweichung:" + msg + "\r\n");
            }
            return result;
        }

        /// <summary>
        /// Compares two fields recursively. The types must be equal, and for generic field types
        /// Wert is compared unless either side has the SENDEN flag, in which case the values count
        /// as equal. After that, the filtered children must match in count and pair by pair by
        /// position.
        /// </summary>
        private bool HasSameValue(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo p1, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo p2)
        {
            bool result = true;

            result = p1.GetType().Equals(p2.GetType());
            if (result)
            {
                var tt = p1.GetType();
                if (tt.IsGenericType)
                {
                    if (p1.Kennzeichen.HasValue && p1.Kennzeichen.Value.HasFlag(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.SENDEN)
                        || p2.Kennzeichen.HasValue && p2.Kennzeichen.Value.HasFlag(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.SENDEN))
                    {

                    }
                    else
                    {
                        object o = ((dynamic)p1).Wert;
                        object n = ((dynamic)p2).Wert;
                        // For strings, a blank old value with a non-blank new one counts as a
                        // change and null on both sides counts as equal; otherwise old.Equals(new)
                        // decides, so a non-null old value with a null new one differs.
                        if (tt.GetGenericArguments()[0] == typeof(string))
                        {
                            if (string.IsNullOrWhiteSpace(o as string) && !string.IsNullOrWhiteSpace(n as string))
                            {
                                result = false;
                            }
                            else if (o != null)
                            {
                                result = o.Equals(n);
                            }
                        }
                        else
                        {
                            // Other types follow the same rule: a null old value with a non-null
                            // new one differs, and null on both sides is equal.
                            if (o == null && n != null)
                            {
                                result = false;
                            }
                            else if (o != null)
                            {
                                result = o.Equals(n);
                            }
                        }
                    }
                }
            }
            

            // Children whose Kennzeichen has either of the two flag bits tested here are left out
            // of the comparison; children without a Kennzeichen are kept.
            var childsOld = p1.KindInfos.Where(x => x.Kennzeichen == null || (!x.Kennzeichen.Value.HasFlag((SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen)8) && (!x.Kennzeichen.Value.HasFlag((SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen)4))    )).ToList();
            var childsNew = p2.KindInfos.Where(x => x.Kennzeichen == null || (!x.Kennzeichen.Value.HasFlag((SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen)8) && (!x.Kennzeichen.Value.HasFlag((SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen)4)) )).ToList();
            
            if (result)
            {
                result = childsOld.Count == childsNew.Count;
            }
            if (result)
            {
                // Children are paired by index, so reordered children count as different; the loop
                // stops at the first mismatch.
                for (int i = 0; i < childsOld.Count; i++)
                {
                    var ei = childsOld[i];
                    var ef = childsNew[i];
                    if (result)
                    {
                        result = HasSameValue(ei, ef);
                    }
                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Trace listener that gathers the lines of one activity and logs them together when the
    /// activity stops. TraceData records the event type before the base writes the header through
    /// Write and the data through WriteLine, so WriteLine knows which event it belongs to. Lines
    /// are collected only for an activity whose Start event was seen; other lines are dropped.
    /// </summary>
    public class myTracer : System.Diagnostics.TraceListener
    {
        /// <summary>
        /// Text of the most recent Write call, put in front of the next WriteLine.
        /// </summary>
        private string Prefix = "";
        public override void Write(string message)
        {
            Prefix = message;
        }

        private System.Diagnostics.TraceEventCache lastCache;
        private System.Diagnostics.TraceEventType lastType;
        Dictionary<Guid, Tuple<ConfigCollection.Log_severity, List<string>>> msgCache = new Dictionary<Guid, Tuple<ConfigCollection.Log_severity, List<string>>>();

        /// <summary>
        /// The activity being collected, switched by a line starting with ", relatedActivityId=".
        /// </summary>
        Guid relatedActivityId = Guid.Empty;

        public override void TraceData(System.Diagnostics.TraceEventCache eventCache, string source, System.Diagnostics.TraceEventType eventType, int id, object data)
        {
            lastCache = eventCache;
            lastType = eventType;
            base.TraceData(eventCache, source, eventType, id, data);
        }

        public override void WriteLine(string message)
        {
            if (message.StartsWith(", relatedActivityId="))
            {
                // That prefix is 20 characters long, so Substring(20) leaves just the GUID text;
                // Guid.Parse throws on anything else.
                relatedActivityId = Guid.Parse(message.Substring(20));
            }

            if (lastType.HasFlag(System.Diagnostics.TraceEventType.Start) && !msgCache.ContainsKey(relatedActivityId))
            {
                msgCache[relatedActivityId] = new Tuple<ConfigCollection.Log_severity, List<string>>(ConfigCollection.Log_severity.info, new List<string>());
            }

            // Maps the event type to a severity: Warning gives problem, Critical or Error gives
            // crit_Exception, and anything else gives info.
            ConfigCollection.Log_severity tmp = ConfigCollection.Log_severity.info;
            if (lastType.HasFlag(System.Diagnostics.TraceEventType.Warning))
            {
                tmp = ConfigCollection.Log_severity.problem;
            }

            if (lastType.HasFlag(System.Diagnostics.TraceEventType.Critical) || lastType.HasFlag(System.Diagnostics.TraceEventType.Error))
            {
                tmp = ConfigCollection.Log_severity.crit_Exception;
            }

            if (msgCache.ContainsKey(relatedActivityId))
            {
                // The tuple keeps the numerically smallest severity seen for the activity.
                if ((int)msgCache[relatedActivityId].Item1 > (int)tmp)
                {
                    msgCache[relatedActivityId] = new Tuple<ConfigCollection.Log_severity, List<string>>(tmp, msgCache[relatedActivityId].Item2);
                }

                msgCache[relatedActivityId].Item2.Add(Prefix + message);
                if (lastType.HasFlag(System.Diagnostics.TraceEventType.Stop))
                {
                    // At Stop the lines are joined with blank lines and logged as one entry, but
                    // only when that severity is numerically below info; the activity is removed
                    // either way.
                    if ((int)msgCache[relatedActivityId].Item1 < (int)ConfigCollection.Log_severity.info)
                    {
                        string msg = "";
                        msgCache[relatedActivityId].Item2.ForEach(x => msg += x + "\n\n");
                        ConfigCollection.Log(msgCache[relatedActivityId].Item1, 7854, "WCF Tracing", msg, false);
                    }
                    msgCache.Remove(relatedActivityId);
                }
            }
        }
    }
}
