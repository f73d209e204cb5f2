/*
 * Handles per-session state for incoming EiM requests, keyed by a Guid parsed from dt.sid and held
 * in StoreContainer. a_UserData_AllgData_Update creates or fetches the session's Store, copies
 * incoming user and option data into it, and either re-runs setDealer or initialises user and
 * database from the myCUID request header. a_HandleButton_RufeTab moves dt.ta to the tab named by
 * a "RufeTab" data pair. a_startPrefetch builds a StoreCheckData for the current and next tab and
 * passes it to Store.check.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.SV.h;
using System.IO.Compression;
using iTextSharp.text.pdf;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Management;
using CalneDex.CYVELIA;


namespace CalneDex.SV
{
    public partial class D : ID
    {
        private static void a_HandleButton_RufeTab(EiM dt, Guid sid, BT_ErfassungsfeldInfo shit_dt)
        {
            if (shit_dt != null)
            {
                var ef = hlp.getFlatListOfShit(shit_dt);
                // Only the first entry carrying a "RufeTab" key is used; later duplicates are
                // ignored.
                if (ef.Any(x => x.DatenPaare.Any(y => y.Schluessel == "RufeTab")))
                {
                    var s_rufetab = ef.First(x => x.DatenPaare.Any(y => y.Schluessel == "RufeTab")).DatenPaare.First(y => y.Schluessel == "RufeTab").Wert;
                    // IndexOf yields -1 when the named tab is absent, so dt.ta keeps its old
                    // value; for tabs [A,B,C] and value "C", dt.ta becomes 2.
                    var ti = TabFromDandP_i(dt.bt, StoreContainer.get(sid), true, true).ToList().IndexOf(s_rufetab);
                    if (ti > -1)
                    {
                        dt.ta = ti;
                    }
                }
            }
        }
        #region - Data Store - 

        private EiM a_UserData_AllgData_Update(EiM dt, out Guid sid, EiM ret, out Store st)
        {

            // new Guid throws FormatException when dt.sid is not a valid Guid string, before any
            // Store is touched.
            sid = new Guid(dt.sid);

            if (!StoreContainer.ContainsKey(sid))
            {
                StoreContainer.set(sid, new Store());
            }
            st = StoreContainer.get(sid);

            bool initPrefetch = false;

            // Either incoming block marks the session as changed, which picks the setDealer path
            // below and triggers Session_set(false).
            if (dt.u != null)
            {
                st.uD = dt.u;
                initPrefetch = true;
            }
            if (dt.o != null)
            {
                if (st.oD == null) { st.oD = new OptionData(); };
                st.oD = st.oD.getFromBase(dt.o);
                initPrefetch = true;
            }

            if (initPrefetch && st.OBL != null)
            {

                // setDealer runs between Wait4OBL and releaseOBL, so the two calls stay paired
                // around it.
                st.Wait4OBL();

                setDealer(st.OBL, st.cuD, st);

                st.releaseOBL();

            }
            else
            {


                var x_cuid = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["myCUID"];

                // The header must contain "||"; the part before it loses its first five characters
                // and, with the part after it, feeds initUser and initDB.
                if (!string.IsNullOrWhiteSpace(x_cuid) && x_cuid.Contains("||"))
                {
                    var s = x_cuid.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

                    Store.initUser(s[0].Substring(5), s[1]);

                    st.initDB(s[0].Substring(5), s[1]);

                }

                // On this path any ret passed in is discarded and replaced by a fresh one echoing
                // sid, user and option data.
                ret = new EiM();
                ret.sid = sid.ToString();
                ret.u = st.uD;
                ret.o = st.oD.setToBase();
            }

            if (initPrefetch && st != null)
            {
                st.Session_set(false);
            }

            // Reached with null only on the setDealer path when the caller passed no ret, giving a
            // reply holding just sid.
            if (ret == null)
            {
                ret = new EiM();
                ret.sid = sid.ToString();
            }

            return ret;

        }


        private static void a_startPrefetch(EiM dt, Guid sid, EiM ret, BT_ErfassungsfeldInfo shit_dt)
        {
            // && binds before ||, so this runs either when a page-button entry exists and dt.j
            // lacks "sneak", or when dt.ta differs from the stored ta.
            if (shit_dt != null
                && hlp.getFlatListOfShit(shit_dt).Any(x => x.Kennzeichen != null && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.IstSeitenButton) && !dt.j.Contains("sneak"))
                || (StoreContainer.get(sid).ta != dt.ta)                      //namentlich wenn Calc-Tab aufgerufen wurde
                )
            {
                var st = StoreContainer.get(sid);

                if (st.bl != "CV")
                {
                    if (st.bl != "BV" || (st.bl == "BV" && !st.isFA_Tablet)) // AV-Manager, auf Grund fehlendem MouseOver, sind prefetches sinnvoll
                    {
                        string nextTabName = null;

                        var iNext = -1;

                        // With four tabs and dt.ta 2, iNext is 3; at dt.ta 3 iNext stays -1 and
                        // nextTabName stays null.
                        if (dt.ta < TabFromDandP_i(dt.bt, StoreContainer.get(sid), true).Length - 1)
                        {
                            iNext = dt.ta + 1;


                            nextTabName = TabFromDandP(dt.bt, StoreContainer.get(sid), true, iNext);
                        }

                        string lastAkt = null;

                        if (shit_dt != null)
                        {
                            // The last page-button entry in flattened order supplies LastAkt;
                            // without one LastAkt stays null.
                            var lv = hlp.getFlatListOfShit(shit_dt).Where(x => x.Kennzeichen != null && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.IstSeitenButton)).LastOrDefault();

                            if (lv != null)
                            {
                                lastAkt = lv.Schluessel;
                            }
                        }

                        var sd = new Store.StoreCheckData()
                        {
                            TabName = TabFromDandP(dt.bt, StoreContainer.get(sid), true, dt.ta),
                            NextTabName = nextTabName,
                            LastAkt = lastAkt,
                            blKey = st.bl,
                            TabKey = dt.ta,
                            Next_TabKey = iNext,
                        };
                        // The check compares against the flattened entries of the reply's Shit,
                        // not the request's.
                        st.check(sd, hlp.getFlatListOfShit(ret.Shit), true, true);
                    }
                }
            }
        }

        #endregion
    }
}
