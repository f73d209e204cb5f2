using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class KonsolenHostTests
    {
        /// <summary>
        /// Startet den Konsolen-Host 109 (SYRIVO.Service.Host.exe aus seinem bin, mit seiner .exe.config) auf
        /// einem freien Port, netsh ist der Stand-in aus stubs/netsh (auf PATH). S antwortet auf isAlive, D auf
        /// einen Keep-Alive-Aufruf von a ("PI", ohne Datenbank); dessen Logzeile "aSTART" öffnet Kranken.
        /// </summary>
        [Fact]
        public void Host_oeffnet_S_D_und_nach_aSTART_Kranken()
        {
            string wurzel = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(wurzel, "109_SYRIVO")))
                wurzel = Path.GetDirectoryName(wurzel.TrimEnd(Path.DirectorySeparatorChar));
            // bin/<Konfiguration>/net48 des Tests entspricht bin/<Konfiguration>/net48 des Hosts.
            string konfiguration = Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));
            string exe = Path.Combine(wurzel, "109_SYRIVO", "bin", konfiguration, "net48", "SYRIVO.Service.Host.exe");
            var frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            string reservierungen = Path.Combine(Path.GetTempPath(), "urlacl-" + Guid.NewGuid().ToString("N"));
            var startInfo = new ProcessStartInfo("mono", "\"" + exe + "\" http://localhost:" + port + "/Navigation")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(wurzel, "stubs", "netsh") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            startInfo.EnvironmentVariables["NETSH_URLACL_FILE"] = reservierungen;
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            var ausgabe = new StringBuilder();
            string basis = "http://localhost:" + port + "/Navigation/";
            using (var host = Process.Start(startInfo))
            using (var client = new WebClient())
            {
                host.OutputDataReceived += (_s, _e) => { lock (ausgabe) ausgabe.AppendLine(_e.Data); };
                host.BeginOutputReadLine();
                try
                {
                    string antwort = null;
                    for (int versuch = 0; antwort == null; versuch++)
                    {
                        try { antwort = client.DownloadString(basis + "SV/S.svc/isAlive"); }
                        catch (WebException) when (versuch < 60 && !host.HasExited) { Thread.Sleep(1000); }
                    }
                    Assert.Equal("{\"isAliveResult\":true}", antwort);

                    client.Headers["Content-Type"] = "application/json";
                    antwort = client.UploadString(basis + "SV/D.svc/a",
                        "{\"dt\":{\"tic\":\"" + Guid.NewGuid() + "\",\"sid\":\"22222222-2222-2222-2222-222222222222\",\"bt\":\"LV\",\"ta\":3,\"j\":[\"PI\"]}}");
                    Assert.Contains("\"sid\":\"22222222-2222-2222-2222-222222222222\"", antwort);
                    Assert.Matches("\"tic\":\"[0-9a-f-]{36}\"", antwort);

                    string kranken = "Host Service_WSKrankenSpezial Opened " + basis + "Kranken/Service_WSKrankenSpezial.svc";
                    for (int versuch = 0; versuch < 30; versuch++)
                    {
                        lock (ausgabe)
                            if (ausgabe.ToString().Contains(kranken))
                                break;
                        Thread.Sleep(1000);
                    }
                    lock (ausgabe)
                        Assert.Contains(kranken, ausgabe.ToString());
                }
                finally
                {
                    host.Kill();
                    host.WaitForExit(10000);
                    File.Delete(reservierungen);
                }
            }
        }

        /// <summary>
        /// Ein Dienst, geöffnet mit den Einstellungen des Hosts (seine .exe.config in einer eigenen Domäne), wie der Host
        /// Kranken öffnet: der öffnende Thread behält keine Transaktion. Mit Monos Hilfeseite auf der wsHttpBinding der
        /// Metadaten bliebe eine offen, in die sich jede spätere SqlConnection des Threads einträgt (SYRIVO gesperrt).
        /// </summary>
        [Fact]
        public void Host_Dienst_oeffnen_hinterlaesst_keine_Transaktion()
        {
            string wurzel = LebenRechnerTests.Wurzel();
            string konfiguration = Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));
            var domaene = AppDomain.CreateDomain("Host", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(wurzel, "109_SYRIVO", "bin", konfiguration, "net48", "SYRIVO.Service.Host.exe.config")
            });
            domaene.SetData("url", "http://localhost:" + LebenRechnerTests.FreierPort() + "/Navigation/Kranken/Service_WSKrankenSpezial");
            domaene.DoCallBack(KrankenOeffnen);
            Assert.Equal("keine", domaene.GetData("transaktion"));
        }

        static void KrankenOeffnen()
        {
            string url = (string)AppDomain.CurrentDomain.GetData("url");
            var dienst = new System.ServiceModel.ServiceHost(typeof(SYRIVO.Service.RD.WSKrankenSpezial.Service_WSKrankenSpezial), new Uri(url + "dummy.svc"));
            dienst.AddServiceEndpoint(typeof(SYRIVO.Service.RD.WSKrankenSpezial.IService_WSKrankenSpezial), new System.ServiceModel.BasicHttpBinding(), new Uri(url + ".svc"));
            dienst.Open();
            AppDomain.CurrentDomain.SetData("transaktion", System.Transactions.Transaction.Current == null ? "keine" : "offen");
            dienst.Abort();
        }
    }
}
