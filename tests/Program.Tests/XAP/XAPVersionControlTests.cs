using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Program.Tests.XAP
{
    public class XAPVersionControlTests
    {
        /// <summary>
        /// Startet SYRIVO.Service.RD.XAPVersionControl.exe (112) mit dem Pfad der Versionsliste; im selben
        /// Ordner liegt ein Paket Client.xap mit Client.dll (hier eine Kopie von SharpZipLib).
        /// </summary>
        [Fact]
        public void Schreibt_die_Dateiversion_jedes_Pakets_in_die_Liste()
        {
            string ordner = Path.Combine(Path.GetTempPath(), "xap-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ordner);
            string dll = typeof(ZipOutputStream).Assembly.Location;
            try
            {
                using (var zip = new ZipOutputStream(File.Create(Path.Combine(ordner, "Client.xap"))))
                {
                    zip.PutNextEntry(new ZipEntry("AppManifest.xaml"));
                    zip.PutNextEntry(new ZipEntry("Client.dll"));
                    byte[] inhalt = File.ReadAllBytes(dll);
                    zip.Write(inhalt, 0, inhalt.Length);
                }
                string liste = Path.Combine(ordner, "XAPVersion.xml");
                var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYRIVO.Service.RD.XAPVersionControl.exe") + "\" \"" + liste + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (var prozess = Process.Start(startInfo))
                    Assert.True(prozess.WaitForExit(20000), "XAPVersionControl.exe endet nicht");

                XElement paket = XDocument.Load(liste).Descendants("XAPFile").Single();
                Assert.Equal("Client.xap", paket.Element("Name").Value);
                Assert.Equal(FileVersionInfo.GetVersionInfo(dll).FileVersion, paket.Element("Version").Value);
                Assert.Equal(new[] { "Client.xap", "XAPVersion.xml" }, Directory.GetFiles(ordner).Select(Path.GetFileName).OrderBy(_n => _n));
            }
            finally
            {
                Directory.Delete(ordner, true);
            }
        }
    }
}
