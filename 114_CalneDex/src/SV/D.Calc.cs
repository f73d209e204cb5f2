/*
 * Runs the calculation step for a request and rebuilds the response. A field-list test decides
 * whether anything runs at all; if it fails, the incoming response is returned unchanged. If it
 * passes, either a risk check or a screen-output calculation runs (or neither), and fresh capture
 * fields for the current tab replace the response. The earlier response is merged back in and any
 * result is attached. Results are cached in the session store keyed by sid, and timings are logged
 * at debug severity.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using CalneDex.SV.h;
using CalneDex.CYVELIA;

namespace CalneDex.SV {
    public partial class D : ID {
        /// <summary>
        /// bl is dynamic, so RisikoPruefung, ErzeugeBildschirmausgabe and GetTabErfassungsfeld bind
        /// at runtime, and their results are read through Item1 and Item2.
        /// </summary>
        private static EiM a_calc(EiM dt, dynamic bl, Guid sid, EiM ret, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> fl)
        {
            // Any field that lacks "RechneMich", or any failed check, lets the call through unless
            // that field is a plain button (BT_Typ.Button) without the Button flag or button pairs. It
            // also runs when the prior output asks for immediate screen output, or on a "KR"
            // request with no Shit.
            if (fl.Any(x => { return (false == x.DatenPaare.Any(y => { return y.Schluessel == "RechneMich"; }) || ret._j.Any(y => { return y == "checkFailed"; })) && ((x.Typ != SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button) || (x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.Button)) || ((null != x.DatenPaare) && (x.DatenPaare.Any(y => { return y.Schluessel == "VVGAusfuehren" && y.Wert == "VVGAusfuehren"; }) || x.DatenPaare.Any(y => { return y.Schluessel == "ButtonWeitereEingaben" && y.Wert == "ButtonWeitereEingaben"; })))) ? x.Typ == SYRIVO.Net.DM.Schnittstelle.BT_Typ.aRechengroesse : true; }) || ((null != ret.Shit) && ret.Shit.DatenPaare.Any(x => { return x.Schluessel == "SofortBildschirmAusgabe"; })) || ((null == dt.Shit) && (dt.bt == "KR"))) {
                // Stays null when a field is of type aCalculation and none is aRechengroesse, so
                // no output gets attached below.
                dynamic aqn = null;
                DateTime dum = DateTime.Now;
                // aRechengroesse wins over the other cases: the risk check runs, and its output is
                // paired with a null field list.
                if (fl.Any(x => { return x.Typ == SYRIVO.Net.DM.Schnittstelle.BT_Typ.aRechengroesse; })) {
                    if (h.helper.useDB) {
                        h.helper.doDB(x => { x.insert_T_Sta_Events("CHECK", dt.bt); }, true);
                    }
                    aqn = new Tuple<List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>>(bl.RisikoPruefung(false), null);
                } else if (false == fl.Any(x => { return x.Typ == SYRIVO.Net.DM.Schnittstelle.BT_Typ.aCalculation; })) {
                    if (h.helper.useDB) {
                        h.helper.doDB(x => { x.insert_T_Sta_Events("CALC", dt.bt); }, true);
                    }
                    // "VA" requests, or any field flagged GesundheitsPruefungBeiWeiter, also get
                    // the risk check instead of screen output.
                    if (dt.bt == "VA" || fl.Any(x => {return x.HatKennzeichen(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.GesundheitsPruefungBeiWeiter);})) {
                        aqn = new Tuple<List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>>(bl.RisikoPruefung(false), null);
                    } else {
                        aqn = bl.ErzeugeBildschirmausgabe(TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta, false));
                        // Marks that screen output came from a calculation press rather than from
                        // a risk check.
                        ret._j.Add("tec_CalcPressed");
                    }
                }
                // Keeps the previous response so its contents survive once ret is replaced with
                // newly built fields.
                EiM addnAusgabe = ret;
                DateTime dum2 = DateTime.Now;
                // Rebuilds the tab after the calculation, so the fields reflect any state the
                // calculation changed.
                ret = new EiM(bl.GetTabErfassungsfeld(TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta, false), false));
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", string.Format("GetTabErfassungsfeld[2]:{0}ms", (DateTime.Now - dum2).TotalMilliseconds.ToString()), SYRIVO.Service.ConfigCollection.Log_severity.debug), (dt != null && dt.sid != null) ? dt.sid : "");
                ret.MergeAll(addnAusgabe);
                if (aqn != null) {
                    // Output is cached as last_ausgabe and flagged current only when the request
                    // carries a sid and the store holds that session.
                    if (aqn.Item1 != null) {
                        ret.setAusgabe(aqn.Item1);
                        ret._j.Add("nCalc");
                        if ((dt.sid != null) && StoreContainer.ContainsKey(sid)) {
                            var store = StoreContainer.get(sid);
                            store.last_ausgabe = aqn.Item1;
                            StoreContainer.get(sid).LastCalcIsCurrent = true;
                        }
                    }
                    // Returned fields are added as Ei rows with no second value. Caching them
                    // clears last_ausgabe, so a field response replaces cached output.
                    if (aqn.Item2 != null) {
                        foreach (var a in aqn.Item2) {
                            ret.R.Add(new Ei(a, null));
                        }
                        if ((dt.sid != null) && StoreContainer.ContainsKey(sid)) {
                            var store = StoreContainer.get(sid);
                            store.last_ausgabe_resp = aqn.Item2;
                            if (null != aqn.Item2) {
                                StoreContainer.get(sid).last_ausgabe = null;
                            }
                        }
                    } else {
                        // With no field list, the cached field response is overwritten with null.
                        var store = StoreContainer.get(sid);
                        store.last_ausgabe_resp = aqn.Item2;
                    }
                }
                // Logs the total time since dum, which covers the calculation and the rebuild.
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a_calc", string.Format("a_calc ready:{0}ms", (DateTime.Now - dum).TotalMilliseconds.ToString()), SYRIVO.Service.ConfigCollection.Log_severity.debug), (dt != null && dt.sid != null) ? dt.sid : "");
            }
            // Either the original ret, when the gate fails, or the rebuilt and merged one.
            return ret;
        }
    }
}
