/*
 * Applies the field values carried by request `dt` to a per-session object `bl` while holding a
 * lock on that session's store, and returns the field info taken from the request. A missing
 * session id and store are created first. If `dt.bt` equals the store's `bl`, the stored object is
 * reused, cached results are dropped when needed, values are set, the object is stored back, and
 * the "Allgemein" tab and customer data are refreshed. Otherwise the store's cached state is
 * cleared and its tab is reset to `StartTab`. The caller gets the possibly replaced object and
 * session id back through the `ref` parameters.
 */
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;

using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Json;
using CalneDex.SV;
using System.ServiceModel;
using System.ServiceModel.Web;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.KrankenBasis;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using SYRIVO.Net.BL.BasisOF;
using System.Collections.Concurrent;
using System.ServiceModel.Activation;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        /// <summary>
        /// `bl` is assigned only in the matching branch. In the other branch the caller's `bl` is
        /// left as passed in.
        /// </summary>
        BT_ErfassungsfeldInfo a_WerteUpdate(h.EiM dt, DateTime aStart, ref dynamic bl, ref Guid sid)
        {
                    // `ret` is computed before the lock and is returned from every path, including
                    // when it is null.
                    var ret = dt.getShit();
            // An empty Guid means no session yet. The new id goes back through `ref`, so the
            // caller keeps using the same store on later calls.
            if (sid == Guid.Empty)
            {
                sid = Guid.NewGuid();
            }
        
            if (!h.StoreContainer.ContainsKey(sid))
            {
                h.StoreContainer.set(sid,new h.Store());
            }
            var se = h.StoreContainer.get(sid);
            // The elapsed milliseconds since `aStart` are passed to `hlp.LOG` here, before the
            // lock, and again after `Wait4OBL`. Together the two entries show how long both waits
            // took.
            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", "BigLOCK Start(since start):" + (DateTime.Now - aStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
            // Locking the store makes calls for the same `sid` pass through this block one at a
            // time.
            lock (se)
            {
                if (dt.bt == se.bl)
                {
                    // `se.OBL` is read only after this call returns.
                    se.Wait4OBL();
                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", "Wait4OBLMain Start(since start):" + (DateTime.Now - aStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                    bl = se.OBL;
                    // Cached results are dropped only when the request's tab is behind the
                    // store's. For example, `dt.ta` = 2 and `se.ta` = 3 resets them, while `dt.ta`
                    // = 3 does not. The output collections are cleared only when
                    // `LastCalcIsCurrent` is false.
                    if (dt.ta < se.ta)
                    {
                        se.StopShitPrefetch();
                        if (!se.LastCalcIsCurrent)
                        {
                            se.last_ausgabe?.Clear();
                            se.last_ausgabe_resp?.Clear();
                        }

                        se.last_ausgabe_ser = "";
                        se.last_checkData = null;
                        se.last_checkresult = false;
                        se.pagePrefetch_ser = null;
                        se.pagePrefetchResult = null;

                    }
                    // The "sneak|" prefix is added to the log text only when `dt.j` contains
                    // "sneak".
                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", (dt.j.Contains("sneak") ? "sneak|" : "")+"Start", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                    se.setshit2Q(bl);
                    if (ret != null)
                    {
                        // Values are set only when at least one flattened entry of `ret` carries
                        // `SetterNichtAufrufen`. Otherwise this block is skipped entirely.
                        if ( hlp.getFlatListOfShit(ret).Any(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.SetterNichtAufrufen)))
                        {
                            // When a flagged entry is of type Blob, the object is rebuilt. Its
                            // current state is written as XML and read into a fresh object from
                            // `BLfromD`, then `setDealer` is applied and `ret` is passed to
                            // `EntferneAllesAusserZuruecksetzen` before values are set.
                            if (hlp.getFlatListOfShit(ret).Any(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.SetterNichtAufrufen) && x.Typ.HasValue && x.Typ.Value == BT_Typ.Blob))
                            {
                                dynamic newbbl = BLfromD(dt.bt, se, true, true);
                                using (System.IO.MemoryStream wstr_bl = new System.IO.MemoryStream())
                                {
                                    bl.XmlSchreiben(wstr_bl);
                                    wstr_bl.Flush();
                                    // Rewinding is required so that `XmlLesen` reads from the
                                    // start of the XML just written, not from the end of the
                                    // stream.
                                    wstr_bl.Seek(0L, System.IO.SeekOrigin.Begin);
                                    newbbl.XmlLesen(wstr_bl);
                                }
                                bl = newbbl;
                                setDealer(bl, se.cuD, se);
                                EntferneAllesAusserZuruecksetzen(ret);
                            }
                            // `addshit2Q(ret)` and `remshit2Q(ret)` bracket the `SetWert` call and
                            // `storeBL`.
                            se.addshit2Q(ret);
                            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", (dt.j.Contains("sneak") ? "sneak|" : "") + "Set Wert", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                            var fi = ret;
                            var tmps = hlp.Log(new BT_ErfassungsfeldInfo[] { fi }.ToList(), 0);
                           
                                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "setWert EFIs:" + tmps, SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                                // `SetWert` receives a list holding the single entry `ret`.
                                bl.SetWert(new BT_ErfassungsfeldInfo[]  {  fi  }.ToList() );

                            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", (dt.j.Contains("sneak") ? "sneak|" : "") + "Set Wert Ready", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                            // After storing the changed object, the flag and cleared caches keep
                            // later calls from reusing results computed before this change.
                            se.storeBL(bl, dt.bt);
                            se.remshit2Q(ret);
                            se.LastCalcIsCurrent = false;
                            se.pagePrefetchResult = null;
                            se.last_checkData = null;
                            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", (dt.j.Contains("sneak") ? "sneak|" : "") + "remshit2Q", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");

                            // Only an "Allgemein" request re-reads that tab. The result is cached
                            // only if the returned tab is non-null and still has that key.
                            if (dt.Shit != null && dt.Shit.Schluessel == "Allgemein")
                            {
                                var ergTab = bl.GetTabErfassungsfeld(TabFromDandP(dt.bt, se, true, se.ta, false), false);
                                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "GetTabErfassungsfeld[5]:" + hlp.Log(new BT_ErfassungsfeldInfo[] { (BT_ErfassungsfeldInfo)ergTab }.ToList(), 0), SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                                if (ergTab != null && ergTab.Schluessel == "Allgemein" && se != null)
                                {
                                    se.aD = (BT_ErfassungsfeldInfo)ergTab;
                                    var serializer_M5 = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo));
                                    using (System.IO.MemoryStream wstr = new System.IO.MemoryStream())
                                    {
                                        serializer_M5.WriteObject(wstr, se.aD);
                                        wstr.Flush();
                                        var od = se.oD;
                                        // `GetBuffer` can return more bytes than were written, so
                                        // the Base64 text is limited to `wstr.Length`. The entry
                                        // is keyed by `se.bl`.
                                        od.VE[se.bl] = Convert.ToBase64String(wstr.GetBuffer(), 0, (int)wstr.Length);
                                        se.oD = od;
                                    }
                                }
                            }
                        }
                    }

                    // Recomputes the flag condition tested above. It is false when `ret` is null.
                    bool verteiltstart = ret != null && hlp.getFlatListOfShit(ret).Any(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.SetterNichtAufrufen));
                    // `&&` binds tighter than `||`, so this reads `verteiltstart || (S == 0 && bl
                    // != null)`. For example, `S` = 1 with no flagged entries skips the
                    // customer-data step, while `S` = 0 with a non-null `bl` runs it.
                    if (verteiltstart || (dt.S == 0) && (bl != null))
                    {
                        // The result is kept as a string. If it is a bool, `ToString` gives
                        // "True", which the case-insensitive comparison below still matches.
                        se.paras["KundenDatenJN"] = bl.KundenDatenUebernahmeDialogAnzeigen().ToString();
                        if (se.paras["KundenDatenJN"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            try
                            {
                                var sl = bl.LiefereGeschaeftsvorgangMitKunden();
                                using (System.IO.MemoryStream wstr = new System.IO.MemoryStream())
                                {
                                    sl.Speichern(wstr);
                                    se.paras["KundenDaten"] = Convert.ToBase64String(wstr.GetBuffer(), 0, (int)wstr.Length);
                                }
                            }
                            catch (Exception ex)
                            {
                                se.paras.Remove("KundenDaten");
                                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", "KundenDaten:" + ex.Message, SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                            }
                        }
                        else
                        {
                            // The key is also removed when the dialog flag is not "true".
                            se.paras.Remove("KundenDaten");
                        }
                    }

                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", (dt.j.Contains("sneak") ? "sneak|" : "") + "End", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                }
                else
                {
                    // A request whose `bt` differs from the store's `bl` discards every cached
                    // result and prefetch. Here `last_checkresult` becomes true, unlike the reset
                    // above, which sets it false.
                    se.StopShitPrefetch();
                    se.aD = null;
                    se.data = null;
                    se.last_ausgabe = null;
                    se.last_ausgabe_resp = null;
                    se.last_ausgabe_ser = null;
                    se.last_checkData = null;
                    se.last_checkresult = true;
                    se.pagePrefetch_ser = null;
                    se.pagePrefetchResult = null;
                    se.ta = se.StartTab;
                    // The reset tab is written back into `dt` so the request carries the tab the
                    // store now uses.
                    dt.ta = se.ta;
                }
            }
            return ret;
        }
    }
}
