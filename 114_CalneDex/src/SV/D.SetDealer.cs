/*
 * Adds response compression and dealer (Vermittler) data setup to the partial class D.
 * CompressResponseStream wraps the current HTTP response in a deflate or gzip stream, chosen from
 * the request's Accept-Encoding header. It marks the response with a custom header so it is not
 * wrapped twice, then records the machine name and process id in the session store and logs when
 * they differ from the stored ones. setDealer takes the first capture-field tree from
 * BT_VermittlerBL and fills nodes through setDealerData, using fixed ids or the user data
 * depending on the session's CallApp parameter. It then writes the tree back with
 * SetWertVermittler.
 */
using System.ServiceModel.Activation;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Service;
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Web;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.ServiceModel;

    public partial class D : ID
    {
        #region Common Functions

        /// <summary> Compresses the response stream with graceful fallbacks:
        /// look for deflate first... gzip next and if neither one of them go on without it </summary>
        /// <parameter>context Optional: if no context passed in use HttpContext.Current</parameter>
        public static void CompressResponseStream(CalneDex.SV.h.Store st, HttpContext context = null)
        {
            // The empty catch swallows any failure here, so the session tracking in the second try
            // block still runs.
            try
            {
                if (context == null) context = HttpContext.Current;
                // With no explicit context and no current request there is nothing to compress,
                // and this return also skips the session tracking below.
                if (context == null) return;
                string accept = context.Request.Headers.Get("Accept-Encoding");
                if (!string.IsNullOrEmpty(accept))
                {
                    // Matching is by lowercase substring, so "GZIP" counts as gzip and quality
                    // values in the header are not weighed.
                    accept = accept.ToLowerInvariant();
                    // Each branch, including the no-known-accept one, appends this marker header,
                    // so a second call for the same response leaves the filter alone instead of
                    // encoding the body twice.
                    if (!context.Response.Headers.AllKeys.Contains("X-CompressResponseStream"))//prevents multiple compressions
                    {
                        // Deflate is preferred whenever it appears, e.g. "gzip, deflate, br" picks
                        // deflate.
                        if (accept.Contains("deflate"))
                        {
                            // The new stream wraps the previous Filter, so compressed bytes still
                            // pass through any filter that was set earlier.
                            context.Response.Filter = new DeflateStream(context.Response.Filter, CompressionMode.Compress);
                            context.Response.AppendHeader("Content-Encoding", "deflate");
                            context.Response.AppendHeader("X-CompressResponseStream", "deflate");
                        }
                        else if (accept.Contains("gzip"))
                        {
                            context.Response.Filter = new GZipStream(context.Response.Filter, CompressionMode.Compress);
                            context.Response.AppendHeader("Content-Encoding", "gzip");
                            context.Response.AppendHeader("X-CompressResponseStream", "gzip");
                        }
                        else context.Response.AppendHeader("X-CompressResponseStream", "no-known-accept");
                    }
                }
            }
            catch { }
            // This block is separate so session tracking runs even when compression threw.
            try
            {
                if (st != null)
                {
                    // The previous values are read before being overwritten so they can be
                    // compared with the current process.
                    string LAST_machName = null, LAST_processID = null;
                    if (st.paras.ContainsKey("machName")) LAST_machName = st.paras["machName"];
                    if (st.paras.ContainsKey("curPrcId")) LAST_processID = st.paras["curPrcId"];
                    // The store always ends up holding the host and process that served the latest
                    // request.
                    st.paras["machName"] = Environment.MachineName;
                    st.paras["curPrcId"] = Process.GetCurrentProcess().Id.ToString();
                    // Nothing is logged on the first call for a store, because the earlier values
                    // are still null. Example: stored pid "1200" and current pid 3400 logs
                    // "pid:1200=>3400".
                    if (LAST_machName != null && LAST_processID != null)
                    {
                        if (LAST_machName != st.paras["machName"] || LAST_processID != st.paras["curPrcId"])
                            hlp.LOG(Tuple.Create(4371, "D.CompressResponseStream session[CHANGE]", "APPoolChange! Mach:" + LAST_machName + "=>" + st.paras["machName"] + " || pid:" + LAST_processID + "=>" + st.paras["curPrcId"], ConfigCollection.Log_severity.problem), "");
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the compression block, failures here are logged with problem severity.
                hlp.LOG(Tuple.Create(4371, "D.CompressResponseStream session[EX]", e.ToString(), ConfigCollection.Log_severity.problem), "");
            }
        }

        /// <summary>
        /// Setzt die VermittlerID mit hilfe der Vermittlerdaten (UserData)
        /// </summary>
        /// <param name="bl">Die aktuelle Basis</param>
        /// <param name="ud">Die Daten zur Erstellung des Vermittlers</param>
        /// <param name="st">session object</param>
        public static void setDealer(dynamic bl, h.UserData ud, h.Store st)
        {
            // A null base returns at once, with no logging and no write-back.
            if (bl == null) return;

            try
            {
                // bl is dynamic, so Daten and AktuellerBenutzer bind at runtime, and a binding
                // error lands in the catch below. The field tree used next is the first element
                // returned, and First throws if there is none.
                var bt = new BT_BasisOF(bl.Daten, bl.AktuellerBenutzer);
                // Vermittler-Erfassungsfelder holen
                var root = BT_VermittlerBL.GetVermittlerErfassungsfelder(bt).First();
                // dt is used only to time SetWertVermittler.
                DateTime dt;
                // Informationen zum Vermittler auf base der Oberflächen-Felder füllen

                if (st != null && st.paras.ContainsKey("CallApp") && st.paras["CallApp"] == "fa_tablet")
                {
                    // For fa_tablet the user data is ignored. Only the Benutzerkennung node gets a
                    // fixed id, and the same id is mirrored into the session's cuD.C05_Ke when cuD
                    // exists.
                    var nud = st.cuD;
                    hlp.LOG(Tuple.Create(4371, "D.setDealer", "CallApp:fa_tablet", ConfigCollection.Log_severity.debug), st.sID.ToString());

                    // Flags are tested by key presence only, and in this order, so when
                    // call_flag_termfix and fa_KapitalbildendeLV are both set, the termfix id
                    // wins.
                    if (st.paras.ContainsKey("call_flag_termfix"))// TermFix
                    {
                        hlp.LOG(Tuple.Create(4371, "D.setDealer", "call_flag_termfix", ConfigCollection.Log_severity.debug), st.sID.ToString());
                        setDealerData("GruppeAgenturDaten.Benutzerkennung", root, "TERMFIX_USER_ID");
                        if (nud != null) nud.C05_Ke = "TERMFIX_USER_ID";
                    }
                    else if (st.paras.ContainsKey("fa_KapitalbildendeLV"))// Kapitalbildende LV
                    {
                        hlp.LOG(Tuple.Create(4371, "D.setDealer", "fa_KapitalbildendeLV", ConfigCollection.Log_severity.debug), st.sID.ToString());
                        setDealerData("GruppeAgenturDaten.Benutzerkennung", root, "DEFAULT_USER_ID");
                        if (nud != null) nud.C05_Ke = "DEFAULT_USER_ID";
                    }
                    else if (st.paras.ContainsKey("call_flag_schulunfaehigkeit"))// Schulunfaehigkeits Check
                    {
                        hlp.LOG(Tuple.Create(4371, "D.setDealer", "call_flag_schulunfaehigkeit", ConfigCollection.Log_severity.debug), st.sID.ToString());
                        setDealerData("GruppeAgenturDaten.Benutzerkennung", root, "SCHULUNFAEHIGKEIT_USER_ID");
                        if (nud != null) nud.C05_Ke = "SCHULUNFAEHIGKEIT_USER_ID";
                    }
                    else// Standard / Default fa_tablet calls
                    {
                        // With no recognised flag, the default id is used, the same id as the
                        // KapitalbildendeLV case.
                        setDealerData("GruppeAgenturDaten.Benutzerkennung", root, "DEFAULT_USER_ID");
                        if (nud != null) nud.C05_Ke = "DEFAULT_USER_ID";
                    }
                }
                else if (st != null && st.paras.ContainsKey("CallApp") && st.paras["CallApp"] == "hostGesundheit")
                {
                    // For hostGesundheit only the session's C05_Ke changes, and the tree is left
                    // as fetched, so SetWertVermittler writes it back unchanged.
                    var nud = st.cuD;
                    if (nud != null) nud.C05_Ke = "GESUNDHEIT_USER_ID"; //setzt Vermittlerkennung wenn Gesundheit Host-Anwendung genutzt wird
                }
                else
                {
                    // Any other CallApp value, or none at all, fills the tree from ud.
                    hlp.LOG(Tuple.Create(4371, "D.setDealer", "CallApp:" + (st != null && st.paras.ContainsKey("CallApp") ? st.paras["CallApp"] : "-none-"), ConfigCollection.Log_severity.debug), st.sID.ToString());
                    // 1. Name des Vermittlers (Vertrieb) ist:
                    setDealerData("GruppeVermittlerAdresse.Name", root, ud.B00_Name == null ? "" : ud.B00_Name);
                    // Only the three main name fields are turned from null into ""; all other
                    // fields pass null straight to SetWert.
                    setDealerData("GruppeVermittlerAdresse.NameZusatz1", root, ud.B01_Name2);
                    setDealerData("GruppeVermittlerAdresse.NameZusatz2", root, ud.B02_Name3);
                    setDealerData("GruppeVermittlerAdresse.VermittlerAnsprechpartner", root, ud.B10_Ansp);
                    setDealerData("GruppeVermittlerAdresse.Strasse", root, ud.B02_Strasse);
                    setDealerData("GruppeVermittlerAdresse.Hausnummer", root, ud.B03_HNr);
                    setDealerData("GruppeVermittlerAdresse.PLZ", root, ud.B04_PLZ);
                    setDealerData("GruppeVermittlerAdresse.Ort", root, ud.B05_Ort);
                    setDealerData("GruppeVermittlerAdresse.ZeileTelefontypnummer1.Telefon", root, ud.B06_Tel1);

                    // The German UI phone-type label maps to a selection key, e.g. "Mobil" gives
                    // "TelefonnummerMobil_30". The comparison is exact and case-sensitive, so any
                    // other label or null gives null.
                    setDealerData("GruppeVermittlerAdresse.ZeileTelefontypnummer1.Auswahl", root, 
                        ud.B06_Tel_T1 == "Geschäft" ? "TelefonnummerGeschaeftlich_20" :
                        ud.B06_Tel_T1 == "Privat" ? "TelefonnummerPrivat_10" :
                        ud.B06_Tel_T1 == "Mobil" ? "TelefonnummerMobil_30" : null);

                    setDealerData("GruppeVermittlerAdresse.ZeileTelefontypnummer2.Telefon", root, ud.B07_Tel2);

                    // Same mapping for the second phone line.
                    setDealerData("GruppeVermittlerAdresse.ZeileTelefontypnummer2.Auswahl", root, 
                        ud.B07_Tel_T2 == "Geschäft" ? "TelefonnummerGeschaeftlich_20" :
                        ud.B07_Tel_T2 == "Privat" ? "TelefonnummerPrivat_10" :
                        ud.B07_Tel_T2 == "Mobil" ? "TelefonnummerMobil_30" : null);

                    setDealerData("GruppeVermittlerAdresse.Fax", root, ud.B08_Fax);
                    setDealerData("GruppeVermittlerAdresse.Email", root, ud.B09_Mail);
                    // 2. Zusätzliche Informationen zum Vermittler:
                    setDealerData("GruppeAgenturDaten.Abschluss", root, ud.C00_Ab);
                    setDealerData("GruppeAgenturDaten.Inkasso", root, ud.C01_In);
                    setDealerData("GruppeAgenturDaten.Betreuung", root, ud.C02_Be);
                    setDealerData("GruppeAgenturDaten.Auswerter", root, ud.C03_Au);
                    setDealerData("GruppeAgenturDaten.Verkaeufer", root, ud.C04_MB);
                    // In this branch Benutzerkennung comes from the user data, whereas the
                    // branches above write fixed ids.
                    setDealerData("GruppeAgenturDaten.Benutzerkennung", root, ud.C05_Ke);
                    setDealerData("GruppeAgenturDaten.vw", root, ud.C08_VW);
                    setDealerData("GruppeAgenturDaten.Registergericht", root, ud.C10_Re);
                    setDealerData("GruppeAgenturDaten.HandelsregisterNummer", root, ud.C11_HN);
                    setDealerData("GruppeAgenturDaten.Geschaeftsfuehrer", root, ud.C12_Ge);
                    setDealerData("GruppeAgenturDaten.RegistrierungsNummer", root, ud.C13_Re);
                    setDealerData("GruppeAgenturDaten.VermittlerStatus", root, ud.C14_VS);
                    // 3. Name des Vermittlerkooperators 1
                    setDealerData("GruppeKooperation.VermittlerKooperatorName1", root, ud.E00_Name == null ? "" : ud.E00_Name);
                    // The paths for cooperators 1 and 2 differ only in the digit inside the group
                    // names, and only name, street, house number, postcode and city are set for
                    // each.
                    setDealerData("GruppeKooperation.VermittlerKooperator1AdressZeile.VermittlerKooperatorAdresse", root, ud.E02_Strasse);
                    setDealerData("GruppeKooperation.VermittlerKooperator1AdressZeile.VermittlerKooperatorHausnummer", root, ud.E03_HNr);
                    setDealerData("GruppeKooperation.VermittlerKooperator1OrtZeile.VermittlerKooperatorPlz", root, ud.E04_PLZ);
                    setDealerData("GruppeKooperation.VermittlerKooperator1OrtZeile.VermittlerKooperatorOrt", root, ud.E05_Ort);
                    // 4. Name des Vermittlerkooperators 2
                    setDealerData("GruppeKooperation.VermittlerKooperatorName2", root, ud.F00_Name == null ? "" : ud.F00_Name);
                    setDealerData("GruppeKooperation.VermittlerKooperator2AdressZeile.VermittlerKooperatorAdresse", root, ud.F02_Strasse);
                    setDealerData("GruppeKooperation.VermittlerKooperator2AdressZeile.VermittlerKooperatorHausnummer", root, ud.F03_HNr);
                    setDealerData("GruppeKooperation.VermittlerKooperator2OrtZeile.VermittlerKooperatorPlz", root, ud.F04_PLZ);
                    setDealerData("GruppeKooperation.VermittlerKooperator2OrtZeile.VermittlerKooperatorOrt", root, ud.F05_Ort);
                    // 7. Firmenlogo
                    // Logo des Vermittlers
                    if (!string.IsNullOrWhiteSpace(ud.B11_Img))
                    {
                        // The image is expected as a data URL. The extension is .jpg only when the
                        // string contains "image/jpeg", and .png otherwise.
                        var fileType = ".png";
                        if (ud.B11_Img.Contains("image/jpeg")) fileType = ".jpg";
                        // The file name is built from the session id, e.g. sID 42 gives
                        // "42_logo.png", so a later call for the same session overwrites the
                        // earlier logo.
                        var logoPath = Path.Combine(Path.GetTempPath(), "Fabrikam", st.sID.ToString() + "_logo" + fileType);
                        // The text after the first comma is decoded. With no comma, IndexOf
                        // returns -1, the start index becomes 0, and the whole string is decoded.
                        var base64 = ud.B11_Img.Substring(ud.B11_Img.IndexOf(',') + 1);
                        var fs = File.Create(logoPath);
                        // Invalid base64 throws a FormatException here, which skips the remaining
                        // fields and the write-back.
                        var bytes = Convert.FromBase64String(base64);
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Flush();
                        fs.Close();
                        // The node receives the file path, not the image bytes.
                        setDealerData("GruppeSonstiges.Firmenlogo", root, logoPath);
                    }

                    // 5. Antragsbegleitschein
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGNameDirektion", root, ud.G00_NameDirektion);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGDirektionGPNummer", root, ud.G01_GpNummerDirektion);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGDirektionProvisionssatz", root, ud.G02_ProvisionDirektion);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGNameOrganisationsleiter", root, ud.G03_NameOrgaLeiter);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGOrganisationsleiterGPNummer", root, ud.G04_GpNummerOrgaLeiter);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGOrganisationsleiterProvisionssatz", root, ud.G05_ProvisionOrgaLeiter);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGNameFinanzkaufmann", root, ud.G06_NameKfm);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGFinanzkaufmannGPNummer", root, ud.G07_GpNummerKfm);
                    setDealerData("GruppeAntragsbegleitschein.VermittlerFGFinanzkaufmannProvisionssatz", root, ud.G08_ProvisionKfm);
                }

                // The timing is logged with problem severity even when the call succeeds.
                dt = DateTime.Now;
                // setDealerData only edits the in-memory tree, and nothing is stored until this
                // call, so an exception earlier means no write-back at all.
                BT_VermittlerBL.SetWertVermittler(bt, root);
                hlp.LOG(Tuple.Create(4371, "D.setDealer", "SetWertVermittler:" + (DateTime.Now - dt).TotalMilliseconds.ToString() + "ms", ConfigCollection.Log_severity.problem), st.sID.ToString());
            }
            catch (Exception e)
            {
                // Errors are logged with code 4370 and traced with any inner exception but not
                // rethrown, so callers cannot tell that setting the dealer failed.
                hlp.LOG(Tuple.Create(4370, "D.setDealer", "[EX]:" + e.ToString(), ConfigCollection.Log_severity.logic_Exception), st.sID.ToString());
                System.Diagnostics.Trace.WriteLine(e.ToString() + (e.InnerException != null ? "\n" + e.InnerException.ToString() : ""));
            }
        }
        private static void setDealerData(string path, BT_ErfassungsfeldInfo target, string data)
        {
            // The path is split on dots, e.g.
            // "GruppeVermittlerAdresse.ZeileTelefontypnummer1.Telefon" yields three keys, walked
            // from the root downward.
            var keys = new List<string>(path.Split('.'));
            var curr = target;
            // The walk stops early once a key has no match, because curr becomes null.
            while (curr != null && keys.Count > 0)
            {
                var top = keys.First();
                keys.RemoveAt(0);
                // When several children share a key, the first one wins.
                curr = curr.KindInfos.FirstOrDefault(x => x.Schluessel == top);
            }
            // A path that does not resolve is ignored silently, so a misspelt key drops its value
            // without any log.
            if (curr != null) curr.SetWert(data);
        }

        #endregion Common Functions
    }
}
