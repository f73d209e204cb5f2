using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using CalneDex.CYVELIA;
using static SYRIVO.Service.ConfigCollection;

namespace CalneDex.SV
{
    /// <summary>
    /// Resource service S (SV/S.svc): the web pages and files of the dialog, downloads of the files
    /// the dialog service D produced, mail, log and stored client messages.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    public class S : IS
    {
        /// <summary>
        /// Files offered for download by name (name, stored file id, valid until), filled by
        /// D.saveFileForDownload; lock it while using it.
        /// </summary>
        public static List<Tuple<string, Guid, DateTime>> fileName2IDList = new List<Tuple<string, Guid, DateTime>>();

        /// <summary>Loads the libraries embedded in this assembly on demand.</summary>
        static resHlp _resHlp = new resHlp();

        public S()
        {
            _resHlp.do_something_Stupid_so_the_release_optimizer_will_not_throw_you_away();
        }

        /// <summary>
        /// Start page of the web application res ("CalneDex.s.&lt;res&gt;.html"); the page reads the
        /// call-back id f from its own address.
        /// </summary>
        public Stream resource_get(string res, string f)
        {
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "S.resource_get", "r=" + res + " f=" + f, Log_severity.info), "");
            return resource(res + ".html");
        }

        /// <summary>
        /// File res of the resource folder folder ("CalneDex.s.&lt;folder&gt;.&lt;res&gt;").
        /// </summary>
        public Stream get_resource(string folder, string res)
        {
            return resource(folder + "." + res);
        }

        /// <summary>
        /// A file the dialog service stored (helper.insertFO), by its id; 404 when the id is
        /// unknown or nothing is stored under it.
        /// </summary>
        public Stream download_dynamicContent(string res)
        {
            Guid id;
            byte[] data = Guid.TryParse(res, out id) ? h.helper.getFO(id) : null;
            return file(data, null);
        }

        /// <summary>
        /// A file offered for download under its name (see fileName2IDList); entries past their
        /// time are dropped first. 404 when the name is not offered.
        /// </summary>
        public Stream download_dynamicContent_andSaveFiles(string res)
        {
            Tuple<string, Guid, DateTime> entry;
            lock (fileName2IDList)
            {
                fileName2IDList.RemoveAll(x => x.Item3 < DateTime.Now);
                entry = fileName2IDList.LastOrDefault(x => x.Item1 == res);
            }
            return file(entry == null ? null : h.helper.getFO(entry.Item2), entry == null ? null : entry.Item1);
        }

        /// <summary>
        /// Versions of this service and of the SYRIVO and CalneDex assemblies it has loaded, as a
        /// JSON object (name: version).
        /// </summary>
        public string versionsInfo_get()
        {
            var versions = new SortedDictionary<string, object>();
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var n = a.GetName();
                if (n.Name.StartsWith("CalneDex") || n.Name.StartsWith("SYRIVO"))
                    versions[n.Name] = n.Version.ToString();
            }
            return new JavaScriptSerializer().Serialize(versions);
        }

        /// <summary>
        /// Sends the mail in the body, a JSON object with "from", "to" (addresses separated by ';'
        /// or ','), "subject" and "body"; returns the sender's answer, or the error text.
        /// </summary>
        public string SendMail(Stream s)
        {
            try
            {
                var m = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(new StreamReader(s, Encoding.UTF8).ReadToEnd());
                string v;
                var msg = new System.Net.Mail.MailMessage();
                msg.BodyEncoding = Encoding.UTF8;
                msg.HeadersEncoding = Encoding.UTF8;
                msg.SubjectEncoding = Encoding.UTF8;
                msg.From = new System.Net.Mail.MailAddress(m["from"]);
                foreach (var to in m["to"].Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    msg.To.Add(to.Trim());
                msg.Subject = m.TryGetValue("subject", out v) ? v : "";
                msg.Body = m.TryGetValue("body", out v) ? v : "";
                return new SYRIVO.Net.BL.Basis.SendMail.BT_SendMail().SendMail(msg);
            }
            catch (Exception ex)
            {
                hlp.LOG(new Tuple<int, string, string, Log_severity>(4370, "S.SendMail", ex.ToString(), Log_severity.logic_Exception), "");
                return ex.Message;
            }
        }

        /// <summary>
        /// Log entries kept in memory (the last minute) newer than startd; with fi only those of
        /// that session or containing fi. Each entry is (time, text).
        /// </summary>
        public Tuple<string, string>[] logEntries_Get(string startd, string fi)
        {
            DateTime start;
            if (!DateTime.TryParse(startd, out start))
                start = DateTime.MinValue;
            lock (hlp._logList)
            {
                return hlp._logList
                    .Where(x => x.Item2 > start && (string.IsNullOrEmpty(fi) || x.Item3 == fi || x.Item4.Contains(fi)))
                    .OrderBy(x => x.Item2)
                    .Select(x => new Tuple<string, string>(x.Item2.ToString("yyyy-MM-dd HH:mm:ss.fff"), x.Item4))
                    .ToArray();
            }
        }

        /// <summary>
        /// A message of the web client's infrastructure, written to the log.
        /// </summary>
        public void infrastructurMsgSet(string msg)
        {
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "S.infrastructurMsgSet", msg, Log_severity.info), "");
        }

        /// <summary>
        /// The stored client message of type tp ("" when none); types are letters, digits and
        /// '_' only.
        /// </summary>
        public string javascriptTypedMessageFromDB_Get(string tp)
        {
            if (!gueltigerTyp(tp))
                return "";
            string ret = "";
            if (h.helper.useDB)
                h.helper.doDB(x =>
                {
                    var d = x.get_Tnet_udat(Guid.Empty.ToString(), Guid.Empty.ToString());
                    if (d.ContainsKey("js_" + tp))
                        ret = d["js_" + tp];
                }, false);
            else
                h.helper.getFileStorage("Sys_js_" + tp, false, x => ret = new StreamReader(x, Encoding.UTF8).ReadToEnd());
            return ret;
        }

        /// <summary>
        /// Stores the client message dt under type tp, stored like the shared key table (empty
        /// user id) or, offline, as a file.
        /// </summary>
        public void javascriptTypedMessageFromDB_Set(string tp, string dt)
        {
            if (!gueltigerTyp(tp))
                return;
            if (h.helper.useDB)
                h.helper.doDB(x => x.in_up_Tnet_udat(Guid.Empty.ToString(), Guid.Empty.ToString(), "js_" + tp, dt ?? ""), false);
            else
                h.helper.getFileStorage("Sys_js_" + tp, true, x =>
                {
                    var w = new StreamWriter(x, Encoding.UTF8);
                    w.Write(dt ?? "");
                    w.Flush();
                });
        }

        /// <summary>The posted content as base64.</summary>
        public string File2Base64(Stream s)
        {
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public bool isAlive()
        {
            return true;
        }

        static bool gueltigerTyp(string tp)
        {
            return !string.IsNullOrEmpty(tp) && Regex.IsMatch(tp, "^[A-Za-z0-9_]+$");
        }

        /// <summary>
        /// Embedded resource "CalneDex.s." + name from this assembly or else the customer
        /// program's; 404 when neither has it. The content type follows the extension.
        /// </summary>
        static Stream resource(string name)
        {
            string ress = "CalneDex.s." + name;
            Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream(ress)
                ?? Assembly.GetAssembly(typeof(DPr.ResourceHlp)).GetManifestResourceStream(ress);
            var ctx = WebOperationContext.Current;
            if (st == null)
            {
                if (ctx != null)
                    ctx.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.NotFound;
                return null;
            }
            if (ctx != null)
                ctx.OutgoingResponse.ContentType = System.Web.MimeMapping.GetMimeMapping(name);
            return st;
        }

        /// <summary>
        /// The bytes as a download (named when a name is given); 404 for none.
        /// </summary>
        static Stream file(byte[] data, string name)
        {
            var ctx = WebOperationContext.Current;
            if (data == null || data.Length == 0)
            {
                if (ctx != null)
                    ctx.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.NotFound;
                return null;
            }
            if (ctx != null)
            {
                ctx.OutgoingResponse.ContentType = name == null ? "application/octet-stream" : System.Web.MimeMapping.GetMimeMapping(name);
                if (name != null)
                    ctx.OutgoingResponse.Headers["Content-Disposition"] = "attachment; filename=\"" + name.Replace("\"", "") + "\"";
            }
            return new MemoryStream(data);
        }
    }
}
