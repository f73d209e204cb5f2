/*
 * Serves the application's entry page. On each load it hooks the shared logging event once and
 * logs the caller. Outside production stages it also stamps the Silverlight package URL with the
 * package's file time, and after loading it redirects to the service-hosted page. Log records
 * raised through ConfigCollection arrive in ConfigCollection_LogMyData, which sends each one to a
 * local log file and a REST log channel. When asked and possible, it also sends the record to a
 * database logger that the Logger property creates on demand. The static UNCFind regex is the
 * single lock object for logger creation, file writes and handler registration. The nested cleaner
 * rewrites the Web.config files of neighbouring application folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;

namespace Dialyse.Web
{
    public class Start : System.Web.UI.Page
    {
        /// <summary>
        /// Set once, under the UNCFind lock, in Page_Load, so the log handler is attached to
        /// ConfigCollection.LogMyData only for the first request in the process; attaching it again
        /// would write every record twice.
        /// </summary>
        public static Boolean _s_isLogging=false;
        /// <summary>
        /// Process-wide database logger, created on demand by the Logger property and used by
        /// ConfigCollection_LogMyData; it stays null while database logging is off or its
        /// construction fails.
        /// </summary>
        private static SYRIVO.Logger _s_logger;

        protected HtmlForm form1;
        protected HtmlGenericControl silverlightControlHost;
        protected HtmlGenericControl XapSourceParam;
        protected HtmlGenericControl zebraAccError;

        /// <summary>
        /// Edits every Web.config found one folder level beside this application: it removes the
        /// first self-closing pollingDuplex element and adds a behaviorConfiguration attribute to
        /// each service element, all inside the constructor.
        /// </summary>
        internal class cleaner
        {
            internal cleaner()
            {
                try
                {
                    // The path goes from the assembly folder (bin) to its parent (the application
                    // folder) and then to that folder's parent, so the directories enumerated are
                    // the application folder and its siblings. An exception anywhere ends the
                    // whole scan and is only written to the log file.
                    foreach (string dir in Directory.EnumerateDirectories(Directory.GetParent(Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase.Replace(@"file:///", ""))).ToString()).ToString() + @"\"))
                    {
                        string path = dir + @"\Web.config";
                        if (File.Exists(path))
                        {
                            // The original timestamp is kept so the finally block can restore it,
                            // leaving the file's last-write time unchanged even when the edit
                            // fails partway.
                            DateTime timeSTD = File.GetLastWriteTime(path);
                            try
                            {
                            StreamReader sr = new StreamReader(path);
                            string content = sr.ReadToEnd();
                            sr.Close();
                            // Only the first match is removed and the file is written back at
                            // once; the following service step works on this already edited text.
                            Regex fndLine = new Regex("<pollingDuplex[^>]*/>", RegexOptions.Multiline);
                            Match m0 = fndLine.Match(content);
                            if (m0.Success)
                            {
                                content = content.Remove(m0.Index, m0.Length);
                                StreamWriter sw = new StreamWriter(path);
                                sw.Write(content);
                                sw.Flush();
                                sw.Close();
                            }

                            fndLine = new Regex(@"<service name=", RegexOptions.Multiline);
                            Match m = fndLine.Match(content);
                            while (m.Success)
                            {
                                // Offset 8 is the length of "<service", so the attribute lands
                                // before name=, and <service name="A"> becomes <service
                                // behaviorConfiguration="SYRIVO.Service.Service1Behavior"
                                // name="A">. That element no longer matches the pattern, so the
                                // next search finds the following one, and the loop stops when
                                // none remain; the file is rewritten after each insertion.
                                content = content.Insert(m.Index + 8, " behaviorConfiguration=\"SYRIVO.Service.Service1Behavior\"");
                                {
                                    StreamWriter sw = new StreamWriter(path);
                                    sw.Write(content);
                                    sw.Flush();
                                    sw.Close();
                                }

                                m=fndLine.Match(content);
                            }
                            }
                            finally
                            {
                                File.SetLastWriteTime(path,timeSTD);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The timestamp has seven fractional digits, and a tab follows every line
                    // break of the exception text, so a multi-line trace stays indented under its
                    // header.
                    Start.Log_File(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + " cleaner\r\n\t" + ex.ToString().Replace("\r\n", "\r\n\t"));
                }
            }
        }

        /// <summary>
        /// Deployment stage from the SERVER_STADIUM environment variable with a leading space, e.g.
        /// "PROD" gives " PROD". When the variable is unset the result is an empty string, so it
        /// can be appended or searched without a null check.
        /// </summary>
        public static string ServerStadium
        {
            get
            {
                string ret = System.Environment.GetEnvironmentVariable("SERVER_STADIUM");
                if (ret == null)
                {
                    ret = "";
                }
                else
                { 
                    ret=" " + ret;
                }
                return ret;
            }
        }

        public static Regex UNCFind = new Regex(@"^[^/]+:/+");

        /// <summary>
        /// Creates the shared database logger on first use when database logging is enabled, and
        /// returns an existing one as it is. When SYRIVO.Logger.noDB is set or the constructor
        /// throws, it returns the current value, possibly null, so callers must check for null.
        /// </summary>
        private static SYRIVO.Logger Logger
        {
            get
            {
                lock (Start.UNCFind)
                {
                    if (!SYRIVO.Logger.noDB)
                    {
                        if (_s_logger == null || _s_logger._db.DB_ready)
                        {
                            try
                            {
                                if (_s_logger == null)
                                {
                                    _s_logger = new SYRIVO.Logger();
                                }
                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break(); //soll hier eigentlich schön stehen bleiben, um im Laufenden Betrieb leichter feststellen zu können, was im Hintergrund passiert!
                                }
                            }
                        }
                    }
                }
                return _s_logger;
            }
        }

        /// <summary>
        /// Logging Handler welcher per Event angesprochen werden kann
        /// </summary>
        /// <param name="dt"></param>
        public static void ConfigCollection_LogMyData(SYRIVO.Service.ConfigCollection.LOG_DATA dt)
        {
            // A tab after each line break keeps a record's text as one indented block in the log
            // file, and the hint is right-aligned to 20 characters so the columns line up.
            string asTxt = dt.txt.Replace("\r\n", "\r\n\t");
            Start.Log_File(dt.ts.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + " " + dt.hint.PadLeft(20) + "\r\n\t" + asTxt);  
            // The REST channel receives the stage (its leading space trimmed) joined by a space
            // with the SERVER_ROLLE value, together with the record's raw, unindented text.
            REST.Logging.LogService.LogChannel.write(Start.ServerStadium.Trim() + " " + System.Environment.GetEnvironmentVariable("SERVER_ROLLE")??"", dt.hint, dt.client_id, dt.call_id, dt.cat, dt.txt);

            // Database storage is tried only for records flagged DB while database logging is
            // enabled. A logger whose database is not ready is skipped, and insert errors are only
            // reported to an attached debugger.
            if ((dt.DB) && (!SYRIVO.Logger.noDB))
            {
                if (_s_logger == null || _s_logger._db.DB_ready)
                {
                    try
                    {
                        var l = Logger;
                        if (l != null)
                        {
                            l.insertLogEntry(dt.ts, dt.thread_id, dt.client_id, dt.call_id, dt.severity, dt.cat, dt.hint, dt.txt, dt.stack);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Log(dt.cat, dt.hint, ex.ToString());
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Trace Meldung in das Logfile schreiben
        /// </summary>
        public static void Log_File(string sl)
        {
            
            // The line is appended only on hosts whose machine name contains one of these two
            // substrings. On every other host the call deletes the log file instead, so no log
            // builds up there; all I/O errors are swallowed in both branches.
            if ((Environment.MachineName.Contains("058042")) || (Environment.MachineName.Contains("067141")))
            {
                try
                {
                    lock (Start.UNCFind)
                    {
                        string strFilePath2 = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                        Match m = Start.UNCFind.Match(strFilePath2);
                        if (m.Success)
                        {
                            strFilePath2 = strFilePath2.Substring(m.Length);
                        }
                        strFilePath2 = Path.GetDirectoryName(strFilePath2);
                        strFilePath2 = Directory.GetParent(strFilePath2) + @"\SYRIVO.Net_Service.log";
                        StreamWriter sw = new StreamWriter(strFilePath2, true);
                        sw.WriteLine(sl);
                        sw.Close();
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    string strFilePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    Match m = Start.UNCFind.Match(strFilePath);
                    if (m.Success)
                    {
                        strFilePath = strFilePath.Substring(m.Length);
                    }
                    strFilePath = Path.GetDirectoryName(strFilePath);
                    strFilePath = Directory.GetParent(strFilePath) + @"\SYRIVO.Net_Service.log";
                    if (File.Exists(strFilePath))
                    {
                        File.Delete(strFilePath);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        protected string InitParams { get; set; }

        protected string ZebraURLParams { get; set; }

        protected string TechInfos { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration and the page log line run under the shared lock, so concurrent first
            // requests cannot both attach the handler.
            lock (Start.UNCFind)
            {
                if (!_s_isLogging)
                {
                    _s_isLogging = true;
                    SYRIVO.Service.ConfigCollection.HasLogger = true;
                    SYRIVO.Service.ConfigCollection.LogMyData += new SYRIVO.Service.ConfigCollection.logMyData(ConfigCollection_LogMyData);
                }
                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 10, "PageLoad", "call: " + Request.UserHostAddress + ";" + Request.UserHostName, false);
                string stadium = ServerStadium;
                // Outside the PROD and VPRD stages the page is sent as uncacheable, and the
                // package URL carries the package file's UTC write time as Dateidatum. A changed
                // package therefore gets a new URL and the browser loads it again; errors in this
                // step propagate to the caller.
                if (!stadium.Contains("PROD") && !stadium.Contains("VPRD"))
                {
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.Cache.SetNoStore();
                    string xapSource = "empty";
                    string xapPath = "empty";
                    string xapSourceWithDate = "empty";
                    try
                    {
                        xapSource = XapSourceParam.Attributes["value"];
                        xapPath = MapPath(xapSource);
                        // Example: the value ClientBin/app.xap becomes
                        // ClientBin/app.xap?Dateidatum= followed by 14 digits in yyyyMMddHHmmss
                        // form; MapPath resolves the relative value against the page's folder.
                        xapSourceWithDate = string.Format("{0}?Dateidatum={1}", xapSource, File.GetLastWriteTimeUtc(xapPath).ToString("yyyyMMddHHmmss"));
                        XapSourceParam.Attributes["value"] = xapSourceWithDate;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the load phase and sends the request on to pad.html served through SV/s.svc;
        /// Response.Redirect ends the response, so the page markup is not rendered.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            base.OnLoadComplete(e);
            HttpContext context = HttpContext.Current;
            string zebraUser = "";
            try
            {
                // Splitting "?a=1&userid=abc" on '?' and '&' gives "", "a=1" and "userid=abc". The
                // first part starting with userid= in any case is taken and its 7-character prefix
                // is cut, giving "&f=ZEBRAuser:abc"; without the parameter, or on any error,
                // nothing is appended.
                string userId = context.Request.Url.Query.Split(new char[] { '?', '&' }).FirstOrDefault(x => x.StartsWith("userid=", StringComparison.CurrentCultureIgnoreCase));
                if (userId != null)
                {
                    zebraUser = "&f=ZEBRAuser:" + userId.Substring(7);
                }
            }
            catch
            {
            }
            context.Response.Redirect("SV/s.svc/r?r=pad.html" + zebraUser);
        }
    }
}
