using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using SV_WSKrankenSpezial;
using SYRIVO.Service.RD.WSKrankenSpezial;
using Xunit;

namespace Program.Tests.Kranken
{
    /// <summary>
    /// Beiträge der Krankentarife aus den mitgelieferten Beispiel-Beitragstabellen (049), berechnet
    /// über den Kranken-Webdienst (127) wie ihn der Konsolenhost anbietet.
    /// </summary>
    public class KrankenBeitragTests
    {
        private static BerechneZahnZusatzResponse Zahn(int _modus, DateTime _geburtsdatum)
        {
            var antwort = new Service_WSKrankenSpezial().BerechneZahnZusatz(
                new BerechneZahnZusatzRequest { Geburtsdatum = _geburtsdatum, Modus = _modus });
            Assert.True(antwort.MeldungsArt == MeldungsArt.OK, antwort.Meldung);
            return antwort;
        }

        [Fact]
        public void ZahnZusatzSteigtMitDemEintrittsalterUndUnterscheidetDieAbsicherung()
        {
            DateTime jung = DateTime.Today.AddYears(-30), alt = DateTime.Today.AddYears(-60);

            decimal komfortJung = Zahn(1, jung).BeitragZEP80.Value;
            decimal komfortAlt = Zahn(1, alt).BeitragZEP80.Value;
            decimal standardJung = Zahn(2, jung).BeitragZR.Value;

            Assert.True(komfortAlt > komfortJung, komfortJung + " / " + komfortAlt);
            Assert.NotEqual(komfortJung, standardJung);
        }

        [Fact]
        public void PflegekostenMitVorgegebenenLeistungen()
        {
            object antwort = new Service_WSKrankenSpezial().Pflegekosten(new PflegeAppRequest
            {
                Bundesland = "Bayern_BY",
                Geburtsdatum = DateTime.Today.AddYears(-50),
                Ptf1 = 600, Ptf2 = 900, Ptf3 = 1200, Pts = 600
            });

            var fehler = antwort as PflegeError;
            Assert.True(fehler == null, fehler == null ? null : fehler.Err);
            var pflege = (PflegeAppResponse)antwort;
            Assert.Equal(new[] { 20, 10, 10 }, new[] { pflege.PTF1, pflege.PTF2, pflege.PTF3 });
            Assert.Equal(20, pflege.PTS);
            Assert.True(pflege.BeitragPTF > 0 && pflege.BeitragPTS > 0);
            Assert.True(pflege.Beitrag >= pflege.BeitragPTF + pflege.BeitragPTS);
        }

        /// <summary>
        /// Zulagenoptimierte Pflegekosten: NPV (nur bei monatlicher Zahlweise) und PTS werden gerechnet, der Beitrag
        /// steigt mit dem Eintrittsalter.
        /// </summary>
        [Fact]
        public void PflegekostenZulagenoptimiertSteigtMitDemEintrittsalter()
        {
            double jung = 0;
            foreach (int jahre in new[] { 30, 60 })
            {
                object antwort = new Service_WSKrankenSpezial().Pflegekosten(new PflegeAppRequest
                {
                    IstZulagenOptimiert = true, Bundesland = "Bayern_BY", Geburtsdatum = DateTime.Today.AddYears(-jahre),
                    Ptf1 = -1, Ptf2 = -1, Ptf3 = -1, Pts = -1
                });
                var pflege = antwort as PflegeAppResponse;
                Assert.True(pflege != null, antwort is PflegeError ? ((PflegeError)antwort).Err : null);
                Assert.True(pflege.BeitragNPV > 0 && pflege.Beitrag > jung, pflege.Beitrag + " / " + jung);
                jung = pflege.Beitrag;
            }
        }

        /// <summary>
        /// Stellt eine Beitragshistorie als Ressource bereit, wie BT_BTRG sie über GetObject als byte[] liest.
        /// </summary>
        private class HistorieRessourcen : System.Resources.ResourceManager
        {
            public override object GetObject(string name)
            {
                return name == "bthist_test" ? System.Text.Encoding.ASCII.GetBytes("XU M REF x x 010120 123.45\n") : null;
            }
        }

        /// <summary>
        /// Die Beiträge der Beitragshistorie stehen mit Dezimalpunkt in der Tabelle; unter deutscher Kultur
        /// bleibt 123.45 ein Beitrag von 123,45.
        /// </summary>
        [Fact]
        public void BeitragshistorieLiestDezimalpunktUnterDeutscherKultur()
        {
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var historie = new SYRIVO.Net.BL.Kranken.BT_BTRG(new HistorieRessourcen()).BeitragsHistorieLesen("bthist_test", 0);
                Assert.Equal(123.45m, historie["XUMEIN"].EntBeitrag.Values.Single());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }
        }

        /// <summary>
        /// Eine Person über dem Höchsteintrittsalter der Vollversicherung (65) bekommt in der Auswahl der
        /// Versicherungsart keine Vollversicherung mehr angeboten, nur Zusatzversicherung und die Option.
        /// </summary>
        [Fact]
        public void VersicherungsartOhneVollversicherungUeberDemHoechsteintrittsalter()
        {
            var produkt = new SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt { Beginn_DateTime = DateTime.Today };
            var person = new SYRIVO.Net.DM.Bipro.Partner.BT_Person { Geburtsdatum_DateTime = DateTime.Today.AddYears(-70) };
            string hinweis;
            var liste = SYRIVO.Net.BL.Kranken.Auswahllisten.BT_VersicherungsartInfo.AuswahlListe(person, produkt, null, out hinweis);

            var schluessel = liste.Select(_e => _e.Schluessel).ToList();
            Assert.DoesNotContain(SYRIVO.Net.BL.Kranken.Auswahllisten.BT_VersicherungsartInfo.Vollversicherung.Schluessel, schluessel);
            Assert.Contains(SYRIVO.Net.BL.Kranken.Auswahllisten.BT_VersicherungsartInfo.Zusatzversicherung.Schluessel, schluessel);
        }

        /// <summary>
        /// Ein Alterszuschlag auf einem Tarif mit Risikozuschlag ersetzt nur den gesetzlichen Zuschlag.
        /// </summary>
        [Fact]
        public void Alterszuschlag_laesst_den_Risikozuschlag_des_Tarifs_stehen()
        {
            var tarif = new SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif();
            tarif.Kondition.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition
            {
                KategorieID = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKategorieIDBasis.Zuschlag,
                ArtID = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis.RisikoZuAbschlag,
                Wert = 10m
            });

            SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AlterszuschlagInfo.Setter(tarif, "Z25");

            Assert.True(tarif.HatRisikozuschlag());
            Assert.Equal("Z25", SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AlterszuschlagInfo.Getter(tarif));
        }

        /// <summary>
        /// Die Auslandsreisekrankenversicherung, wie die Erfassung sie mit dem Tarif Auslandsreise wählt, wird angesetzt
        /// und als gewählt gelesen.
        /// </summary>
        [Fact]
        public void Auslandsreise_wird_mit_ihrem_Tarif_angesetzt()
        {
            var produkt = new SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt();
            string auslandsreise = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.Auslandsreise.ToString();

            SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AuslandsreiseInfo.FuelleBipro(auslandsreise, produkt, SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AuslandsreiseInfo.Alle());

            Assert.Equal(auslandsreise, SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AuslandsreiseInfo.GetWert(produkt, SYRIVO.Net.BL.Kranken.Auswahllisten.BT_AuslandsreiseInfo.Alle()));
        }

        /// <summary>
        /// Die gewählte Pflegevorgabe "Tagessatz" wird im Produkt gespeichert und als dieselbe Anzeige gelesen.
        /// </summary>
        [Fact]
        public void Pflegevorgabe_Tagessatz_bleibt_gewaehlt()
        {
            var produkt = new SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt();

            SYRIVO.Net.BL.Kranken.Auswahllisten.BT_VorgabePflegeInfo.FuelleBipro("Tagessatz", produkt);

            Assert.Equal("Tagessatz", SYRIVO.Net.BL.Kranken.Auswahllisten.BT_VorgabePflegeInfo.Create(produkt));
        }

        /// <summary>
        /// Berufskriterien derselben Person (Arzt) aus dem Zwischenspeicher für einen zweiten Fall ohne Mitarbeiter:
        /// die zuerst gelieferten Kriterien behalten ihre Mitarbeiterangabe.
        /// </summary>
        [Fact]
        public void Berufskriterien_aus_dem_Zwischenspeicher_behalten_die_Angaben_ihres_Falls()
        {
            string partnerId = Guid.NewGuid().ToString();
            Func<int, SYRIVO.Net.DM.Bipro.Partner.BT_Person> person = _mitarbeiter => new SYRIVO.Net.DM.Bipro.Partner.BT_Person
            {
                PartnerID = partnerId,
                Berufstaetigkeit = new SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit { KVBeruf = "Arzt", Mitarbeiteranzahl = _mitarbeiter }
            };
            var basis = new SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag());

            var mitMitarbeitern = basis.GetBerufkriterien(basis.Daten, person(3));
            basis.GetBerufkriterien(basis.Daten, person(0));

            Assert.True(mitMitarbeitern.HatMitarbeiter);
        }

        /// <summary>
        /// REST-Endpunkt Pflegekosten (127) wie im Web.config: webHttp mit JSON-Abfrage und dem Dienstverhalten
        /// ErgebnisTypBekannt (022); die als object deklarierte Antwort kommt mit Beiträgen als JSON an.
        /// </summary>
        [Fact]
        public void PflegekostenRestAntwortetMitEmpfohlenenLeistungenInJson()
        {
            var frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            var host = new ServiceHost(typeof(Service_WSKrankenSpezial), new Uri("http://localhost:" + port + "/Kranken"));
            host.AddServiceEndpoint(typeof(IRestService_WSKrankenSpezial), new WebHttpBinding(), "rest").Behaviors.Add(new SYRIVO.Net.Global.Wcf.JsonQueryStringHttpBehavior());
            host.Description.Behaviors.Add(new SYRIVO.Net.Service.Leben.ErgebnisTypBekannt());
            // ohne Hilfeseite: Monos Vorgabe (wsHttpBinding) ließe eine Transaktion auf dem Testthread offen
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            try
            {
                string anfrage = "{\"Bundesland\":\"Bayern_BY\",\"Geburtsdatum\":\"\\/Date(327196800000)\\/\",\"Ptf1\":-1,\"Ptf2\":-1,\"Ptf3\":-1,\"Pts\":-1}";
                byte[] json = new WebClient().DownloadData("http://localhost:" + port + "/Kranken/rest/Pflegekosten?request=" + Uri.EscapeDataString(anfrage));
                var pflege = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(object), new[] { typeof(PflegeAppResponse), typeof(PflegeError) })
                    .ReadObject(new System.IO.MemoryStream(json)) as PflegeAppResponse;
                Assert.True(pflege != null, System.Text.Encoding.UTF8.GetString(json));
                Assert.True(pflege.Beitrag > 0 && pflege.PTF1 > 0, System.Text.Encoding.UTF8.GetString(json));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
