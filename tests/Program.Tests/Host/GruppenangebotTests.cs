using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class GruppenangebotTests
    {
        /// <summary>
        /// bAV-Gruppenangebot (D's GA) im Konsolen-Host 109: Musterangebot, die Kundendatei am Lade-Knopf (Datenpaare
        /// tec_Datei/tec_Dateiname), "Auftrag abschicken"; der Serienangebote-Dienst (stubs/Serienangebote, Port des
        /// appSettings SerienangeboteDienstUrl) rechnet jede Zeile, die Vertragswerte nennen beide Mitarbeiter und die
        /// Fußzeile eines Angebots den Stand der Druckstücknummer.
        /// </summary>
        [Fact]
        public void D_Gruppenangebot_rechnet_jeden_Mitarbeiter_der_Kundendatei()
        {
            string wurzel = LebenRechnerTests.Wurzel();
            string ausgabe = Path.Combine(Path.GetTempPath(), "serienangebote-" + Guid.NewGuid().ToString("N"));
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(wurzel, "stubs", "Serienangebote", "bin", "net48", "Serienangebote.exe") + "\" --ausgabe \"" + ausgabe + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                WorkingDirectory = wurzel
            };
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var dienst = Process.Start(startInfo))
            {
                dienst.OutputDataReceived += (_s, _e) => { };
                dienst.BeginOutputReadLine();
                try
                {
                    LebenRechnerTests.MitHost(a =>
                    {
                        var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                        var antwort = LebenRechnerTests.Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "GA" }, { "ta", 0 }, { "j", new object[0] } });
                        antwort = Senden(json, a, antwort, 1, new Dictionary<string, object> { { "Gesellschaft *", "PRITANIX" }, { "Tarifart (BOLZ) *", "KlassischeRente" }, { "Vorgabewert in EUR *", "100" } });
                        antwort = Senden(json, a, antwort, 2, new Dictionary<string, object>());
                        antwort = Senden(json, a, antwort, 3, new Dictionary<string, object> { { "Vertragswerte (CSV)", true } });
                        string datei = "Lfd. Nr.;Name;Vorname;Geburtsdatum;Geschlecht;Vorgabewert\r\n1;Muster;Erika;07.03.1980;weiblich;100\r\n2;Beispiel;Max;15.05.1990;männlich;150\r\n";
                        var ergebnis = Senden(json, a, antwort, 3, new Dictionary<string, object>
                        {
                            { "E-Mail-Empfänger *", "erika.muster@example.org" }, { "E-Mail-Empfänger Wiederholung *", "erika.muster@example.org" },
                            { "Gruppenname *", "Muster GmbH" }, { "Passwort *", "Geheim2026" }, { "Passwort Wiederholung *", "Geheim2026" },
                            { "Excel-/CSV-Datei Laden", true }, { "Auftrag abschicken", true }
                        }, new Dictionary<string, string[]>
                        {
                            { "Excel-/CSV-Datei Laden", new[] { "DP:tec_Datei||" + Convert.ToBase64String(Encoding.Default.GetBytes(datei)), "DP:tec_Dateiname||" + Convert.ToBase64String(Encoding.Default.GetBytes("mitarbeiter.csv")) } },
                            { "Auftrag abschicken", new[] { "DP:RechneMich||RechneMich" } }
                        });
                        Assert.Contains("wurde entgegen genommen", (string)ergebnis["au"]);
                    });
                    string zip = null;
                    for (int versuch = 0; versuch < 120 && zip == null; versuch++)
                    {
                        Thread.Sleep(1000);
                        if (Directory.GetFiles(ausgabe, "*.mail.txt").Length > 0)
                            zip = Directory.GetFiles(ausgabe, "*.zip").FirstOrDefault() ?? File.ReadAllText(Directory.GetFiles(ausgabe, "*.mail.txt")[0]);
                    }
                    Assert.True(zip != null && zip.EndsWith(".zip"), zip);
                    var archiv = new ZipFile(zip) { Password = "Geheim2026" };
                    var eintrag = archiv.GetEntry("Muster GmbH_Vertragswerte.csv");
                    Assert.NotNull(eintrag);
                    string vertragswerte = new StreamReader(archiv.GetInputStream(eintrag), Encoding.Default).ReadToEnd();
                    var angebot = archiv.Cast<ZipEntry>().First(e => e.Name.StartsWith("Muster_Erika_") && e.Name.EndsWith(".pdf"));
                    var pdf = new MemoryStream();
                    archiv.GetInputStream(angebot).CopyTo(pdf);
                    archiv.Close();
                    // Die Fußzeile nennt den Stand der Druckstücknummer aus der bAV-Version (BT_BAV_Version 12.2026).
                    Assert.Contains("LV003_202612", LebenRechnerTests.PdfText(pdf.ToArray()));
                    Assert.Contains("Muster, Erika;07.03.1980;weiblich;;46 Jahre;21 Jahre;monatlich", vertragswerte);
                    Assert.Contains("Beispiel, Max;15.05.1990;männlich;;36 Jahre;31 Jahre;monatlich", vertragswerte);
                }
                finally
                {
                    dienst.Kill();
                    dienst.WaitForExit(10000);
                    if (Directory.Exists(ausgabe)) Directory.Delete(ausgabe, true);
                }
            }
        }

        /// <summary>Werte nach Anzeigetext setzen (die übrigen Blätter KZ:1, unverändert), Z ergänzen, an Reiter ta schicken.</summary>
        static Dictionary<string, object> Senden(JavaScriptSerializer json, string a, Dictionary<string, object> antwort, int ta, Dictionary<string, object> werte, Dictionary<string, string[]> zusatz = null)
        {
            Action<Dictionary<string, object>> setzen = null;
            setzen = ei =>
            {
                foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
                {
                    string anzeige = (string)kind["A"];
                    if (werte.ContainsKey(anzeige)) kind["W"] = werte[anzeige];
                    else if (((ArrayList)kind["K"]).Count == 0) ((ArrayList)kind["Z"]).Add("KZ:1");
                    if (zusatz != null && zusatz.ContainsKey(anzeige)) ((ArrayList)kind["Z"]).AddRange(zusatz[anzeige]);
                    setzen(kind);
                }
            };
            setzen(antwort);
            var dt = new Dictionary<string, object>();
            foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                dt[schluessel] = antwort[schluessel];
            LebenRechnerTests.Bereinigen(dt);
            dt["tic"] = Guid.NewGuid().ToString();
            dt["sid"] = antwort["sid"];
            dt["bt"] = "GA";
            dt["ta"] = ta;
            dt["j"] = new object[0];
            return LebenRechnerTests.Post(json, a, dt);
        }
    }
}
