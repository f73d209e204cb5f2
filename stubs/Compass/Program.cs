// Stand-in for the insurer's risk-assessment socket server (102 BT_BLCompassSocket, default port 1846;
// LebenKonfiguration CompassHost/CompassPort or appSetting CompassSocketHost), which is not in the repo.
// Protocol as its caller uses it: each message is an 11-character ASCII header "CCP" + command digit
// (1 SET_ENCODING, 2 REQUEST, 3 DISCONNECT) + payload length in 7 digits, then the payload. Every message
// is answered with one message of the same command.
// - SET_ENCODING: accepted when the name is an encoding this machine knows, else returnCode 2.
// - REQUEST <socketsConnect api="…">: the login of an API, accepted (returnCode 0); an empty request
//   (the APIs without a connect text) gets no answer: its sender reads none.
// - REQUEST <request><operation><assess>: the light-mode risk check of the case sent in
//   caseSourceReference/directCaseReference. Rule (sample, not the insurer's): every case attribute
//   answered yes (DBRefValue Name "ja" / Id "1", or BoolValue true) from a risk-data source (a value's
//   Source, else the case's DefaultSource; not the contract conditions, Source TypeId 1, which carry
//   e.g. the signatures) is a risk found; none: standard
//   acceptance (PolicyCanBeIssued Yes, no result level); one or more: referral "to be checked by the
//   experts" (ResultLevelId 5, PolicyCanBeIssued No) with the questions answered yes as errorDescription
//   warnings (returnCode 1).
// - REQUEST <request><operation><capture> (the capture API EDV1, 069 SendeFalldaten): the case sent in
//   caseSourceReference/directCaseReference becomes the connection's current case; answered returnCode 0
//   with it in caseDestinationReference/directCaseReference (no capture screens: the stand-in has no
//   knowledge-base screens, so the caller asks no further questions).
// - REQUEST <request><operation><transferCase> with caseSourceReference/currentReference (069
//   HoleFalldaten): answers the connection's current case the same way (returnCode 2 when none was sent).
// - REQUEST <searchRequest><search groupId searchString minQuality maxResults identityMatch/> (069
//   RufeCompassSuche, search API): searched in the sample knowledge bases of Webdienste.cs, answered
//   <searchResponse><searchResult><candidate id text key quality/>… as the search web service answers.
// - any other request (userAction, …) is answered with returnCode 2 and an errorDescription
//   saying the stand-in does not serve it.
// - DISCONNECT: answered, then the connection is closed.
// Start: mono Compass.exe [--port 1846] [--http-port 8091] [--verbose]; listens on localhost only. The HTTP port
// serves the token and search web services of Webdienste.cs.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Linq;
using System.Xml.Linq;

namespace CompassErsatz
{
    static class Program
    {
        static bool verbose;

        static int Main(string[] args)
        {
            int port = 1846, httpPort = 8091;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--http-port" && i + 1 < args.Length) httpPort = int.Parse(args[++i]);
                else if (args[i] == "--verbose") verbose = true;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Compass stand-in listening on localhost:" + port);
            Webdienste.Starte(httpPort, verbose);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Bediene(client)) { IsBackground = true }.Start();
            }
        }

        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        static void Bediene(TcpClient client)
        {
            using (client)
            {
                NetworkStream s = client.GetStream();
                XElement aktuellerFall = null;
                try
                {
                    while (true)
                    {
                        byte[] kopf = Lies(s, 11);
                        if (kopf == null) return;
                        string k = Encoding.ASCII.GetString(kopf);
                        if (!k.StartsWith("CCP")) return;
                        int befehl = k[3] - '0';
                        int laenge = int.Parse(k.Substring(4));
                        byte[] nutz = Lies(s, laenge) ?? new byte[0];
                        string anfrage = Latin1.GetString(nutz);
                        if (verbose) Console.WriteLine(">> " + befehl + " " + anfrage);
                        // A zero-length REQUEST (the APIs without a connect text) is not answered: the client's
                        // send of it returns 0 and it reads no reply (BT_BLCompassSocket.erstelleVerbindung).
                        if (befehl == 2 && laenge == 0) continue;
                        string antwort = Antwort(befehl, anfrage, ref aktuellerFall);
                        if (verbose) Console.WriteLine("<< " + antwort);
                        Sende(s, befehl, antwort);
                        if (befehl == 3) return;
                    }
                }
                catch (IOException) { }
            }
        }

        static byte[] Lies(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            int gelesen = 0;
            while (gelesen < n)
            {
                int r = s.Read(b, gelesen, n - gelesen);
                if (r == 0) return gelesen == 0 && n > 0 ? null : b;
                gelesen += r;
            }
            return b;
        }

        static void Sende(NetworkStream s, int befehl, string text)
        {
            // The client decodes the payload with its default encoding (UTF-8 under Mono).
            byte[] nutz = Encoding.UTF8.GetBytes(text);
            byte[] kopf = Encoding.ASCII.GetBytes("CCP" + befehl + nutz.Length.ToString("D7"));
            s.Write(kopf, 0, kopf.Length);
            s.Write(nutz, 0, nutz.Length);
        }

        static string Ergebnis(string code, XElement inhalt, params string[] fehler)
        {
            var op = new XElement("operationResult", new XAttribute("returnCode", code),
                fehler.Select((f, i) => new XElement("errorDescription", new XAttribute("errorCode", code + (i + 1).ToString("D2")), new XAttribute("errorText", f))),
                inhalt);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement("response", op).ToString(SaveOptions.DisableFormatting);
        }

        static string Antwort(int befehl, string anfrage, ref XElement aktuellerFall)
        {
            if (befehl == 1)
            {
                try { Encoding.GetEncoding(anfrage.Trim()); return Ergebnis("0", null); }
                catch (ArgumentException) { return Ergebnis("2", null, "E: unbekannte Kodierung " + anfrage.Trim()); }
            }
            if (befehl == 3) return Ergebnis("0", null);
            XElement wurzel;
            try { wurzel = XElement.Parse(anfrage); }
            catch (System.Xml.XmlException e) { return Ergebnis("3", null, "E: Anfrage ist kein XML: " + e.Message); }
            if (wurzel.Name == "socketsConnect") return Ergebnis("0", null);
            XElement suche = wurzel.Name == "searchRequest" ? wurzel.Element("search") : null;
            if (suche != null)
                return Webdienste.Suche((string)suche.Attribute("groupId"), (string)suche.Attribute("searchString"),
                    (string)suche.Attribute("minQuality"), (string)suche.Attribute("maxResults"), (string)suche.Attribute("identityMatch"));
            XElement operation = wurzel.Name == "request" ? wurzel.Elements("operation").Elements().FirstOrDefault() : null;
            if (operation != null && operation.Name == "capture")
            {
                XElement gesendet = operation.Elements("caseSourceReference").Elements("directCaseReference").Elements("Case").FirstOrDefault();
                if (gesendet == null) return Ergebnis("2", null, "E: capture ohne Fall");
                aktuellerFall = new XElement(gesendet);
                return FallAntwort(aktuellerFall);
            }
            if (operation != null && operation.Name == "transferCase" && operation.Elements("caseSourceReference").Elements("currentReference").Any())
                return aktuellerFall == null ? Ergebnis("2", null, "E: kein aktueller Fall") : FallAntwort(aktuellerFall);
            XElement assess = operation != null && operation.Name == "assess" ? operation : null;
            XElement fall = assess == null ? null : assess.Descendants("Case").FirstOrDefault();
            if (fall == null)
                return Ergebnis("2", null, "E: " + (wurzel.Descendants().Select(d => d.Name.LocalName).FirstOrDefault() ?? wurzel.Name.LocalName)
                    + " wird vom Ersatz-Risikopruefungssystem nicht bedient");
            return Pruefe(fall);
        }

        static string FallAntwort(XElement fall)
        {
            return Ergebnis("0", new XElement("caseDestinationReference", new XElement("directCaseReference", new XElement(fall))));
        }

        // Risk check: the questions answered yes (from a risk-data source) are the risks found.
        static string Pruefe(XElement fall)
        {
            var vertragsbedingungen = fall.Elements("Source").Where(q => (string)q.Attribute("TypeId") == "1").Select(q => (string)q.Attribute("Id")).ToList();
            string standardQuelle = fall.Elements("Source").Where(q => (string)q.Attribute("DefaultSource") == "Yes").Select(q => (string)q.Attribute("Id")).FirstOrDefault();
            var risiken = fall.Descendants("CaseAttribute").Where(a => a.Elements("CaseAttributeValue").Any(v =>
                    !vertragsbedingungen.Contains((string)v.Attribute("Source") ?? standardQuelle) && (
                    v.Elements("DBRefValue").Any(d => (string)d.Attribute("Name") == "ja" || (string)d.Attribute("Id") == "1" && d.Attribute("Name") == null)
                    || v.Elements("BoolValue").Any(b => ((string)b.Attribute("Value") ?? b.Value).Trim().ToLowerInvariant() == "true"))))
                .Select(a => (string)a.Attribute("TypeIdName") ?? (string)a.Attribute("TypeId")).ToList();
            var ergebnis = new XElement("Result", new XAttribute("Id", (string)fall.Attribute("Id") ?? "0"),
                new XAttribute("AssessmentDate", DateTime.Today.ToString("yyyy-MM-dd")),
                new XAttribute("PolicyCanBeIssued", risiken.Count == 0 ? "Yes" : "No"));
            if (risiken.Count > 0) ergebnis.Add(new XAttribute("ResultLevelId", "5"), new XAttribute("ResultLevelIdName", "Klaeren durch Experten"));
            var ziel = new XElement("resultDestinationReference", new XElement("directResultReference", ergebnis));
            return risiken.Count == 0 ? Ergebnis("0", ziel)
                : Ergebnis("1", ziel, risiken.Select(r => "W: Frage mit ja beantwortet: " + r).ToArray());
        }
    }
}
