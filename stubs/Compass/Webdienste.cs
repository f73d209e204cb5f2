// Stand-in for two more outside servers that the life application's risk check reaches over HTTP, beside the
// socket server of Program.cs (one program, one HTTP port: --http-port, default 8091):
// - the sign-in (token) server, WS-Trust February 2005 (090 StsClient.GetZendelioToken; section
//   CompassKonfiguration, StsUrl): any path ending in "TokenService". It reads user name and password from the
//   WS-Security header of the Issue request and answers a SecurityContextToken with a new identifier. No real
//   security: any user with any password gets a token; it is only kept so that the search service below
//   knows the tokens it issued.
// - the insurer's Compass search web service (040 CompassSearchWsClient.searchApplication, SOAP 1.1; appSetting
//   CompassServiceUrl + "Search"): searchApplication searches the knowledge base given by its group id in
//   the sample rows below and answers <searchResponse><searchResult><candidate id text key quality/>…. The
//   caller sends the token as password of HTTP basic authentication; a token this program did not issue is
//   refused (401). Rule (sample, not the insurer's): quality 1000 for the same text (case ignored), 800 when
//   an entry starts with the search text, 500 when it contains it; hits below minQuality are dropped
//   (identityMatch sameWords/ACCURATE: same text only), best first, at most maxResults.
// The socket server answers its searches (<searchRequest><search groupId searchString …/>) from the same rows.
// Assess, capture and transfer web services are not served (the risk check's assess goes over the socket).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace CompassErsatz
{
    static class Webdienste
    {
        // Sample knowledge bases (group id of 101 Wissensdatenbank): id, key, text. Land-DB holds countries and
        // the nationalities 069 StaatsangehoerigkeitDb asks for (BT_EnumToString.Staatsangehoerigkeit), with
        // "sonstige" for any other; Berufe-DB a few occupations (the pre-inquiry's default "Diplom-Ingenieur").
        static readonly Dictionary<string, string[][]> Wissensdatenbanken = new Dictionary<string, string[][]>
        {
            { "2141", new[] {
                new[] { "0", "D", "Deutschland" }, new[] { "0", "D", "deutsch" },
                new[] { "1", "A", "Österreich" }, new[] { "1", "A", "österreichisch" },
                new[] { "2", "CH", "Schweiz" }, new[] { "2", "CH", "schweizerisch" },
                new[] { "3", "I", "Italien" }, new[] { "3", "I", "italienisch" },
                new[] { "4", "F", "Frankreich" }, new[] { "4", "F", "französisch" },
                new[] { "5", "TR", "Türkei" }, new[] { "5", "TR", "türkisch" },
                new[] { "6", "PL", "Polen" }, new[] { "6", "PL", "polnisch" },
                new[] { "99", "XX", "sonstige" } } },
            { "2139", new[] {
                new[] { "1001", "B1001", "Ingenieur" }, new[] { "1002", "B1002", "Diplom-Ingenieur" },
                new[] { "1003", "B1003", "Lehrer" }, new[] { "1004", "B1004", "Kaufmann" },
                new[] { "1005", "B1005", "Dachdecker" } } },
            { "2108", new[] { new[] { "2001", "S2001", "Fußball" }, new[] { "2002", "S2002", "Tauchen" } } },
            { "2128", new[] { new[] { "3001", "E3001", "Bluthochdruck" }, new[] { "3002", "E3002", "Diabetes" } } },
        };

        static readonly ConcurrentDictionary<string, string> Tokens = new ConcurrentDictionary<string, string>();
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Trust = "http://schemas.xmlsoap.org/ws/2005/02/trust";
        const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        const string Sc = "http://schemas.xmlsoap.org/ws/2005/02/sc";

        public static void Starte(int port, bool verbose)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            // The search service takes the token as basic-authentication password; the token service takes none.
            listener.AuthenticationSchemeSelectorDelegate = r => r.Url.AbsolutePath.EndsWith("TokenService") ? AuthenticationSchemes.Anonymous : AuthenticationSchemes.Basic;
            listener.Start();
            Console.WriteLine("Compass stand-in web services on http://localhost:" + port + "/");
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext kontext = listener.GetContext();
                    System.Threading.ThreadPool.QueueUserWorkItem(_ => Bediene(kontext, verbose));
                }
            }) { IsBackground = true }.Start();
        }

        static void Bediene(HttpListenerContext kontext, bool verbose)
        {
            string pfad = kontext.Request.Url.AbsolutePath;
            string anfrage;
            using (var leser = new StreamReader(kontext.Request.InputStream, Encoding.UTF8))
                anfrage = leser.ReadToEnd();
            if (verbose) Console.WriteLine("HTTP >> " + pfad + " " + anfrage);
            int status = 200;
            string antwort;
            try
            {
                XElement body = XDocument.Parse(anfrage).Root.Element(XName.Get("Body", Soap)).Elements().First();
                if (pfad.EndsWith("TokenService") && body.Name == XName.Get("RequestSecurityToken", Trust))
                    antwort = Ausstellen(XDocument.Parse(anfrage));
                else if (pfad.EndsWith("/Search") && body.Name.LocalName == "searchApplication")
                {
                    var identitaet = kontext.User == null ? null : kontext.User.Identity as HttpListenerBasicIdentity;
                    string benutzer;
                    if (identitaet == null || !Tokens.TryGetValue(identitaet.Password ?? "", out benutzer))
                    {
                        kontext.Response.StatusCode = 401;
                        kontext.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Compass\"");
                        kontext.Response.Close();
                        return;
                    }
                    antwort = Huelle(new XElement(XName.Get("searchApplicationResponse", "http://webservices.compass.example/"),
                        new XElement("return", Suche(body))));
                }
                else
                {
                    status = 500;
                    antwort = Fehler("s:Client", pfad + ": " + body.Name.LocalName + " wird vom Ersatz-Compass-Webdienst nicht bedient");
                }
            }
            catch (Exception e) when (e is System.Xml.XmlException || e is InvalidOperationException || e is NullReferenceException)
            {
                status = 500;
                antwort = Fehler("s:Client", e.Message);
            }
            if (verbose) Console.WriteLine("HTTP << " + status + " " + antwort);
            byte[] inhalt = new UTF8Encoding(false).GetBytes(antwort);
            kontext.Response.StatusCode = status;
            kontext.Response.ContentType = "text/xml; charset=utf-8";
            kontext.Response.ContentLength64 = inhalt.Length;
            kontext.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
            kontext.Response.Close();
        }

        // WS-Trust Issue: a SecurityContextToken for the user of the UsernameToken, valid for eight hours.
        static string Ausstellen(XDocument anfrage)
        {
            XElement name = anfrage.Descendants(XName.Get("Username", Wsse)).FirstOrDefault();
            if (name == null || string.IsNullOrEmpty(name.Value))
                throw new InvalidOperationException("Anmeldung ohne Benutzernamen");
            string kennung = "urn:uuid:" + Guid.NewGuid();
            Tokens[kennung] = name.Value;
            DateTime jetzt = DateTime.UtcNow;
            XNamespace t = Trust, u = Wsu, sc = Sc;
            return Huelle(new XElement(t + "RequestSecurityTokenResponse",
                new XElement(t + "TokenType", "http://schemas.xmlsoap.org/ws/2005/02/sc/sct"),
                new XElement(t + "RequestedSecurityToken", new XElement(sc + "SecurityContextToken", new XAttribute(u + "Id", "_1"),
                    new XElement(sc + "Identifier", kennung))),
                new XElement(t + "Lifetime", new XElement(u + "Created", jetzt.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                    new XElement(u + "Expires", jetzt.AddHours(8).ToString("yyyy-MM-ddTHH:mm:ss.fffZ")))));
        }

        static string Suche(XElement anfrage)
        {
            Func<string, string> wert = n => (string)anfrage.Elements().FirstOrDefault(e => e.Name.LocalName == n) ?? "";
            return Suche(wert("knowledgeBase"), wert("searchText"), wert("minQuality"), wert("maxResults"), wert("identityMatch"));
        }

        // also the socket server's search (Program.cs: <searchRequest><search groupId searchString …/>)
        public static string Suche(string wissensdatenbank, string suchtext, string minQ, string maxR, string abgleich)
        {
            string text = (suchtext ?? "").Trim();
            int minQuality, maxResults;
            if (!int.TryParse(minQ, out minQuality)) minQuality = 0;
            if (!int.TryParse(maxR, out maxResults) || maxResults <= 0) maxResults = int.MaxValue;
            bool nurGleich = abgleich == "sameWords" || abgleich == "ACCURATE";
            string[][] zeilen;
            var treffer = new List<Tuple<string[], int>>();
            if (text.Length > 0 && Wissensdatenbanken.TryGetValue(wissensdatenbank ?? "", out zeilen))
            {
                foreach (var zeile in zeilen)
                {
                    int qualitaet = string.Equals(zeile[2], text, StringComparison.OrdinalIgnoreCase) ? 1000
                        : nurGleich ? 0
                        : zeile[2].StartsWith(text, StringComparison.OrdinalIgnoreCase) ? 800
                        : zeile[2].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ? 500 : 0;
                    if (qualitaet > 0 && qualitaet >= minQuality)
                        treffer.Add(Tuple.Create(zeile, qualitaet));
                }
            }
            var ergebnis = new XElement("searchResult", treffer.OrderByDescending(t => t.Item2).ThenBy(t => t.Item1[2]).Take(maxResults)
                .Select(t => new XElement("candidate", new XAttribute("id", t.Item1[0]), new XAttribute("text", t.Item1[2]),
                    new XAttribute("key", t.Item1[1]), new XAttribute("quality", t.Item2))));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement("searchResponse", ergebnis).ToString(SaveOptions.DisableFormatting);
        }

        static string Huelle(XElement inhalt)
        {
            return new XElement(XName.Get("Envelope", Soap), new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(XName.Get("Body", Soap), inhalt)).ToString(SaveOptions.DisableFormatting);
        }

        static string Fehler(string code, string text)
        {
            return "<s:Envelope xmlns:s=\"" + Soap + "\"><s:Body><s:Fault><faultcode>" + code + "</faultcode><faultstring>"
                + SecurityElement.Escape(text) + "</faultstring></s:Fault></s:Body></s:Envelope>";
        }
    }
}
