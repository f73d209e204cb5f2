/*
 * Runs a store check on a background task and publishes its results into shared fields. check
 * first stops prefetching, then either borrows the shared OBL object or builds a fresh object from
 * data, passes it to checkInner, and copies the result tuple into the last_* fields. last_Check
 * records the g of the newest request, so only the latest check publishes results. runningTasks
 * counts checks in flight. StopShitPrefetch empties all prefetch queues and resets the start
 * signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Json;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using static SYRIVO.Service.ConfigCollection;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System.Web.Script.Serialization;
using System.Threading.Tasks;
using CalneDex.SV.h;
using SYRIVO.Net.BL.LebenBasis;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public sealed partial class Store : IDisposable
    {
        public void check(StoreCheckData scd, List<BT_ErfassungsfeldInfo> fl, bool withShitPrefetch, bool useOrgBL, bool checkNextPage = true)
        {
            StopShitPrefetch();

            System.Threading.Interlocked.Increment(ref runningTasks);
            last_Check = scd.g;
            // The lambda reads its data from the task state _o rather than capturing scd.
            Action<object> action = (_o) =>
            {
                try
                {
                    StoreCheckData scd2 = _o as StoreCheckData;
                    dynamic obl = null;
                    if (useOrgBL)
                    {//für Balkendiagramme dient das GetAusgabe des gleichen objektes als Datenlieferant. Beim GetAusgabe wird aber OBL selbst bearbeitet, was dann zu "unheilbaren" Zuständen führt
                        DateTime parst = DateTime.Now;
                        //wait until OBL is calculated 
                        Wait4OBL();
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "Store.check", "Wait4OBLpreCalc Start(since start):" + (DateTime.Now - parst).TotalMilliseconds.ToString() + "ms", Log_severity.info), sID.ToString());
                        obl = OBL;
                    }
                    else
                    {
                        // Without OBL, a new object is built from scd2.blKey and filled by
                        // deseralize only after no serialization is running, then given the dealer
                        // cuD.
                        obl = D.BLfromD(scd2.blKey, this, true, true);

                        //wait until nothing serializes BL
                        Wait4LastSerialize();
                     
                        deseralize(obl, data);

                        D.setDealer(obl, cuD, this);
                        BT_ErfassungsfeldInfo allgemein = aD;
                        // Values for tab "Allgemein" come from aD when set, otherwise from the
                        // Base64 JSON stored in oD.VE under bl; both need HasTabAllgemein.
                        if (allgemein != null && D.HasTabAllgemein(this))
                        {
                            obl.SetWert(new List<BT_ErfassungsfeldInfo>() { allgemein });
                            obl.GetTabErfassungsfeld("Allgemein", true);
                        }
                        else if (oD.VE.ContainsKey(bl) && D.HasTabAllgemein(this))
                            using (var ms = new MemoryStream(Convert.FromBase64String(oD.VE[bl])))
                            {
                                allgemein = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo)).ReadObject(ms) as BT_ErfassungsfeldInfo;
                                obl.SetWert(new List<BT_ErfassungsfeldInfo>() { allgemein });
                                obl.GetTabErfassungsfeld("Allgemein", true);
                            }
                    }

                    var t = checkInner(scd2, this, obl, withShitPrefetch, checkNextPage);
                    // A superseded check still runs checkInner but writes none of its results.
                    if (last_Check == scd2.g)
                    {
                        last_checkData = t.Item1;
                        last_checkresult = t.Item4;

                        // A null Item2 keeps the previous last_ausgabe and only clears the flag,
                        // so callers can tell a fresh output from a kept one.
                        if (t.Item2 != null)
                        {
                            last_ausgabe = t.Item2;
                            last_checkData_is_new = true;
                        }
                        else
                            last_checkData_is_new = false;

                        last_ausgabe_resp = t.Item3;
                        if (last_ausgabe_resp != null)
                            if (last_ausgabe_resp.Count(x => x.Schluessel == "Fehler") > 0)
                            {//Wenn während des Ausgebens noch fehler auftrueten, müssen nochmal Felder geholt werden.
                                last_ausgabe = null;
                                last_checkData_is_new = true;
                            }
                        last_ausgabe_ser = t.Item5;
                        
                        // The next page is prefetched with the same obl; otherwise the prefetch
                        // state is emptied, with -1 meaning no tab.
                        if (checkNextPage)
                            pagePrefetch(scd2, obl);
                        else
                        {
                            pagePrefetchResult = null;
                            pagePrefetch_ser = null;
                            pagePrefetch_Tab = -1;
                        }
                    }
                }
                catch (Exception e)
                {
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4390, "Store", "check:" + e, Log_severity.logic_Exception), sID.ToString());
                }
                // Placed after the catch, so a borrowed OBL is released even when the check
                // throws.
                if (useOrgBL)
                    releaseOBL();
                System.Threading.Interlocked.Decrement(ref runningTasks);
            };
            checkTask = Task.Factory.StartNew(action, scd);
        }

        #region shitPrefetch
        /// <summary>
        /// Each collection is locked on its own; every parameter entry has its queue cleared under
        /// that queue's lock and running set false before the list is emptied.
        /// </summary>
        internal void StopShitPrefetch()
        {
            lock (_shitPrefetch)
                _shitPrefetch.Clear();
            lock (_shitPrefetchTask)
                _shitPrefetchTask.Clear();

            lock (_shitPrefetchParas)
            {
                foreach (var pd in _shitPrefetchParas)
                {
                    lock (pd.Que)
                    {
                        pd.Que.Clear();
                    }
                    pd.running = false;
                }
                _shitPrefetchParas.Clear();
            }
            // The start signal is reset last, after all queues are empty.
            _shitPrefetchWait4Start.Reset();
        }
        #endregion
    }
}
