/*
 * Static helpers for storage, tree lookup, string handling and configuration. Data objects and
 * session strings go either through a pooled Logger to the database (doDB, getIdeal) or into files
 * in a hidden folder under the user's documents folder (getFileStorage). useDB selects between
 * these two paths for data objects. isOffline decides the Tnet and path helpers, which call
 * check4Offline first and throw when the program is online. The path getters read the service
 * configuration or fall back to locations relative to the running executable, and each logs its
 * result. The other helpers walk BT_ErfassungsfeldInfo trees by dotted key paths, escape text for
 * HTML, decode prefixed Base64 strings and serialize objects to JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO;
using SYRIVO.Net.DM.Schnittstelle;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;
using CalneDex.CYVELIA;
namespace CalneDex.SV.h
{
    public static class helper
    {
        /// <summary>
        /// Name of the registry subkey that BTPlusPath opens when the configuration gives no path.
        /// </summary>
        const string BTPLUSVersion = "Vers0117";
        /// <summary>
        /// Prüft ob Key und Value genau vorhanden sind
        /// </summary>
        /// <param name="d"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool hasKey_Value(this Dictionary<string, string> d, string key, string val) { return d.Any(x => x.Key == key && x.Value == val); }
        /// <summary>
        /// Follows the dotted path p one key per segment from s and returns the Wert of the node
        /// reached, or null as soon as a segment matches nothing. For each segment it looks first
        /// among the current node's KindInfos and, if none matches, among the grandchildren. For
        /// "A.B", A may therefore be a child or a grandchild of s, and B is then looked up below
        /// that A.
        /// </summary>
        public static dynamic w(this BT_ErfassungsfeldInfo s, string p)
        {
            dynamic r = null;
            BT_ErfassungsfeldInfo wfi = s;
            // A null p throws here. An empty p gives one empty segment, which only matches a node
            // whose Schluessel is empty.
            List<string> Parts = new List<string>(p.Split('.'));
            while (Parts.Count > 0)
            {
                string kp = Parts[0];
                Parts.RemoveAt(0);
                BT_ErfassungsfeldInfo wfiOld = wfi;
                wfi = wfi.KindInfos.FirstOrDefault(x => x.Schluessel == kp);
                // The fallback searches one extra level only, so a key three or more levels down
                // is not found.
                if (wfi == null && wfiOld != null) { wfi = wfiOld.KindInfos.SelectMany(x => x.KindInfos).FirstOrDefault(x => x.Schluessel == kp); }
                // Clearing the list ends the loop, so a missing segment stops the walk instead of
                // dereferencing a null node.
                if (wfi == null) { Parts.Clear(); }
            }
            // Wert is read through dynamic, so the value's runtime type is returned unchanged.
            if (wfi != null) { r = ((dynamic)wfi).Wert; }
            return r;
        }
        /// <summary>
        /// Performs the same walk as w but returns the node itself, so callers can read more than
        /// Wert. It returns null when a segment is not found.
        /// </summary>
        public static dynamic o(this BT_ErfassungsfeldInfo s, string p)
        {
            BT_ErfassungsfeldInfo wfi = s;
            List<string> Parts = new List<string>(p.Split('.'));
            while (Parts.Count > 0)
            {
                string kp = Parts[0];
                Parts.RemoveAt(0);
                BT_ErfassungsfeldInfo wfiOld = wfi;
                wfi = wfi.KindInfos.FirstOrDefault(x => x.Schluessel == kp);
                if (wfi == null && wfiOld != null) { wfi = wfiOld.KindInfos.SelectMany(x => x.KindInfos).FirstOrDefault(x => x.Schluessel == kp); }
                if (wfi == null) { Parts.Clear(); }
            }
            return wfi;
        }
        /// <summary>
        /// prüft ob der angegebene string ein in Base64 ist
        /// "xb64x..." wird dann zu "..."
        /// </summary>
        /// <param name="inp"></param>
        /// <returns></returns>
        public static string eB64(this string inp)
        {
            // Input without the five-character prefix, null or empty input all come back
            // unchanged.
            if (!string.IsNullOrEmpty(inp) && inp.StartsWith("xb64x"))
            {
                // Decodes the Base64 text after the prefix with the system default code page, then
                // reverses percent-escaping. A malformed Base64 payload throws FormatException to
                // the caller.
                var old = System.Text.Encoding.Default.GetString(Convert.FromBase64String(inp.Substring(5)));
                if (!string.IsNullOrEmpty(old)) return Uri.UnescapeDataString(old);
                else return old;
            }
            return inp;
        }
        /// <summary>
        /// Stores a data object under id, either through the database together with validSpan and
        /// name, or as the file "FO_" plus id. The file branch keeps only the bytes and ignores
        /// validSpan and name.
        /// </summary>
        public static void insertFO(Guid id, TimeSpan validSpan, string name, byte[] Data)
        {
            // The file branch needs offline mode; when useDB is false while the program is online,
            // check4Offline throws.
            if (useDB)
            {
                doDB((lg) =>
                {
                    lg.FO_Insert(id, validSpan, name, Data);
                }, false);
            }
            else
            {
                check4Offline();
                getFileStorage("FO_" + id.ToString(), true, (FS) =>
                {
                    FS.Write(Data, 0, Data.Length);
                    FS.Flush();
                });
            }
        }
        /// <summary>
        /// Returns the stored bytes, or an empty array when the database step is skipped or fails,
        /// or when the file is missing, because ret is only replaced inside the callbacks.
        /// </summary>
        public static byte[] getFO(Guid id)
        {
            byte[] ret = new byte[0];
            if (useDB)
            {
                doDB((lg) =>
                {
                    ret = lg.FO_Select(id);
                }, false);
            }
            else
            {
                check4Offline();
                getFileStorage("FO_" + id.ToString(), false, (FS) =>
                {
                    ret = new byte[FS.Length];
                    FS.Read(ret, 0, (int)FS.Length);
                });
            }
            return ret;
        }

        /// <summary>
        /// One pooled Logger entry. free marks whether the next caller of getIdeal may take it.
        /// </summary>
        public class loggerInf
        {
            public Logger lg { get; set; }
            public bool free { get; set; }
        }
        private static List<loggerInf> LoggerCache = new List<loggerInf>();
        /// <summary>
        /// Claims the first free pooled Logger by clearing its flag inside the lock, so two threads
        /// cannot take the same entry. When none is free, it creates a new one outside the lock and
        /// adds it to the pool already marked busy. The caller has to set free back to true when
        /// done, as doDB does.
        /// </summary>
        public static loggerInf getIdeal()
        {
            loggerInf r = null;
            lock (LoggerCache)
            {
                r = LoggerCache.FirstOrDefault(x => x.free);
                if (r != null) r.free = false;
            }
            if (r == null)
            {
                var lg = new Logger();
                r = new loggerInf() { lg = lg, free = false };
                lock (LoggerCache)
                { 
                    LoggerCache.Add(r);
                }
            }
            return r;
        }
        /// <summary>
        /// Runs fun with a pooled Logger, only when the database is enabled and the program is
        /// online; otherwise nothing happens and the callers' defaults stand. With async true the
        /// whole work runs on a background task and the caller cannot see when fun has finished.
        /// </summary>
        public static void doDB(Action<Logger> fun, bool async = false)
        {
            Action a = (() =>
            {
                if (!Logger.noDB && SYRIVO.Service.ConfigCollection.isonline)
                {
                    Logger lg = null;
                    loggerInf lgTup = null;
                    try
                    {
                        lgTup = getIdeal();
                        lg = lgTup.lg;
                        // A Logger whose database is missing or not ready is closed and put back
                        // into the pool without running fun.
                        if (lg._db == null || !lg._db.DB_ready)
                        {
                            try { lg.Close(); }
                            catch (Exception e5) { }
                            lgTup.free = true;
                        }
                        else
                        {
                            fun(lg);
                            // The Logger is closed on a background task and is only marked free
                            // after Close succeeds, so it is not handed out again while it is
                            // still closing. If Close throws, the entry stays busy.
                            Action c = (() =>
                            {
                                try { lg.Close(); lgTup.free = true; }
                                catch (Exception e4) { }
                            });
                            new TaskFactory().StartNew(c);
                        }
                    }
                    catch (Exception e44)
                    {
                        // Exceptions from fun or from getIdeal are swallowed here after a
                        // best-effort close, so callers never see database errors.
                        try { lg.Close(); if (lgTup != null)lgTup.free = true; }
                        catch (Exception e4) { }
                    }
                }
            });
            if (async)
                new TaskFactory().StartNew(a);
            else
                a();
        }
        public static string offline_StoragePath
        {
            get
            {
                // Each read creates the folders if they are missing and marks both as hidden and
                // system, so the returned path always exists.
                string newpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EvradorBT", "tc1");
                System.IO.Directory.CreateDirectory(newpath);
                File.SetAttributes(newpath, System.IO.FileAttributes.Hidden | System.IO.FileAttributes.System);
                string stpath = Path.Combine(newpath, "Storage");
                System.IO.Directory.CreateDirectory(stpath);
                File.SetAttributes(stpath, System.IO.FileAttributes.Hidden | System.IO.FileAttributes.System);
                return stpath;
            }
        }
        /// <summary>
        /// Opens Name below the storage folder; an open failure for writing is thrown to the caller,
        /// while an open failure or a missing file for reading leaves act uncalled, so callers keep
        /// their default values.
        /// </summary>
        public static void getFileStorage(string Name, bool write, Action<Stream> act)
        {
            Stream FS = null;
            string stpath = offline_StoragePath;

            if (write)
            {
                // FileMode.Create truncates an existing file, so every write replaces the whole
                // previous content.
                FS = File.Open(Path.Combine(stpath, Name), FileMode.Create);
            }
            else
            {
                try { if (System.IO.File.Exists(Path.Combine(stpath, Name))) FS = File.Open(Path.Combine(stpath, Name), FileMode.Open); }
                catch (Exception e) { }
            }
            if (FS != null)
            {
                // Exceptions thrown by act are swallowed, so a failed read leaves the caller's
                // default value in place.
                try { act(FS); }
                catch { }
                try
                {
                    if (write) FS.Flush();
                    FS.Close();
                }
                catch { }
            }
        }
        /// <summary>
        /// Returns the first line written by offline_set_Tnet_sdat_sid for uid, or null when no
        /// file exists for that uid.
        /// </summary>
        public static string offline_get_Tnet_sdat_sid(string uid)
        {
            check4Offline();
            string sid = null;
            // ReadLine drops the line break that the setter's WriteLine appended, so the value
            // comes back exactly as stored.
            getFileStorage("Tnet_sdat_sid_" + uid, false, (x) => { if (x != null) sid = new StreamReader(x).ReadLine(); });
            return sid;
        }
        public static void offline_set_Tnet_sdat_sid(string uid, string sid)
        {
            check4Offline();
            getFileStorage("Tnet_sdat_sid_" + uid, true, (x) => { using (StreamWriter strwFL = new StreamWriter(x)) { strwFL.WriteLine(sid); strwFL.Flush(); } });
        }
        /// <summary>
        /// Returns an empty string when nothing is stored for sid. Otherwise ReadToEnd includes the
        /// newline that offline_set_Tnet_sdat added with WriteLine.
        /// </summary>
        public static string offline_get_Tnet_sdat(string sid)
        {
            check4Offline();
            string dat = "";
            getFileStorage("Tnet_sdat_" + sid, false, (x) => { if (x != null) dat = new StreamReader(x).ReadToEnd(); });
            return dat;
        }
        public static void offline_set_Tnet_sdat(string sid, string dat)
        {
            check4Offline();
            getFileStorage("Tnet_sdat_" + sid, true, (x) => { using (StreamWriter strwFL = new StreamWriter(x)) { strwFL.WriteLine(dat); strwFL.Flush(); } });
        }
        /// <summary>
        /// Stores one part of type tp for _id in its own file, so that offline_get_Tnet_udat can
        /// collect all parts of _id by file name prefix.
        /// </summary>
        public static void offline_in_up_Tnet_udat(string _id, string tp, string str_data)
        {
            check4Offline();
            getFileStorage("Tnet_udat_" + _id + "_" + tp, true, (x) => { using (StreamWriter strwFL = new StreamWriter(x)) { strwFL.WriteLine(str_data); strwFL.Flush(); } });
        }
        /// <summary>
        /// Collects every stored part for _id into a dictionary keyed by the type suffix. With _id
        /// "7", the file "Tnet_udat_7_abc" becomes key "abc". Each value keeps the trailing newline
        /// written by WriteLine. Files of an id that itself starts with "7_" match the same prefix.
        /// </summary>
        public static Dictionary<string, string> offline_get_Tnet_udat(string _id)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            check4Offline();
            string fn = "Tnet_udat_" + _id + "_";
            string[] fls = Directory.GetFiles(offline_StoragePath, fn + "*");
            foreach (string fl in fls)
            {
                string tp = System.IO.Path.GetFileName(fl);
                tp = tp.Substring(fn.Length);
                // fl is already a full path, and Path.Combine returns a rooted second argument
                // unchanged, so getFileStorage opens this file directly.
                getFileStorage(fl, false, (x) => { ret[tp] = new StreamReader(x).ReadToEnd(); });
            }
            return ret;
        }
        /// <summary>
        /// Replaces German umlauts and sharp s with their HTML entity names. A null string throws.
        /// </summary>
        public static string escapeUML(this string s)
        {
            return s.Replace("ü", "&uuml;").Replace("ö", "&ouml;").Replace("ä", "&auml;").Replace("Ü", "&Uuml;").Replace("Ö", "&Ouml;").Replace("Ä", "&Auml;").Replace("ß", "&szlig;");
        }
        /// <summary>
        /// replace "\n" and "\r" in Strings with "\\n" and "\\r" for HTML Attribute Values with Multilinetext
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string escape_Extra(this string s)
        {
            // Null becomes an empty string, so the result can be written into an attribute without
            // a further check.
            if (s == null) { return ""; }
            return s.Replace("\n", "\\n").Replace("\r", "\\r");
        }
        /// <summary>
        /// For the placeholders "%PH1%" and "%PH2%" it returns a dummy node with the key "dummy"
        /// and does not touch bl. Every other tab is resolved at runtime through
        /// bl.GetTabErfassungsfeld, so a bl without that method fails only when the call runs.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetTab(string tab, dynamic bl, bool check)
        {
            if (tab == "%PH1%" || tab == "%PH2%") {return new BT_ErfassungsfeldInfo() { Schluessel = "dummy" };}
            else
            {
                
                dynamic r = bl.GetTabErfassungsfeld(tab, check);
                return r;
            };
        }
          public static bool useDB
        {
            get
            {
                try
                {
                    return ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).UseDB;
                }
                catch (Exception e) { return true; }
            }
        }
        public static string DOKnetUrl
        {
            get
            {
                try
                {
                    return ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).DOKnetUrl;
                }
                catch (Exception e) { return "http://doknet.example"; }
            }
        }

        public static bool isOFFLINE_DOKNET
        {
            get
            {
                bool r = false;
                string p = isOFFLINE_DOKNET_Path;
                if(p != null && p.StartsWith("file://")) { p = p.Substring(7); }
                if (!string.IsNullOrWhiteSpace(p)) { r = System.IO.File.Exists(p); }
                return r;
            }
        }
        public static string isOFFLINE_DOKNET_Path
        {
            get
            {
                string r = null;
                // While online the result stays null. Offline it is the configured PFAD_DokNet or
                // a default, and any exception leaves whatever value r already held.
                if (isOffline)
                { 
                    try { r = ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).PFAD_DokNet;
                        if(string.IsNullOrWhiteSpace(r)){
                            string BTPLUSPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                            // Diese Exe liegt im TC1\BTPLUS\zzTEMP -> nach oben für den Base Path
                            BTPLUSPath = System.IO.Directory.GetParent(BTPLUSPath).FullName;
                            // Moving up two folders from the executable's folder and then into
                            // DOKnet\DOKnet\index.html gives the default start page.
                            BTPLUSPath = System.IO.Directory.GetParent(BTPLUSPath).FullName;
                            BTPLUSPath = System.IO.Path.Combine(BTPLUSPath, "DOKnet");
                            BTPLUSPath = System.IO.Path.Combine(BTPLUSPath, "DOKnet");
                            BTPLUSPath = System.IO.Path.Combine(BTPLUSPath, "index.html");
                            r = "file://" + BTPLUSPath;
                        }
                    }
                    catch (Exception e) {}
                }
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4400, "helper.isOFFLINE_DOKNET_Path", r ?? "-", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                return r;
            }
        }
        public static string isOFFLINE_NAIS_Path
        {
            get
            {
                string r = "";
                // While online the result stays an empty string. Offline the default is
                // BTPLUS\NAIS\AntrView.exe one folder above the executable's folder.
                if (isOffline)
                {
                    try { r = ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).PFAD_NAIS;
                        if (string.IsNullOrWhiteSpace(r))
                        {
                            string BTPLUSPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                            BTPLUSPath = System.IO.Directory.GetParent(BTPLUSPath).FullName;
                            r = System.IO.Path.Combine(BTPLUSPath, "BTPLUS");
                            r = System.IO.Path.Combine(r, "NAIS");
                            r = System.IO.Path.Combine(r, "AntrView.exe");
                        }
                    }
                    catch (Exception e) { }
                }
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4400, "helper.isOFFLINE_NAIS_Path", r ?? "-", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                return r;
            }
        }
        public static bool hasNAIS
        {
            get
            {
                bool r = false;
                string p = isOFFLINE_NAIS_Path;
                
                // Reports true only offline and only when the resolved executable actually exists
                // on disk.
                if (!string.IsNullOrWhiteSpace(p)) { r = System.IO.File.Exists(p); }
                return r;
            }
        }
        public static string isOFFLINE_ElaSenden_Exe
        {
            get
            {
                string r = "";
                if (isOffline)
                {
                    try{r = ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).PFAD_WpfSenden;
                        if(string.IsNullOrWhiteSpace(r)){
                            // Default is CalneDexElSendenWPF.exe two levels above the executable's
                            // folder.
                            r = System.IO.Directory.GetParent(System.IO.Directory.GetParent(System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName)).FullName).FullName + "\\CalneDexElSendenWPF.exe";
                        }
                    }
                    catch (Exception e) {}
                }
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4400, "helper.isOFFLINE_ElaSenden_Exe", r ?? "-", SYRIVO.Service.ConfigCollection.Log_severity.info), "");

                return r;
            }
        }
        public static bool hasElaSendenExe
        {
            get
            {
                bool r = false;
                string p = isOFFLINE_ElaSenden_Exe;
                // Like hasNAIS, this is false while online, because the path getter then returns
                // an empty string.
                if (!string.IsNullOrWhiteSpace(p)) { r = System.IO.File.Exists(p); }
                return r;
            }
        }

        public static string BTPlusPath
        {
            get
            {
                string r = "";
                // Only offline is a path built. Unlike the other path getters, a failing
                // configuration read here is not caught and reaches the caller.
                if (!SYRIVO.Service.ConfigCollection.isonline)
                {
                    r = ((SYRIVO.Service.ServiceConfig)SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration")).PFAD_Verkaufsbuero;
                    if (string.IsNullOrWhiteSpace(r))
                    {
                        try
                        {
                            // Looks under HKEY_CURRENT_USER\SOFTWARE, then a vendor subkey, then
                            // the BTPLUSVersion subkey for a DataPath value. Registry errors are
                            // swallowed and leave r empty.
                            var k_software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE");
                            if (k_software != null)
                            {
                                var k_nur = k_software.OpenSubKey("Evrador");
                                if (k_nur != null)
                                {
                                    var k_btp = k_nur.OpenSubKey(BTPLUSVersion);
                                    if (k_btp != null)
                                    {

                                        if (k_btp.GetValueNames().Contains("DataPath"))
                                            r = (k_btp.GetValue("DataPath") as string);
                                        k_btp.Close();
                                    }
                                    k_nur.Close();
                                }
                                k_software.Close();
                            }
                        }
                        catch { }
                    }
                    // Trailing backslashes are trimmed before AngSTT\STTPlus.exe is appended. If
                    // no data path was found, the result is that relative path alone.
                    r = (r ?? "").TrimEnd('\\');
                    r = System.IO.Path.Combine(r, "AngSTT");
                    r = System.IO.Path.Combine(r, "STTPlus.exe");
                }
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4400, "helper.BTPlusPath", r ?? "-", SYRIVO.Service.ConfigCollection.Log_severity.info), "");

                return r;
            }
        }


        public static bool hasBTPlus
        {
            get
            {
                bool r = false;
                string p = BTPlusPath;
                // A relative path from BTPlusPath is checked against the process's current
                // directory.
                if (!string.IsNullOrWhiteSpace(p)) { r = File.Exists(p); }
                return r;
            }
        }

        public static bool isOffline
        {
            get { return !SYRIVO.Service.ConfigCollection.isonline; }
        }
        /// <summary>
        /// Guard for the file-storage helpers; it throws when the program is online.
        /// </summary>
        public static void check4Offline()
        {
            if (!isOffline) throw new Exception("Diese Methode ist nur für den offline Modus geeignet");
        }

        public static string stringify(object o)
        {
            string r = "";
            if (o != null)
            {
                // Serializes with the runtime type of o, so that type has to be serializable by
                // DataContractJsonSerializer, or WriteObject throws.
                System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(o.GetType());
                using (MemoryStream MS = new MemoryStream())
                {
                    ser.WriteObject(MS, o);
                    // GetBuffer returns the whole internal buffer, so only the first Length bytes
                    // are decoded as UTF-8. Null input yields an empty string.
                    r = Encoding.UTF8.GetString(MS.GetBuffer(), 0, (int)MS.Length);
                }
            }
            return r;
        }
    }
}
