// Stand-in for the e-signature server (selteNo) that 025 BT_SeltenoAntrag calls over HTTP; it is not in the repo.
// Address: section SeltenoAntrag, SeltenoBaseAdresse + SeltenoRelativeAdresse (here http://localhost:1850/ and
// "selteno"). Requests carry Basic authentication (SeltenoAuthBenutzer); one without a user name gets 401.
// Members served, as their callers use them (answers are the JSON of 025 BT_SeltenoResponseData):
// - POST <rel>/configure/session, body BT_SeltenoJsonRequestData (displayname, foruser, documents with id,
//   mustbesigned, callbackURL): opens a signing session for the documents and answers its "sessionid" (error 0);
//   no documents or an unreadable body: error 1 with a message.
// - POST <rel>/configure/uploaddocument?sessionid&docid&filename&filesize, body the document: keeps it in the
//   session (error 0); unknown session 2, a docid the session was not opened for 3, a body whose length is not
//   filesize 4.
// - GET <rel>/get/status?sessionid: the state of the session: numberOfSignatures 0 (the stand-in has no signing
//   viewer, so nothing is ever signed), numberOfMandatorySignatures the documents that must be signed,
//   sucessfullyCompleted/completed true only when none must be signed; unknown session: error 2.
// - GET <rel>/get/checkstatus?sessionid&idVorgangsverwaltung: as get/status, for the session to resume (sessionid).
// - GET <rel>/persistence/loadsession?sessionid&sessionidtoload: error 0 when both sessions are known, else 2.
// - GET <rel>/get/document?sessionid&docid: the uploaded document (application/pdf); unknown: 404.
// Sessions live in memory until the stand-in ends. Start: mono Selteno.exe [--port 1850] [--verbose];
// listens on localhost only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace SeltenoErsatz
{
    static class Program
    {
        sealed class Sitzung
        {
            public string Benutzer;
            public readonly Dictionary<string, bool> Dokumente = new Dictionary<string, bool>(); // docid -> mustbesigned
            public readonly Dictionary<string, byte[]> Hochgeladen = new Dictionary<string, byte[]>();
        }

        static readonly Dictionary<string, Sitzung> sitzungen = new Dictionary<string, Sitzung>();
        static readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        static bool verbose;

        static int Main(string[] args)
        {
            int port = 1850;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--verbose") verbose = true;
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Selteno stand-in listening on http://localhost:" + port + "/");
            while (true)
            {
                var kontext = listener.GetContext();
                try { Bearbeite(kontext); }
                catch (Exception ex) { Antworte(kontext, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); }
            }
        }

        static void Bearbeite(HttpListenerContext kontext)
        {
            var anfrage = kontext.Request;
            string pfad = Uri.UnescapeDataString(anfrage.Url.AbsolutePath).Trim().TrimEnd('/');
            if (verbose) Console.WriteLine(anfrage.HttpMethod + " " + anfrage.Url.PathAndQuery);
            if (string.IsNullOrEmpty(Benutzer(anfrage.Headers["Authorization"])))
            {
                Antworte(kontext, 401, "text/plain", Encoding.UTF8.GetBytes("Basic authentication required"));
                return;
            }
            string sitzungsId = anfrage.QueryString["sessionid"];
            Sitzung sitzung = null;
            if (sitzungsId != null) sitzungen.TryGetValue(sitzungsId, out sitzung);

            if (anfrage.HttpMethod == "POST" && pfad.EndsWith("/configure/session"))
            {
                Dictionary<string, object> daten;
                try { daten = json.Deserialize<Dictionary<string, object>>(Lies(anfrage, Encoding.UTF8)); }
                catch (ArgumentException) { daten = null; }
                var dokumente = daten == null ? null : daten.ContainsKey("documents") ? daten["documents"] as System.Collections.ArrayList : null;
                if (dokumente == null || dokumente.Count == 0)
                {
                    Json(kontext, new Dictionary<string, object> { { "error", 1 }, { "message", "no documents to sign" } });
                    return;
                }
                var neu = new Sitzung { Benutzer = daten.ContainsKey("foruser") ? daten["foruser"] as string : null };
                foreach (Dictionary<string, object> dokument in dokumente)
                    neu.Dokumente[(string)dokument["id"]] = dokument.ContainsKey("mustbesigned") && true.Equals(dokument["mustbesigned"]);
                string id = Guid.NewGuid().ToString("N");
                sitzungen[id] = neu;
                Json(kontext, new Dictionary<string, object> { { "sessionid", id }, { "error", 0 } });
            }
            else if (anfrage.HttpMethod == "POST" && pfad.EndsWith("/configure/uploaddocument"))
            {
                string docId = anfrage.QueryString["docid"];
                byte[] inhalt;
                using (var ms = new MemoryStream()) { anfrage.InputStream.CopyTo(ms); inhalt = ms.ToArray(); }
                long laenge;
                int fehler = sitzung == null ? 2 : docId == null || !sitzung.Dokumente.ContainsKey(docId) ? 3
                    : !long.TryParse(anfrage.QueryString["filesize"], out laenge) || laenge != inhalt.Length ? 4 : 0;
                if (fehler == 0) sitzung.Hochgeladen[docId] = inhalt;
                Json(kontext, new Dictionary<string, object> { { "sessionid", sitzungsId }, { "error", fehler } });
            }
            else if (anfrage.HttpMethod == "GET" && pfad.EndsWith("/persistence/loadsession"))
            {
                Sitzung alt;
                string altId = anfrage.QueryString["sessionidtoload"];
                bool geladen = sitzung != null && altId != null && sitzungen.TryGetValue(altId, out alt);
                Json(kontext, new Dictionary<string, object> { { "sessionid", sitzungsId }, { "error", geladen ? 0 : 2 } });
            }
            else if (anfrage.HttpMethod == "GET" && (pfad.EndsWith("/get/status") || pfad.EndsWith("/get/checkstatus")))
            {
                if (sitzung == null)
                {
                    Json(kontext, new Dictionary<string, object> { { "error", 2 }, { "message", "unknown session" } });
                    return;
                }
                int pflicht = sitzung.Dokumente.Count(d => d.Value);
                Json(kontext, new Dictionary<string, object>
                {
                    { "sessionid", sitzungsId }, { "error", 0 }, { "numberOfSignatures", 0 },
                    { "numberOfMandatorySignatures", pflicht }, { "numberOfMandatorySignatureFields", pflicht },
                    { "sucessfullyCompleted", pflicht == 0 }, { "completed", pflicht == 0 },
                    { "processStep", pflicht == 0 ? "completed" : "signing" }
                });
            }
            else if (anfrage.HttpMethod == "GET" && pfad.EndsWith("/get/document"))
            {
                byte[] inhalt = null;
                string docId = anfrage.QueryString["docid"];
                if (sitzung != null && docId != null && sitzung.Hochgeladen.TryGetValue(docId, out inhalt))
                    Antworte(kontext, 200, "application/pdf", inhalt);
                else
                    Antworte(kontext, 404, "text/plain", Encoding.UTF8.GetBytes("unknown session or document"));
            }
            else
                Antworte(kontext, 404, "text/plain", Encoding.UTF8.GetBytes("not served by the stand-in"));
        }

        /// <summary>The user name of a Basic authorization header, or null.</summary>
        static string Benutzer(string kopf)
        {
            if (kopf == null || !kopf.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            try
            {
                string paar = Encoding.Default.GetString(Convert.FromBase64String(kopf.Substring(6).Trim()));
                int trenner = paar.IndexOf(':');
                return trenner > 0 ? paar.Substring(0, trenner) : null;
            }
            catch (FormatException) { return null; }
        }

        static string Lies(HttpListenerRequest anfrage, Encoding kodierung)
        {
            using (var leser = new StreamReader(anfrage.InputStream, kodierung)) return leser.ReadToEnd();
        }

        static void Json(HttpListenerContext kontext, Dictionary<string, object> antwort)
        {
            Antworte(kontext, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json.Serialize(antwort)));
        }

        static void Antworte(HttpListenerContext kontext, int status, string typ, byte[] inhalt)
        {
            kontext.Response.StatusCode = status;
            kontext.Response.ContentType = typ;
            kontext.Response.ContentLength64 = inhalt.Length;
            kontext.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
            kontext.Response.OutputStream.Close();
        }
    }
}
