using System;
using System.Collections.Generic;
using System.Linq;
using CalneDex.CYVELIA;
using CalneDex.SV.h;
using static SYRIVO.Service.ConfigCollection;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        /// <summary>
        /// Runs the prepared start message (session, product, tab and ticket set by l, f, m and
        /// pwd) through the page call a and returns its answer.
        /// </summary>
        private EiM init(EiM dt)
        {
            return a(dt);
        }

        /// <summary>
        /// Keep-alive ("PI"): the session's time stamp was refreshed by a; the answer carries the
        /// call data and a new ticket, nothing is stored or calculated.
        /// </summary>
        private static EiM a_PingRefresh(EiM dt)
        {
            EiM ret = new EiM { sid = dt.sid, bt = dt.bt, ta = dt.ta };
            ret.tic = Guid.NewGuid().ToString();
            StoreContainer.tokenInsert(Guid.Parse(ret.tic));
            return ret;
        }

        /// <summary>
        /// New calculation ("EA"): the session's business object and workflow data are dropped, a
        /// new business object for dt.bt is built (with the saved general settings) and its start
        /// tab is returned with the tab names and a new ticket.
        /// </summary>
        private EiM a_NewBLandWF(EiM dt, Guid storeID)
        {
            if (storeID == Guid.Empty)
                storeID = Guid.NewGuid();
            if (!StoreContainer.ContainsKey(storeID))
                StoreContainer.set(storeID, new Store());
            Store store = StoreContainer.get(storeID);
            dt._j.Remove("EA");
            store.clearBLandWFdata(false);

            dynamic bl;
            bool isNew;
            DateTime start;
            a_newBL(dt, out bl, storeID, out isNew, out start);
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_NewBLandWF", "newBL:" + (DateTime.Now - start).TotalMilliseconds.ToString() + "ms", Log_severity.debug), storeID.ToString());

            EiM ret = new EiM(bl.GetTabErfassungsfeld(TabFromDandP(dt.bt, store, true, dt.ta, false), false));
            ret.sid = storeID.ToString();
            ret.bt = dt.bt;
            ret.ta = dt.ta;
            ret.cs = TabFromDandP_i(dt.bt, store, false, false);
            ret.tic = Guid.NewGuid().ToString();
            StoreContainer.tokenInsert(Guid.Parse(ret.tic));
            store.storeBL(bl, dt.bt);
            store.releaseOBL();
            return ret;
        }

        /// <summary>
        /// Deletes the saved presets ("EB"/"EV"): the general settings kept for dt.bt in the options
        /// and in the session. The business object is dropped (its product key stays), so the page
        /// is built from a new one without presets; returns true, as the user data then have to be
        /// set again.
        /// </summary>
        private static bool a_VoreinstellungenLoeschen(EiM dt, Guid storeID, bool setUserDataNN)
        {
            if (storeID == Guid.Empty || !StoreContainer.ContainsKey(storeID))
                return setUserDataNN;
            Store store = StoreContainer.get(storeID);
            lock (store)
            {
                OptionData od = store.oD;
                if (od != null && dt.bt != null && od.VE.ContainsKey(dt.bt))
                {
                    od.VE.Remove(dt.bt);
                    store.oD = od;
                }
                store.clearBLandWFdata(true);
            }
            dt._j.Remove("EB");
            dt._j.Remove("EV");
            return true;
        }
    }
}
