/*
 * Runs the server-side check step for a page or tab change and builds the reply from state kept in
 * the Store. On tab 0 it loads the tab data and stores it as Base64 JSON. When flagged fields
 * require checking or calculation on advance, it starts a background check. It waits for any
 * running task, then returns either the last check data, if the check failed, or a finished page
 * prefetch for the requested tab. The Store carries the check task, the check result, the last
 * check data and output, and the prefetch result across calls.
 */
using System;
using System.Linq;
using System.Resources;


using CalneDex.SV.h;
using SYRIVO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using static SYRIVO.Service.ConfigCollection;

using Assert = System.Diagnostics.Debug;
using TAB = System.Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>;
using System.Xml.Serialization;
using System.IO;
using SYRIVO.Net.DM;
using System.Dynamic;
using System.ServiceModel.Channels;
using System.Web;
using System.ServiceModel.Activation;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        /// <summary>
        /// Returns ret unchanged unless one of the two reply branches replaces it; a non-null ret
        /// passed in also skips the prefetch reply branch.
        /// </summary>
        static EiM a_SeitenPrüfung(EiM dt, dynamic bl, EiM ret, BT_ErfassungsfeldInfo shit_dt, Store st)
        {
            #region Drawer-Prefetch
            // Called before any other store access in this method.
            st.StopShitPrefetch();
            #endregion

            #region Page-Draw controllers on Server

            #region Drawer-Update
            // Tab data is fetched and stored only when st.ta is 0.
            if (st.ta == 0)
            {
                var strt = DateTime.Now;
                var TabKey = bl.GetTabErfassungsfeld(TabFromDandP(dt.bt, st, true, st.ta), false);
                hlp.LOG(new TAB(4371, "D.a", "GetTabErfassungsfeld[0]:" +
                                                    (DateTime.Now - strt).TotalMilliseconds + "ms",
                                                Log_severity.debug), dt?.sid ?? "");
                // Stored only when the fetched key is "Allgemein"; otherwise st.aD and st.oD stay
                // as they were.
                if (TabKey != null && TabKey.Schluessel == "Allgemein" && st != null)
                {
                    //store the data
                    st.aD = (BT_ErfassungsfeldInfo)TabKey;

                    var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo));
                    using (var ms = new MemoryStream())
                    {
                        serializer.WriteObject(ms, st.aD);
                        ms.Flush();
                        var o = st.oD;
                        // GetBuffer can return a buffer longer than the data written, so encoding
                        // stops at ms.Length and covers only the serialized JSON.
                        o.VE[st.bl] = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                        // Writes o back through the setter after the entry is changed.
                        st.oD = o;
                    }
                }
            }
            #endregion

            #region Shit or Not Gebildereferenzen
            #region Gebildereferenzen Checks
            // True when any flattened field has ImmerRechnenBeiWeiter, or when any has
            // PruefenBeiWeiter, RechnenBeiWeiter or GesundheitsPruefungBeiWeiter and no check for
            // the current tab is stored yet; && binds tighter than ||, so the last-check test
            // guards only the second group.
            if (shit_dt != null && hlp.getFlatListOfShit(shit_dt).Any(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.ImmerRechnenBeiWeiter)) ||
               shit_dt != null && hlp.getFlatListOfShit(shit_dt).Any(x => x.Kennzeichen.HasValue && (x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.PruefenBeiWeiter) ||
                                                                                x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.RechnenBeiWeiter) ||
                                                                                x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.GesundheitsPruefungBeiWeiter))) && (st.last_checkData == null || st.last_checkData.Schluessel != TabFromDandP(dt.bt, st, true, st.ta)))
            {
                //Gebildereferenzen
                if (TabFromDandP(dt.bt, st, true, dt.ta) != "Allgemein")
                {
                    // The next tab is dt.ta + 1 when dt.j contains "sneak", else dt.ta; for
                    // example, ta 3 with "sneak" names tab 4. The last argument is true unless
                    // dt.j contains "noCh".
                    st.check(new Store.StoreCheckData
                    {
                        TabName = TabFromDandP(dt.bt, st, true, st.ta),
                        NextTabName = TabFromDandP(dt.bt, st, true, dt.j.Contains("sneak") ? dt.ta + 1 : dt.ta),
                        blKey = st.bl,
                        TabKey = dt.ta,
                        Next_TabKey = dt.j.Contains("sneak") ? dt.ta + 1 : dt.ta
                    }, null, false, true, dt == null || dt.j == null || !dt.j.Contains("noCh"));
                }
            }
            #endregion
            #endregion
            hlp.LOG(new TAB(4370, "D.a",
                                    (dt.j.Contains("sneak") ? "sneak|" : "") + "st.runningTasks:" + st.runningTasks +
                                    (st.checkTask != null ? "|st.checkTask" + st.checkTask.Status : ""),
                                    Log_severity.debug), dt?.sid ?? "");
            // Waits at most 120000 ms; on timeout result is false, and the code goes on reading
            // last_checkresult as it stands.
            if (st.runningTasks > 0)
            {
                #region wait for PCL to finish
                var s = DateTime.Now;
                var result = st.checkTask.Wait(120000);
                hlp.LOG(new TAB(4370, "D.a",
                                    (dt.j.Contains("sneak") ? "sneak|" : "") + "st.runningTasks:" + st.runningTasks +
                                    (st.checkTask != null ? "|st.checkTask" + st.checkTask.Status : "") + "|waitResult:" + result,
                                    Log_severity.debug), dt?.sid ?? "");
                hlp.LOG(new TAB(4371, "D.a", "TabChangeCheck:" +
                                                    (DateTime.Now - s).TotalMilliseconds + "ms",
                                                Log_severity.debug), dt?.sid ?? "");
                #endregion
            }
            if (!st.last_checkresult)
            {
                // On a failed check the reply is rebuilt from the stored check data plus each
                // stored output item, and dt.ta is reset to st.ta.
                if (TabFromDandP(dt.bt, st, true, dt.ta) != "Allgemein" && !dt.j.Contains("noCh") && st.last_checkData != null)
                {
                    var strt = DateTime.Now;

                    dt.ta = st.ta;
                    ret = new EiM(st.last_checkData);
                    if (st.last_ausgabe_resp != null) { 
                        foreach (BT_ErfassungsfeldInfo i in st.last_ausgabe_resp) { ret.R.Add(new Ei(i, null));} 
                    }
                    hlp.LOG(new TAB(4371, "D.a", "TabChangeCheck[false]:" +
                                                        (DateTime.Now - strt).TotalMilliseconds + "ms",
                                                    Log_severity.debug), dt?.sid ?? "");
                }
            }

            // "noCh" forces a passing result, so the prefetch block below can run.
            if (dt.j.Contains("noCh")) st.last_checkresult = true;
            #endregion

            #region Page-Draw controllers on Server page ready
            if (st.last_checkresult && st.pagePrefetchResult == null)
            {
                st.pagePrefetch(new Store.StoreCheckData
                {
                    TabName = TabFromDandP(dt.bt, st, true, st.ta),
                    NextTabName = TabFromDandP(dt.bt, st, true, dt.j.Contains("sneak") ? dt.ta + 1 : dt.ta),
                    blKey = st.bl,
                    TabKey = dt.ta,
                    Next_TabKey = dt.j.Contains("sneak") ? dt.ta + 1 : dt.ta
                }, bl);

            }

            // Used only if no failed-check reply was built and the prefetch was made for the
            // requested tab.
            if (ret == null && st.pagePrefetchResult != null && st.pagePrefetch_Tab == dt.ta)
            {
                var strt = DateTime.Now;

                ret = new EiM(st.pagePrefetchResult);
                if (dt.j.Contains("sneak")) { dt.ta++; ret.ta++; } //da auf der controlseite vor der Prefetch das zugehoerige ta gesetzt wurde

                ret._j.Add("sneakOK"); //To release sneaking blocker
                // Output is attached and "nCalc" is added only when the last check data is new.
                if (st.last_ausgabe != null && st.last_checkData_is_new)
                {
                    ret.setAusgabe(st.last_ausgabe);
                    ret._j.Add("nCalc");
                }

                hlp.LOG(new TAB(4371, "D.a", "TabChangeCheck[true]:" +
                                                    (DateTime.Now - strt).TotalMilliseconds + "ms",
                                                Log_severity.debug), dt?.sid ?? "");
            }
            #endregion
            // Null when the caller passed null and neither branch built a reply.
            return ret;
        } // a_SeitenPrüfung
    }
}
