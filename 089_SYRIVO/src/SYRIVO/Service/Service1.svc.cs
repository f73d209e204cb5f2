/*
 * Implements the WCF service operations for user options, per-login entries (NLD), stored file
 * outputs, help texts, navigation logging and login. Most operations share one pattern. They
 * create a Response bound to the incoming CallPara and skip all database work when Logger.noDB is
 * set. Otherwise they open a Logger, check the session with Session_valid and call the matching
 * Logger method. Exceptions in that guarded part go into the response through
 * allg_helper.Handle_Exception rather than reaching the caller. Static state is shared by every
 * request: the cleanup delegate started by the first instance and the online flag that Login can
 * switch off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;

using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Threading;

using SYRIVO.Net.BL.Basis;
using allg_helper = SYRIVO.Service.allg_helper;
using System.Web.Hosting;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Schnittstelle;

using System.Xml.Serialization;

namespace SYRIVO.Service
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class Service1 : IService1
    {
        /// <summary>
        /// Static, so it is shared by all service instances; a non-null value marks that the hourly
        /// cleanup loop has already been queued, and later constructors skip it.
        /// </summary>
        private static WaitCallback folderClear;

        //Dummy-Funktion hack für den JScript Client, der die Gross-/Kleinschreibung
        //der WCF-Datenelemente nicht richtig setzt
        public Response<List<BT_AusgabeObjekt>> dummyHack(CallPara cp, List<BT_ErfassungsfeldInfo> data)
        {
            // Ignores both arguments and always returns null.
            return null;
        }


        //Konstruktor
        public Service1()
        {
            // WCF may construct many instances, but only the first one that finds the delegate
            // null queues the loop, so normally a single background worker does the cleanup.
            if (folderClear == null)
            {                
                // The delegate never returns. It occupies one thread-pool thread for the life of
                // the process, cleaning first and then waiting, so the first sweep happens
                // immediately.
                folderClear = delegate(object a)
                {
                    while (true)
                    {
                        //Download- und Temp-Verzeichnisse leeren:
                        clearFolders();
                        // 60 * 60 * 1000 ms = 3,600,000 ms, one hour between sweeps.
                        System.Threading.Thread.Sleep(60 * 60 * 1000);
                    }
                };
                // Fire-and-forget; the constructor does not wait, and nothing observes the loop
                // afterwards.
                System.Threading.ThreadPool.QueueUserWorkItem(folderClear);
            }
        }

        //Download- und Temp-Verzeichnisse leeren:
        private static void clearFolders()
        {
            // One try covers both folders, so an exception in the Download sweep also skips the
            // temp-folder sweep until the next hour.
            try
            {
                //aktuelles Verzeichnis ermitteln
                string oDir = Assembly.GetExecutingAssembly().CodeBase;
                // CodeBase is a file URI; removing the scheme prefix leaves a path that
                // GetDirectoryName can split to the folder holding the assembly.
                oDir = oDir.Replace("file:///", "");
                oDir = Path.GetDirectoryName(oDir);

                // eins hoch im Verzeichnisbaum
                oDir = Directory.GetParent(oDir) + @"\";
                // eins hoch im Verzeichnisbaum
                oDir = Directory.GetParent(oDir) + @"\Download\";

                // The folder is created when missing, so the enumeration below never fails on a
                // fresh install.
                if (!Directory.Exists(oDir))
                {
                    Directory.CreateDirectory(oDir);
                }

                // Only files directly in the folder are checked; subfolders are neither searched
                // nor removed.
                foreach (var f in Directory.EnumerateFiles(oDir))
                {
                    DateTime c = File.GetCreationTime(f);
                    // A file is deleted when it was created more than one hour ago. Example:
                    // created 10:00, checked at 11:30, so 10:30 > 10:00 and it is deleted; created
                    // 10:45, it is kept until the next sweep.
                    if (DateTime.Now - (new TimeSpan(1, 0, 0)) > c)
                    {
                        // A file that is still open elsewhere makes Delete throw, which ends the
                        // whole sweep through the outer catch.
                        File.Delete(f);
                    }
                }


                // Second target: a fixed folder name placed relative to the user's temp path,
                // handled with the same create-then-age rule.
                oDir = Path.GetTempPath();
                oDir = Directory.GetParent(oDir) + @"\";
                oDir = Directory.GetParent(oDir) + @"\nuernberger\";
                if (!Directory.Exists(oDir))
                {
                    Directory.CreateDirectory(oDir);
                }

                foreach (var f in Directory.EnumerateFiles(oDir))
                {
                    DateTime c = File.GetCreationTime(f);
                    // Same one-hour age rule as for the Download folder, measured from the file's
                    // creation time.
                    if (DateTime.Now - (new TimeSpan(1, 0, 0)) > c)
                    {
                        File.Delete(f);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only written to an attached debugger; otherwise they vanish, and the
                // loop retries an hour later.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Log(0, "", e.ToString());
            }
        }

        //******************************************************
        //** Verwaltung Options
        //******************************************************

        public Response<Options> getOptions(CallPara cp, string username)
        {
            // The response starts with no data; everything below fills it, and the catch leaves
            // whatever was built so far.
            var r = new Response<Options>(cp);
            try
            {
                // Defaults first, so with noDB or an invalid session the client still gets an
                // Options object that the upgrade steps below complete.
                r.data = new Options();

                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        // valid is compared with == true, so an invalid session and a null value
                        // both keep the default Options.
                        var s_r = l.Session_valid(cp.UserCreds, cp.client_id);
                        if (s_r.valid == true)
                            r.data = l.getOptions(username, s_r.AdditionalIdentifier);
                    }
                    // Only reached when a database is configured, whether or not the session was
                    // valid.
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "getOptions", "no_DB==false; " + username);

                }

                // For an empty user name or one fixed account name, OOB_UserName is taken from the
                // identity the service process runs under.
                if (String.IsNullOrWhiteSpace(username) || username == "ZENDELIO\\OOBUSER") //Release-Umgebung
                {
                    try
                    {
                        // UserDomainName can throw; the catch then falls back to an empty prefix,
                        // giving just the user name without a domain part.
                        r.data.OOB_UserName = Environment.UserDomainName + "\\";
                    }
                    catch
                    {
                        r.data.OOB_UserName = "";
                    }

                    r.data.OOB_UserName = r.data.OOB_UserName + Environment.UserName;

                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "getOptions", username + "->" + r.data.OOB_UserName);
                }

                // Any blank profile name, including whitespace only, becomes "Standard".
                if (String.IsNullOrWhiteSpace(r.data.SelectedProfil))
                {
                    r.data.SelectedProfil = "Standard";
                }

                // Upgrade chain for stored options. Each block sets the fields introduced at that
                // level and raises CurrentVersion, so the blocks run in order from the stored
                // level. Example: stored version 5 runs the <=5 block (to 6), then <7, <8, <9, <10
                // and <11, ending at 11; a stored 11 skips them all.
                if (r.data.CurrentVersion <= 1)
                {
                    // Three column widths in grid notation: a fixed width and two star shares in a
                    // 6:4 ratio.
                    r.data.LayoutRootColumns = new System.Collections.ObjectModel.ObservableCollection<string>(new string[] { "197", "6*", "4*" });
                    r.data.CurrentVersion = 2;
                }

                if (r.data.CurrentVersion <= 2)
                {
                    r.data.UseKundenDB = false;
                    r.data.CurrentVersion = 3;
                }

                if (r.data.CurrentVersion <= 3)
                {
                    r.data.ShowPinsInExpander = false;
                    r.data.CurrentVersion = 4;
                }

                if (r.data.CurrentVersion <= 4)
                {
                    r.data.JumpAfterLoad = true;
                    r.data.ShowPOSHinweis = true;
                    r.data.CurrentVersion = 5;
                }

                if (r.data.CurrentVersion <= 5)
                {
                    r.data.ShowPOSHinweis = true;
                    r.data.CurrentVersion = 6;
                }

                if (r.data.CurrentVersion < 7)
                {
                    r.data.SignWithIS2 = false;
                    r.data.DiagrammHeight = 350;
                    // Hyphens are removed, so the value is 32 hex characters; it is replaced again
                    // unconditionally further down.
                    r.data.IS2UserName = Guid.NewGuid().ToString().Replace("-", "");
                    r.data.CurrentVersion = 7;
                }

                if (r.data.CurrentVersion < 8)
                {
                    r.data.SignWithIS2_PT = false;
                    r.data.CurrentVersion = 8;
                }

                if (r.data.CurrentVersion < 9)
                {
                    r.data.V_CalcBtn = true;
                    r.data.CurrentVersion = 9;
                }
                if (r.data.CurrentVersion < 10)
                {
                    // Two GUIDs joined by "||"; also regenerated on every call below.
                    r.data.cuid = Guid.NewGuid().ToString() + "||" + Guid.NewGuid().ToString();
                    r.data.CurrentVersion = 10;
                }
                if (r.data.CurrentVersion < 11)
                {
                    r.data.ShowVoreinstellungHinweis = true;
                    r.data.CurrentVersion = 11;
                }
                // These flags are forced on every call, whatever the stored values or upgrade
                // steps set, so the client cannot keep other values for them.
                r.data.JumpAfterLoad = true;
                r.data.View_AutoExpander = true;
                r.data.EinheitenRechts = false;
                r.data.AutoZoom = false;
                r.data.ShowNoRenvarexComercial = false;

                // Only credentials containing that digit sequence turn this flag on; every other
                // caller gets false from the line above. A null UserCreds would throw here and be
                // handled by the catch.
                if (cp.UserCreds.Contains("058042"))
                    r.data.ShowNoRenvarexComercial = true;

                // SignWithIS2 implies SignWithIS2_PT, never the reverse.
                if (r.data.SignWithIS2)
                    r.data.SignWithIS2_PT = true;

                // Both identifiers are newly generated on each getOptions call, so values saved
                // through setOptions are not returned.
                r.data.IS2UserName = Guid.NewGuid().ToString().Replace("-", "");
                r.data.cuid = Guid.NewGuid().ToString() + "||" + Guid.NewGuid().ToString();
            }
            catch (Exception ex)
            {
                // Reports the error inside the response; r.data keeps whatever was set before the
                // failure, which may be a partly upgraded Options.
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "getOptions: ");
            }

            // The XML dump is for debug logging only; serialization errors are swallowed so they
            // never change the response.
            if (r.data != null)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(r.data.GetType());
                    StringWriter sw = new StringWriter();
                    serializer.Serialize(sw, r.data);
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "getOptions<xml>", sw.GetStringBuilder().ToString());
                }
                catch
                { }
            }

            return r;
        }

        /// <summary>
        /// Writes the options only when a database is configured and the session is valid;
        /// otherwise it returns without error.
        /// </summary>
        public Response<int> setOptions(CallPara cp, string username, Options data)
        {
            var r = new Response<int>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(cp.UserCreds, cp.client_id);
                        // A null or false validity skips the write silently; no error is placed in
                        // the response.
                        if (s_r.valid == true)
                            l.setOptions(username, s_r.AdditionalIdentifier, data);
                    }
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "setOptions", username);

                }
            }


            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "setOptions: ");
            }

            try
            {
                // r.data is the int in the response, so this logs that value rather than the
                // submitted Options.
                XmlSerializer serializer = new XmlSerializer(r.data.GetType());
                StringWriter sw = new StringWriter();
                serializer.Serialize(sw, r.data);
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "setOptions<xml>", sw.GetStringBuilder().ToString());
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Returns the stored entries for LoginName, not for username; username only appears in the
        /// error text.
        /// </summary>
        public Response<string[]> getNlds(CallPara cp, string username, string LoginName)
        {
            var r = new Response<string[]>(cp);
            // An empty array is the result for noDB, an invalid session or an exception, so
            // callers never receive null from this path.
            r.data = new string[0];

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(cp.UserCreds, cp.client_id);
                        // Returning inside the using still disposes the Logger before the response
                        // goes back.
                        if (s_r.valid != true)
                            return r;

                        r.data = l.getNLDs(LoginName, s_r.AdditionalIdentifier);
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "getNlds(" + username + "); ");
            }


            try
            {
                // Logs the returned array as XML; with the empty default it logs an empty array.
                XmlSerializer serializer = new XmlSerializer(r.data.GetType());
                StringWriter sw = new StringWriter();
                serializer.Serialize(sw, r.data);
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "getNlds<xml>", sw.GetStringBuilder().ToString());
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Unlike getNlds, the session is validated with LoginName instead of cp.UserCreds.
        /// </summary>
        public Response<int> insertNLD(CallPara cp, string username, string LoginName, string key, string cont)
        {
            var r = new Response<int>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {



                        var s_r = l.Session_valid(LoginName, cp.client_id);
                        // valid is read with .Value, so a null validity throws here and ends up in
                        // the catch rather than counting as invalid.
                        if (!s_r.valid.Value)
                            return r;

                        l.insertNLD(LoginName, s_r.AdditionalIdentifier, key, cont);


                        // data is 1 only after the insert returned; noDB, an invalid session or an
                        // exception leave it at 0.
                        r.data = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "getNlds(" + username + "); ");
            }


            try
            {
                // Logs the raw content string passed in, not a serialized object.
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "insertNLD<xml>", cont);
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Same flow as insertNLD: session checked against LoginName, data = 1 on success, 0
        /// otherwise.
        /// </summary>
        public Response<int> updNLD(CallPara cp, string username, string LoginName, string key, string cont)
        {
            var r = new Response<int>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(LoginName, cp.client_id);
                        if (!s_r.valid.Value)
                            return r;

                        l.updNLD(LoginName, s_r.AdditionalIdentifier, key, cont);

                        r.data = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "getNlds(" + username + "); ");
            }

            try
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "updNLD<xml>", cont);
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Removes the entry for LoginName and key; data = 1 marks that the delete call returned.
        /// </summary>
        public Response<int> delNLD(CallPara cp, string username, string LoginName, string key)
        {
            var r = new Response<int>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(LoginName, cp.client_id);
                        if (!s_r.valid.Value)
                            return r;

                        l.delNLD(LoginName, s_r.AdditionalIdentifier, key);

                        r.data = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "delNlds(" + username + "); ");
            }

            try
            {
                // Only the key is logged; there is no content for a delete.
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "delNLD", key);
            }
            catch { }


            return r;
        }



        //******************************************************
        //**  F i l e - O u t p u t  V e r w a l t u n g    **
        //******************************************************
        public Response<int> insertFO(CallPara cp, string username, string LoginName, Guid id, TimeSpan validSpan, String name, byte[] Data)
        {
            // Stores a binary output under id together with a validity span and name; the session
            // check uses LoginName.
            var r = new Response<int>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(LoginName, cp.client_id);
                        if (!s_r.valid.Value)
                            return r;

                        // Only id, validSpan, name and Data are passed; the login is used for the
                        // session check and not stored with the entry here.
                        l.FO_Insert(id, validSpan, name, Data);
                        r.data = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "insertFO(" + username + "); ");
            }

            return r;
        }

        /// <summary>
        /// Fetches the stored output by id alone; with noDB or an invalid session, data stays null.
        /// </summary>
        public Response<byte[]> getFO(CallPara cp, string username, string LoginName, Guid id)
        {
            var r = new Response<byte[]>(cp);

            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(LoginName, cp.client_id);
                        if (!s_r.valid.Value)
                            return r;

                        r.data = l.FO_Select(id);
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "getFO(" + username + "); ");
            }

            return r;
        }


        //******************************************************
        //** Logging
        //******************************************************
        public Response<int> Navigate(CallPara cp, string url)
        {
            // Logged before anything else, so the debug entry exists even if the database insert
            // below fails.
            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "Navigate: ", url);

            // Gated by the online flag rather than noDB; after an offline login no events are
            // written. There is no try here, so a database error reaches the client as a WCF fault
            // with details, as the service behaviour allows.
            if (ConfigCollection.isonline)
            {
                using (var l = new Logger())
                {
                    l.insert_T_Sta_Events("Navigate", url);
                }
            }

            // Always reports 1, whether or not an event was stored.
            return new Response<int>(cp) { data = 1 };
        }

        /// <summary>
        /// setzt den Help-Eintrag für client_id und key
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="key"></param>
        /// <param name="entry"></param>
        /// <returns></returns>
        public Response<int> set_Help(CallPara cp, String key, String entry)
        {
            // No session check here: the entry is written for any caller, keyed by client_id and
            // key.
            var r = new Response<int>(cp);

            try
            {

                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        // Nothing is written when noDB is set, and the response data stays 0 in
                        // every case.
                        l.insertHlpEntry(cp.client_id, key, entry);
                    }
                }

            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "set_Help: ");
            }

            return r;
        }


        /// <summary>
        /// liefert den Helpeintrag fuer den angegeben key
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public Response<String> get_Help(CallPara cp, String key)
        {
            // Lookup is by key only; client_id is not used when reading.
            var r = new Response<string>(cp);

            try
            {
                if (Logger.noDB)
                {
                    // Empty string, so the log line below reports NOK.
                    r.data = "";
                }
                else
                {
                    using (var l = new Logger())
                    {
                        r.data = l.getHlpEntry(key);
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "get_Help: ");
            }

            // NOK means the result was null or empty, whether from noDB, a missing entry or an
            // exception.
            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "get_Help", key + ":" + (String.IsNullOrEmpty(r.data) ? "NOK" : "OK"));

            return r;
        }

        /// <summary>
        /// liefert den Helpeintrag der angegeben keys
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public Response<Dictionary<String, String>> get_Help_List(CallPara cp, String[] keys)
        {
            // Result maps each requested key to its help text.
            var r = new Response<Dictionary<String, String>>(cp);

            try
            {
                if (Logger.noDB)
                {
                    // With noDB the dictionary is empty rather than holding the keys with empty
                    // values.
                    r.data = new Dictionary<string, string>();
                }
                else
                {
                    // Created before the loop, so after an exception the keys read so far are
                    // still returned along with the error.
                    r.data = new Dictionary<string, string>();
                    using (var l = new Logger())
                    {
                        foreach (var s in keys)
                        {
                            // The indexer overwrites, so a key that appears twice yields one entry
                            // with the last lookup; a null keys array or a null key throws and is
                            // handled below.
                            r.data[s] = l.getHlpEntry(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "get_Help_List: ");
            }
            return r;
        }


        //******************************
        //* Login und Rechte
        //******************************
        public Response<LoginResponse> Login(CallPara cp, string user, string LoginTp, bool isPflegeKundenversion)
        {
            // Starts with an empty rights list and empty account name; HandleUserRights fills
            // these in later.
            var r = new Response<LoginResponse>(cp) { data = new LoginResponse() { rights = new List<Tuple<sec_Rights, string>>(), AccountName = "" } };

            // Every login outside that edition gets this right with an empty string value, before
            // any user-specific rights.
            if (!isPflegeKundenversion)
                r.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.TabVorhandeneDatenWerteZuordnen, ""));

            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "LoginTp", "LoginTp: " + LoginTp);

            //OFFLINE-Modus ??
            if (LoginTp.Equals("offline", StringComparison.CurrentCultureIgnoreCase))
            {
                // Static, process-wide state: from here on every request handled by this process
                // treats the service as offline (see Navigate), not only this client's.
                ConfigCollection.isonline = false;
                ConfigCollection.offlineClientID = cp.client_id;
            }


            // The caller address is best effort; it stays empty if no operation context or message
            // property is available.
            String ipAddress = "";
            try
            {
                var prop = OperationContext.Current.IncomingMessageProperties;
                var reqProp = prop[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
                // A forwarding header set by a proxy takes precedence over the socket address; its
                // value is stored as sent, which can be a list of addresses.
                if (reqProp != null && reqProp.Headers.AllKeys.Contains("X-FORWARDED-FOR"))
                {
                    ipAddress = reqProp.Headers["X-FORWARDED-FOR"];
                }
                else
                {
                    // If the property is missing, the cast yields null and the access throws; the
                    // empty catch then leaves ipAddress empty.
                    ipAddress = (prop[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty).Address;
                }
            }
            catch { }


            try
            {
                // Fills rights and account into r and returns the resolved account name used in
                // the call log.
                var adName = HandleUserRights(cp, user, LoginTp, r);

                //new: 12/2013 Auswertung Loginart
                if (!Logger.noDB)
                {
                    // The call log is optional: any error in it, including decryption, is
                    // swallowed and the login still succeeds.
                    try
                    {
                        using (var L = new Logger())
                        {
                            String txt = "";
                            // commands must not be null here, or Any throws and the call log is
                            // skipped through the inner catch.
                            if (cp.commands.Any(x => x.StartsWith("CID:")))
                            {
                                // Only the first "CID:" command counts; the four prefix characters
                                // are cut off, leaving Base64 text.
                                txt = cp.commands.First(x => x.StartsWith("CID:")).Substring(4);

                                // The key text is the current day as eight digits (day, month,
                                // four-digit year) followed by a fixed suffix, so it changes
                                // daily; a value encrypted on a different day fails to decrypt and
                                // the call log is skipped.
                                var txt_pw = DateTime.Now.ToString("ddMMyyyy") + "KEY_PLACEHOLDER_24_CHARS";
                                var pw = System.Text.Encoding.UTF8.GetBytes(txt_pw);
                                var iv = new Byte[16];

                                // The IV is the first 16 bytes of the key bytes, so it changes
                                // with the key each day.
                                for (int i = 0; i < 16; i++) { iv[i] = pw[i]; }

                                var _I = Convert.FromBase64String(txt);

                                // AesManaged defaults to CBC with PKCS7 padding; the key length
                                // comes from the UTF-8 byte count of the key text.
                                var aes = new System.Security.Cryptography.AesManaged();

                                var instream = new System.Security.Cryptography.CryptoStream(new System.IO.MemoryStream(_I), aes.CreateDecryptor(pw, iv), System.Security.Cryptography.CryptoStreamMode.Read);
                                var outstream = new System.IO.MemoryStream();

                                // Copies the decrypted bytes one at a time until the stream
                                // returns -1 at its end.
                                var rd = instream.ReadByte();
                                while (rd != -1)
                                {
                                    outstream.WriteByte((byte)rd);
                                    rd = instream.ReadByte();
                                }
                                // GetBuffer can be larger than the written data, so the length
                                // limits decoding to the bytes actually written.
                                txt = Encoding.UTF8.GetString(outstream.GetBuffer(), 0, (int)outstream.Length);

                                instream.Close();
                                instream.Clear();
                                aes.Clear();
                            }


                            // txt is empty when no CID command was sent; the entry still records
                            // credentials, address, login type and account name.
                            L.log_call(cp.client_id, cp.UserCreds, ipAddress, LoginTp, adName, txt);
                        }
                    }
                    catch { }
                }

                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "Login", "Login: " + cp.UserCreds);

            }
            catch (Exception ex)
            {
                // Errors from the rights lookup are recorded under the Login source, but the code
                // below still runs and adds commands.
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Login, "Login: ");
            }

            //****************
            //callPara.commands setzen

            if (r.callPara.commands == null)
                r.callPara.commands = new List<string>();

            // Outside any try: a missing configuration throws straight to the client as a fault
            // instead of an error in the response.
            ServiceConfig cfg = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (cfg == null)
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");

            // The response's command list carries the configured port setting back to the client.
            r.callPara.commands.Add("DS_DL_PortCom:" + cfg.DS_DL_PortCom);

            //alte Session aufräumen
            Action A = delegate
            {
                // Cleanup is skipped entirely when there is no database.
                if (!Logger.noDB)
                {
                    // FO_Clear and Session_Clear each have their own try, so a failure in one does
                    // not prevent the other.
                    try
                    {
                        using (var L = new Logger())
                        {
                            L.FO_Clear();
                        }
                    }
                    catch { }

                    try
                    {
                        using (var L = new Logger())
                        {
                            L.Session_Clear();
                        }
                    }
                    catch { }
                }
            };
            // Fire-and-forget task started on every login; the response does not wait for it, and
            // its errors are swallowed.
            new System.Threading.Tasks.TaskFactory().StartNew(A);

            

            return r;
        }

        /// <summary>
        /// liefert Menu und Navi
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="user"></param>
        /// <param name="LoginTp"></param>
        /// <returns></returns>
        public Response<LoginResponse> getNaviAndMenu(CallPara cp, string user, string LoginTp)
        {

            // Same rights lookup as Login but without the offline switch, IP capture, call log,
            // commands or background cleanup.
            var r = new Response<LoginResponse>(cp) { data = new LoginResponse() { rights = new List<Tuple<sec_Rights, string>>(), AccountName = "" } };
            try
            {
                HandleUserRights(cp, user, LoginTp, r);
            }
            catch (Exception ex)
            {
                // On failure the response still carries the empty rights list and account name set
                // up above.
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Login, "getNaviAndMenu: ");
            }

            return r;
        }

    }
}
