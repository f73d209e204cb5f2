// Stand-in for xsp4, Mono's ASP.NET host (Debian package mono-xsp4 4.2). That package does not start
// under the Mono 6.8 of Debian (TypeLoadException for Mono.Security.Protocol.Tls.PrivateKeySelectionCallback:
// its SSL code needs a part of Mono.Security that Mono 6 removed), and no registry serves a newer one.
// This host takes xsp4's start options (--port, --address, --root, --applications, --nonstop,
// --verbose) and serves each application folder through ASP.NET's own hosting API
// (System.Web.Hosting.ApplicationHost, HttpRuntime.ProcessRequest) over plain HTTP
// (System.Net.HttpListener); .aspx, .asmx, .svc, Global.asax and Web.config are handled by Mono's
// System.Web and System.ServiceModel as under xsp4. No SSL. Request paths are found regardless of case,
// as on Windows (Mono 6.8's MONO_IOMAP=all maps backslashes in opened paths, not case). Unlike xsp4
// (0.0.0.0) it listens on loopback only (127.0.0.1, host name localhost) unless --address names another.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace Xsp4
{
    static class Program
    {
        static bool s_verbose;

        static int Main(string[] args)
        {
            int port = 8080;
            string address = "127.0.0.1";
            string root = ".";
            string applications = null;
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                string option = args[i];
                string value = null;
                int gleich = option.IndexOf('=');
                if (gleich > 0)
                {
                    value = option.Substring(gleich + 1);
                    option = option.Substring(0, gleich);
                }
                switch (option)
                {
                    case "--port": port = int.Parse(value ?? args[++i]); break;
                    case "--address": address = value ?? args[++i]; break;
                    case "--root": root = value ?? args[++i]; break;
                    case "--applications": applications = value ?? args[++i]; break;
                    case "--nonstop": nonstop = true; break;
                    case "--verbose": s_verbose = true; break;
                    case "--help":
                    case "-?":
                        Console.WriteLine("xsp4 [--port N] [--address IP] [--root FOLDER] [--applications /vpath:folder,...] [--nonstop] [--verbose]");
                        return 0;
                    default:
                        Console.Error.WriteLine("Unknown option: " + args[i]);
                        return 1;
                }
            }
            root = Path.GetFullPath(root);
            Directory.SetCurrentDirectory(root);

            // As in xsp4: without --applications the root folder is the application at "/";
            // a folder of --applications is relative to the root folder.
            var anwendungen = new List<Anwendung>();
            foreach (string eintrag in (applications ?? "/:.").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int doppelpunkt = eintrag.IndexOf(':');
                if (doppelpunkt < 0)
                {
                    Console.Error.WriteLine("Invalid application: " + eintrag);
                    return 1;
                }
                string vpath = "/" + eintrag.Substring(0, doppelpunkt).Trim('/');
                string ordner = Path.GetFullPath(Path.Combine(root, eintrag.Substring(doppelpunkt + 1)));
                anwendungen.Add(new Anwendung(vpath, ordner));
            }
            // The longest virtual path is tried first.
            anwendungen = anwendungen.OrderByDescending(_a => _a.VPath.Length).ToList();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + (address == "0.0.0.0" ? "+" : address) + ":" + port + "/");
            // HttpListener matches the request's host name: on loopback the configs' localhost is served too.
            if (address == "127.0.0.1")
                listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("xsp4");
            Console.WriteLine("Listening on address: " + address);
            Console.WriteLine("Root directory: " + root);
            Console.WriteLine("Listening on port: " + port + " (non-secure)");
            foreach (var anwendung in anwendungen)
                Console.WriteLine("Application " + anwendung.VPath + ": " + anwendung.Ordner);

            var annehmen = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext kontext;
                    try { kontext = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Bearbeite(kontext, anwendungen));
                }
            });
            annehmen.IsBackground = true;
            annehmen.Start();

            if (nonstop)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            else
            {
                Console.WriteLine("Hit Return to stop the server.");
                Console.ReadLine();
            }
            listener.Stop();
            return 0;
        }

        static void Bearbeite(HttpListenerContext kontext, List<Anwendung> anwendungen)
        {
            var request = kontext.Request;
            var response = kontext.Response;
            try
            {
                string pfad = request.Url.AbsolutePath;
                var anwendung = anwendungen.FirstOrDefault(_a => _a.Passt(pfad));
                if (anwendung == null)
                {
                    response.StatusCode = 404;
                    response.Close();
                    return;
                }
                byte[] body;
                using (var puffer = new MemoryStream())
                {
                    if (request.HasEntityBody)
                        request.InputStream.CopyTo(puffer);
                    body = puffer.ToArray();
                }
                string rawUrl = request.RawUrl;
                string korrigiert = anwendung.Schreibweise(pfad);
                if (korrigiert != pfad && rawUrl.StartsWith(pfad, StringComparison.Ordinal))
                    rawUrl = korrigiert + rawUrl.Substring(pfad.Length);
                var anfrage = new Anfrage
                {
                    Verb = request.HttpMethod,
                    RawUrl = rawUrl,
                    Pfad = Uri.UnescapeDataString(korrigiert),
                    Query = request.Url.Query.TrimStart('?'),
                    Protokoll = "HTTP/" + request.ProtocolVersion.ToString(2),
                    Kopfnamen = request.Headers.AllKeys,
                    Kopfwerte = request.Headers.AllKeys.Select(_k => request.Headers[_k]).ToArray(),
                    Body = body,
                    LokaleAdresse = request.LocalEndPoint.Address.ToString(),
                    LokalerPort = request.LocalEndPoint.Port,
                    EntfernteAdresse = request.RemoteEndPoint.Address.ToString(),
                    EntfernterPort = request.RemoteEndPoint.Port
                };
                Antwort antwort = anwendung.Host.Bearbeite(anfrage);
                if (s_verbose)
                    Console.WriteLine(anfrage.Verb + " " + anfrage.RawUrl + " -> " + antwort.Status);
                response.StatusCode = antwort.Status;
                if (!String.IsNullOrEmpty(antwort.StatusText))
                    response.StatusDescription = antwort.StatusText;
                for (int i = 0; i < antwort.Kopfnamen.Count; i++)
                {
                    string name = antwort.Kopfnamen[i];
                    string wert = antwort.Kopfwerte[i];
                    if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)
                        || name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                        || name.Equals("Connection", StringComparison.OrdinalIgnoreCase)
                        || name.Equals("Keep-Alive", StringComparison.OrdinalIgnoreCase)
                        || name.Equals("Server", StringComparison.OrdinalIgnoreCase)
                        || name.Equals("Date", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        response.ContentType = wert;
                    else
                        response.AppendHeader(name, wert);
                }
                response.ContentLength64 = antwort.Body.Length;
                if (antwort.Body.Length > 0 && request.HttpMethod != "HEAD")
                    response.OutputStream.Write(antwort.Body, 0, antwort.Body.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    response.StatusCode = 500;
                    response.Close();
                }
                catch (Exception) { }
            }
        }
    }

    /// <summary>
    /// One application: virtual path, folder and its ASP.NET application domain, made on the first request.
    /// </summary>
    class Anwendung
    {
        public readonly string VPath;
        public readonly string Ordner;
        AnwendungsHost m_host;

        public Anwendung(string _vpath, string _ordner)
        {
            VPath = _vpath;
            Ordner = _ordner;
        }

        public bool Passt(string _pfad)
        {
            return VPath == "/" || _pfad.Equals(VPath, StringComparison.OrdinalIgnoreCase)
                || _pfad.StartsWith(VPath + "/", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The path with each part spelled as the file or folder is on disk, found regardless of case
        /// (as on the Windows file system the applications were made for, e.g. /sv/s.svc for SV/S.svc);
        /// parts that name nothing on disk (path info) stay as they are.
        /// </summary>
        public string Schreibweise(string _pfad)
        {
            string ordner = Ordner;
            var teile = _pfad.Substring(VPath == "/" ? 0 : VPath.Length).Split('/');
            for (int i = 0; i < teile.Length; i++)
            {
                if (teile[i].Length == 0)
                    continue;
                string name = Uri.UnescapeDataString(teile[i]);
                string pfad = Path.Combine(ordner, name);
                if (!Directory.Exists(pfad) && !File.Exists(pfad))
                {
                    string gefunden = Directory.Exists(ordner)
                        ? Directory.EnumerateFileSystemEntries(ordner).Select(Path.GetFileName).FirstOrDefault(_n => String.Equals(_n, name, StringComparison.OrdinalIgnoreCase))
                        : null;
                    if (gefunden == null)
                        break;
                    teile[i] = Uri.EscapeDataString(gefunden);
                    pfad = Path.Combine(ordner, gefunden);
                }
                if (!Directory.Exists(pfad))
                    break;
                ordner = pfad;
            }
            return (VPath == "/" ? "" : VPath) + String.Join("/", teile);
        }

        public AnwendungsHost Host
        {
            get
            {
                lock (this)
                {
                    // A new domain once ASP.NET has unloaded the old one (e.g. after a change of Web.config or bin).
                    if (m_host != null)
                    {
                        try { m_host.Lebt(); }
                        catch (AppDomainUnloadedException) { m_host = null; }
                        catch (System.Runtime.Remoting.RemotingException) { m_host = null; }
                    }
                    if (m_host == null)
                        m_host = AnwendungsHost.Erzeuge(VPath, Ordner);
                    return m_host;
                }
            }
        }
    }

    /// <summary>
    /// A request, handed from the listener into the application domain.
    /// </summary>
    [Serializable]
    public class Anfrage
    {
        public string Verb, RawUrl, Pfad, Query, Protokoll;
        public string[] Kopfnamen, Kopfwerte;
        public byte[] Body;
        public string LokaleAdresse, EntfernteAdresse;
        public int LokalerPort, EntfernterPort;
    }

    /// <summary>
    /// The answer of the application, handed back to the listener.
    /// </summary>
    [Serializable]
    public class Antwort
    {
        public int Status = 200;
        public string StatusText;
        public List<string> Kopfnamen = new List<string>();
        public List<string> Kopfwerte = new List<string>();
        public byte[] Body;
    }

    /// <summary>
    /// Lives in the application's domain and runs each request through ASP.NET.
    /// </summary>
    public class AnwendungsHost : MarshalByRefObject
    {
        string m_vpath;
        string m_ordner;

        public static AnwendungsHost Erzeuge(string _vpath, string _ordner)
        {
            // The new domain looks for this assembly in the application's folder and its bin
            // folder: the copy in bin is refreshed from the running one.
            string bin = Path.Combine(_ordner, "bin");
            Directory.CreateDirectory(bin);
            string quelle = typeof(AnwendungsHost).Assembly.Location;
            string ziel = Path.Combine(bin, Path.GetFileName(quelle));
            if (!File.Exists(ziel) || File.GetLastWriteTimeUtc(ziel) != File.GetLastWriteTimeUtc(quelle))
            {
                File.Copy(quelle, ziel, true);
                File.SetLastWriteTimeUtc(ziel, File.GetLastWriteTimeUtc(quelle));
            }
            var host = (AnwendungsHost)ApplicationHost.CreateApplicationHost(typeof(AnwendungsHost), _vpath, _ordner);
            host.Setze(_vpath, _ordner);
            return host;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Setze(string _vpath, string _ordner)
        {
            m_vpath = _vpath;
            m_ordner = _ordner;
        }

        public void Lebt()
        {
        }

        public Antwort Bearbeite(Anfrage _anfrage)
        {
            var auftrag = new Arbeitsauftrag(_anfrage, m_vpath, m_ordner);
            System.Web.HttpRuntime.ProcessRequest(auftrag);
            auftrag.Fertig.WaitOne(TimeSpan.FromMinutes(10));
            return auftrag.Ergebnis();
        }
    }

    /// <summary>
    /// The HttpWorkerRequest of one request: everything is in memory, the answer is collected.
    /// </summary>
    class Arbeitsauftrag : System.Web.HttpWorkerRequest
    {
        readonly Anfrage m_anfrage;
        readonly string m_vpath;
        readonly string m_ordner;
        readonly string m_dateipfad;
        readonly string m_pathInfo;
        readonly Antwort m_antwort = new Antwort();
        readonly MemoryStream m_body = new MemoryStream();
        public readonly ManualResetEvent Fertig = new ManualResetEvent(false);

        public Arbeitsauftrag(Anfrage _anfrage, string _vpath, string _ordner)
        {
            m_anfrage = _anfrage;
            m_vpath = _vpath;
            m_ordner = _ordner;
            // As in xsp4: the file path ends at the first part of the path that is a file
            // (e.g. /SV/s.svc in /SV/s.svc/r); the rest is the path info.
            m_dateipfad = _anfrage.Pfad;
            m_pathInfo = "";
            int ab = 1;
            while (ab < _anfrage.Pfad.Length)
            {
                int ende = _anfrage.Pfad.IndexOf('/', ab);
                if (ende < 0)
                    break;
                if (File.Exists(MapPath(_anfrage.Pfad.Substring(0, ende))))
                {
                    m_dateipfad = _anfrage.Pfad.Substring(0, ende);
                    m_pathInfo = _anfrage.Pfad.Substring(ende);
                    break;
                }
                ab = ende + 1;
            }
        }

        public Antwort Ergebnis()
        {
            m_antwort.Body = m_body.ToArray();
            return m_antwort;
        }

        string Kopf(string _name)
        {
            for (int i = 0; i < m_anfrage.Kopfnamen.Length; i++)
                if (String.Equals(m_anfrage.Kopfnamen[i], _name, StringComparison.OrdinalIgnoreCase))
                    return m_anfrage.Kopfwerte[i];
            return null;
        }

        public override string GetUriPath() { return m_anfrage.Pfad; }
        public override string GetQueryString() { return m_anfrage.Query; }
        public override string GetRawUrl() { return m_anfrage.RawUrl; }
        public override string GetHttpVerbName() { return m_anfrage.Verb; }
        public override string GetHttpVersion() { return m_anfrage.Protokoll; }
        public override string GetRemoteAddress() { return m_anfrage.EntfernteAdresse; }
        public override int GetRemotePort() { return m_anfrage.EntfernterPort; }
        public override string GetLocalAddress() { return m_anfrage.LokaleAdresse; }
        public override int GetLocalPort() { return m_anfrage.LokalerPort; }
        public override string GetProtocol() { return "http"; }
        public override string GetAppPath() { return m_vpath; }
        public override string GetAppPathTranslated() { return m_ordner.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
        public override string GetFilePath() { return m_dateipfad; }
        public override string GetFilePathTranslated() { return MapPath(m_dateipfad); }
        public override string GetPathInfo() { return m_pathInfo; }

        public override string GetServerName()
        {
            string host = Kopf("Host");
            if (String.IsNullOrEmpty(host))
                return m_anfrage.LokaleAdresse;
            int doppelpunkt = host.LastIndexOf(':');
            return doppelpunkt > 0 && !host.EndsWith("]") ? host.Substring(0, doppelpunkt) : host;
        }

        public override string MapPath(string _virtualPath)
        {
            string rest = _virtualPath ?? "";
            if (rest.StartsWith(m_vpath, StringComparison.OrdinalIgnoreCase))
                rest = rest.Substring(m_vpath.Length);
            rest = rest.TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(m_ordner, rest);
        }

        public override string GetKnownRequestHeader(int _index)
        {
            return Kopf(GetKnownRequestHeaderName(_index));
        }

        public override string GetUnknownRequestHeader(string _name)
        {
            return Kopf(_name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var liste = new List<string[]>();
            for (int i = 0; i < m_anfrage.Kopfnamen.Length; i++)
                if (GetKnownRequestHeaderIndex(m_anfrage.Kopfnamen[i]) < 0)
                    liste.Add(new[] { m_anfrage.Kopfnamen[i], m_anfrage.Kopfwerte[i] });
            return liste.ToArray();
        }

        public override string GetServerVariable(string _name)
        {
            switch (_name)
            {
                case "SERVER_SOFTWARE": return "xsp4";
                case "HTTPS": return "off";
                default: return null;
            }
        }

        public override byte[] GetPreloadedEntityBody() { return m_anfrage.Body; }
        public override int GetPreloadedEntityBodyLength() { return m_anfrage.Body.Length; }
        public override int GetTotalEntityBodyLength() { return m_anfrage.Body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] _buffer, int _size) { return 0; }

        public override void SendStatus(int _statusCode, string _statusDescription)
        {
            m_antwort.Status = _statusCode;
            m_antwort.StatusText = _statusDescription;
        }

        public override void SendKnownResponseHeader(int _index, string _value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(_index), _value);
        }

        public override void SendUnknownResponseHeader(string _name, string _value)
        {
            m_antwort.Kopfnamen.Add(_name);
            m_antwort.Kopfwerte.Add(_value);
        }

        public override void SendResponseFromMemory(byte[] _data, int _length)
        {
            m_body.Write(_data, 0, _length);
        }

        public override void SendResponseFromFile(string _filename, long _offset, long _length)
        {
            using (var datei = File.OpenRead(_filename))
                Kopiere(datei, _offset, _length);
        }

        public override void SendResponseFromFile(IntPtr _handle, long _offset, long _length)
        {
            using (var datei = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(_handle, false), FileAccess.Read))
                Kopiere(datei, _offset, _length);
        }

        void Kopiere(Stream datei, long _offset, long _length)
        {
            {
                datei.Seek(_offset, SeekOrigin.Begin);
                var puffer = new byte[_length < 0 ? datei.Length - _offset : _length];
                int gelesen = 0;
                while (gelesen < puffer.Length)
                {
                    int n = datei.Read(puffer, gelesen, puffer.Length - gelesen);
                    if (n <= 0)
                        break;
                    gelesen += n;
                }
                m_body.Write(puffer, 0, gelesen);
            }
        }

        public override void FlushResponse(bool _finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            Fertig.Set();
        }
    }
}
