/*
 * Initialises or resumes a user session when the incoming myCUID header holds two values separated
 * by "||". It looks up the user's last session id in the database or the offline store, then
 * reuses the Store cached in StoreContainer or loads it again. It then refreshes the
 * request-dependent entries in st.paras from the entries of dt.j. A callDat entry can rebuild
 * st.bl from a packed tec file, from Base64 XML partner data or from a hostGesundheit application;
 * without one, a regular start clears st.bl. Afterwards it handles the fa_tablet mode and a
 * returning fCred callback that fetches a document through a type loaded by reflection, then it
 * registers a new ticket, collects queued messages, applies rights and navigation, adds markers to
 * ret._j and saves the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Reflection;
using System.ServiceModel.Activation;
using System.Web;
using System.IO;
using System.Xml.Serialization;
using System.Web.Security;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.IO.Compression;
using System.Text.RegularExpressions;
using static SYRIVO.Service.ConfigCollection;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using Path = System.IO.Path;
using CalneDex.SV;
using CalneDex.SV.h;
using ICSharpCode.SharpZipLib.GZip;
using CalneDex.CYVELIA;


namespace CalneDex.SV
{
    public partial class D : ID
    {
        /// <summary>
        /// Results reach the caller only through the ref parameters: sid gets the session id, bl
        /// gets the object built by BLfromD or taken from st.OBL where a branch does so, and ret
        /// gets the response. A non-null ret on entry skips the whole callDat, regular-start and
        /// roundtrip block, but later steps still write into it.
        /// </summary>
        private void a_initCall(EiM dt, DateTime aStart, ref dynamic bl, ref Guid sid, ref EiM ret)
        {
            // When the header is missing, blank or lacks "||", nothing below runs and all ref
            // parameters stay as passed in.
            string hst = WebOperationContext.Current.IncomingRequest.Headers["myCUID"];
            if (!String.IsNullOrWhiteSpace(hst) && hst.Contains("||"))
            {
                string introString = "";
                // Example: the header "abcdeu42||k7" splits into "abcdeu42" and "k7", and
                // Substring(5) drops the first five characters, giving "u42". The header must
                // yield two non-empty parts and a first part of at least five characters,
                // otherwise the indexing or Substring throws.
                string[] uid_arr = hst.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                Store.initUser(uid_arr[0].Substring(5), uid_arr[1]);
                // Logs the elapsed milliseconds since aStart; the session label falls back to ""
                // when dt or dt.sid is null.
                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "a[2a]initUser(since start):" + (DateTime.Now - aStart).TotalMilliseconds + "ms", Log_severity.debug), dt != null ? (dt.sid != null ? dt.sid : "") : "");
                Store st = null;
                DateTime tS = DateTime.Now;
                string str_sid = null;
                // The user's last stored session id comes from the database through helper.doDB,
                // or from the offline helper when useDB is false.
                if (helper.useDB)
                    helper.doDB(x =>
                    {
                        str_sid = x.get_Tnet_sdat_sid(uid_arr[0].Substring(5), "Session");
                    }, false);
                else
                    str_sid = helper.offline_get_Tnet_sdat_sid(uid_arr[0].Substring(5));
                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "LastSessionID_get:" + (DateTime.Now - tS).TotalMilliseconds + "ms", Log_severity.debug), dt != null ? (dt.sid != null ? dt.sid : "") : "");
                // A blank str_sid means there is no earlier session, so the else branch creates a
                // new Guid and an empty Store. A non-blank value must be in a GUID format, or new
                // Guid throws.
                if (!String.IsNullOrWhiteSpace(str_sid))
                {
                    sid = new Guid(str_sid);
                    // A cached Store is reused and its session saving restarted; on a cache miss
                    // the session is reloaded and then cached under the same sid, so the next call
                    // for this user hits StoreContainer.
                    if (StoreContainer.ContainsKey(sid))
                    {
                        st = StoreContainer.get(sid);
                        st.StartSessionSaving();
                    }
                    else
                    {
                        DateTime tS2 = DateTime.Now;
                        // Example: the entry "fCredUID__cbIDx1" becomes "UID__cbIDx1" after
                        // Substring(5), which splits on "__" into "UID" and "cbIDx1"; the element
                        // starting with "cbID" marks the request as a callback. Only the first
                        // fCred entry is inspected.
                        bool isCallback = dt != null && dt.j != null
                            && dt.j.Any(x => x.StartsWith("fCred"))
                            && dt.j.First(x => x.StartsWith("fCred")).Substring(5).Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries).Any(x => x.StartsWith("cbID"));
                        // Callback requests load the session with its BL through Session_get and
                        // restart saving, while other requests use Session_get_noBLload.
                        if (isCallback)
                        {
                            st = Store.Session_get(sid);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "Session_get:" + (DateTime.Now - tS2).TotalMilliseconds + "ms", Log_severity.debug), st.sID.ToString());
                            if (dt.j.Any(x => x.StartsWith("callDat")))
                            {
                                // "callDat" has 7 characters, so Length > 14 means more than 7
                                // characters of payload. For example, "callDat[{}]" with 11
                                // characters is not removed from dt._j, while a longer entry is.
                                if (dt.j.First(x => x.StartsWith("callDat")).Length > 14)
                                {
                                    dt._j.Remove(dt.j.First(x => x.StartsWith("callDat")));
                                }
                            }
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_init IS2-Callback", "Paras:" + st.paras.Aggregate("", (x, y) => x += ";;;" + y.Key + "::" + (y.Value == null ? "-" : y.Value)), Log_severity.debug), st != null ? st.sID.ToString() : "");
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_init IS1-Callback", "a_IS2 bipro:" + st.data, Log_severity.debug), st != null ? st.sID.ToString() : "");
                            st.StartSessionSaving();
                        }
                        else
                        {
                            st = Store.Session_get_noBLload(sid);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "Session_get_noBLload:" + (DateTime.Now - tS2).TotalMilliseconds + "ms", Log_severity.debug), st.sID.ToString());
                        }
                        StoreContainer.set(sid, st);
                    }
                    // Serialises paras as JSON only for the log. GetBuffer returns the whole
                    // internal buffer, so the byte count is limited to ms.Length to leave out
                    // unused trailing bytes.
                    DataContractJsonSerializer parasSerializer = new DataContractJsonSerializer(typeof(Dictionary<string, string>));
                    using (MemoryStream ms = new MemoryStream())
                    {
                        parasSerializer.WriteObject(ms, st.paras);
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4391, "D.a", "ParasFromStore:" + Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length), Log_severity.debug), st.sID.ToString());
                    }
                }
                else
                {
                    sid = Guid.NewGuid();
                    st = new Store();
                    StoreContainer.set(sid, st);
                }
                // After this, st.bl holds either a non-blank name or null.
                if (String.IsNullOrWhiteSpace(st.bl))
                    st.bl = null;

                // These three keys mirror the current request. A present entry stores the text
                // after its prefix, and an absent one removes the key, so a value from an earlier
                // request does not survive. Example: "SiteType:KundenVersion" stores
                // "KundenVersion", which later adds "ST:KV" to ret._j.
                if (dt != null)
                {
                    if (dt.j != null)
                    {
                        if (dt.j.Any(x => x.StartsWith("SiteType:")))
                            st.paras["SiteType"] = dt.j.First(x => x.StartsWith("SiteType:")).Substring("SiteType:".Length);
                        else
                            st.paras.Remove("SiteType");
                        if (dt.j.Any(x => x.StartsWith("Darstellung:")))
                            st.paras["Darstellung"] = dt.j.First(x => x.StartsWith("Darstellung:")).Substring("Darstellung:".Length);
                        else
                            st.paras.Remove("Darstellung");
                        if (dt.j.Any(x => x.StartsWith("ZebraUserID:")))
                            st.paras["ZebraUserID"] = dt.j.First(x => x.StartsWith("ZebraUserID:")).Substring("ZebraUserID:".Length);
                        else
                            st.paras.Remove("ZebraUserID");

                        // Unlike the three keys above, "file" is not removed here when the entry
                        // is absent, so an earlier value stays.
                        if (dt.j.Any(x => x.StartsWith("file:")))
                            st.paras["file"] = dt.j.First(x => x.StartsWith("file:")).Substring("file:".Length);
                    }
                }
                // Both results are reset on every init, so nothing from an earlier request is
                // reused.
                st.pagePrefetchResult = null;
                st.last_checkData = null;
                // The first alternative matches an entry that is exactly "fCredSHOWMEALL", and the
                // third matches an entry starting with fCred that contains "SHOWMEALL_". A null
                // dt.j yields false. A debug user keeps st.bl and st.data during a regular start.
                st.isDEBUGuser = dt.j != null && dt.j.Any(x => Regex.IsMatch(x, @"(^fCredSHOWMEALL$)|(fCred^.*_SHOWMEALL)|(^fCred.*SHOWMEALL_)"));

                // The Guid.Empty comparisons further down test this value.
                dt.sid = sid.ToString();
                // These flags are cleared on every init and set again only when the current
                // request carries them ("NaviAll" just below, callD.flag in the callDat branch),
                // so a flag from a previous call is dropped unless it is repeated.
                if (st.paras.ContainsKey("call_flag_termfix"))
                    st.paras.Remove("call_flag_termfix");
                if (st.paras.ContainsKey("fa_KapitalbildendeLV"))
                    st.paras.Remove("fa_KapitalbildendeLV");
                if (st.paras.ContainsKey("call_flag_schulunfaehigkeit"))
                    st.paras.Remove("call_flag_schulunfaehigkeit");
                if (st.paras.ContainsKey("URL_FLAG_NaviAll"))
                    st.paras.Remove("URL_FLAG_NaviAll");

                if (dt.j != null)
                {
                    if (dt.j.Any(x => x.StartsWith("NaviAll")))
                    {
                        st.paras["URL_FLAG_NaviAll"] = "";
                    }
                }
                // The first match wins. fa_tablet matches any entry that starts with it, while the
                // others need an entry equal to the whole string; for example "brille" matches but
                // "brille2" does not. If nothing matches, an existing CallApp is left as it is and
                // may be removed further down.
                if (dt.j != null)
                {
                    if (dt.j.Any(x => x.StartsWith("fa_tablet")))
                    {
                        st.paras["CallApp"] = "fa_tablet";
                    }
                    else if (dt.j != null && dt.j.Contains("bestatter"))
                    {
                        st.paras["CallApp"] = "bestatter";
                    }
                    else if (dt.j != null && dt.j.Contains("brille"))
                    {
                        st.paras["CallApp"] = "brille";
                    }
                    else if (dt.j != null && dt.j.Contains("KVAusland"))
                    {
                        st.paras["CallApp"] = "auslandsreise";
                    }
                    else if (dt.j != null && dt.j.Contains("KVSportler"))
                    {
                        st.paras["CallApp"] = "sportler";
                    }
                    else if (dt.j != null && dt.j.Contains("tar:calnedex"))
                    {
                        st.paras["CallApp"] = "calnedex";
                    }
                }
                if (dt.j != null)
                {
                    // Remove(0, 3) strips "os_" and Remove(0, 9) strips "isMobile_"; for example,
                    // "isMobile_true" stores "true".
                    if (dt.j.Any(x => x.StartsWith("os_")))
                    {
                        st.paras["Os"] = dt.j.First(x => x.StartsWith("os_")).ToString().Remove(0, 3);
                    }
                    if (dt.j.Any(x => x.StartsWith("isMobile_")))
                    {
                        st.paras["isMobile"] = dt.j.First(x => x.StartsWith("isMobile_")).ToString().Remove(0, 9);
                    }
                }
                // morePushing becomes true once a callDat payload longer than 7 characters is
                // found. It then suppresses the regular start, which would clear st.bl and
                // st.data, and it makes inNAVM_mode get set before the roundtrip.
                bool morePushing = false;
                //#>modulname übergeben => kein Erfassungsfeld etc. => nur Modul
                //#>wenn "callDat" übergeben und eine gültige Modul-Info => st-Inhalte werden gelöscht und neu gesetzt
                if (ret == null)
                {
                    if (dt.j != null)
                    {
                        if (dt.j.Any(x => x.StartsWith("callDat")))
                        {
                            if (dt.j.First(x => x.StartsWith("callDat")).Length > 14)
                            {
                                morePushing = true;
                                // s is the payload after "callDat" and must be a JSON array of
                                // callDat objects. Only its first element is used, and an empty
                                // array makes the [0] access throw.
                                string s = dt.j.First(x => x.StartsWith("callDat")).Substring("callDat".Length);
                                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "callDat:" + s, Log_severity.debug), st.sID.ToString());
                                callDat callD = null;
                                using (MemoryStream callStream = new MemoryStream(Encoding.UTF8.GetBytes(s)))
                                {
                                    var callSerializer = new DataContractJsonSerializer(typeof(callDat[]));
                                    callD = (callSerializer.ReadObject(callStream) as callDat[])[0];
                                    // tec_file and tec_pdf_file rebuild the session's BL from
                                    // packed data instead of from a module name.
                                    if (callD.module == "tec_file" || callD.module == "tec_pdf_file")
                                    {
                                        // iData is decoded twice: the first Base64 result is UTF-8
                                        // text that is itself Base64, and decoding that yields the
                                        // packed bytes.
                                        byte[] iDat = Convert.FromBase64String(callD.iData);
                                        iDat = Convert.FromBase64String(Encoding.UTF8.GetString(iDat, 0, iDat.Length));
                                        Stream strm = null;
                                        if (callD.module == "tec_pdf_file")
                                        {
                                            /* pdf-tec-Files verpackt */
                                            byte[] tmp = null;
                                            string msg = "";
                                            bool masterBlocked = false;//Funktion gesperrt (wird aber nur im Kontext des GDV-Servers benötigt)
                                            // For tec_pdf_file, the packed file is first extracted
                                            // from the PDF bytes. On failure, only msg is queued
                                            // in st.msgs, which later reaches ret.cms, and the
                                            // unextracted bytes still go on to the GZip step.
                                            if (new BT_PdfFunktionen().TryExtrahiereDateiAusPdf(iDat, "calnedex", "", out tmp, out msg, out masterBlocked))
                                            {
                                                iDat = tmp;
                                            }
                                            else
                                            {
                                                st.msgs.Add(msg);
                                            }
                                        }
                                        // The bytes are GZip-compressed DataContract XML of a
                                        // string dictionary; only its "DataType" and "dataObject"
                                        // keys are read.
                                        strm = new GZipInputStream(new MemoryStream(iDat));
                                        var ser = new DataContractSerializer(typeof(Dictionary<string, string>));
                                        Dictionary<string, string> tec = ser.ReadObject(strm) as Dictionary<string, string>;
                                        st.clearBLandWFdata(false);
                                        if (tec.ContainsKey("DataType"))
                                        {
                                            string dataType = tec["DataType"];
                                            // DataType is compared with slName ignoring case, and
                                            // entries whose hereName is "PO" are skipped; on a
                                            // match st.bl takes that entry's hereName. An unknown
                                            // DataType leaves st.bl untouched here.
                                            var blI = blInfo.FirstOrDefault(x => x.slName.Equals(dataType, StringComparison.CurrentCultureIgnoreCase) && x.hereName != "PO");
                                            if (blI != null)
                                            {
                                                st.bl = blI.hereName;
                                                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "callDat:tec_file-" + dataType + "->" + st.bl, Log_severity.debug), st.sID.ToString());
                                                if (helper.useDB)
                                                    helper.doDB(x => { x.insert_T_Sta_Events("INIT_tec_file", blI.clearName); }, true);
                                            }
                                        }
                                        // Without "dataObject", st.data becomes the empty string.
                                        string a_wfdt_old = "";
                                        if (tec.ContainsKey("dataObject"))
                                        {
                                            a_wfdt_old = tec["dataObject"];
                                        }
                                        st.data = a_wfdt_old;
                                        // BLfromD has to create bl before Store.deseralize can
                                        // fill it from st.data. storeBL then keeps the filled
                                        // object, the tab is reset to StartTab and dealer data is
                                        // set into the filled bl.
                                        bl = BLfromD(st.bl, st, true, true);

                                        Store.deseralize(bl, st.data);
                                        st.storeBL(bl, st.bl);
                                        st.ta = st.StartTab;
                                        st.setDealerAndAllgInBL(bl);
                                        if (!st.paras.ContainsKey("inNAVM_mode"))
                                            st.paras["inNAVM_mode"] = "";
                                    }
                                    else if (!String.IsNullOrWhiteSpace(callD.module) && blInfo.Any(x => (x.slName == callD.module) || (x.hereName == callD.module) || (x.clearName == callD.module)))
                                    {
                                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "callDat:modFound" + s, Log_severity.debug), st.sID.ToString());
                                        if (helper.useDB)
                                        {
                                            helper.doDB(x =>
                                            {
                                                // The statistics event records a hostGesundheit call
                                                // as "Gesundheit_T_S" and any other call under its
                                                // module name.
                                                x.insert_T_Sta_Events("INIT", callD.flag == "hostGesundheit" ? "Gesundheit_T_S" : callD.module);
                                            }, true);
                                        }
                                        st.clearBLandWFdata(true);
                                        st.bl = callD.module;
                                        bl = BLfromD(st.bl, st, false, false);
                                        // With iData present and a flag other than hostGesundheit,
                                        // iData is Base64 XML that is read into bl. The flag keys
                                        // set here are how termfix, fa_KapitalbildendeLV and
                                        // schulunfaehigkeit survive the clearing above.
                                        if (!String.IsNullOrWhiteSpace(callD.iData) && callD.flag != "hostGesundheit")
                                        {
                                            st.storeBL(bl, st.bl);
                                            st.Wait4LastSerialize();
                                            if (callD.flag == "termfix" && !st.paras.ContainsKey("call_flag_termfix"))
                                            {
                                                st.paras["call_flag_termfix"] = "";
                                            }
                                            else if (callD.flag == "fa_KapitalbildendeLV" && !st.paras.ContainsKey("fa_KapitalbildendeLV"))
                                            {
                                                st.paras["fa_KapitalbildendeLV"] = "";
                                            }
                                            else if (callD.flag == "schulunfaehigkeit" && !st.paras.ContainsKey("call_flag_schulunfaehigkeit"))
                                            {
                                                st.paras["call_flag_schulunfaehigkeit"] = "";
                                            }
                                            if (!st.paras.ContainsKey("inNAVM_mode"))
                                                st.paras["inNAVM_mode"] = "";
                                            st.setDealerAndAllgInBL(bl);
                                            st.ta = st.StartTab;
                                            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(callD.iData)))
                                            {
                                                try
                                                {
                                                    // Only the schulunfaehigkeit flag passes a second
                                                    // argument. An exception is logged and queued in
                                                    // st.msgs, so initialisation carries on and the text
                                                    // reaches ret.cms.
                                                    bl.XmlPartnerLesen(ms, callD.flag == "schulunfaehigkeit" ? "schulunfaehigkeitsversicherung" : "");
                                                }
                                                catch (Exception ex)
                                                {
                                                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4370, "D.a_initCall", "XmlPartnerLesen[EX]:" + ex.ToString(), Log_severity.logic_Exception), st.sID.ToString());
                                                    st.msgs.Add("XmlPartnerLesen[EX]:" + ex.ToString());
                                                }
                                                try
                                                {
                                                    // iData is decoded a second time only to log its
                                                    // text; any error here is ignored.
                                                    using (MemoryStream ms2 = new MemoryStream(Convert.FromBase64String(callD.iData)))
                                                    {
                                                        StreamReader reader = new StreamReader(ms2, System.Text.Encoding.UTF8);
                                                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "callDat:bl.XmlPartnerLesen" + reader.ReadToEnd(), Log_severity.debug), st.sID.ToString());
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        else if (!String.IsNullOrWhiteSpace(callD.iData) && callD.flag == "hostGesundheit")
                                        {
                                            // For hostGesundheit, iData is Base64 of UTF-8 text
                                            // that is passed to Initialisiere after a new
                                            // BT_Antrag is placed in bl.Daten. The marker
                                            // "tar:hostGesundheit" is also added to dt._j.
                                            st.paras["CallApp"] = "hostGesundheit";
                                            dt._j.Add("tar:hostGesundheit");
                                            string a_antrag = Encoding.UTF8.GetString(Convert.FromBase64String(callD.iData));
                                            st.storeBL(bl, st.bl);
                                            st.Wait4LastSerialize();
                                            st.setDealerAndAllgInBL(bl);
                                            st.ta = st.StartTab;
                                            bl.Daten = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag();
                                            bl.Initialisiere(a_antrag);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A regular start has no callDat payload and no IS2_locSessID in paras. Its
                    // START statistics event is skipped when dt.sid is the Guid.Empty string or
                    // when DB_Id is the demo value. A user who is not a debug user then loses
                    // st.bl and st.data, so the session begins without a BL.
                    if (!morePushing && !st.paras.ContainsKey("IS2_locSessID"))
                    {//Login kommt nicht von anderen Systemen => reguläres Login im NAVM
                        if (dt != null)
                        {
                            if (dt.sid != Guid.Empty.ToString())
                            {
                                if (st.DB_Id != "7d8da594-70eb-4407-a3f9-43c9d9b60c2e")//Demo-Mandant
                                {
                                    if (helper.useDB)
                                        helper.doDB(x =>
                                        {
                                            x.insert_T_Sta_Events("INIT", "START");
                                        }, true);
                                }
                            }
                        }
                        if (!st.isDEBUGuser && !morePushing)
                        {
                            st.bl = null;
                            st.data = "";
                        }
                    }
                    // Any exception in this block is swallowed, so initialisation continues with
                    // whatever ret holds.
                    try
                    {
                        // Runs only when a BL name survived. It builds a fresh EiM with the
                        // session id, st.bl, st.ta, a new ticket registered in StoreContainer and
                        // the "noNF" marker, passes it to a, and the result becomes ret.
                        if (!String.IsNullOrWhiteSpace(st.bl))
                        {
                            if (morePushing && !st.paras.ContainsKey("inNAVM_mode"))
                                st.paras["inNAVM_mode"] = "";
                            EiM eim = new EiM() { sid = st.sID.ToString() };
                            eim.bt = st.bl;
                            eim.ta = st.ta;
                            eim.tic = Guid.NewGuid().ToString();
                            eim._j.Add("noNF");
                            StoreContainer.tokenInsert(new Guid(eim.tic));
                            DateTime ts = DateTime.Now;
                            ret = a(eim);
                            // When ret.au is null or shorter than 14 characters, a_introString is
                            // called; the same test is repeated after finishing near the end.
                            if (ret.au == null || ret.au.Length < 14)
                                a_introString(dt, sid, ret);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "a_roundtrip:" + (DateTime.Now - ts).TotalMilliseconds + "ms", Log_severity.debug), st.sID.ToString());
                        }
                        // When ret.Shit has the key "Allgemein" and sid is still in
                        // StoreContainer, it is kept in st.aD, and its JSON, Base64-encoded and
                        // limited to ms.Length bytes, is stored in st.oD.VE under st.bl. The
                        // fa_tablet branch below repeats this step.
                        if (ret != null)
                        {
                            if (ret.Shit != null)
                            {
                                if (ret.Shit.Schluessel == "Allgemein")
                                {
                                    if (StoreContainer.get(sid) != null)
                                    {
                                        st.aD = ret.Shit;
                                        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo));
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            ser.WriteObject(ms, st.aD);
                                            ms.Flush();
                                            var x = st.oD;
                                            x.VE[st.bl] = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                                            st.oD = x;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // From here on ret is non-null, because the following steps write into it.
                if (ret == null)
                    ret = new EiM();
                // In fa_tablet mode, ret is replaced by the tab that st.OBL returns for
                // TabFromDandP with st.ta. When ret.S is -1 and st.OBL exists, setDealer runs
                // first. Errors are swallowed.
                if (dt.j != null)
                {
                    if (dt.j.Any(x => x.StartsWith("fa_tablet")))
                    {
                        if (dt.j.Any(x => x.StartsWith("fa_tablet")))
                        {
                            st.paras["CallApp"] = "fa_tablet";
                        }
                        if (ret.S == -1 && st.OBL != null)
                        {
                            setDealer(st.OBL, st.cuD, st);
                        }
                        try
                        {
                            st.Wait4OBL();
                            bl = st.OBL;
                            DateTime tks = DateTime.Now;
                            ret = new EiM(bl.GetTabErfassungsfeld(TabFromDandP(st.bl, st, true, st.ta), false));
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "GetTabErfassungsfeld[4]:" + (DateTime.Now - tks).TotalMilliseconds + "ms", Log_severity.debug), st.sID.ToString());

                            if (ret.Shit != null)
                            {
                                if (ret.Shit.Schluessel == "Allgemein")
                                {
                                    if (StoreContainer.get(sid) != null)
                                    {
                                        st.aD = ret.Shit;
                                        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo));
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            ser.WriteObject(ms, st.aD);
                                            ms.Flush();
                                            var x = st.oD;
                                            x.VE[st.bl] = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                                            st.oD = x;
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    else if (st.paras.ContainsKey("CallApp") && !st.paras.ContainsKey("IS2"))
                    {
                        if (!dt.j.Any(x => x.StartsWith("bestatter")))
                            if (!dt.j.Any(x => x.StartsWith("brille")))
                                if (!dt.j.Any(x => x.StartsWith("tar:calnedex")))
                                    if (!dt.j.Any(x => x.StartsWith("tar:hostGesundheit")))
                                        st.paras.Remove("CallApp");
                    }
                }
                // fCred entries are split the same way as in the callback test above. An element
                // that is exactly "UID" sets isUID to "true"; otherwise isUID is removed, so the
                // flag follows the current request.
                if (dt.j != null && dt.j.Any(x => x.StartsWith("fCred")))//BIPROLogin
                {
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_InitCall", "IS2Workflow:fParas->" + dt.j.First(x => x.StartsWith("fCred")), Log_severity.info), st.sID.ToString());

                    string[] fParas = dt.j.First(x => x.StartsWith("fCred")).Substring(5).Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                    if (fParas.Contains("UID"))
                    {
                        if (!st.paras.ContainsKey("isUID"))
                            st.paras["isUID"] = "true";
                    }
                    else
                    {
                        if (st.paras.ContainsKey("isUID"))
                            st.paras.Remove("isUID");
                    }
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_init IS2-Callback(2)", "Paras:" + st.paras.Aggregate("", (x, y) => x += ";;;" + y.Key + "::" + (y.Value == null ? "-" : y.Value)), Log_severity.debug), st != null ? st.sID.ToString() : "");
                    // The callback path needs a stored IS2_locSessID and the same value among
                    // fParas. Example: IS2_locSessID "cbIDx1" together with the entry
                    // "fCredUID__cbIDx1" matches.
                    if (st.paras.ContainsKey("IS2_locSessID"))
                    {
                        if (fParas.Contains(st.paras["IS2_locSessID"]))
                        {
                            // st.OBL is awaited, taken into bl and released. ret then gets the
                            // tab, st.bl and st.ta, navigate runs with true, and "inNAV" is added.
                            st.Wait4OBL();
                            bl = st.OBL;
                            st.releaseOBL();
                            ret.cs = TabFromDandP_i(st.bl, StoreContainer.get(sid), false);
                            ret.bt = st.bl;
                            ret.ta = st.ta;
                            navigate(dt, ret, true, st);
                            DateTime tSt = DateTime.Now;
                            ret._j.Add("inNAV");
                            if (helper.useDB)
                                helper.doDB(x =>
                                {
                                    x.insert_T_Sta_Events("INIT", "IS2");
                                }, true);
                            // Inserting from the highest index down keeps the lower indices valid:
                            // the 32 characters after a 4-character prefix get dashes at 20, 16,
                            // 12 and 8, giving the 8-4-4-4-12 GUID layout. A failing parse only
                            // writes a log entry.
                            try { new Guid(st.paras["IS2_locSessID"].Substring(4).Insert(20, "-").Insert(16, "-").Insert(12, "-").Insert(8, "-")); }
                            catch (Exception ex) { hlp.LOG(new Tuple<int, string, string, Log_severity>(4370, "D.a_InitCall", "get cbID[EX]" + ex.ToString(), Log_severity.logic_Exception), st.sID.ToString()); }

                            // The IS2 keys are removed before Session_set, so the saved paras no
                            // longer carry the IS2_locSessID that this path requires. The same
                            // cleanup runs further down when this path is not taken.
                            st.paras.Remove("IS2");
                            st.paras.Remove("IS2_IS2Username");
                            st.paras.Remove("IS2_locSessID");
                            st.paras.Remove("IS2_KeinZentaTor");
                            st.Session_set(false);//halbe Session wird gespeichert
                            int Success = -1;
                            string errorMessage = "";
                            // The type is loaded by its assembly-qualified name and built through
                            // its constructor that takes a BT_Geschaeftsvorgang, here bl.Daten.
                            // StarteDokumentDownload is then called dynamically and returns
                            // pdfData, with errorMessage and Success as out values.
                            ConstructorInfo seltenoCtor = Type.GetType("SYRIVO.Net.Selteno.BT_SeltenoAntrag, SYRIVO.Net.Selteno").GetConstructor(new Type[] { typeof(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang) });
                            dynamic iAntrag = seltenoCtor.Invoke(new object[] { bl.Daten });
                            dynamic pdfData = iAntrag.StarteDokumentDownload(out errorMessage, out Success);
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall IS2-Callback", "a_IS2 StarteDokumentDownload:IS2_SuccMsg:" + (pdfData == null ? "-" : pdfData) + "errorMessage:" + (errorMessage == null ? "-" : errorMessage) + "success:" + Success.ToString(), Log_severity.debug), st != null ? st.sID.ToString() : "");
                            // Both texts are queued in st.msgs, so they reach ret.cms further
                            // down.
                            if (!String.IsNullOrWhiteSpace(errorMessage))
                                st.msgs.Add(errorMessage);
                            if (!String.IsNullOrWhiteSpace(pdfData))
                                st.msgs.Add(pdfData);
                            // In fa_tablet mode the call ends through a_faEnd, counted as success
                            // when Success is 1. Its message is pdfData, else errorMessage, else
                            // "Unbekannter Fehler". Otherwise, a Success of 2 saves the file and
                            // sets introString to "NAV:./f/" plus the first returned name.
                            if (st.paras.ContainsKey("CallApp") && st.paras["CallApp"] == "fa_tablet")
                            {
                                if (ret == null)
                                    ret = new EiM();
                                a_faEnd(Success == 1, String.IsNullOrWhiteSpace(pdfData) ? (String.IsNullOrWhiteSpace(errorMessage) ? "Unbekannter Fehler" : errorMessage) : pdfData, ret, st);
                            }
                            else if (Success == 2)
                            {
                                string[] dw = saveFileForDownload(new EiM() { sid = st.sID.ToString() });
                                introString = "NAV:" + "./f/" + dw[0];
                            }
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a_initCall", "IS2PostProcessing ready:" + (DateTime.Now - tSt).TotalMilliseconds + "ms", Log_severity.debug), dt != null ? (dt.sid != null ? dt.sid : "") : "");
                        }
                        else
                        {
                            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "initCall:fParas NO IS2_locSessID", Log_severity.debug), st.sID.ToString());
                        }
                    }
                    else
                    {
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "initCall:paras NO IS2_locSessID", Log_severity.debug), st.sID.ToString());
                    }
                }
                else
                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "initCall:NO fCreds", Log_severity.debug), st.sID.ToString());
                // This runs when IS2_locSessID is still present, for example when there was no
                // fCred entry or its value did not match. It applies the same cleanup and save, so
                // the callback keys do not stay in the session.
                if (st.paras.ContainsKey("IS2_locSessID"))
                {
                    st.paras.Remove("IS2");
                    st.paras.Remove("IS2_IS2Username");
                    st.paras.Remove("IS2_locSessID");
                    st.paras.Remove("IS2_KeinZentaTor");
                    st.Session_set(false);//halbe Session wird gespeichert
                }
                if (ret == null)
                    ret = new EiM();
                // When dt.sid is blank or equals the Guid.Empty string, a fresh sid and an empty
                // Store replace the one prepared above.
                if (String.IsNullOrWhiteSpace(dt.sid) || (dt.sid == Guid.Empty.ToString()))
                {
                    sid = Guid.NewGuid();
                    st = new Store();
                }
                StoreContainer.set(sid, st);
                ret.sid = sid.ToString();
                // initDB gets the same two header values that initUser received at the start.
                st.initDB(uid_arr[0].Substring(5), uid_arr[1]);
                ret.u = st.uD;
                if (st.oD != null)
                    ret.o = st.oD.setToBase();

                // Every response gets a new ticket, registered in StoreContainer.
                ret.tic = Guid.NewGuid().ToString();
                StoreContainer.tokenInsert(Guid.Parse(ret.tic));
                // Example: msgs "m1" and "m2" append "m1<br/>m2<br/>" to ret.cms, where a null
                // start counts as empty for +=. The list is then cleared, so each message is
                // delivered once.
                foreach (var s in st.msgs)
                    ret.cms += s + "<br/>";
                st.msgs.Clear();
                doUserRights(ret, st);
                st.StringCache.Clear();
                // dt.ta is copied from st.ta before navigate, so navigation starts from the
                // session's current tab.
                dt.ta = st.ta;
                navigate(dt, ret, false, st);

                finishing(dt, sid, ret);

                // introString is non-empty only after the Success 2 download path, and it is added
                // after finishing has run.
                if (!String.IsNullOrWhiteSpace(introString))
                    ret._j.Add(introString);

                if ((ret.au == null) || (ret.au.Length < 14))
                    a_introString(dt, sid, ret);

                // Marker entries: "ST:KV" for the KundenVersion site type and "offline" when
                // helper.isOffline is set.
                if (st.paras.ContainsKey("SiteType") && st.paras["SiteType"] == "KundenVersion")
                    ret._j.Add("ST:KV");

                if (helper.isOffline)
                    ret._j.Add("offline");

                st.Session_set(false);
                if (dt.j != null)
                {
                    // The text after "ck_" is stored under "ck"; this happens after the
                    // Session_set call above.
                    if (dt.j.Any(x => x.StartsWith("ck_")))
                    {
                        st.paras.Add("ck", dt.j.First(x => x.StartsWith("ck_")).ToString().Substring("ck_".Length));
                    }
                }
            }
        }
    }
}
