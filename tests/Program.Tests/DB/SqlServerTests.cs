using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using SYRIVO;
using SYRIVO.Service;
using Xunit;

namespace Program.Tests.DB
{
    /// <summary>
    /// Service1 (089) und KUDBSVC (011) gegen den SQL-Server-Ersatz (stubs/SqlServer) der Sammlung SqlServerErsatz
    /// (Port 14339 der App.config, frischer Datenordner).
    /// </summary>
    [Collection("SqlServerErsatz")]
    public class SqlServerTests
    {
        [Fact]
        public void Service1_Login_Optionen_und_Logout()
        {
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
        public void Service1_Dateiausgabe_nur_in_gueltiger_Sitzung()
        {
            var cp = new CallPara { client_id = Guid.NewGuid(), UserCreds = @"TEST\ablage", commands = new List<string>() };
            var fremd = new CallPara { client_id = Guid.NewGuid(), UserCreds = @"TEST\fremd", commands = new List<string>() };
            using (var logger = new Logger()) logger.Session_Insert(cp.UserCreds, cp.client_id, "none");
            var dienst = new Service1();
            Guid id = Guid.NewGuid(), idFremd = Guid.NewGuid();

            Assert.Equal(1, dienst.insertFO(cp, "ablage", cp.UserCreds, id, new TimeSpan(1, 0, 0), "a.pdf", new byte[] { 1, 2, 3 }).data);
            Assert.Equal(new byte[] { 1, 2, 3 }, dienst.getFO(cp, "ablage", cp.UserCreds, id).data);
            Assert.Null(dienst.getFO(fremd, "fremd", fremd.UserCreds, id).data);
            Assert.Equal(0, dienst.insertFO(fremd, "fremd", fremd.UserCreds, idFremd, new TimeSpan(1, 0, 0), "b.pdf", new byte[] { 4 }).data);
            Assert.Empty(dienst.getFO(cp, "ablage", cp.UserCreds, idFremd).data);
        }

        [Fact]
        public void KUDBSVC_speichert_Kunde_mit_Angebot_und_laedt_ihn()
        {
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

        /// <summary>
        /// Service1.Login (089) mit gewähltem Profil, wie xsp4 die Webanwendung an der Wurzel ihrer Site bedient: die Rechte
        /// der Kennung des Profils holt Service1 beim Berechtigungsdienst (034) in Berechtigung/ neben Service1.svc an der
        /// Adresse PrivateServiceBaseUrl; admin01 der Beispieldaten (Rolle Administration) hat die Rechte Leben und Kranken.
        /// </summary>
        [Fact]
        public void Service1_Login_holt_Rechte_der_Profilkennung_beim_Berechtigungsdienst()
        {
            string basis = "http://localhost:" + Program.Tests.Host.LebenRechnerTests.FreierPort();
            var service1 = new ServiceHost(typeof(Service1), new Uri(basis + "/Service1.svc"));
            service1.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
            var berechtigung = new ServiceHost(typeof(Service_Berechtigung), new Uri(basis + "/Berechtigung/Service_Berechtigung.svc"));
            berechtigung.AddServiceEndpoint(typeof(IService_Berechtigung), new BasicHttpBinding(), "");
            string vorher = ConfigCollection.PrivateServiceBaseUrl;
            ConfigCollection.PrivateServiceBaseUrl = basis;
            try
            {
                foreach (var dienst in new[] { service1, berechtigung })
                {
                    // ohne Hilfeseite: Monos Vorgabe (wsHttpBinding) ließe eine Transaktion auf dem Testthread offen
                    dienst.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
                    dienst.Open();
                }
                var cp = new CallPara { client_id = Guid.NewGuid(), UserCreds = @"TEST\anmelder", SelctProfile = "P1",
                    CompleteProfileData = "<A1_01_Bezeichnung>P1</A1_01_Bezeichnung><A3_06_Kennung>admin01</A3_06_Kennung>" };
                var kanal = new ChannelFactory<IService1>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, basis + "/Service1.svc").CreateChannel();
                var rechte = kanal.Login(cp, cp.UserCreds, "online", false).data.rights;

                Assert.Equal(new[] { "Leben", "Kranken" }, rechte.Where(r => r.Item1 == sec_Rights.BENUTZER_EINSCHRAENKUNG_NEU).Select(r => r.Item2));
            }
            finally
            {
                ConfigCollection.PrivateServiceBaseUrl = vorher;
                service1.Abort();
                berechtigung.Abort();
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
    }
}
