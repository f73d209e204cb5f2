/*
 * Restores a session Store from its stored JSON text, read through the database helper or its
 * offline counterpart, and rebuilds the attached business object when one is recorded. Session_get
 * deserializes the Store, stamps ts, and, when bl is set, builds the object with D.BLfromD,
 * attaches the dealer, may apply general-tab field info, and replays the saved data through
 * deseralize. Session_get_noBLload stops after the Store itself. initUser and WorkingGetData fill
 * the shared static dbCache with DB_store entries keyed by Guid, caching an empty DB_store when
 * loading throws. Read and build times are logged with code 4391 and exceptions with code 4390.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using System.Runtime.Serialization.Json;
using System.Threading;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public sealed partial class Store : IDisposable
    {
        /// <summary>
        /// Never returns null: blank data, any exception, or a ReadObject result that is not a
        /// Store (which then throws at s.ts) are logged and end in a fresh new Store().
        /// </summary>
        public static Store Session_get(Guid sesID)
        {
            string sessData = "";

            DateTime tt = DateTime.Now;

            tt = DateTime.Now;
            {
                // helper.useDB chooses the source; the database path assigns sessData inside the
                // lambda passed to doDB, so sessData stays "" if that lambda never runs.
                if (helper.useDB)
                    helper.doDB(x => sessData = x.get_Tnet_sdat(sesID.ToString(), "Session"), false);
                else
                    sessData = helper.offline_get_Tnet_sdat(sesID.ToString());
            }

            // Logs the elapsed milliseconds of the read under the session id, whether or not any
            // data was found.
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "ReadFromDB:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), sesID.ToString());

            // Null, empty or whitespace-only data skips deserialization and falls through to the
            // empty Store at the end.
            if (!string.IsNullOrWhiteSpace(sessData))
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(sessData)))
                    {
                        var ser = new DataContractJsonSerializer(typeof(Store));
                        tt = DateTime.Now;
                        Store s = ser.ReadObject(ms) as Store;
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "ReadObjectSession:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), sesID.ToString());
                        // ts is overwritten with the load time, so any serialized value for it is
                        // discarded.
                        s.ts = DateTime.Now;

                        //DeserializeBL
                        if (!string.IsNullOrWhiteSpace(s.bl))
                        {
                            tt = DateTime.Now;
                            // If BLfromD returns null, oBL keeps whatever the deserialization gave
                            // it and the Store is returned without a rebuilt object.
                            dynamic bl = D.BLfromD(s.bl, s, true, true);
                            if (bl != null)
                            {
                                D.setDealer(bl, s.cuD, s);
                                s.oBL = bl;
                                // aD takes precedence; the VE entry keyed by bl is used only when
                                // aD is null. Both paths require D.HasTabAllgemein(s) and end by
                                // calling GetTabErfassungsfeld for the "Allgemein" tab.
                                if (s.aD != null && D.HasTabAllgemein(s))
                                {
                                    bl.SetWert(new List<BT_ErfassungsfeldInfo>() { s.aD });
                                    bl.GetTabErfassungsfeld("Allgemein", true);
                                }
                                else if (s.bl != null && s.oD != null && s.oD.VE.ContainsKey(s.bl) && D.HasTabAllgemein(s))
                                {
                                    // The VE value is Base64 text whose bytes are the JSON of a
                                    // BT_ErfassungsfeldInfo; a bad Base64 string throws and ends
                                    // in the empty Store.
                                    using (MemoryStream vs = new MemoryStream(Convert.FromBase64String(s.oD.VE[s.bl])))
                                    {
                                        BT_ErfassungsfeldInfo info = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo)).ReadObject(vs) as BT_ErfassungsfeldInfo;
                                        bl.SetWert(new List<BT_ErfassungsfeldInfo>() { info });
                                        bl.GetTabErfassungsfeld("Allgemein", true);
                                    }
                                }
                                hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "CreateBL:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), s.sID.ToString());
                                // Saved field data is replayed only when present. Both this branch
                                // and the one at the end return the same s with oBL set.
                                if (!string.IsNullOrWhiteSpace(s.data))
                                {
                                    tt = DateTime.Now;
                                    deseralize(bl, s.data);
                                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "ReadBL:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), s.sID.ToString());
                                    s.oBL = bl;
                                    return s;
                                }
                            }
                        }
                        return s;
                    }
                }
                catch (Exception ex)
                {
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4390, "Store.Session_get[EX]", ex.ToString(), Log_severity.info), sesID.ToString());
                }
            }

            return new Store();
        }

        /// <summary>
        /// Lädt die Session ohne die BL zu laden
        /// die Funktion darf nur zuum abräumen der session verwendet werden
        /// </summary>
        /// <param name="sesID"></param>
        /// <returns></returns>
        public static Store Session_get_noBLload(Guid sesID)
        {
            // Performs the same read, logging and Store deserialization as Session_get, but leaves
            // bl, oD and aD unprocessed, so oBL is only what the JSON itself carried.
            string sessData = "";
            DateTime tt = DateTime.Now;

            tt = DateTime.Now;
            {
                if (helper.useDB)
                    helper.doDB(x => sessData = x.get_Tnet_sdat(sesID.ToString(), "Session"), false);
                else
                    sessData = helper.offline_get_Tnet_sdat(sesID.ToString());
            }

            hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "ReadFromDB:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), sesID.ToString());

            if (!string.IsNullOrWhiteSpace(sessData))
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(sessData)))
                    {
                        var ser = new DataContractJsonSerializer(typeof(Store));
                        tt = DateTime.Now;
                        Store s = ser.ReadObject(ms) as Store;
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.Session_get", "ReadObjectSession:" + (DateTime.Now - tt).TotalMilliseconds.ToString() + "ms", Log_severity.info), sesID.ToString());
                        // ts is reset to the load time here as well, matching Session_get.
                        s.ts = DateTime.Now;

                        return s;
                    }
                }
                catch (Exception ex)
                {
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4390, "Store.Session_get_noBLload[EX]", ex.ToString(), Log_severity.info), sesID.ToString());
                }
            }

            return new Store();
        }

        /// <summary>
        /// hält DB-Informationen für den schnellen Storage-Zugriff im Server-Store
        /// </summary>
        private static Dictionary<Guid, DB_store> dbCache = new Dictionary<Guid, DB_store>();

        /// <summary>
        /// Pairs a DBid with an AutoResetEvent that starts unsignaled; Dispose releases only the
        /// event.
        /// </summary>
        internal class PP_Data : IDisposable
        {
            internal AutoResetEvent waiter = new AutoResetEvent(false);

            internal Guid DBid { get; set; }

            public void Dispose()
            {
                waiter.Dispose();
            }
        }

        private static DateTime ZebraCacheUpdate = DateTime.Now;

        public class StoreCheckData
        {
            public string TabName { get; set; }
            public string NextTabName { get; set; }
            public string LastAkt { get; set; }
            public string blKey { get; set; }
            public int TabKey { get; set; }
            public int Next_TabKey { get; set; }

            /// <summary>
            /// Assigned once per instance, so g stays fixed for the object's lifetime and differs
            /// between instances; it has no setter.
            /// </summary>
            private Guid _g = Guid.NewGuid();

            /// <summary>
            /// Guid for unqiue Identification of Objects
            /// </summary>
            public Guid g { get { return _g; } }
        }

        public class PrefetchData
        {
            /// <summary>
            /// A new PrefetchData counts as running until a caller sets running to false.
            /// </summary>
            public PrefetchData()
            {
                running = true;
            }

            public string blKey { get; set; }
            public int TabKey { get; set; }
            public BT_ErfassungsfeldInfo data2set { get; set; }
            public string[] Data2Fetch { get; set; }
            public List<PrefetchData> Que { get; set; }
            public bool master { get; set; }
            public bool running { get; set; }
        }

        /// <summary>
        /// initialisiert den Store, falls noch nicht gesetzt
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="key"></param>
        public static void initUser(string uid, string key, Guid id)
        {
            DateTime start;

            // Loads the user's data by uid and key and caches it under id. The indexer assignment
            // replaces any entry already present for id, and both outcomes, data or an empty
            // store, leave an entry in dbCache.
            helper.doDB(x =>
                    {
                        try
                        {
                            start = DateTime.Now;
                            var i = x.get_Tnet_udat(uid, key);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.initUser", "lg.get_Tnet_udat(uid, key):" + (DateTime.Now - start).TotalMilliseconds.ToString() + "ms", Log_severity.info), "");

                            start = DateTime.Now;
                            // dbCache is static and shared across sessions, so the write is done
                            // while holding a lock on the dictionary.
                            lock (dbCache)
                                dbCache[id] = new DB_store(i);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.initUser", "new DB_store(i):" + (DateTime.Now - start).TotalMilliseconds.ToString() + "ms", Log_severity.info), "");
                        }
                        catch (Exception ex)
                        {
                            // Any exception is logged; the empty store stands in for missing
                            // data.
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4390, "Store.initUser[EX]", ex.ToString(), Log_severity.info), "");
                            lock (dbCache)
                                dbCache[id] = new DB_store(new Dictionary<string, string>());
                        }
                    }
             );
        }


        /// <summary>
        /// Uses the same Guid string as both uid and key for get_Tnet_udat. The result replaces any
        /// cached entry for that Guid, and any exception caches an empty DB_store instead, without
        /// logging.
        /// </summary>
        public static void WorkingGetData(Guid Working_DBid)
        {
            helper.doDB(x =>
            {
                try
                {
                    var i = x.get_Tnet_udat(Working_DBid.ToString(), Working_DBid.ToString());
                    // Unlike initUser, this writes to dbCache directly rather than inside a lock
                    // on it.
                    dbCache[Working_DBid] = new DB_store(i);
                }
                catch
                {
                    dbCache[Working_DBid] = new DB_store(new Dictionary<string, string>());
                }
            }, false
            );
        }

    }
}
