using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.DM.Schnittstelle;
using System.Threading;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class WebAnwendungTests
    {
        /// <summary>
        /// Startet xsp4 (Stand-in aus stubs/xsp4) auf der Webanwendung 030_Dialyse/src/Dialyse/Web, deren bin
        /// WebBin füllt, und ruft zwei .svc-Operationen: CompassMonitoring (065, REST) und XAPLoader (044, SOAP).
        /// </summary>
        [Fact]
        public void Webanwendung_beantwortet_svc_Operationen()
        {
            string web = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(web, "030_Dialyse", "src", "Dialyse", "Web", "Web.config")))
                web = Path.GetDirectoryName(web.TrimEnd(Path.DirectorySeparatorChar));
            web = Path.Combine(web, "030_Dialyse", "src", "Dialyse", "Web");
            var frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xsp4.exe") + "\" --address 127.0.0.1 --port " + port + " --root \"" + web + "\" --nonstop")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            string basis = "http://127.0.0.1:" + port + "/";
            using (var xsp = Process.Start(startInfo))
            using (var client = new WebClient())
            {
                try
                {
                    // Die erste Anfrage startet die Anwendung; bis dahin kann der Port noch zu sein.
                    string antwort = null;
                    for (int versuch = 0; antwort == null; versuch++)
                    {
                        try { antwort = client.DownloadString(basis + "SV_CompassMonitoring/CompassMonitoringService.svc/IsValid"); }
                        catch (WebException) when (versuch < 60 && !xsp.HasExited) { Thread.Sleep(1000); }
                    }
                    // Kein Compass-Server auf diesem Rechner (CompassSocketHost=localhost): nicht verfügbar.
                    Assert.Equal("<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">false</string>", antwort);

                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://tempuri.org/IService_XAPLoader/GetXAPList\"";
                    antwort = client.UploadString(basis + "XAPLoader/Service_XAPLoader.svc",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetXAPList xmlns=\"http://tempuri.org/\"/></s:Body></s:Envelope>");
                    Assert.Contains("<GetXAPListResponse xmlns=\"http://tempuri.org/\">", antwort);

                    // Rentenkompass (087): der Reiter Personen liest die BrainForceKonfiguration des Web.config (Pfade ab der
                    // Web-Wurzel) und bietet mit ihren Berechnungsgrundlagen den Berufsstand Beamter an.
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://tempuri.org/ICalculationService`2/GetTabPersonen\"";
                    antwort = client.UploadString(basis + "Leben/Service_Rentenkompass.svc",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetTabPersonen xmlns=\"http://tempuri.org/\"><cp/><withCheck>false</withCheck></GetTabPersonen></s:Body></s:Envelope>");
                    Assert.Contains("Beamter_03", antwort);

                    // Pflegerechner (010): calc ohne Zusatzdaten meldet den Fehler in der Antwort, nicht als SOAP-Fault.
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://tempuri.org/IService_Pflegerechner/calc\"";
                    antwort = client.UploadString(basis + "Leben/Service_Pflegerechner.svc",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><calc xmlns=\"http://tempuri.org/\"><cp/><dt/></calc></s:Body></s:Envelope>");
                    Assert.Contains("<calcResponse", antwort);
                    Assert.Contains("Key>Service<", antwort);

                    // .asmx der Webanwendung (030): Altersvorsorge-Rechnung, ohne Datenbank.
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://vorsorge.example/calc_ALTER\"";
                    antwort = client.UploadString(basis + "REST/VorsorgeLeben.asmx",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><calc_ALTER xmlns=\"http://vorsorge.example/\"><gebDat>01.01.1980</gebDat><gesch>1</gesch><beruf>Baecker</beruf><ledig>1</ledig><JahresBrutto>40000</JahresBrutto><AnzahlKinder>0</AnzahlKinder><rente>67</rente><beitrag>100</beitrag></calc_ALTER></s:Body></s:Envelope>");
                    Assert.Contains("<calc_ALTERResult>", antwort);

                    // bAV-Rechnung (019 über BAVLeben.asmx): die Renten liest sie aus den Verläufen der Rechenkern-Vertretung,
                    // und sie steigen mit dem Umwandlungsbetrag.
                    Func<int, decimal> rente = betrag =>
                    {
                        client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                        client.Headers["SOAPAction"] = "\"http://rechner.example/calc\"";
                        string bav = client.UploadString(basis + "REST/BAVLeben.asmx",
                            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><calc xmlns=\"http://rechner.example/\"><bruttoeinkommen>2900</bruttoeinkommen><gebDat>1988-02-20</gebDat><AnzahlKinder>0</AnzahlKinder><Lohnsteuerklasse>1</Lohnsteuerklasse><Bundesland>1</Bundesland><Kirchensteuer>false</Kirchensteuer><Rentenalter>67</Rentenalter><Nettoaufwand>" + betrag + "</Nettoaufwand><UmwandlungVWL>0</UmwandlungVWL><AGZuschuss>0</AGZuschuss><Anlagestrategie>0</Anlagestrategie></calc></s:Body></s:Envelope>");
                        var wert = Regex.Match(bav, "GesamtRente</Schluessel><Wert[^>]*>([0-9.,]+)<");
                        Assert.True(wert.Success, bav);
                        return decimal.Parse(wert.Groups[1].Value.Replace(".", ","), new System.Globalization.CultureInfo("de-DE"));
                    };
                    decimal klein = rente(60), gross = rente(120);
                    Assert.True(klein > 0 && gross > klein, klein + " / " + gross);

                    // bAV-Gruppenangebot (075): ohne Druckvorlagen entsteht kein Gruppen-PDF, die Notfallliste hält beide Tabellen.
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://tempuri.org/IService_bAVGruppenangebot_Neu/erstelleGruppenangebot\"";
                    const string a = " xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";
                    antwort = client.UploadString(basis + "Leben/Service_bAVGruppenangebot_Neu.svc",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><erstelleGruppenangebot xmlns=\"http://tempuri.org/\"><cp/><stapel>" + Stapel() + "</stapel>"
                        + "<ueberschriften" + a + "><a:ArrayOfstring/><a:ArrayOfstring/><a:ArrayOfstring/><a:ArrayOfstring/><a:ArrayOfstring><a:string>Name</a:string></a:ArrayOfstring></ueberschriften>"
                        + "<ergebnisse" + a + "/><CalneDexStrings" + a + "/><exceldaten" + a + "><a:ArrayOfArrayOfstring><a:ArrayOfstring><a:string>Muster-Liste</a:string></a:ArrayOfstring></a:ArrayOfArrayOfstring>"
                        + "<a:ArrayOfArrayOfstring><a:ArrayOfstring><a:string>Muster-Vertrag</a:string></a:ArrayOfstring></a:ArrayOfArrayOfstring></exceldaten><fehler" + a + "/></erstelleGruppenangebot></s:Body></s:Envelope>");
                    string liste = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Match(antwort, "m_Item7>([^<]*)<").Groups[1].Value));
                    Assert.Contains("Muster-Vertrag", liste);
                    Assert.Contains("Muster-Liste", liste);
                }
                finally
                {
                    xsp.Kill();
                    xsp.WaitForExit(10000);
                }
            }
        }

        /// <summary>Ein Stapel, wie ihn der Client schickt: "Stapel:" und das gespeicherte bAV-Serienangebot (Direktversicherung) in Base64.</summary>
        private static string Stapel()
        {
            var angebot = new BT_BAVSerienangebot();
            var weg = new BT_ErfassungsfeldInfo<string> { Schluessel = "Durchfuehrungsweg" };
            weg.SetWert("Direktversicherung");
            angebot.SetWert(new List<BT_ErfassungsfeldInfo> { new BT_ErfassungsfeldInfo { Schluessel = "Allgemein", KindInfos = new List<BT_ErfassungsfeldInfo> { weg } } });
            var stream = new MemoryStream();
            angebot.AngebotSpeichern(stream);
            return "Stapel:" + Convert.ToBase64String(stream.ToArray());
        }
    }
}
