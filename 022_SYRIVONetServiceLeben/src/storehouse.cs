/*
 * Keeps one in-memory Store per client id in a static list, restoring it from persisted session
 * data on first request and trimming the list by recency. GetStore must run for a client before
 * syncStoreStringCache or addStoreStringCache, because it creates that client's shrunkListCache
 * entry. The shrunkListCache holds chunks of string-cache entries per client; add appends a chunk
 * and prunes globally in the background, while sync merges newer chunks into a Store's
 * stringCache. The lock on Stores guards the store list, the lock on shrunkListCache guards the
 * chunks, and the lock on saveSync guards the pending-save events.
 */
using SYRIVO.Net.Global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using SYRIVO.Service;
using System.Threading;

namespace SYRIVO.Net.Service.Leben
{
    public static class storeHouse
    {
        /// <summary>
        /// GetStore adds a store only after finding none with that ClientID while holding this
        /// list's lock.
        /// </summary>
        internal static List<Store> Stores = new List<Store>();
        /// <summary>
        /// Per client: a list of chunks, each holding the chunk's largest key, the time it was
        /// added and its key/value pairs.
        /// </summary>
        static internal Dictionary<Guid, List<Tuple<int, DateTime, List<KeyValuePair<int, string>>>>> shrunkListCache = new Dictionary<Guid, List<Tuple<int, DateTime, List<KeyValuePair<int, string>>>>>();
        /// <summary>
        /// Per-client events; GetStore removes a client's event and waits on it briefly before
        /// reading persisted data.
        /// </summary>
        static internal Dictionary<Guid, AutoResetEvent> saveSync = new Dictionary<Guid, AutoResetEvent>();

        /// <summary>
        /// Walks the client's chunks in ascending order of largest key. A chunk is merged only if
        /// the cache is empty or its largest key exceeds the cache's current maximum, which is
        /// recomputed for each chunk. Example: cache max 10 and chunks 15, 8, 12 are processed as 8
        /// (skipped), 12 (merged), then 15.
        /// </summary>
        static public void syncStoreStringCache(Store sto)
        {
            lock (shrunkListCache)
            {
                // The indexer throws KeyNotFoundException if GetStore has not created this
                // client's entry.
                shrunkListCache[sto.ClientID].OrderBy(x => x.Item1).ToList().ForEach(x =>
                    {
                        if (sto.stringCache.Count == 0 || x.Item1 > sto.stringCache.Max(y => y.Key))
                        {
                            foreach (KeyValuePair<int, string> kv in x.Item3)
                            {
                                // Keys already present keep their existing value.
                                if (!sto.stringCache.ContainsKey(kv.Key))
                                {
                                    sto.stringCache.Add(kv.Key, kv.Value);
                                }
                            }
                        }
                    }
                    );
            }
            return;
        }

        static public void addStoreStringCache(Store sto, List<KeyValuePair<int, string>> val)
        {
            lock (shrunkListCache)
            {
                // Item1 is the chunk's largest key; an empty val makes Max throw
                // InvalidOperationException.
                shrunkListCache[sto.ClientID].Add(new Tuple<int, DateTime, List<KeyValuePair<int, string>>>(val.Max(x => x.Key), DateTime.Now, val));
            }
            // Pruning runs on a background task after the caller returns, so the caller does not
            // see its exceptions.
            Action a = () =>
                {
                    List<Tuple<Guid, Tuple<int, DateTime, List<KeyValuePair<int, string>>>>> e2rem = new List<Tuple<Guid, Tuple<int, DateTime, List<KeyValuePair<int, string>>>>>();
                    lock (shrunkListCache)
                    {
                        shrunkListCache.ToList().ForEach(x =>
                            {
                                x.Value.ForEach(y =>
                                    {
                                        e2rem.Add(new Tuple<Guid, Tuple<int, DateTime, List<KeyValuePair<int, string>>>>(x.Key, y));
                                    }
                                );
                            }
                        );
                        // Sorts all chunks of all clients newest first and keeps the 100 newest
                        // overall. Example: with 130 chunks, the 30 oldest are removed.
                        e2rem = e2rem.OrderByDescending(x => x.Item2.Item2).Skip(100).ToList();
                        foreach (var e in e2rem)
                        {
                            shrunkListCache[e.Item1].Remove(e.Item2);
                            // A client with no chunks left loses its entry; GetStore recreates it
                            // on its next call.
                            if (shrunkListCache[e.Item1].Count == 0)
                            {
                                shrunkListCache.Remove(e.Item1);
                            }
                        }
                    }
                };
            new TaskFactory().StartNew(a);
        }


        /// <summary>
        /// Creates an instance of t. It first tries a public parameterless method returning exactly
        /// t on the first factory type, then on the second, and finally t's parameterless
        /// constructor. It returns null if t is null or nothing matches. SingleOrDefault throws if
        /// several methods match.
        /// </summary>
        static internal object getC(Type t)
        {
            if (t == null)
            {
                return null;
            }
            // Records which step failed so the outer catch can prefix the log line; if empty, a
            // generic prefix is used.
            string si = string.Empty;
            try
            {
                Type mt = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF");
                if (mt != null)
                {
                    MethodInfo m = mt.GetMethods().SingleOrDefault(x => x.ReturnType == t && x.IsPublic && x.GetParameters().Length == 0);
                    if (m != null)
                    {
                        try
                        {
                            // Invoking with a null target only works for static methods.
                            return m.Invoke(null, new object[] { });
                        }
                        catch (Exception ex)
                        {
                            si = "Fehler in getC bei catch.1 für m.Name=" + m.Name + ": ";
                            throw ex;
                        }
                    }
                }
                mt = Type.GetType("SYRIVO.Net.BL.Kundendaten.BT_KundendatenFirmendatenFactory,SYRIVO.Net.BL.Kundendaten");
                if (mt != null)
                {
                    MethodInfo m = mt.GetMethods().SingleOrDefault(x => x.ReturnType == t && x.IsPublic && x.GetParameters().Length == 0);
                    if (m != null)
                    {
                        try
                        {
                            return m.Invoke(null, new object[] { });
                        }
                        catch (Exception ex)
                        {
                            si = "Fehler in getC bei catch.2 für m.Name=" + m.Name + ": ";
                            throw ex;
                        }
                    }
                }
                ConstructorInfo ci = t.GetConstructor(new Type[] { });
                if (ci != null)
                {
                    try
                    {
                        return ci.Invoke(new object[] { });
                    }
                    catch (Exception ex)
                    {
                        si = "Fehler in getC bei catch.3 für ci.Name=" + ci.Name + ": ";
                        throw ex;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // MethodBase.Invoke wraps errors raised inside the invoked method in
                // TargetInvocationException, so the inner message is logged too; the exception is
                // then rethrown.
                SYRIVO.Service.allg_helper.LogTemp((string.IsNullOrEmpty(si) ? "Fehler in getC: " : si) + ex.Message + ";  " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty));
                throw ex;
            }
        }


        public static SYRIVO.Net.Service.Leben.Store GetStore(CallPara cp)
        {
            var key = cp.client_id;
            SYRIVO.Net.Service.Leben.Store sto = null;
            lock (Stores)
            {
                // Ensures the chunk list exists before any sync or add for this client.
                if (!shrunkListCache.ContainsKey(key))
                {
                    shrunkListCache[key] = new List<Tuple<int, DateTime, List<KeyValuePair<int, string>>>>();
                }
                sto = Stores.FirstOrDefault(x => x.ClientID == key);
                if (sto == null)
                {
                    try
                    {
                        Dictionary<string, string> d = new Dictionary<string, string>();
                        AutoResetEvent tobeDeleted = null;
                        // The event is taken out under its own lock, but the wait happens outside
                        // it. WaitOne(1000) waits at most one second, and loading continues
                        // whether or not the event was signalled.
                        lock (saveSync)
                        {
                            if (saveSync.ContainsKey(key))
                            {
                                tobeDeleted = saveSync[key];
                                saveSync.Remove(key);
                            }
                        }
                        if (tobeDeleted != null)
                        {
                            tobeDeleted.WaitOne(1000);
                        }
                        // Online mode reads the logger's session table; otherwise the store's own
                        // persistence data is used.
                        if (SYRIVO.Service.ConfigCollection.isonline)
                        {
                            using (Logger lg = new Logger())
                            {
                                d = lg.get_T_sessDat(key.ToString());
                            }
                        }
                        else
                        {
                            d = Leben.Store.getPersistanceData(key);
                        }
                        // An empty dictionary means nothing is restored, and a fresh empty Store
                        // is created below.
                        if (d.Count > 0)
                        {
                            MemoryStream ms = null;
                            // If the type name cannot be resolved, getC receives null and returns
                            // null.
                            string tn = d["typ"];
                            object bl = getC(Type.GetType(tn));
                            sto = new SYRIVO.Net.Service.Leben.Store(key);
                            sto.BLType_ = tn;
                            // Only a non-empty BL text is read into the object and set as
                            // BusinessObject; bl is passed to setNLD either way.
                            if (d["BL"].Length > 0)
                            {
                                ms = new MemoryStream(Encoding.Default.GetBytes(d["BL"]));
                                ((dynamic)bl).XmlLesen(ms);
                                sto.BusinessObject = bl;
                            }
                            Base<string>.setNLD(bl, cp);
                            if (d["Allg_Shit"].Length > 0)
                            {
                                // The JSON is read as a single field info, kept as AllgEfi, and
                                // applied to the business object as a one-element list when one
                                // exists.
                                ms = new MemoryStream(Encoding.UTF8.GetBytes(d["Allg_Shit"]));
                                var dctjsonser = new DataContractJsonSerializer(typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo));
                                sto.AllgEfi = dctjsonser.ReadObject(ms) as SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo;
                                if ((sto.BusinessObject as dynamic) != null)
                                {
                                    ((dynamic)sto.BusinessObject).SetWert(new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> { sto.AllgEfi });
                                }
                            }
                            if (d["PL_Person"].Length > 0)
                            {
                                // The PL_Person text is passed as a stream to
                                // LadeGeschaeftsvorgang, and its result goes through Logger.vC.
                                sto.PersonBusinessObject = Logger.vC(Base<string>.AntragMethods.LadeGeschaeftsvorgang.Invoke(null, new object[] { new MemoryStream(Encoding.Default.GetBytes(d["PL_Person"])) }));
                            }
                            if (d["Meta_Data"].Length > 0)
                            {
                                ms = new MemoryStream(Encoding.UTF8.GetBytes(d["Meta_Data"]));
                                var dctjsonser = new DataContractJsonSerializer(typeof(SortedList<int, string>));
                                // The deserialized list replaces the store's stringCache.
                                sto.stringCache = dctjsonser.ReadObject(ms) as SortedList<int, string>;
                            }
                            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 7001, "storeHouse get", "Store from DB", false);
                            // The store is added only after every step succeeds.
                            Stores.Add(sto);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a missing dictionary key, is logged; the partly
                        // built store is discarded, and a fresh one is created below.
                        ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 7001, "storeHouse get_DB", ex.ToString(), false);
                    }
                }
                if (sto == null)
                {
                    sto = new SYRIVO.Net.Service.Leben.Store(key);
                    Stores.Add(sto);
                }
            }
            if (sto != null)
            {
                // LastGet is set on each call and decides which stores clean keeps.
                sto.LastGet = DateTime.Now;
            }
            return sto;
        }
        /// <summary>
        /// Keeps the DS_MaxBLsInRam most recently fetched stores and drops the rest. Example: 12
        /// stores with a limit of 10 drop the two least recently fetched. A negative limit is
        /// clamped to 0, which removes all stores. It throws if the configuration is missing or is
        /// not a ServiceConfig.
        /// </summary>
        public static void clean()
        {
            lock (Stores)
            {
                var scfg = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
                if (scfg == null)
                {
                    throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
                }
                foreach (var sto in Stores.OrderByDescending(x => x.LastGet).Skip(Math.Max(scfg.DS_MaxBLsInRam, 0)).ToList())
                {
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 7001, "storeHouse clean", "remove cid" + sto.ClientID, false);
                    Stores.Remove(sto);
                }
                // Background deletion of session data older than one day; any exception is
                // ignored.
                Action a = () =>
                {
                    try
                    {
                        using (Logger lg = new Logger())
                        {
                            lg.clear_T_sessDat(DateTime.Now - new TimeSpan(1, 0, 0, 0));
                        }
                    }
                    catch {}
                    return;
                };
                new TaskFactory().StartNew(a);
            }
        }
        /// <summary>
        /// Removes the store from memory only; persisted session data is left unchanged.
        /// </summary>
        public static void remove(Store sto)
        {
            lock (Stores)
            {
                Stores.Remove(sto);
            }
        }
    }
}
