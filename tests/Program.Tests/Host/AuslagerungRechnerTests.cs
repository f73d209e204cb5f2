using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class AuslagerungRechnerTests
    {
        /// <summary>
        /// CalneDex D, Auslagerung einer Pensionszusage (XF): Versorgung (Leistungszusage, Altersrente als Festbetrag,
        /// Regelaltersgrenze) und Auswahl (TaldazaVoll per 01.01.2027), Berechnen. Die Gutachtenberechnung läuft über
        /// die Vertretung des Bewertungsprogramms (stubs/GutBewertung), und der Altersrentenbarwert der Zusage und der
        /// erdienten Anwartschaft steigen mit der zugesagten Rente.
        /// </summary>
        [Fact]
        public void D_Auslagerung_Altersrentenbarwert_steigt_mit_der_Rente()
        {
            LebenRechnerTests.MitHost(a =>
            {
                var klein = Barwerte(a, "500");
                var gross = Barwerte(a, "1000");
                Assert.True(klein[1] > 0 && klein[0] > klein[1], klein[0] + " / " + klein[1]);
                Assert.True(gross[0] > klein[0] && gross[1] > klein[1], gross[0] + " / " + gross[1]);
            });
        }

        /// <summary>Neue XF-Sitzung, Versorgung und Auswahl füllen, Berechnen; der Altersrentenbarwert der Zusage und der erdienten Anwartschaft.</summary>
        static decimal[] Barwerte(string a, string rente, string variante = "TaldazaVoll", Action<string> pruefen = null)
        {
            var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var antwort = LebenRechnerTests.Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "XF" }, { "ta", 0 }, { "j", new object[0] } });
            var versorgung = new Dictionary<string, object>
            {
                { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1970-05-15T12:00:00" }, { "Status *", "im_Beruf" },
                { "Betriebseintritt *", "2005-01-01T12:00:00" }, { "Zusagedatum *", "2010-01-01T12:00:00" }, { "Zusageart *", "Leistungszusage" },
                { "Altersleistungsbeginn ab *", "GesetzlicherRentenbeginn" }, { "Altersleistung *", "Ablaufrente" }, { "Festbetrag *", rente },
                { "Invaliditätsleistung *", "Keine" }, { "Gebildete Pensionsrückstellung in EUR", "20000" }
            };
            // Die Felder erscheinen erst mit den Werten, von denen sie abhängen (Status, Zusageart, Altersleistung).
            for (int schritt = 0; schritt < 4; schritt++)
                antwort = Senden(json, a, antwort, schritt < 3 ? 1 : 2, versorgung);
            var auswahl = new Dictionary<string, object> { { "Übertragung / Anwartschaft per *", "2027-01-01T12:00:00" }, { "Übertragungsmöglichkeit *", variante } };
            antwort = Senden(json, a, antwort, 2, auswahl);
            auswahl["Berechnen"] = true;
            antwort = Senden(json, a, antwort, 2, auswahl);
            Assert.Contains("tec_CalcPressed", ((ArrayList)antwort["j"]).Cast<string>());
            string ausgabe = (string)antwort["au"];
            pruefen?.Invoke(ausgabe);
            return new[]
            {
                Betrag(ausgabe, "Zins 6,0 %</span>.*?([0-9.]+,[0-9]{2}) EUR"),
                Betrag(ausgabe, "erdienten Anwartschaft</span>.*?([0-9.]+,[0-9]{2}) EUR")
            };
        }

        static Dictionary<string, object> Senden(JavaScriptSerializer json, string a, Dictionary<string, object> antwort, int reiter, Dictionary<string, object> werte,
            string bt = "XF", Dictionary<string, string[]> zusatz = null, params string[] j)
        {
            foreach (var feld in LebenRechnerTests.Blaetter(antwort))
            {
                object wert;
                if (werte.TryGetValue((string)feld["A"], out wert))
                    feld["W"] = wert;
                else
                    ((ArrayList)feld["Z"]).Add("KZ:1");
                if (zusatz != null && zusatz.ContainsKey((string)feld["A"]))
                    ((ArrayList)feld["Z"]).AddRange(zusatz[(string)feld["A"]]);
            }
            var dt = new Dictionary<string, object>();
            foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                dt[schluessel] = antwort[schluessel];
            LebenRechnerTests.Bereinigen(dt);
            dt["tic"] = Guid.NewGuid().ToString();
            dt["sid"] = antwort["sid"];
            dt["bt"] = bt;
            dt["ta"] = reiter;
            dt["j"] = j;
            return LebenRechnerTests.Post(json, a, dt);
        }

        static decimal Betrag(string ausgabe, string muster)
        {
            var treffer = System.Text.RegularExpressions.Regex.Match(ausgabe, muster, System.Text.RegularExpressions.RegexOptions.Singleline);
            Assert.True(treffer.Success, ausgabe);
            return decimal.Parse(treffer.Groups[1].Value, new System.Globalization.CultureInfo("de-DE"));
        }

        /// <summary>
        /// XF mit Vollauslagerung über RALDATOR, noch ohne gewählte Rückdeckungsvariante: Berechnen rechnet die Barwerte,
        /// und die laufende Zuwendung nennt ihr Ende (Übertragungstermin plus Beitragsdauer, 01.01.2027 + 11 Jahre).
        /// </summary>
        [Fact]
        public void D_Auslagerung_ueber_RALDATOR_wird_berechnet()
        {
            LebenRechnerTests.MitHost(a => Assert.True(Barwerte(a, "500", "RaldatorVoll",
                ausgabe => Assert.Contains("Laufende Zuwendung (bis 01.01.2038)", ausgabe))[1] > 0));
        }

        /// <summary>
        /// EF setzt eine Unterschrift fort: XB gerechnet und zum Unterschreiben gedruckt (pP, sig; stubs/Selteno), den
        /// gesicherten Fall (sfd) in EF geladen und "Unterschreiben fortsetzen" mit sigCont geschickt: die Antwort führt
        /// in die neue Sitzung des Unterschriftenservers, in die das Dokument der alten übernommen ist.
        /// </summary>
        [Fact]
        public void D_Unterschrift_wird_in_EF_fortgesetzt()
        {
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(LebenRechnerTests.Wurzel(), "stubs", "Selteno", "bin", "Debug", "net48", "Selteno.exe") + "\" --port 1850")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (var selteno = Process.Start(startInfo))
            {
                selteno.OutputDataReceived += (_s, _e) => { };
                selteno.BeginOutputReadLine();
                try
                {
                    LebenRechnerTests.MitHost(a =>
                    {
                        var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                        Func<string, Dictionary<string, object>> neu = bt => LebenRechnerTests.Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", bt }, { "ta", 0 }, { "j", new object[0] } });
                        var xb = Senden(json, a, neu("XB"), 1, new Dictionary<string, object>
                        {
                            { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Finanzierungsform *", "Entgeldumwandlung" },
                            { "Tarifart (BOLZ) *", "KlassischeRente" }, { "Vorgabe *", "MonatlicheRenteGesamt" }, { "Vorgabewert in EUR *", "100" }
                        }, "XB");
                        int ausgabe = ((ArrayList)xb["cs"]).IndexOf("Ausgabe");
                        xb = Senden(json, a, xb, ausgabe, new Dictionary<string, object>(), "XB");
                        xb = Senden(json, a, xb, ausgabe, new Dictionary<string, object> { { "Umfang der Ausgabe", "Kurzdarstellung" } }, "XB", null, "pP", "sig");
                        Assert.Contains(((ArrayList)xb["j"]).Cast<string>(), x => x.StartsWith("NAV:"));
                        string fall;
                        using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                        {
                            client.Headers["Content-Type"] = "application/json";
                            var sfd = json.Deserialize<Dictionary<string, object>>(client.UploadString(a.Substring(0, a.Length - 1) + "sfd", json.Serialize(new Dictionary<string, object>
                                { { "dt", new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "sid", xb["sid"] }, { "bt", "XB" }, { "ta", ausgabe }, { "j", new object[0] } } } })));
                            fall = (string)((ArrayList)sfd.Values.First())[1];
                        }
                        var ef = Senden(json, a, neu("EF"), 0, new Dictionary<string, object> { { "CalneDex/PDF Laden", true } }, "EF", new Dictionary<string, string[]>
                            { { "CalneDex/PDF Laden", new[] { "DP:tec_Datei||" + fall, "DP:tec_Dateiname||" + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("fall.calnedex")) } } });
                        ef = Senden(json, a, ef, 0, new Dictionary<string, object> { { "Unterschreiben fortsetzen", true } }, "EF", null, "pP", "sig", "sigCont");
                        Assert.Contains(((ArrayList)ef["j"]).Cast<string>(), x => x.StartsWith("NAV:http://localhost:1850/selteno/pdfviewer"));
                    });
                }
                finally
                {
                    selteno.Kill();
                    selteno.WaitForExit(10000);
                }
            }
        }
    }
}
