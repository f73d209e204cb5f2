using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Program.Tests.Host
{
    public class UrlReservierungTests
    {
        /// <summary>
        /// Startet SYRIVO.Service.Host.Endpoints.exe (124) wie der Host 109 mit der Basisadresse; netsh ist der
        /// Stand-in aus stubs/netsh (auf PATH), der seine Reservierungen in einer Datei im Temp-Ordner hält.
        /// </summary>
        [Fact]
        public void Reserviert_die_sechs_Pfade_ueber_netsh()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "netsh")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd(Path.DirectorySeparatorChar));
            string reservierungen = Path.Combine(Path.GetTempPath(), "urlacl-" + Guid.NewGuid().ToString("N"));
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYRIVO.Service.Host.Endpoints.exe") + "\" http://localhost:2000/Navigation/*")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(stubs, "stubs", "netsh") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            startInfo.EnvironmentVariables["NETSH_URLACL_FILE"] = reservierungen;
            try
            {
                using (var prozess = Process.Start(startInfo))
                {
                    string ausgabe = prozess.StandardOutput.ReadToEnd();
                    Assert.True(prozess.WaitForExit(20000), "Endpoints.exe endet nicht");
                    Assert.True(prozess.ExitCode == 0, ausgabe);
                    Assert.Contains("URL reservation successfully added", ausgabe);
                }
                var urls = File.ReadAllLines(reservierungen).Select(_z => _z.Split('\t')[0]).ToArray();
                Assert.Equal(new[] { "/", "/Analyse/", "/BieneMaja/", "/Allg/", "/XAPLoader/", "/Leben/" }.Select(_p => "http://+:2000/Navigation" + _p), urls);
            }
            finally
            {
                File.Delete(reservierungen);
            }
        }
    }
}
