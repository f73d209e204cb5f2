using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using SYRIVO;
using SYRIVO.Service;
using Xunit;

namespace Program.Tests.DB
{
    /// <summary>
    /// Service1 (089) und KUDBSVC (011) gegen den SQL-Server-Ersatz (stubs/SqlServer), den jeder Test aus seinem bin
    /// auf dem Port 14331 der App.config mit einem leeren Datenordner startet.
    /// </summary>
    public class SqlServerTests
    {
        [Fact]
        public void Service1_Login_Optionen_und_Logout()
        {
            using (SqlServerStarten())
            {
                var cp = new CallPara { client_id = Guid.NewGuid(), UserCreds = @"TEST\anmelder", commands = new List<string>() };
                var dienst = new Service1();
                dienst.Login(cp, cp.UserCreds, "online", false);
                // wie der Host (109) nach der Anmeldung: die Sitzung in T_Session
                using (var logger = new Logger()) logger.Session_Insert(cp.UserCreds, cp.client_id, "none");

                Assert.Equal("", dienst.getOptions(cp, "anmelder").data.NavigationSelection);
                dienst.setOptions(cp, "anmelder", new Options { NavigationSelection = "Leben/Rente", GraphIn3D = true });
                var optionen = dienst.getOptions(cp, "anmelder").data;
                Assert.Equal("Leben/Rente", optionen.NavigationSelection);
                Assert.True(optionen.GraphIn3D);
                Assert.Equal(1, dienst.Logout(cp, "anmelder", null).data);
            }
        }

        [Fact]
        public void KUDBSVC_speichert_Kunde_mit_Angebot_und_laedt_ihn()
        {
            using (SqlServerStarten())
            {
                var clientId = Guid.NewGuid();
                using (var logger = new Logger()) logger.Session_Insert(@"TEST\vermittler", clientId, "none");
                var auth = new KUDBSVC.Zugangsdaten { Benutzer = "vermittler", UserCredentials = Ticket(@"TEST\vermittler", clientId) };
                var kudb = new KUDBSVC.KUDB();
                var kunde = new KUDBSVC.Kunde { Name = "Muster", Vorname = "Erika", Geburtsdatum = new DateTime(1980, 5, 17), IstMitarbeiter = false };
                var angebot = new KUDBSVC.Angebot { Sparte = "Leben", Produkt = "Rente", Beitrag = 123.45m, IstArchiv = false };

                kudb.AngebotKundeSpeichern(auth, ref kunde, ref angebot);
                KUDBSVC.Kunde geladen;
                var angebote = kudb.AngeboteKundeLaden(auth, kunde.KuID, out geladen);

                Assert.Equal("Erika", geladen.Vorname);
                Assert.Equal(new DateTime(1980, 5, 17), geladen.Geburtsdatum);
                Assert.Single(angebote);
                Assert.Equal(angebot.AngID, angebote[0].AngID);
                Assert.Equal(123.45m, angebote[0].Beitrag);
                auth.UserCredentials = Ticket(@"TEST\vermittler", Guid.NewGuid());
                Assert.Equal("ZeBRA Ticket ungültig.", Assert.Throws<Exception>(() => kudb.AngeboteKundeLaden(auth, kunde.KuID, out geladen)).Message);
            }
        }

        /// <summary>das Ticket, das der Client schickt: Base64 eines JSON-Objekts mit UserCreds und client_id</summary>
        static string Ticket(string benutzer, Guid clientId)
        {
            var daten = new Dictionary<string, string> { { "UserCreds", benutzer }, { "client_id", clientId.ToString() } };
            var strom = new MemoryStream();
            new DataContractJsonSerializer(typeof(Dictionary<string, string>)).WriteObject(strom, daten);
            return Convert.ToBase64String(strom.ToArray());
        }

        const int Port = 14331;

        static SqlServerTests()
        {
            // Jeder neue Logger lädt sonst die Benutzerverwaltung vor (PreLoadBerechtigungInCache); dieser Ladeversuch
            // hinterlässt unter Mono einen Thread, der den Testprozess nicht enden lässt. Die Abläufe brauchen ihn nicht.
            typeof(Logger).GetField("preLoadedBerechtigungInCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, true);
        }

        static IDisposable SqlServerStarten()
        {
            string wurzel = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(wurzel, "Program.sln")))
                wurzel = Path.GetDirectoryName(wurzel.TrimEnd(Path.DirectorySeparatorChar));
            string daten = Path.Combine(Path.GetTempPath(), "sqlserver-test-" + Guid.NewGuid().ToString("N"));
            var prozess = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(wurzel, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe")
                + "\" --port " + Port + " --data \"" + daten + "\" --schemas \"" + wurzel + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            for (int versuch = 0; ; versuch++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) when (versuch < 100 && !prozess.HasExited) { Thread.Sleep(100); }
            }
            Assert.False(prozess.HasExited, "SqlServer.exe beendet (Port " + Port + " belegt?)");
            return new Beenden(prozess, daten);
        }

        sealed class Beenden : IDisposable
        {
            readonly Process prozess;
            readonly string daten;
            public Beenden(Process prozess, string daten) { this.prozess = prozess; this.daten = daten; }
            public void Dispose()
            {
                prozess.Kill();
                prozess.WaitForExit(10000);
                Directory.Delete(daten, true);
            }
        }
    }
}
