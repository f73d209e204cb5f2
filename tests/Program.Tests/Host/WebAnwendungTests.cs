using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Program.Tests.Host
{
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

                    // .asmx der Webanwendung (030): Altersvorsorge-Rechnung, ohne Datenbank.
                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"http://vorsorge.example/calc_ALTER\"";
                    antwort = client.UploadString(basis + "REST/VorsorgeLeben.asmx",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><calc_ALTER xmlns=\"http://vorsorge.example/\"><gebDat>01.01.1980</gebDat><gesch>1</gesch><beruf>Baecker</beruf><ledig>1</ledig><JahresBrutto>40000</JahresBrutto><AnzahlKinder>0</AnzahlKinder><rente>67</rente><beitrag>100</beitrag></calc_ALTER></s:Body></s:Envelope>");
                    Assert.Contains("<calc_ALTERResult>", antwort);
                }
                finally
                {
                    xsp.Kill();
                    xsp.WaitForExit(10000);
                }
            }
        }
    }
}
