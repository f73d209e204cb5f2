/*
 * Builds the per-user navigation tree and menu bar that the service returns as UTF-8 XML bytes,
 * and also holds a few separate helpers: default contribution rates for analysis data, a copy
 * routine into a mapped network share, and a configuration dump. Most navigation decisions combine
 * three inputs: the rights tuples passed in, the HTTP Referer of the current WCF request (re-read
 * by every is_modul_* property), and whether the installation runs online per
 * ConfigCollection.isonline. getLoginNavigationData calls the private getLoginNavigationData_*
 * builders, each returning a StringBuilder of <Data> elements, and wraps the non-empty ones in
 * groups. getMapping4Navigation adds a Mapping attribute to each entry, taken from the XAP loader
 * table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;

using SYRIVO.Helper.Common;
using SYRIVO.Service.RD.XAPLoader;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Suche;


namespace SYRIVO.Service
{
    /// <summary>
    /// Helfertlasscontainer für verschiedene Methoden
    /// </summary>
    public static class helper
    {
        /// <summary>
        /// Image the client shows next to the selected choice of every toggle group built in
        /// getLoginXMenuData; it is passed as the TogglePicture attribute.
        /// </summary>
        private const string c_ImagePath_OK = "/Res;Component/Icons/iconCheckmark16px.png";

        /// <summary>
        /// Sets VV_GPV_Beitragssatz on one person record from the child count and the role being
        /// edited. Base rule: 1.95 with at least one child, 2.2 otherwise. Age matters only when
        /// woBinIch is Kind and the record's Ausgeuebte_Taetigkeit is exactly "Kind": under 23 the
        /// rate becomes 0, and at 23 or older a zero count keeps 2.2. Example: AnzKinder null,
        /// Kind, age 20 gives 0; AnzKinder 2, Kind, age 25 keeps 1.95.
        /// </summary>
        public static void checkPVset(this Anal_KV_Data dt,decimal? AnzKinder, Wo_bin_ich woBinIch) 
        {
            // (AnzKinder ?? 0) turns a missing count into 0, so null and 0 both select 2.2, and so
            // would a negative count.
            if ((AnzKinder ?? 0) > 0)
                dt.VV_GPV_Beitragssatz = 1.95M;
            else
                dt.VV_GPV_Beitragssatz = 2.2M;

            // The string comparison is ordinal and case-sensitive, so "kind" would not match and
            // the base rate from above stays.
            if(woBinIch==Wo_bin_ich.Kind && dt.Ausgeuebte_Taetigkeit=="Kind")
            {
                if (dt.Alter < 23)
                    dt.VV_GPV_Beitragssatz = 0;
                else
                {
                    // This branch only re-assigns the value the base rule already chose for zero
                    // children; with children, the 1.95 set above remains even at 23 or older.
                    if ((AnzKinder ?? 0) == 0)
                        dt.VV_GPV_Beitragssatz = 2.2M;
                }
            }
        }
        /// <summary>
        /// Fills default contribution rates for customer and partner unless the customer's rate was
        /// entered by hand; with no Kunde, nothing changes. The customer's manual flag governs both
        /// persons, because the partner is never checked for a flag of its own. The values are
        /// written in place on the objects reachable from dt.
        /// </summary>
        public static void verify(this Anal_All_Data dt)
        {
            if (dt.Kunde != null)
            {
                // Comparing the bool with false is the same as testing !flag; when the flag is
                // true, the hand-entered rate and both persons' PV rates are left as they are.
                if (dt.Kunde.VV_ZALRORIX_Beitragssatz_ManualSet == false)
                {
                    dt.Kunde.VV_ZALRORIX_Beitragssatz = 14.9M;
                    // checkPVset runs after the 14.9 assignment, but the two fields are
                    // independent, so their order does not change the result.
                    dt.Kunde.checkPVset(dt.Kunde.AnzahlKinder, dt.woBinIch);


                    if (dt.Partner != null)
                    {
                        dt.Partner.VV_ZALRORIX_Beitragssatz = 14.9M;
                        // The partner's PV rate is computed from the customer's AnzahlKinder and
                        // the same woBinIch, so the age rule in checkPVset applies to the partner
                        // only when the partner's own Ausgeuebte_Taetigkeit is "Kind".
                        dt.Partner.checkPVset(dt.Kunde.AnzahlKinder, dt.woBinIch);
                    }
                }
            }
        }
        /// <summary>
        /// kopiert Deckblatt-XML-Datei und die Antragssets ins Datev-Postfach
        /// </summary>
        /// <param name="test">true: Testpostfach, sonst Produktion</param>
        /// <param name="Files">zu kopierende Antragssets</param>
        /// <param name="xmlFile">Deckblatt-XML-Datei</param>
        /// <returns>true bei Erfolg</returns>
        public static bool CopyData2Datev(bool test, List<string> Files, string xmlFile)
        {
            // Share of the Datev mailbox (UNC path), e.g. \\server\Datev: appSetting DatevPostfach.
            string postFach = System.Configuration.ConfigurationManager.AppSettings["DatevPostfach"];

            // Runs net use on the share read above under a fixed account, so that the copies below
            // can reach it; the copying starts only after this command has finished.
            var pcs = new ProcessStartInfo("net", "use  " + postFach + " /User:DOMAIN_PLACEHOLDER" + @"\" + "USER_PLACEHOLDER " + "PASSWORD_PLACEHOLDER");
            // UseShellExecute must be false for the redirect flags below to be allowed; with shell
            // execution, Process.Start throws on redirected streams.
            pcs.UseShellExecute = false;
            pcs.RedirectStandardError = true;
            pcs.RedirectStandardOutput = true;

            using (var process = Process.Start(pcs))
            {
                // Both redirected streams are read to the end before WaitForExit. Their text is
                // not inspected: only the exit code decides what happens next.
                var outputStream = process.StandardOutput.ReadToEnd();
                var errorStream = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Exit code 0 means net use succeeded and leads into the copy branch; any other
                // code returns false at once, without copying anything.
                switch(process.ExitCode)
                {
                    case 0:
                        // The target folder is <share>\todatev\test\ or <share>\todatev\prod\,
                        // depending on test. Example: share \\srv\box with test true gives
                        // \\srv\box\todatev\test\, so C:\tmp\a.pdf is copied to
                        // \\srv\box\todatev\test\a.pdf.
                        postFach = postFach + @"\todatev" + @"\" + (test ? "test" : "prod") + @"\";
                        foreach (var f in Files)
                        {
                            // Files are copied one by one in list order. The first failure is
                            // logged and returns false, and any files copied before it stay on the
                            // share. File.Copy without the overwrite flag throws when a file of
                            // that name already exists, so a second run with the same names fails.
                            try
                            {
                                var t = Path.GetFileName(f);
                                File.Copy(f, postFach + t);
                            }
                            catch (Exception ex)
                            {
                                // Logged as a critical exception with code 0 under the name
                                // MoveData2Datev; the caller sees only the false return.
                                ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "MoveData2Datev", ex.ToString());
                                return false;
                            }
                        }
                        // The cover XML is copied last, after every set has arrived, so its
                        // presence on the share means all sets from Files were copied.
                        try
                        {
                            var t = Path.GetFileName(xmlFile);
                            File.Copy(xmlFile, postFach + t);
                        }
                        catch (Exception ex)
                        {
                            ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "MoveData2Datev", ex.ToString());
                            return false;
                        }
                        return true;
                    default:
                        return false;
                }
            }                          
        }


        /// <summary>
        /// True only when environment variable SERVER_STADIUM equals PROD, ignoring case; an unset,
        /// blank or different value gives false. The variable is read anew on every access.
        /// </summary>
        static bool isODN_Prod
        {
            get
            {
                string stad = Environment.GetEnvironmentVariable("SERVER_STADIUM");
                if(!string.IsNullOrWhiteSpace(stad) && stad.Equals("PROD",StringComparison.CurrentCultureIgnoreCase))
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Reads the same variable as isODN_Prod but accepts any of PROD, VPRD, TEST or TINT. The
        /// navigation builders use it to hide their sections on these stages when a module-specific
        /// Referer is present.
        /// </summary>
        static bool isODN_or_TINT
        {
            get
            {
                bool is_ = false;

                string stad = Environment.GetEnvironmentVariable("SERVER_STADIUM");
                if (!string.IsNullOrWhiteSpace(stad))
                {
                    if (stad.Equals("PROD", StringComparison.CurrentCultureIgnoreCase) ||
                        stad.Equals("VPRD", StringComparison.CurrentCultureIgnoreCase) ||
                        stad.Equals("TEST", StringComparison.CurrentCultureIgnoreCase) ||
                        stad.Equals("TINT", StringComparison.CurrentCultureIgnoreCase))
                        is_ = true;
                }
                return is_;
            }
        }
        /// <summary>
        /// True only offline and only when the folder from isOFFLINE_DOKNET_Path exists; online
        /// that path is null, so this is false.
        /// </summary>
        static bool isOFFLINE_DOKNET
        {
            get
            {
                bool is_ = false;
                string p = isOFFLINE_DOKNET_Path;
                if (!string.IsNullOrWhiteSpace(p))
                {
                    is_=Directory.Exists(p);
                }
                return is_;
            }
        }
        /// <summary>
        /// Derives a folder from the running executable: two levels above its directory, plus two
        /// fixed subfolder names. Example: C:\App\Host\bin\run.exe has directory C:\App\Host\bin,
        /// whose parents are C:\App\Host and C:\App, so the result is C:\App followed by the fixed
        /// subfolders. Online, or when any step throws (for instance when the directory has fewer
        /// than two parents), the result is null.
        /// </summary>
        static string isOFFLINE_DOKNET_Path
        {
            get
            {
                string p = null;
                if (!ConfigCollection.isonline)
                {
                    try
                    {
                         p=  Path.Combine(Path.Combine(Directory.GetParent(Directory.GetParent(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName)).FullName).FullName,"DOKnet"),"DOKnet");
                    }
                    catch { }
                }
                return p;
            }
        }
        /// <summary>
        /// Offline only: reads the string value ProgPath from a fixed versioned subkey under
        /// HKEY_CURRENT_USER\SOFTWARE and strips trailing backslashes, so C:\Prog\ becomes C:\Prog.
        /// Online, or when a key or the value is missing, or when the registry throws, the result
        /// stays empty.
        /// </summary>
        static string isOFFLINE_WERTKONTO_Path
        {
            get
            {
                string p = "";
                if (!ConfigCollection.isonline)
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE");
                        if (key != null)
                        {
                            Microsoft.Win32.RegistryKey firmKey = key.OpenSubKey("Evrador");
                            if (firmKey != null)
                            {
                                Microsoft.Win32.RegistryKey versKey = firmKey.OpenSubKey("Vers1214");
                                if (versKey!=null)
                                {
                                    // The value names are checked first, so a missing ProgPath
                                    // leaves p as the empty default rather than null.
                                    if(versKey.GetValueNames().Contains("ProgPath"))
                                    {
                                        p = versKey.GetValue("ProgPath") as string;
                                    }
                                    // The keys are closed from the innermost outwards after
                                    // reading. Any exception goes to the empty catch below, and
                                    // the value collected so far is returned.
                                    versKey.Close();
                                }
                                firmKey.Close();
                            }
                            key.Close();
                        }
                    }
                    catch { }
                }
                return p.TrimEnd('\\');
            }
        }
        /// <summary>
        /// Does the same registry walk as isOFFLINE_WERTKONTO_Path, but under a different version
        /// subkey and for value DataPath. The result feeds hasBTPlus and the executable path in the
        /// extra group of getLoginNavigationData.
        /// </summary>
        static string BTPlusPath
        {
            get
            {
                string p = "";
                if (!ConfigCollection.isonline)
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE");
                        if (key != null)
                        {
                            Microsoft.Win32.RegistryKey firmKey = key.OpenSubKey("Evrador");
                            if (firmKey != null)
                            {
                                Microsoft.Win32.RegistryKey versKey = firmKey.OpenSubKey("Vers0416");
                                if (versKey != null)
                                {
                                    if (versKey.GetValueNames().Contains("DataPath"))
                                    {
                                        p = versKey.GetValue("DataPath") as string;
                                    }
                                    versKey.Close();
                                }
                                firmKey.Close();
                            }
                            key.Close();
                        }
                    }
                    catch { }
                }
                return p.TrimEnd('\\');
            }
        }
        /// <summary>
        /// True only offline, and only when the registry DataPath names an existing directory; this
        /// gates the extra executable group in getLoginNavigationData.
        /// </summary>
        static bool hasBTPlus
        {
            get
            {
                bool is_ = false;
                string p = BTPlusPath;
                if (!string.IsNullOrWhiteSpace(p))
                {
                    is_ = Directory.Exists(p);
                }
                return is_;
            }
        }

        /// <summary>
        /// Basispfad
        /// </summary>
        static string ownBasePath
        {
            get
            {
                return Directory.GetParent(Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase.Replace("file:///", ""))).ToString() + @"\").ToString() + @"\";
            }
        }

        /// <summary>
        /// Returns the Referer header of the current WCF HTTP request, or the channel's local
        /// address when that header is missing or blank. Without an operation context, the
        /// exception is swallowed and the result is empty, which makes every is_modul_* check
        /// false. It is evaluated afresh on each access, so a single navigation build reads it many
        /// times.
        /// </summary>
        static string Referer
        {
            get
            {
                string referer = "";
                try
                {
                    //als erstes versuchen auf Referer zuzugreifen:
                    OperationContext context = OperationContext.Current;
                    // The HTTP request property exists only for HTTP-based requests; when the
                    // lookup fails, the catch below leaves referer empty.
                    System.ServiceModel.Channels.HttpRequestMessageProperty reqProperty = context.IncomingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name] as System.ServiceModel.Channels.HttpRequestMessageProperty;
                    if (reqProperty.Headers.AllKeys.Contains("Referer"))
                    {
                        referer = reqProperty.Headers["Referer"];
                    }
                    //wenn nicht:
                    if (string.IsNullOrWhiteSpace(referer))
                    {
                        // The local address is the service endpoint URI, so the module checks then
                        // match against the service's own path instead of the calling page.
                        referer = context.Channel.LocalAddress.Uri.ToString();
                    }
                }
                catch { }
                return referer;
            }
        }

        /// <summary>
        /// First base address of the current service host as a string, or empty when there is no
        /// host, no base address or no operation context. getConfigData reports it under the key
        /// Uri.
        /// </summary>
        public static string Host_BaseAdress
        {
            get
            {
                string uri = "";
                try
                {
                    OperationContext context = OperationContext.Current;
                    if (context.Host != null)
                    {
                        if (context.Host.BaseAddresses.Count > 0)
                        {
                            uri = context.Host.BaseAddresses.First().ToString();
                        }
                    }
                }
                catch { }
                return uri;
            }
        }

        static bool is_modul_administration
        {
            get { return Referer.IndexOf("/modul_administration/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_administration", StringComparison.InvariantCultureIgnoreCase); }
        }

        static bool is_modul_analyse
        {
            // is_modul_analyse and is_analyse match different pages, since /modul_analyse/
            // contains _analyse/ but not /analyse/.
            get { return Referer.IndexOf("/modul_analyse/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_analyse", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_analyse
        {
            get { return Referer.IndexOf("/analyse/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/analyse", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_bav
        {
            get { return Referer.IndexOf("/modul_bav/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_bav", StringComparison.InvariantCultureIgnoreCase); }
        }

        static bool is_modul_apotheke
        {
            // This flag tests the modul_bav_apotheke segment, so the property name and the matched
            // path differ.
            get { return Referer.IndexOf("/modul_bav_apotheke/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_bav_apotheke", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_bienemaja
        {
            get { return Referer.IndexOf("/modul_bienemaja/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_bienemaja", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_pflegerente
        {
            get { return Referer.IndexOf("/modul_pflegerente/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_pflegerente", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kfz
        {
            get { return Referer.IndexOf("/modul_kfz/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kfz", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kranken
        {
            get { return Referer.IndexOf("/modul_kranken/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kranken", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_aktionen
        {
            get { return Referer.IndexOf("/modul_kv_aktionen/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_aktionen", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_auslandsreise
        {
            get { return Referer.IndexOf("/modul_kv_auslandsreise/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_auslandsreise", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_gespruef
        {
            // This flag tests the Modul_KV_HostGesundheit segment; because case is ignored, the
            // mixed-case literal matches any spelling of it.
            get { return Referer.IndexOf("/Modul_KV_HostGesundheit/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/Modul_KV_HostGesundheit", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_brille
        {
            get { return Referer.IndexOf("/modul_kv_brille/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_brille", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_pflegerechner
        {
            get { return Referer.IndexOf("/modul_kv_pflegerechner/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_pflegerechner", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_vollzusatz
        {
            get { return Referer.IndexOf("/modul_kv_vollzusatz/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_vollzusatz", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kv_beihilfe
        {
            get { return Referer.IndexOf("/modul_kv_beihilfe/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kv_beihilfe", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_abgeltsteuer
        {
            get { return Referer.IndexOf("/modul_Abgeltung/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_Abgeltung", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_mathefunktion
        {
            get { return Referer.IndexOf("/modul_Mathefunktionen/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_Mathefunktionen", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_lebenpflegerente
        {
            get { return Referer.IndexOf("/modul_lebenpflegerente/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_lebenpflegerente", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_bestattung
        {
            get { return Referer.IndexOf("/modul_bestattung/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_bestattung", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_lebenprivat
        {
            get { return Referer.IndexOf("/modul_lebenprivat/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_lebenprivat", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_basisr
        {
            get { return Referer.IndexOf("/modul_basisr/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_basisr", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_bu
        {
            get { return Referer.IndexOf("/modul_bu/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_bu", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_dreaddisease
        {
            // This segment starts with lv_, not modul_, so the "/modul_" test in
            // getLoginNavigationData_Verwaltung does not treat such a page as a module page.
            get { return Referer.IndexOf("/lv_dreaddisease/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/lv_dreaddisease", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_tarifsuche
        {
            // This flag matches modul_tarifeingabe, not a segment derived from its own name.
            get { return Referer.IndexOf("/modul_tarifeingabe/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_tarifeingabe", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_serienangebot
        {
            get { return Referer.IndexOf("/modul_serienangebot/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_serienangebot", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_vorabanfrage
        {
            get { return Referer.IndexOf("/modul_vorabanfrage/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_vorabanfrage", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_zulagenr
        {
            get { return Referer.IndexOf("/modul_zulagenr/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_zulagenr", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_profiline
        {
            get { return Referer.IndexOf("/modul_profiline/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_profiline", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_shurs
        {
            get { return Referer.IndexOf("/modul_shurs/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_shurs", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_komposit
        {
            get { return Referer.IndexOf("/modul_komposit/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_komposit", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kapitalisierung
        {
            get { return Referer.IndexOf("/modul_kapitalisierung/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kapitalisierung", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_risiko
        {
            get { return Referer.IndexOf("/modul_risiko/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_risiko", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_Navigation
        {
            // This flag is read only by the section filter of getLoginNavigationData_Leben.
            get { return Referer.IndexOf("/Navigation/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/Navigation", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_rentenkompass
        {
            get { return Referer.IndexOf("/modul_rentenkompass/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_rentenkompass", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_bukompass
        {
            // Matches the modul_arbeitskraft segment.
            get { return Referer.IndexOf("/modul_arbeitskraft/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_arbeitskraft", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_verscheck
        {
            // Matches the modul_versicherungscheck segment.
            get { return Referer.IndexOf("/modul_versicherungscheck/", StringComparison.InvariantCultureIgnoreCase) > -1
                      ||
                      Referer.EndsWith("/modul_versicherungscheck", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_lebenbestandsaktion
        {
            // Matches the modul_aktionsprogramm segment; the start page is matched separately
            // below.
            get { return Referer.IndexOf("/modul_aktionsprogramm/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_aktionsprogramm", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_lebenbestandsaktionstart
        {
            // Accepts both spellings, modul_aktionstart and modul_aktionsstart, either in the
            // middle or at the end of the Referer.
            get { return Referer.IndexOf("/modul_aktionstart/", StringComparison.InvariantCultureIgnoreCase) > -1
                      || Referer.IndexOf("/modul_aktionsstart/", StringComparison.InvariantCultureIgnoreCase) > -1
                      || Referer.EndsWith("/modul_aktionstart", StringComparison.InvariantCultureIgnoreCase)
                      || Referer.EndsWith("/modul_aktionsstart", StringComparison.InvariantCultureIgnoreCase); }
        }
        static bool is_modul_kundendaten
        {
            get { return Referer.IndexOf("/modul_kundendaten/", StringComparison.InvariantCultureIgnoreCase) > -1 || Referer.EndsWith("/modul_kundendaten", StringComparison.InvariantCultureIgnoreCase); }
        }

        static bool is_modul_firmendaten
        {
            // Has no segment of its own: it is true whenever the Kundendaten segment is present,
            // so such a page gets both the Kundendaten and the Firmendaten entries.
            get { return is_modul_kundendaten; }
        }


        /// <summary>
        /// Collects diagnostic key/value pairs: SERVER_STADIUM when it is set, Uri from
        /// Host_BaseAdress, then the public instance properties declared directly on the BT_Version
        /// and ServiceKonfiguration objects. Inherited properties and the indexer named Item are
        /// skipped, and null values appear as "&lt;null&gt;". Because the dictionary is filled
        /// through its indexer, a later key with the same name overwrites an earlier one.
        /// </summary>
        public static Dictionary<string, string> getConfigData()
        {
            Dictionary<string, string> erg = new Dictionary<string, string>();

            string stad = Environment.GetEnvironmentVariable("SERVER_STADIUM");
            if (!string.IsNullOrWhiteSpace(stad))
            {
                erg["SERVER_STADIUM"] = stad;
            }
            erg["Uri"] = Host_BaseAdress;
            
            // Both configuration lookups must return objects of the cast types. An as-cast to a
            // different type yields null, and the GetType call in the loop then throws
            // NullReferenceException.
            var BTkonfig = BT_Konfiguration.GetKonfiguration("BT_Version") as Net.Global.Konfiguration.BT_VersionKonfiguration;            
            foreach(var p in BTkonfig.GetType().GetProperties((System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)))
            {
                // Requiring DeclaringType to equal the runtime type limits the output to members
                // declared on the concrete class itself.
                if (p.Name != "Item")
                if (p.DeclaringType == BTkonfig.GetType())
                {
                    var o = p.GetValue(BTkonfig, null);
                    erg[p.Name] = o==null?"<null>":o.ToString();
                }
            }
            var sConfig = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;

            foreach (var p in sConfig.GetType().GetProperties((System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)))
            {
                // Besides the indexer and inherited members, this loop leaves Datasource_User out
                // of the result.
                if (p.Name != "Item")
                    if (p.DeclaringType == sConfig.GetType())
                        if(p.Name!="Datasource_User")
                        {
                            var o = p == null ? "<null>" : p.GetValue(sConfig, null);

                            // For the two data source properties, the host name is resolved, and
                            // each address is appended as "; address(name)", with the name taken
                            // from a reverse lookup. Example: Datasource dbhost with one address A
                            // whose reverse name is dbhost.lan yields "dbhost; A(dbhost.lan)". A
                            // failed forward or reverse lookup throws and ends the whole method.
                            if (((p.Name == "Datasource") || (p.Name == "Datasource_Archiv")) && o!=null)
                            {
                                IPAddress[] addresslist = Dns.GetHostAddresses(o.ToString());
                                foreach (IPAddress theaddress in addresslist)
                                {
                                    o = o.ToString() + "; " + theaddress.ToString() + "(" + Dns.GetHostEntry(theaddress).HostName + ")";
                                }
                            }

                            
                            erg[p.Name] = o == null ? "<null>" : o.ToString();
                        }              
            }

            return erg;
        }

        
        /// <summary>
        /// Finds which AppTopf_Mapping key lists the given XAP file name, ignoring case, and
        /// returns it as a ready-to-insert attribute with a leading space. Example: SL_BU.xap
        /// listed under key K gives  Mapping="SL_BU.xap;K". No match gives an empty string, so the
        /// caller's element simply lacks the attribute. When several keys list the file, the first
        /// one in the dictionary's enumeration order wins.
        /// </summary>
        private static string getMapping4Navigation(string App, bool log)
        {
            string erg = "";
            string korrApp = App;

            // init is called on every lookup, which means once per navigation entry, ahead of the
            // AppTopf_Mapping query.
            Service_XAPLoader.init();
            erg = Service_XAPLoader.AppTopf_Mapping.Where(x => x.Value.Any(y => y.Equals(korrApp, StringComparison.CurrentCultureIgnoreCase))).Select(x => x.Key).ToList().FirstOrDefault();

            if (erg == null)
                erg = "";
            if (!string.IsNullOrWhiteSpace(erg))
                erg = " Mapping=\"" + App + ";" + erg + "\"";
            // Several builders pass their is_online flag here, so the debug entry at level 9 is
            // written only for users with right A or in offline installations.
            if(log)
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 9, "getMapping4Navigation", "mappingenty[" + App + "]:" + erg);
            return erg;
        }

        /// <summary>
        /// Builds the advisory entries as bare &lt;Data&gt; elements; the caller wraps them in a
        /// Beratung group. Each entry appears when its right or module flag matches, unless the
        /// stage filter below empties the whole section.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Analyseverkauf( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder dt = new StringBuilder();
            // Read as: the section is skipped only when the stage is PROD, VPRD, TEST or TINT and
            // one of the listed product-module Referers is present. Example: stage TEST with
            // Referer .../modul_bu/ gives an empty result, while the same Referer with
            // SERVER_STADIUM unset still builds entries.
            if (!isODN_or_TINT || !(is_modul_bav || is_modul_bienemaja || is_modul_kfz || is_modul_kranken || is_modul_kv_aktionen || is_modul_kv_auslandsreise || is_modul_kv_gespruef || is_modul_kv_pflegerechner || is_modul_kv_vollzusatz || is_modul_lebenprivat || is_modul_basisr || is_modul_bu || is_modul_dreaddisease || is_modul_zulagenr || is_modul_profiline || is_modul_shurs))
            {
                #region Angebot
                if (ConfigCollection.isonline)
                {
                    if(rights.Any(_x=>_x.Item1==sec_Rights.ZZ))
                        dt.Append(@"<Data Header=""Wie alt werden Sie?"" TargetName=""_blank"" NavigateUri=""http://www.wie-alt-werde-ich.de/index_desktop.html""/>");
                }
                #endregion
                #region Analyse und Vorsorgeinfo
                if (rights.Any(x => x.Item1 == sec_Rights.KK) ||is_modul_analyse || is_analyse || rights.Any(x => x.Item1 == sec_Rights.TT))
                {
                    dt.Append(@"<Data Header=""VorsorgeInfo"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_VorsorgeInfo""" + getMapping4Navigation("SL_VorsorgeInfo.xap",false) + @"/>");
                }
                #endregion
                #region Kompassen
                if (is_modul_bukompass || rights.Any(_x => _x.Item1 == sec_Rights.UK))
                {
                    dt.Append(@"<Data Header=""Kompass Arbeitskraft"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BUKompass""" + getMapping4Navigation("SL_BUKompass.xap", false) + @"/>");
                }
                if (is_modul_rentenkompass || rights.Any(x => x.Item1 == sec_Rights.RK))
                {
                    dt.Append(@"<Data Header=""Kompass Altersvorsorge"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Rentenkompass""" + getMapping4Navigation("SL_Rentenkompass.xap", false) + @"/>");
                }
                #endregion
                #region Analyse
                // Rights AA or AB and the analyse Referers qualify directly, while right AL
                // qualifies only when the machine name contains 100003. This one condition adds
                // both the analysis entry and the insurance-check entry.
                if (rights.Any(x => x.Item1 == sec_Rights.AA || x.Item1 == sec_Rights.AB) ||is_modul_analyse || is_analyse || (rights.Any(x => x.Item1 == sec_Rights.AL) && Environment.MachineName.Contains("100003")))
                {
                    dt.Append(@"<Data Header=""Analyse-Programm"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_AnalyseNeu""" + getMapping4Navigation("SL_AnalyseNeu.xap", false) + @"/>");
                    dt.Append(@"<Data Header=""Versicherungs-Check Plus"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_VersCheck""" + getMapping4Navigation("SL_VersCheck.xap", false) + @"/>");
                }
                #endregion
                #region Abgeltungsteuer
                if (is_modul_abgeltsteuer || rights.Any(x => x.Item1 == sec_Rights.SA))
                {
                    dt.Append(@"<Data Header=""Abgeltungsteuer"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_AbgeltSteuer""" + getMapping4Navigation("SL_AbgeltSteuer.xap", false) + @"/>");
                }
                #endregion
                #region Lebensplaner
                // Lebensplaner is shown for the modul_analyse Referer but, unlike the entries
                // above, not for the plain /analyse/ one.
                if (is_modul_analyse || rights.Any(x => x.Item1 == sec_Rights.aM|| x.Item1 == sec_Rights.aY))
                {
                    dt.Append(@"<Data Header=""Lebensplaner"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Lebensplaner""" + getMapping4Navigation("SL_Lebensplaner.xap", false) + @"/>");
                }
                #endregion

            }
            return dt;
        }

        /// <summary>
        /// Returns the whole Leben group rather than bare entries. If at least one entry was
        /// produced, the entries are wrapped in a Leben element with IsExpanded true and an Items
        /// child; otherwise the result is empty. getLoginNavigationData therefore appends the
        /// result unchanged.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Leben( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder dt = new StringBuilder();
            StringBuilder erg = new StringBuilder();

            // Right DD bypasses this filter. Without DD, on the four stages the section is hidden
            // for the listed module Referers and for the Navigation Referer, and on PROD it is
            // hidden always, because isODN_Prod alone makes the inner group true.
            if (!isODN_or_TINT || !(is_modul_analyse || is_modul_bav || is_modul_kfz || is_modul_kranken || is_modul_kv_aktionen || is_modul_kv_auslandsreise || is_modul_kv_gespruef || is_modul_kv_pflegerechner
                    || is_modul_kv_vollzusatz || is_modul_kv_beihilfe || is_modul_profiline || is_modul_shurs || isODN_Prod || is_Navigation)||rights.Any(x => x.Item1 == sec_Rights.DD))
            {
                // True for right A or for offline installations. It is used only as the logging
                // switch passed to getMapping4Navigation.
                bool is_online = rights.Any(x => x.Item1 == sec_Rights.A) || !ConfigCollection.isonline;
                #region Produktsuche
                if (is_modul_tarifsuche || rights.Any(x => x.Item1 == sec_Rights.KF))
                {
                    dt.Append(@"<Data Header=""Produktsuche"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Tarifsuche""" + getMapping4Navigation("SL_Tarifsuche.xap", is_online) + @"/>");
                }
                #endregion
                #region Vorabanfrage / Voranfrage
                if (is_modul_vorabanfrage || rights.Any(x => x.Item1 == sec_Rights.NN||x.Item1==sec_Rights.QQ))
                {
                    // Right RR suppresses the pre-enquiry entry even when NN, QQ or the module
                    // Referer would show it.
                    if (!rights.Any(x => x.Item1 == sec_Rights.RR))
                    {
                        dt.Append(@"<Data Header=""Risikovoranfrage"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Vorabanfrage""" + getMapping4Navigation("SL_Vorabanfrage.xap", is_online) + @"/>");
                    }
                }
                #endregion
                #region BU
                if (is_modul_bu || rights.Any(x => x.Item1 == sec_Rights.UU))
                {
                    dt.Append(@"<Data Header=""Berufsunfähigkeit"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BU""" + getMapping4Navigation("SL_BU.xap", is_online) + @"/>");
                }
                #endregion

                #region Dread Disease
                // The right is matched by its numeric value 157 rather than by a named member; the
                // cast compares the enum's underlying integer.
                if (is_modul_dreaddisease || rights.Any(x => (int)x.Item1 == 157))
                {
                    dt.Append(@"<Data Header=""Dread Disease"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_SchwereErkrankung""" + getMapping4Navigation("SL_SchwereErkrankung.xap", is_online) + @"/>");
                }
                #endregion

                #region PrivateRente
                if (is_modul_lebenprivat || rights.Any(x => x.Item1 == sec_Rights.II))
                {
                    // Here, as for ZulagenRente and BasisRente below, the NavigateUri module and
                    // the XAP file used for the mapping differ; the mapping is looked up under the
                    // XAP name.
                    dt.Append(@"<Data Header=""PrivatRente"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_PrivateRente""" + getMapping4Navigation("SL_Leben_Rente.xap", is_online) + @"/>");
                }
                #endregion
                #region Zulagenrente
                if (is_modul_zulagenr || rights.Any(x => x.Item1 == sec_Rights.JJ))
                {
                    dt.Append(@"<Data Header=""ZulagenRente"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Zulage""" + getMapping4Navigation("SL_Leben.xap", is_online) + @"/>");
                }
                #endregion
                #region Basisrente
                if (is_modul_basisr || rights.Any(x => x.Item1 == sec_Rights.HH))
                {
                    dt.Append(@"<Data Header=""BasisRente"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BasisRente""" + getMapping4Navigation("SL_Leben_Basis.xap", is_online) + @"/>");
                }
                #endregion
                #region Kindervorsorge
                if (is_modul_bienemaja || rights.Any(x => x.Item1 == sec_Rights.KD))
                {
                    dt.Append(@"<Data Header=""Kindervorsorge"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BieneMajaNeu""" + getMapping4Navigation("SL_BieneMajaNeu.xap", is_online) + @"/>");
                }                
                #endregion
                #region Kaptial/Risikotarife
                if (is_modul_risiko || rights.Any(x => x.Item1 == sec_Rights.MM))
                {
                    dt.Append(@"<Data Header=""Kapitaltarife"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KlvRechner""" + getMapping4Navigation("SL_KlvRechner.xap", is_online) + @"/>");
                }
                if (is_modul_risiko || rights.Any(x => x.Item1 == sec_Rights.bl))
                {
                    dt.Append(@"<Data Header=""Risikotarife"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Risiko""" + getMapping4Navigation("SL_Risiko.xap", is_online) + @"/>");
                }
                #endregion
                #region PflegeRente
                if (is_modul_lebenpflegerente || rights.Any(x => x.Item1 == sec_Rights.PP))
                {
                    dt.Append(@"<Data Header=""PflegeRente"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_PflegeRente""" + getMapping4Navigation("SL_Leben_PflegeRente.xap", is_online) + @"/>");
                }
                #endregion
                #region Bestattunsvorsorge
                if (is_modul_bestattung || rights.Any(x => x.Item1 == sec_Rights.bB))
                {
                    dt.Append(@"<Data Header=""Bestattungsvorsorge"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Bestattung""" + getMapping4Navigation("SL_Bestattung.xap", is_online) + @"/>");
                }
                #endregion
                #region Sterbegeld(Kapital)
                if (rights.Any(x => x.Item1 == sec_Rights.bM))
                {
                    dt.Append(@"<Data Header=""Sterbegeld"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Sterbegeld""" + getMapping4Navigation("SL_Sterbegeld.xap", is_online) + @"/>");
                }
                #endregion
                #region Lebensaktion
                // Online, the action module opens inside the content frame; offline, the entry
                // becomes an external link with fixed query parameters that opens in a new window.
                if (is_modul_lebenbestandsaktionstart || rights.Any(x => x.Item1 == sec_Rights.BB || x.Item1 == sec_Rights.BA))
                {
                    if (ConfigCollection.isonline)
                        dt.Append(@"<Data Header=""Aktionen LV"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BestandaktionStart""" + getMapping4Navigation("SL_BestandaktionStart.xap", is_online) + @"/>");
                    else
                        dt.Append(@"<Data Header=""Aktion Leben online"" TargetName=""_blank"" NavigateUri=""https://portal.example/Modul_AktionStart/Start.aspx?userid&#61;B_LA_01&amp;ticket&#61;TICKET_PLACEHOLDER#SL_BestandaktionStart""/>");
                }
                #endregion






                // Every entry appended above is far longer than three characters, so this test
                // amounts to "at least one entry was added".
                if (dt.Length > 3)
                {
                    erg.Append(@"<Data Header=""Leben"" IsExpanded=""true"">").Append(@"<Items>");
                    erg.Append(dt.ToString());
                    erg.Append(@"</Items>").Append(@"</Data>");
                }
            }
            return erg;

        }

        /// <summary>
        /// Returns bare entries with no stage or Referer filter, so only rights VV, OO and DL
        /// matter. is_erg serves only as the logging flag of the mapping lookup.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Finanzierung( List<Tuple<sec_Rights,string>> rights)
        {
            bool is_erg = rights.Any(x => x.Item1 == sec_Rights.A) || !ConfigCollection.isonline;
            StringBuilder dt = new StringBuilder();
            #region Bausparen
            if (rights.Any(x => x.Item1 == sec_Rights.VV))
            {
                dt.Append(@"<Data Header=""Bausparen"" TargetName=""_blank"" NavigateUri=""https://www.bhw-partner.de/evrador/bausparen_evrador.html""/>");
            }
            #endregion
            #region Beamtendarlehen
            if (rights.Any(x => x.Item1 == sec_Rights.OO || x.Item1 == sec_Rights.DL))
            {
                dt.Append(@"<Data Header=""Beamtendarlehen"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_BeamtenDarlehen""" + getMapping4Navigation("SL_BeamtenDarlehen.xap",is_erg) + @"/>");
            }
            #endregion
            return dt;

        }

        /// <summary>
        /// Produces entries for documentation, news and videos. The ServiceKonfiguration is
        /// required: without it a BT_Exception is thrown, and because getLoginNavigationData calls
        /// this builder first, the whole navigation fails. Online, entries link to config.DOKnetUrl
        /// in a new window; offline with the local folder present, they use /SHEXEC: commands on
        /// local files; offline without that folder, they fall back to the same URLs as online.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Dokumente( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder erg =  new StringBuilder();
            ServiceConfig config = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (config == null)
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Fehler in getLoginNavigationData_Dokumente: ServiceKonfiguration nicht gefunden."));
            #region DOKnet
            if (ConfigCollection.isonline)
            {
                if (rights.Any(x => x.Item1 == sec_Rights.OD))
                {
                    erg.Append(@"<Data Header=""DOKnet"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"?ad=calnedex""/>");
                }
                if (rights.Any(x => x.Item1 == sec_Rights.ON))
                {
                    erg.Append(@"<Data Header=""News"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"/pdf/Hilfe/CalneDex_News.pdf""/>");
                }
                if (rights.Any(x => x.Item1 == sec_Rights.OV))
                {
                    erg.Append(@"<Data Header=""Videos"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"/Videos/index.html""/>");
                }
            }
            else
            {
                if (isOFFLINE_DOKNET)
                {
                    if (rights.Any(x => x.Item1 == sec_Rights.OD))
                    {
                        // Offline entries point at files under isOFFLINE_DOKNET_Path through the
                        // /SHEXEC: prefix in the content frame. Example: folder C:\App\X\Y gives
                        // /SHEXEC:C:\App\X\Y\index.html.
                        erg.Append(@"<Data Header=""DOKnet"" TargetName=""ContentFramePseudo"" NavigateUri=""/SHEXEC:" + isOFFLINE_DOKNET_Path + "\\index.html" + @"""/>");
                    }
                    if (rights.Any(x => x.Item1 == sec_Rights.ON))
                    {
                        erg.Append(@"<Data Header=""News"" TargetName=""ContentFramePseudo"" NavigateUri=""/SHEXEC:" + isOFFLINE_DOKNET_Path + "\\pdf\\Hilfe\\CalneDex_News.pdf" + @"""/>");
                    }
                    if (rights.Any(x => x.Item1 == sec_Rights.OV))
                    {
                        erg.Append(@"<Data Header=""Videos"" TargetName=""ContentFramePseudo"" NavigateUri=""/SHEXEC:" + isOFFLINE_DOKNET_Path + "\\Videos\\index.html" + @"""/>");
                    }
                }
                else
                {
                    #region DOKnet
                    if (rights.Any(x => x.Item1 == sec_Rights.OD))
                    {
                        erg.Append(@"<Data Header=""DOKnet"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"?ad=calnedex""/>");
                    }
                    #endregion
                    #region Aktuelle Infos
                    if (rights.Any(x => x.Item1 == sec_Rights.ON))
                    {
                        erg.Append(@"<Data Header=""News"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"/pdf/Hilfe/CalneDex_News.pdf""/>");
                    }
                    #endregion
                    #region Videos
                    if (rights.Any(x => x.Item1 == sec_Rights.OV))
                    {
                        erg.Append(@"<Data Header=""Videos"" TargetName=""_blank"" NavigateUri=""" + config.DOKnetUrl + @"/Videos/index.html""/>");

                    }
                    #endregion

                }
            }
            #endregion

            return erg;
        }

        /// <summary>
        /// Builds the Funktionen entries: administration, rights, action editing, sending, the
        /// financial calculator, a viewer link and, offline, a local executable. Each entry depends
        /// only on its own right or Referer flag; the Berechtigungen entry carries no Mapping
        /// attribute.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Verwaltung( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder dt = new StringBuilder();
            #region Admin
            if (rights.Any(_x => _x.Item1 == sec_Rights.Ad))
            {
                dt.Append(@"<Data Header=""Administration"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Admin""" + getMapping4Navigation("SL_Admin.xap",false) + @"/>");
            }

            #endregion
            #region Berechtigungen
            if (is_modul_administration || rights.Any(x => x.Item1 == sec_Rights.BR))
            {
                dt.Append(@"<Data Header=""Berechtigungen"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Berechtigung""/>");
            }
            #endregion
            #region Lebensbestandsaktion
            if (is_modul_lebenbestandsaktion || rights.Any(x => x.Item1 == sec_Rights.Al))
            {
                dt.Append(@"<Data Header=""Aktion Leben bearbeiten"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_LebenBestandsaktion""" + getMapping4Navigation("SL_LebenBestandsaktion.xap",false) + @"/>");
            }
            #endregion
            // The sending tool is an /EXE: entry. It is offered only when the Referer contains no
            // /modul_ segment at all, so lv_, Navigation and plain pages still qualify.
            if (Referer.IndexOf("/modul_", StringComparison.InvariantCultureIgnoreCase) < 0)
            {
                #region Calnedex ELsenden
                if (rights.Any(x => x.Item1 == sec_Rights.AK))
                {
                    dt.Append(@"<Data Header=""Antragsversand"" TargetName=""ContentFramePseudo"" NavigateUri=""/EXE:CalneDexElSendenWPF.exe""/>");
                }
                #endregion
            }
            #region Finanzierung
            if (is_modul_mathefunktion || rights.Any(x => x.Item1 == sec_Rights.FF))
            {
                // This lookup always writes its debug entry, because the logging flag is passed as
                // true.
                dt.Append(@"<Data Header=""Finanzrechner"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_MathFkt""" + getMapping4Navigation("SL_MathFkt.xap", true) + @"/>");
            }
            #endregion
            #region Viewer
            if (rights.Any(x => x.Item1 == sec_Rights.NV))
            {
                dt.Append(@"<Data Header=""FastViewer"" TargetName=""_blank"" NavigateUri=""http://www.insurer.example/ueber_uns/vertriebspartner/extranet_fuer_vertriebspartner/online_support__netviewer/index.html""/>");
            }
            #endregion
            #region NAIS
            if (!ConfigCollection.isonline)
            {
                if (rights.Any(x => x.Item1 == sec_Rights.NP))
                {
                    // Builds the executable path from the running process: the part of its
                    // directory before the first "Host", then a fixed relative path, with every
                    // backslash written as the entity &#92;. Example: C:\Prog\Host\bin gives
                    // C:\Prog\, so the URI becomes
                    // /SHEXEC:C:&#92;Prog&#92;BTPLUS&#92;NAIS&#92;AntrView.exe. The directory must
                    // contain "Host" in that case; otherwise IndexOf returns -1 and Substring
                    // throws.
                    string tmp = Process.GetCurrentProcess().MainModule.FileName;
                    tmp = Path.GetDirectoryName(tmp);
                    int pos = tmp.IndexOf("Host");
                    tmp = tmp.Substring(0, pos);

                    dt.Append(@"<Data Header=""NAIS"" TargetName=""ContentFramePseudo"" NavigateUri=""/SHEXEC:" + tmp.Replace("\\", "&#92;") + @"BTPLUS&#92;NAIS&#92;AntrView.exe""/>");
                }
            }
            #endregion
            return dt;
        }

        /// <summary>
        /// Returns bare health-insurance entries when a KV module Referer or right AH is present,
        /// and an empty result otherwise. Unlike the Leben and advisory sections, it has no stage
        /// filter.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Kranken( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder dt = new StringBuilder();
            #region Kranken online                        
            if (is_modul_kranken || is_modul_kv_aktionen || is_modul_kv_auslandsreise || is_modul_kv_gespruef || is_modul_kv_brille|| is_modul_kv_pflegerechner || is_modul_kv_vollzusatz||is_modul_kv_beihilfe ||
                rights.Any(x => x.Item1 == sec_Rights.AH))
            {
                bool is_online = rights.Any(x => x.Item1 == sec_Rights.A) || !ConfigCollection.isonline;
                #region KV Voll
                if (is_modul_kv_vollzusatz || rights.Any(x => x.Item1 == sec_Rights.BD))
                {
                    dt.Append(@"<Data Header=""Vollversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KVVoll""" + getMapping4Navigation("SL_KVVoll.xap", is_online) + @"/>");
                }
                #endregion
                #region KV Zusatz
                if (is_modul_kv_vollzusatz || rights.Any(x => x.Item1 == sec_Rights.BE))
                {
                    dt.Append(@"<Data Header=""Zusatzversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KVZusatz""" + getMapping4Navigation("SL_KVZusatz.xap", is_online) + @"/>");
                }
                if (is_modul_kv_vollzusatz || rights.Any(x => x.Item1 == sec_Rights.hZ))
                {
                    dt.Append(@"<Data Header=""Profirechner-Zusatz"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_ZusatzKompakt""" + getMapping4Navigation("SL_ZusatzKompakt.xap", is_online) + @"/>");
                }
                #endregion
                #region KV Beihilfe
                if (is_modul_kv_beihilfe || rights.Any(x => x.Item1 == sec_Rights.DB))
                {
                    dt.Append(@"<Data Header=""Beihilfeversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Beihilfe""" + getMapping4Navigation("SL_Beihilfe.xap", is_online) + @"/>");
                }
                #endregion
                #region KV Pflege
                if (is_modul_kv_pflegerechner || rights.Any(x => x.Item1 == sec_Rights.DA||x.Item1==sec_Rights.PV))
                {
                    dt.Append(@"<Data Header=""Pflegeabsicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Pflegerechner""" + getMapping4Navigation("SL_Pflegerechner.xap", is_online) + @"/>");
                }
                #endregion
                #region KV Reise
                if (is_modul_kv_auslandsreise || rights.Any(x => x.Item1 == sec_Rights.DC))
                {
                    dt.Append(@"<Data Header=""Auslandsreise"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Auslandsreise""" + getMapping4Navigation("SL_Auslandsreise.xap", is_online) + @"/>");
                }
                #endregion
                #region KV Aktionen
                // Online, the action entry opens inside the frame; offline, it becomes an external
                // link in a new window.
                if (is_modul_kv_aktionen || rights.Any(x => x.Item1 == sec_Rights.DE||x.Item1==sec_Rights.dI))
                {
                    if (ConfigCollection.isonline)
                        dt.Append(@"<Data Header=""Aktionen KV"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Bestandsaktion_Neu""" + getMapping4Navigation("SL_Bestandsaktion_Neu.xap", is_online) + @"/>");
                    else
                        dt.Append(@"<Data Header=""Aktion Kranken online"" TargetName=""_blank"" NavigateUri=""https://portal.example/modul_kv_aktionen/start.aspx?userid=KVAktionenDirekt""/>");
                }
                #endregion
                #region KV Gesundheitspruefung
                if (is_modul_kv_gespruef || rights.Any(x => x.Item1 == sec_Rights.WW||x.Item1==sec_Rights.NL))
                {
                    dt.Append(@"<Data Header=""Gesundheitsprüfung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_GesPruef""" + getMapping4Navigation("SL_GesPruef.xap", is_online) + @"/>");
                }
                #endregion
                #region Schnellprüfung
                if (is_modul_kv_gespruef || rights.Any(x => x.Item1 == sec_Rights.tt|| x.Item1==sec_Rights.ttt))
                {
                    dt.Append(@"<Data Header=""Schnellprüfung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KVVoranfrage""" + getMapping4Navigation("SL_KVVoranfrage.xap", is_online) + @"/>");
                }
                #endregion
                #region Brille
                if (is_modul_kv_brille || rights.Any(x => x.Item1 == sec_Rights.BBr || x.Item1==sec_Rights.aBr))
                {
                    dt.Append(@"<Data Header=""Brillenversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Brille""" + getMapping4Navigation("SL_Brille.xap", is_online) + @"/>");
                }
                #endregion


                if (!dt.ToString().Contains("TargetName=\""))
                    dt.Clear();

            }
            #endregion
            return dt;
        }

        /// <summary>
        /// Customer-calculator entries. is_online is fixed at false, so these mapping lookups never
        /// write a debug entry; getLoginNavigationData calls this builder only when right GG or AL
        /// is present.
        /// </summary>
        private static StringBuilder getLoginNavigationData_Kundenrechner( List<Tuple<sec_Rights,string>> rights)
        {
            StringBuilder dt = new StringBuilder();

            bool is_online = false;

            #region Auslandsreise
            // Also matches the right whose numeric value is 128, through a cast of the enum to
            // int.
            if (is_modul_kv_auslandsreise || rights.Any(x => (int)x.Item1 == 128||x.Item1==sec_Rights.SC))
            {
                dt.Append(@"<Data Header=""Auslandsreise"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KundenrechnerAuslandsreise""" + getMapping4Navigation("SL_KundenrechnerAuslandsreise.xap", is_online) + @"/>");
            }
            #endregion
            #region Pflegeabsicherung
            if (is_modul_kv_pflegerechner || rights.Any(x => x.Item1 == sec_Rights.ST||x.Item1==sec_Rights.CP))
            {
                dt.Append(@"<Data Header=""Pflegeabsicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KundenrechnerPflege""" + getMapping4Navigation("SL_KundenrechnerPflege.xap", is_online) + @"/>");
            }
            #endregion

            return dt;
        }

        /// <summary>
        /// Company-business entries, all behind an outer gate: the modul_bav Referer or one of the
        /// listed rights, including the one with numeric value 161. Inside, each entry has its own
        /// test. Some of these tests use rights the gate does not list (values 160 and 129, Ct, Cs,
        /// Cr), so those rights show their entry only when the gate is already open for another
        /// reason.
        /// </summary>
        private static StringBuilder getLoginNavigationData_baV ( List<Tuple<sec_Rights, string>> rights)
        {
            StringBuilder dt = new StringBuilder();
            #region bAV
            if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.BM || x.Item1 == sec_Rights.bS || x.Item1 == sec_Rights.bN
                || x.Item1 == sec_Rights.bD || x.Item1 == sec_Rights.bW || x.Item1 == sec_Rights.Cm || x.Item1 == sec_Rights.bU || x.Item1 == sec_Rights.bP
                || (int)x.Item1 == 161 || x.Item1 == sec_Rights.CF || x.Item1 == sec_Rights.Cq || x.Item1 == sec_Rights.Cw))
            {
                #region Firmendaten
                if (is_modul_firmendaten || rights.Any(x => (int)x.Item1 == 160))
                {
                    dt.Append(@"<Data Header=""Firmendaten"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Firmendaten""" + getMapping4Navigation("SL_Firmendaten.xap",false) + @"/>");
                }

                #endregion
                #region Steuer/AV Analyse
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.BM))
                {
                    dt.Append(@"<Data Header=""Steuer- und SV-Analyse"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVAnalyse""" + getMapping4Navigation("SL_bAVAnalyse.xap",false) + @"/>");
                }
                #endregion
                #region Direktzusage
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.bS))
                {
                    dt.Append(@"<Data Header=""Direktversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVDirekt""" + getMapping4Navigation("SL_bAVDirekt.xap",false) + @"/>");
                }
                #endregion
                #region Pensionskasse
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.bD))
                {
                    dt.Append(@"<Data Header=""Pensionskasse"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVPensionskasse""" + getMapping4Navigation("SL_bAVPensionskasse.xap",false) + @"/>");
                }
                #endregion
                #region Unterstütsungskasse
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.bU))
                {
                    dt.Append(@"<Data Header=""Unterstützungskasse"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVUKasse""" + getMapping4Navigation("SL_bAVUKasse.xap",false) + @"/>");
                }
                #endregion
                #region Pension
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.bW))
                {
                    dt.Append(@"<Data Header=""Pensionszusage"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVPension""" + getMapping4Navigation("SL_bAVPension.xap",false) + @"/>");
                }
                #endregion
                #region PensionsAus
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.AL||x.Item1==sec_Rights.Cm))
                {
                    dt.Append(@"<Data Header=""Auslagerung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVPensionAus""" + getMapping4Navigation("SL_bAVPensionAus.xap",false) + @"/>");
                }
                #endregion

                #region Gruppenangebot
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.bP))
                {
                    dt.Append(@"<Data Header=""Gruppenangebot"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVGruppenangebot""" + getMapping4Navigation("SL_bAVGruppenangebot.xap",false) + @"/>");
                }
                #endregion
                #region Gruppenangebot neu
                if (rights.Any(x => x.Item1 == sec_Rights.AL) || is_modul_bav || rights.Any(x => (int)x.Item1 == 161))
                {
                    dt.Append(@"<Data Header=""Gruppenangebot neu"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVGruppenangebot_Neu""" + getMapping4Navigation("SL_bAVGruppenangebot_Neu.xap",false) + @"/>");
                }
                #endregion
                #region Kapitaltarife
                if (is_modul_kapitalisierung || rights.Any(x => (int)x.Item1 == 129))
                {
                    dt.Append(@"<Data Header=""Kapitalisierungstarife"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Kapitaltarife""" + getMapping4Navigation("SL_Kapitaltarife.xap",false) + @"/>");
                }
                #endregion
                #region Wertkonto
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.Bw))
                {
                    dt.Append(@"<Data Header=""Wertkonto"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Wertkonto""" + getMapping4Navigation("SL_Wertkonto.xap", false) + @"/>");
                }
                #endregion
                #region NPK
                if (is_modul_bav || rights.Any(x => x.Item1 == sec_Rights.Cn))
                {
                    dt.Append(@"<Data Header=""NPK Mitarbeiter"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_bAVNPK""" + getMapping4Navigation("SL_bAVNPK.xap", false) + @"/>");
                }
                #endregion
                #region ApoAN
                if (is_modul_apotheke || rights.Any(x => x.Item1 == sec_Rights.CF || x.Item1 == sec_Rights.Ct || x.Item1 == sec_Rights.Cr))
                {
                    dt.Append(@"<Data Header=""ApothekenArbeitnehmer"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_ApoAN""" + getMapping4Navigation("SL_ApoAN.xap", false) + @"/>");
                }
                #endregion
                #region ApoAG
                if (is_modul_apotheke || rights.Any(x => x.Item1 == sec_Rights.Cq || x.Item1 == sec_Rights.Cs || x.Item1 == sec_Rights.Cr))
                {
                    dt.Append(@"<Data Header=""ApothekenArbeitgeber"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_ApoAG""" + getMapping4Navigation("SL_ApoAG.xap", false) + @"/>");
                }
                #endregion
                #region Unterschrift nacherfassen
                // Requires both the right with numeric value 165 and right AL.
                if (rights.Any(x => (int)x.Item1 == 165))
                {
                    if (rights.Any(x => x.Item1 == sec_Rights.AL))
                    {
                        dt.Append(@"<Data Header=""Unterschrift nacherfassen"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_ZentatorFortsetzen""" + getMapping4Navigation("SL_ZentatorFortsetzen.xap", false) + @"/>");
                    }
                }
                #endregion
            }
            #endregion




            return dt;
        }

        /// <summary>
        /// Builds the navigation XML sent to the client and returns it as UTF-8 bytes without a
        /// byte order mark. Right Z takes precedence and yields a fixed two-entry menu; otherwise
        /// right PV yields a fixed one-entry menu; only without both is the full tree assembled.
        /// Each builder is called once for its emptiness check and again for its content, so the
        /// Referer, configuration and mapping lookups run several times per request.
        /// </summary>
        public static byte[] getLoginNavigationData(List<Tuple<sec_Rights, string>> rights)
        {
            // The declaration names UTF-8, which matches the encoding used in the return
            // statement.
            StringBuilder dt = new StringBuilder(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            if (rights.Any(x => x.Item1 == sec_Rights.Z))
            {
                // These fixed entries carry no Mapping attribute, and the second uses a path-style
                // NavigateUri instead of a module name.
                dt.Append(@"<Data>").Append(@"<Items>").Append(@"<Data Header=""Zusatzversicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_KVZusatz""/>").Append(
                    @"<Data Header=""Auslandsreise"" TargetName=""ContentFramePseudo"" NavigateUri=""/Kranken/Page_Kranken_Ausland""/>").Append(@"</Items>").Append(@"</Data>");
            }
            else if (rights.Any(x => x.Item1 == sec_Rights.PV))
            {
                dt.Append(@"<Data>").Append(@"<Items>").Append(@"<Data Header=""Pflegeabsicherung"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Pflegerechner""/>").Append(@"</Items>").Append(@"</Data>");
            }
            else
            {
                dt.Append(@"<Data>").Append(@"<Items>");
                #region Dokumente                
                // Dokumente is built first, for every user of the full tree, including analysis
                // users; its exception on missing configuration aborts the whole build.
                if (getLoginNavigationData_Dokumente(rights).Length > 0)
                {
                    dt.Append(@"<Data Header=""Dokumente"">").Append(@"<Items>").Append(getLoginNavigationData_Dokumente(rights)).Append(@"</Items>").Append(@"</Data>");
                }
                #endregion
                #region Verkaufstools
                // With right AB or an analyse Referer, the tree holds only Dokumente and Beratung;
                // the product, company, function, download and debug sections are all skipped.
                if (rights.Any(x => x.Item1 == sec_Rights.AB)||is_modul_analyse || is_analyse)
                {
                    if (getLoginNavigationData_Analyseverkauf(rights).Length > 0)
                    {
                        dt.Append(@"<Data Header=""Beratung"">").Append(@"<Items>").Append(getLoginNavigationData_Analyseverkauf(rights)).Append(@"</Items>").Append(@"</Data>");
                    }
                }
                else
                {
                    #region Privatgeschäft
                    // The Privatgeschäft group opens only when at least one of these four builders
                    // yields content. Kundendaten alone does not open it, and Kundenrechner is
                    // placed only inside this group.
                    if (getLoginNavigationData_Leben(rights).Length > 0 || getLoginNavigationData_Kranken(rights).Length > 0 || getLoginNavigationData_Analyseverkauf(rights).Length > 0 || getLoginNavigationData_Finanzierung(rights).Length > 0)
                    {
                        dt.Append(@"<Data Header=""Privatgeschäft"" IsExpanded=""true"">").Append(@"<Items>");
                        bool is_online = rights.Any(x => x.Item1 == sec_Rights.A) || !ConfigCollection.isonline;
                        #region Kundendaten
                        if (is_modul_kundendaten || rights.Any(x => (int)x.Item1 == 159))
                        {
                            dt.Append(@"<Data Header=""Kundendaten"" TargetName=""ContentFramePseudo"" NavigateUri=""SL_Kundendaten""" + getMapping4Navigation("SL_Kundendaten.xap", is_online) + @"/>");
                        }
                        #endregion

                        #region Analyseverkauf
                        // Here Beratung is nested inside Privatgeschäft, while in the analysis
                        // branch above it sits at the top level.
                        string tmp = getLoginNavigationData_Analyseverkauf(rights).ToString(); ;
                        if (!string.IsNullOrWhiteSpace(tmp))
                        {
                            dt.Append(@"<Data Header=""Beratung"">").Append(@"<Items>").Append(tmp).Append(@"</Items>").Append(@"</Data>");
                        }
                        #endregion
                        #region Leben
                        tmp = getLoginNavigationData_Leben(rights).ToString(); ;
                        if (!string.IsNullOrWhiteSpace(tmp))
                        {
                            // getLoginNavigationData_Leben already wraps its entries in the Leben
                            // group, so no wrapper is added here, unlike for Kranken and
                            // Finanzierung below.
                            dt.Append(tmp);
                        }                        
                        #endregion
                        #region Kranken
                        tmp = getLoginNavigationData_Kranken(rights).ToString(); ;
                        if (!string.IsNullOrWhiteSpace(tmp))
                        {
                            dt.Append(@"<Data Header=""Kranken"">").Append(@"<Items>").Append(tmp).Append(@"</Items>").Append(@"</Data>");
                        }
                        #endregion
                        #region Finanzierung
                        tmp = getLoginNavigationData_Finanzierung(rights).ToString(); ;
                        if (!string.IsNullOrWhiteSpace(tmp))
                        {
                            dt.Append(@"<Data Header=""Finanzierung"">").Append(@"<Items>").Append(tmp).Append(@"</Items>").Append(@"</Data>");
                        }
                        #endregion
                        #region Kundenrechner
                        // Kundenrechner needs right GG or AL in addition to the conditions of its
                        // own entries.
                        if (rights.Any(x => x.Item1 == sec_Rights.GG || x.Item1 == sec_Rights.AL))
                        {
                            tmp = getLoginNavigationData_Kundenrechner(rights).ToString(); ;
                            if (!string.IsNullOrWhiteSpace(tmp))
                            {
                                dt.Append(@"<Data Header=""Kundenrechner"">").Append(@"<Items>").Append(tmp).Append(@"</Items>").Append(@"</Data>");
                            }	
                        }
                        #endregion

                        // Closes the Items and Data elements of Privatgeschäft opened above; it
                        // sits in the same block, so the tags stay balanced whenever the group is
                        // opened.
                        dt.Append(@"</Items>").Append(@"</Data>");
                    }
                    #endregion
                    #region Firmengeschäft
                    if (getLoginNavigationData_baV(rights).Length > 0)
                    {
                        dt.Append(@"<Data Header=""Firmengeschäft"">").Append(@"<Items>").Append(getLoginNavigationData_baV(rights)).Append(@"</Items>").Append(@"</Data>");
                    }
                    #endregion
                    #region BTPlus
                    if (hasBTPlus)
                    {
                        // The registry path is written with &#92; in place of each backslash,
                        // followed by a fixed relative path to the executable.
                        dt.Append(@"<Data Header=""TALNETIX/RS"">").Append(@"<Items>")
                            .Append(@"<Data Header=""TALNETIX-Verkaufsbüro"" TargetName=""ContentFramePseudo"" NavigateUri=""/SHEXEC:" + BTPlusPath.Replace("\\", "&#92;") + "&#92;AngSTT&#92;SttPlus.exe" + @""" />")
                            .Append(@"</Items>").Append(@"</Data>");
                    }
                    #endregion
                    #region Funktionen
                    // For the modul_administration Referer, the Funktionen group is emitted even
                    // with no entries, which produces an empty Items element.
                    if (is_modul_administration || getLoginNavigationData_Verwaltung(rights).Length > 0)
                    {
                        dt.Append(@"<Data Header=""Funktionen"">").Append(@"<Items>").Append(getLoginNavigationData_Verwaltung(rights)).Append(@"</Items>").Append(@"</Data>");
                    }
                    #endregion
                    #region CalneDex Offline
                    // The right with numeric value 169 adds a download link, and only online.
                    if (ConfigCollection.isonline)
                    {
                        if (rights.Any(_x=>(int)_x.Item1==169))
                        {
                            dt.Append(@"<Data Header=""Aktuelle CalneDex Offline"" TargetName=""_blank"" NavigateUri=""http://ftp.vendor.example/CalneDex/Extras/windownload.html""/>");
                        }
                    }
                    #endregion
                    #region Debug-Sachen
                    // The extra link and debug groups appear only for a JA right whose second
                    // tuple value contains 100001.
                    if (rights.Any(x => x.Item1 == sec_Rights.JA && x.Item2.Contains("100001")))
                    {
                        dt.Append(@"<Data Header=""Externe Links"">").Append(@"<Items>").Append(@"<Data Header=""NÜRNBERGER"" TargetName=""_blank"" NavigateUri=""http://www.insurer.example""/>").Append(@"</Items>").Append(@"</Data>");
                        dt.Append(@"<Data Header=""DEBUG"">").Append(@"<Items>").Append(@"<Data Header=""KundenDB Home"" TargetName=""ContentFramePseudo"" NavigateUri=""DBG_KundenDB_Suche""/>").Append(@"<Data Header=""KundenDB save"" TargetName=""ContentFramePseudo"" NavigateUri=""DBG_KundenDB_save""/>").Append(@"</Items>").Append(@"</Data>");
                    }
                    #endregion
                }
                #endregion
                // Closes the root Items and Data elements opened at the start of this branch.
                dt.Append(@"</Items>").Append(@"</Data>");
            }
            return Encoding.UTF8.GetBytes(dt.ToString());
        }

        /// <summary>
        /// Returns the Datei submenu items as &lt;s&gt; elements whose ID is the name of an
        /// XMenuCmdIDs member. Neues Angebot always comes first; right KJ removes open and save;
        /// right KL adds the database pair unless DN is also present; Beenden is added last unless
        /// the User-Agent contains gecko.
        /// </summary>
        public static XElement[] getLoginXMenuData_File( List<Tuple<sec_Rights,string>> rights)
        {
            List<XElement> dt = new List<XElement>();

            dt.Add(new XElement("s", new XAttribute("Header", "Neues Angebot"), new XAttribute("ID", XMenuCmdIDs.Men_File_New.ToString())));
            if (!rights.Any(x => x.Item1 == sec_Rights.KJ))
            {
                dt.Add(new XElement("s", new XAttribute("Header", "Angebot öffnen"), new XAttribute("ID", XMenuCmdIDs.Men_File_Open.ToString())));
                dt.Add(new XElement("s", new XAttribute("Header", "Angebot speichern"), new XAttribute("ID", XMenuCmdIDs.Men_File_Save.ToString())));
            }

            if (rights.Any(x => x.Item1 == sec_Rights.KL))
            {
                if (!rights.Any(x => x.Item1 == sec_Rights.DN))
                {
                    dt.Add(new XElement("s", new XAttribute("Header", "DB Öffnen"), new XAttribute("ID", XMenuCmdIDs.Men_DB_Open.ToString())));
                    dt.Add(new XElement("s", new XAttribute("Header", "DB Sichern"), new XAttribute("ID", XMenuCmdIDs.Men_DB_Save.ToString())));
                }
            }
            bool isfirefox=false;
            try
            {
                // Any failure while reading the header, such as no operation context or a missing
                // User-Agent, is swallowed and leaves isfirefox false, so Beenden is shown.
                isfirefox = (OperationContext.Current.IncomingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name] as System.ServiceModel.Channels.HttpRequestMessageProperty).Headers["User-Agent"].IndexOf("gecko", StringComparison.CurrentCultureIgnoreCase) > -1;
            }
            catch { }

            if (!isfirefox)
            {
                dt.Add(new XElement("s", new XAttribute("Header", "Beenden"), new XAttribute("ID", XMenuCmdIDs.Men_File_Close.ToString())));
            }
            return dt.ToArray();
        }

        /// <summary>
        /// Builds the menu-bar XML: a root element with the top-level &lt;f&gt; menus Datei,
        /// Ansicht, Extras and ?, each holding &lt;s&gt; items. Items with an ID are commands; an
        /// &lt;s&gt; with TogglePicture and nested &lt;s&gt; children forms a choice group marked
        /// with c_ImagePath_OK. The document is written through XmlWriter and returned as UTF-8
        /// bytes.
        /// </summary>
        public static byte[] getLoginXMenuData( List<Tuple<sec_Rights,string>> rights)
        {
            XDocument doc = new XDocument();
            doc.Add(new XElement("root"));

            #region Datei
            doc.Root.Add(
                new XElement("f", new XAttribute("Header", "Datei"),
                            getLoginXMenuData_File( rights)
                            ));
            #endregion

            #region Ansicht
            // The Ansicht menu is the same for every user; the font-size and diagram-height
            // choices map to command IDs named after their values.
            doc.Root.Add(
                new XElement("f", new XAttribute("Header", "Ansicht"),
                                 new XElement("s", new XAttribute("Header", "Schriftgröße"), new XAttribute("TogglePicture", c_ImagePath_OK),
                                                  new XElement("s", new XAttribute("Header", "normal"), new XAttribute("ID", XMenuCmdIDs.Men_View_FontSize_12.ToString())),
                                                  new XElement("s", new XAttribute("Header", "mittel"), new XAttribute("ID", XMenuCmdIDs.Men_View_FontSize_14.ToString())),
                                                  new XElement("s", new XAttribute("Header", "groß"), new XAttribute("ID", XMenuCmdIDs.Men_View_FontSize_16.ToString()))
                                                  ),
                                  new XElement("s", new XAttribute("Header", "Pins anzeigen"),new XAttribute("TogglePicture", c_ImagePath_OK),                                                  
                                                   new XElement("s", new XAttribute("Header", "ja"), new XAttribute("ID", XMenuCmdIDs.Men_View_ShowPins_On.ToString())),
                                                   new XElement("s", new XAttribute("Header", "nein"), new XAttribute("ID", XMenuCmdIDs.Men_View_ShowPins_Off.ToString()))
                                                  )
                                    )
               );
            (doc.Root.LastNode as XElement).Add(new XElement("s", new XAttribute("Header", "Höhe der Diagramme"), new XAttribute("TogglePicture", c_ImagePath_OK),
                                                               new XElement("s", new XAttribute("Header", "klein"), new XAttribute("ID", XMenuCmdIDs.Men_View_GaigramHeigth_350.ToString())),
                                                               new XElement("s", new XAttribute("Header", "mittel"), new XAttribute("ID", XMenuCmdIDs.Men_View_GaigramHeigth_450.ToString())),
                                                               new XElement("s", new XAttribute("Header", "groß"), new XAttribute("ID", XMenuCmdIDs.Men_View_GaigramHeigth_550.ToString()))
                                                             )
                                );
            #endregion
            #region Extras
            var ext = new XElement("f", new XAttribute("Header", "Extras"));
            // All(...) is also true for an empty rights list, so a user with no rights still sees
            // Benutzerverwaltung; only a Sv right hides it.
            if (rights.All(x => x.Item1 != sec_Rights.Sv))
            {
                ext.Add(
                        new XElement("s", new XAttribute("Header", "Benutzerverwaltung"), new XAttribute("ID", XMenuCmdIDs.Men_XTRA_Dealer.ToString()))
                    );
            }
            // The customer-database group appears for a JA right whose second value contains
            // either number, for a Gg right whose second value is exactly KundenDB_erlaubt, or
            // always when offline.
            if (rights.Any(x => x.Item1 == sec_Rights.JA && (x.Item2.Contains("100001")||x.Item2.Contains("100002"))) || (rights.Any(x => x.Item1 == sec_Rights.Gg && x.Item2 == "KundenDB_erlaubt")||!ConfigCollection.isonline))
            {
                ext.Add(new XElement("s", new XAttribute("Header", "Kundendatenbank verwenden"), new XAttribute("TogglePicture", c_ImagePath_OK),
                            new XElement("s", new XAttribute("Header", "ja"), new XAttribute("ID", XMenuCmdIDs.Men_XTRA_Knd_On.ToString())),
                            new XElement("s", new XAttribute("Header", "nein"), new XAttribute("ID", XMenuCmdIDs.Men_XTRA_Knd_Off.ToString()))
                             )
                       );
                ext.Add(new XElement("s", new XAttribute("Header", "BTplus-Kunden importieren"), new XAttribute("ID", XMenuCmdIDs.Men_XTRA_Knd_Imp.ToString()))
                      );
            }
            // The signature-device choice is shown to everyone online, and offline only with right
            // US.
            if (ConfigCollection.isonline||rights.Any(_x=>_x.Item1==sec_Rights.US))
            {
                ext.Add(new XElement("s", new XAttribute("Header", "Unterschrift auf"), new XAttribute("TogglePicture", c_ImagePath_OK),
                                                       new XElement("s", new XAttribute("Header", "Smartphone, iPad, Tablet"), new XAttribute("ID", XMenuCmdIDs.Men_View_SignWithiSign_PT.ToString())),
                                                       new XElement("s", new XAttribute("Header", "Unterschriften-Pad, Tablet-PC"), new XAttribute("ID", XMenuCmdIDs.Men_View_SignWithstepOver.ToString()))
                                                      )
                      );
            }
            doc.Root.Add(ext);
            #endregion
            #region Hilfe/?
            // The ? menu is fixed and does not depend on rights.
            doc.Root.Add(
                new XElement("f", new XAttribute("Header", "?"),
                                 new XElement("s", new XAttribute("Header", "Hotline"), new XAttribute("ID", XMenuCmdIDs.Men_Help_Hotline.ToString())),
                                 new XElement("s", new XAttribute("Header", "Über"), new XAttribute("ID", XMenuCmdIDs.Men_Help_About.ToString()))
                           )
               );
            #endregion
            StringBuilder tmp = new StringBuilder();
            // XmlWriter buffers its output, so Flush is needed before tmp is read. The
            // StringBuilder collects the text, which GetBytes then encodes as UTF-8.
            var writer = System.Xml.XmlWriter.Create(new StringWriter(tmp));
            doc.WriteTo(writer);
            writer.Flush();
            return Encoding.UTF8.GetBytes(tmp.ToString());
        }      
        
    }
    
}
