// Stand-in for the MELTENEX broker web service (EVNENEX_WebService.asmx), the outside server from which the print
// steering (134 BT_Druckausgabesteuerung.getAVBs through 031 BT_Proxy.getMELTENEX) fetches the general terms
// (AVB) documents; it is not in the repo. Address: appSetting MELTENEXWebServiceUrl with {0} the server and {1}
// the version of section DruckausgabeKonfiguration (MELTENEX_Server, MELTENEX_Version), here
// http://localhost:<port>/meltenex/{1}/EVNENEX_WebService.asmx.
// Member served, as 031 MeltenexWebServiceClient sends it (SOAP 1.1, document/literal, namespace http://tempuri.org/):
// - GetAvbs (SOAPAction "http://tempuri.org/GetAvbs"), parameter xmlString: the request MELTENEX_INIT
//   (namespace http://www.versicherer.example/bt/meltenex, 038 InitClass) whose XML_INPUT holds the order
//   (Bereich/_XML-ANFRAGE, 038 AnfrageDaten/GrundDaten) with one Druckstueck_Anforderung per requested document.
//   Answer GetAvbsResult: Init_Ergebnis (038) with, per requested document in request order, a one-page PDF
//   (PdfListe, Base64) that names the document, the version, the order's tariffs (Tarif_Name), first person
//   (Name_Gesamt) and contract number (VSNR), and its
//   print piece (Druckstuecke/DruckstueckeListe: DrstNr AVB-<n>, Version, Text, Text_Lang). An order without a
//   document request answers ERROR. Other actions get a SOAP fault.
// Start: mono Meltenex.exe [--port 8093] [--verbose]; listens on localhost only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace MeltenexErsatz
{
    static class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string DienstNs = "http://tempuri.org/";
        const string MeltenexNs = "http://www.versicherer.example/bt/meltenex";
        const string DruckstueckNs = "http://www.versicherer.example/bt/MELTENEX";

        // Names of 038 Enumerationen.DokumentGruppe, the group a request carries (Gruppe).
        static readonly Dictionary<int, string> gruppen = new Dictionary<int, string>
        {
            { 1, "MELTENEX" }, { 2, "PIB" }, { 3, "Allgemeine und zusätzliche Informationen" },
            { 4, "Vertragsspezifische Informationen" }, { 5, "WFP" }, { 6, "Ratenzahlung" }, { 7, "Mandat" },
            { 8, "Unterschriftsquote" }, { 9, "Versicherungsbedingungen" }, { 10, "Bewegung" }, { 11, "Abkommen" }
        };

        static bool verbose;

        static int Main(string[] args)
        {
            int port = 8093;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--verbose") verbose = true;
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("MELTENEX stand-in listening on http://localhost:" + port + "/meltenex/<version>/EVNENEX_WebService.asmx");
            while (true)
            {
                var kontext = listener.GetContext();
                try { Bearbeite(kontext); }
                catch (Exception ex) { Antworte(kontext, 500, Fehler(ex.Message)); }
            }
        }

        static void Bearbeite(HttpListenerContext kontext)
        {
            var pfad = kontext.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (kontext.Request.HttpMethod != "POST" || pfad.Length != 3 || pfad[0] != "meltenex"
                || !pfad[2].Equals("EVNENEX_WebService.asmx", StringComparison.OrdinalIgnoreCase))
            {
                Antworte(kontext, 404, null);
                return;
            }
            string version = pfad[1];
            string aktion = (kontext.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            var umschlag = new XmlDocument { XmlResolver = null };
            using (var leser = new StreamReader(kontext.Request.InputStream, Encoding.UTF8))
                umschlag.LoadXml(leser.ReadToEnd());
            var ns = new XmlNamespaceManager(umschlag.NameTable);
            ns.AddNamespace("s", SoapNs);
            ns.AddNamespace("d", DienstNs);
            var parameter = umschlag.SelectSingleNode("/s:Envelope/s:Body/d:GetAvbs/d:xmlString", ns);
            if (aktion != DienstNs + "GetAvbs" || parameter == null)
            {
                Antworte(kontext, 500, Fehler("Unbekannte Aktion " + aktion));
                return;
            }
            if (verbose) Console.WriteLine("GetAvbs " + version + ": " + parameter.InnerText);
            string ergebnis = GetAvbs(parameter.InnerText, version);
            if (verbose) Console.WriteLine("-> " + ergebnis.Length + " Zeichen");
            Antworte(kontext, 200, "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body><GetAvbsResponse xmlns=\"" + DienstNs
                + "\"><GetAvbsResult>" + SecurityElement.Escape(ergebnis) + "</GetAvbsResult></GetAvbsResponse></s:Body></s:Envelope>");
        }

        // Reads the documents requested in the order and answers one PDF and print piece for each.
        static string GetAvbs(string initXml, string version)
        {
            var init = new XmlDocument { XmlResolver = null };
            init.LoadXml(initXml);
            var ns = new XmlNamespaceManager(init.NameTable);
            ns.AddNamespace("m", MeltenexNs);
            var eingabe = init.SelectSingleNode("/m:MELTENEX_INIT/m:XML_INPUT", ns);
            var auftrag = new XmlDocument { XmlResolver = null };
            if (eingabe != null && eingabe.InnerText.Trim().Length > 0)
                auftrag.LoadXml(eingabe.InnerText);

            var anforderungen = Elemente(auftrag, "Druckstueck_Anforderung").ToList();
            var antwort = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><Init_Ergebnis xmlns=\"" + MeltenexNs + "\">");
            if (anforderungen.Count == 0)
            {
                antwort.Append("<ERROR>Der Auftrag enthält keine Druckstückanforderung.</ERROR></Init_Ergebnis>");
                return antwort.ToString();
            }

            var tarife = Elemente(auftrag, "Tarif_Name").Select(e => e.InnerText.Trim()).Where(t => t.Length > 0).Distinct().ToList();
            string vertrag = Elemente(auftrag, "VSNR").Select(e => e.InnerText.Trim()).FirstOrDefault(t => t.Length > 0);
            string person = Elemente(auftrag, "Person").Select(e => Kind(e, "Name_Gesamt")).FirstOrDefault(t => t.Length > 0);
            var stuecke = new StringBuilder();
            for (int i = 0; i < anforderungen.Count; i++)
            {
                var anf = anforderungen[i];
                string name = Kind(anf, "Text_Lang");
                if (name.Length == 0 && Kind(anf, "DrstNr").Length > 0) name = "Druckstück " + Kind(anf, "DrstNr");
                if (name.Length == 0)
                {
                    int gruppe;
                    string gruppenName;
                    name = (int.TryParse(Kind(anf, "Gruppe"), NumberStyles.Integer, CultureInfo.InvariantCulture, out gruppe)
                            && gruppen.TryGetValue(gruppe, out gruppenName) ? gruppenName : "Dokument") + " (Gruppe " + Kind(anf, "Gruppe") + ")";
                }
                string nummer = "AVB-" + (i + 1).ToString(CultureInfo.InvariantCulture);
                var zeilen = new List<string> { name, "Druckstück " + nummer + ", Version " + version };
                if (tarife.Count > 0) zeilen.Add("Tarife: " + string.Join(", ", tarife));
                if (!string.IsNullOrEmpty(person)) zeilen.Add("Person: " + person);
                if (!string.IsNullOrEmpty(vertrag)) zeilen.Add("Vertrag: " + vertrag);
                antwort.Append("<PdfListe>").Append(Convert.ToBase64String(EinseitigesPdf(zeilen))).Append("</PdfListe>");
                stuecke.Append("<Druckstueck xmlns=\"" + DruckstueckNs + "\"><DrstNr>").Append(nummer).Append("</DrstNr><Version>")
                       .Append(SecurityElement.Escape(version)).Append("</Version><Text>").Append(SecurityElement.Escape(name))
                       .Append("</Text><Text_Lang>").Append(SecurityElement.Escape(name)).Append("</Text_Lang><Pos>")
                       .Append(i + 1).Append("</Pos></Druckstueck>");
            }
            antwort.Append("<Druckstuecke>").Append(stuecke).Append("</Druckstuecke>");
            antwort.Append("</Init_Ergebnis>");
            return antwort.ToString();
        }

        static IEnumerable<XmlElement> Elemente(XmlDocument doc, string name)
        {
            return doc.DocumentElement == null ? Enumerable.Empty<XmlElement>()
                : doc.DocumentElement.SelectNodes("//*[local-name()='" + name + "']").Cast<XmlElement>();
        }

        static string Kind(XmlElement e, string name)
        {
            var k = e.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == name);
            return k == null ? string.Empty : k.InnerText.Trim();
        }

        // A one-page A4 PDF (Helvetica, WinAnsi) with the given lines.
        static byte[] EinseitigesPdf(IList<string> zeilen)
        {
            var inhalt = new StringBuilder("BT /F1 16 Tf 72 770 Td");
            for (int i = 0; i < zeilen.Count; i++)
            {
                if (i == 1) inhalt.Append(" /F1 11 Tf");
                inhalt.Append(i == 0 ? " " : " 0 -22 Td ").Append('(').Append(zeilen[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj");
            }
            inhalt.Append(" ET");
            var latin1 = Encoding.GetEncoding(1252);
            byte[] strom = latin1.GetBytes(inhalt.ToString());
            var objekte = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + strom.Length + " >>\nstream\n" + latin1.GetString(strom) + "\nendstream"
            };
            var pdf = new MemoryStream();
            var offsets = new List<long>();
            Action<string> schreibe = s => { var b = latin1.GetBytes(s); pdf.Write(b, 0, b.Length); };
            schreibe("%PDF-1.4\n");
            for (int i = 0; i < objekte.Length; i++)
            {
                offsets.Add(pdf.Position);
                schreibe((i + 1) + " 0 obj\n" + objekte[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            schreibe("xref\n0 " + (objekte.Length + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) schreibe(o.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
            schreibe("trailer\n<< /Size " + (objekte.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }

        static string Fehler(string text)
        {
            return "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body><s:Fault><faultcode>s:Server</faultcode><faultstring>"
                   + SecurityElement.Escape(text) + "</faultstring></s:Fault></s:Body></s:Envelope>";
        }

        static void Antworte(HttpListenerContext kontext, int status, string xml)
        {
            kontext.Response.StatusCode = status;
            if (xml != null)
            {
                var b = Encoding.UTF8.GetBytes(xml);
                kontext.Response.ContentType = "text/xml; charset=utf-8";
                kontext.Response.ContentLength64 = b.Length;
                kontext.Response.OutputStream.Write(b, 0, b.Length);
            }
            kontext.Response.Close();
        }
    }
}
