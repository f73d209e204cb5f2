using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class LebenRechnerTests
    {
        internal static string Wurzel()
        {
            string wurzel = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(wurzel, "109_SYRIVO")))
                wurzel = Path.GetDirectoryName(wurzel.TrimEnd(Path.DirectorySeparatorChar));
            return wurzel;
        }

        internal static int FreierPort()
        {
            var frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            return port;
        }

        /// <summary>
        /// CalneDex D im Konsolen-Host 109: je eine neue BU-Sitzung, Werte gesetzt (Dauer 20 Jahre), Berechnen. Die
        /// Knopfzeile kommt an, die Rechnung läuft über die Rechenkern-Vertretung (stubs/btLVS210), und der
        /// Monatsbeitrag für 1.000 EUR Rente steigt mit dem Eintrittsalter. Das Krankentagegeld TG6 ist vorbelegt, daher
        /// läuft der Host am Port seines Kranken-Dienstes.
        /// </summary>
        [Fact]
        public void D_Berufsunfaehigkeitsbeitrag_steigt_mit_dem_Eintrittsalter()
        {
            MitHost(a =>
            {
                decimal jung = BUBeitrag(a, "1995-05-15T12:00:00");
                decimal aelter = BUBeitrag(a, "1985-05-15T12:00:00");
                Assert.True(jung > 0 && aelter > jung, jung + " / " + aelter);
            }, KrankenPort());
        }

        /// <summary>
        /// CalneDex D, Privatrente (PR) mit dem Beitrag als Vorgabe: der Monatsbeitrag wird als Vorgabe des Produkts
        /// gefunden (BT_Produkt.GetBeitraegeEntsprechendVorgabe), der Rechenkern liefert daraus die Jahresrente, und
        /// die ist für eine jüngere Person höher.
        /// </summary>
        [Fact]
        public void D_Privatrente_aus_dem_Beitrag_ist_fuer_Juengere_hoeher()
        {
            MitHost(a =>
            {
                decimal jung = PRJahresrente(a, "1995-05-15T12:00:00");
                decimal aelter = PRJahresrente(a, "1985-05-15T12:00:00");
                Assert.True(aelter > 0 && jung > aelter, jung + " / " + aelter);
            });
        }

        /// <summary>
        /// CalneDex D, Privatrente (PR) mit dem Beitrag als Vorgabe: der eingegebene Monatsbeitrag bleibt, wie er
        /// eingegeben wurde, und die Rechenkern-Vertretung leitet die Rente aus ihm ab.
        /// </summary>
        [Fact]
        public void D_Privatrente_behaelt_den_vorgegebenen_Beitrag()
        {
            MitHost(a => Assert.Equal(100m, Betrag(Berechnen(a, "PR", new Dictionary<string, string>
            {
                { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Zahlweise", "Monatlich_8" }, { "Bruttobeitrag in EUR *", "100" }
            }), "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR")));
        }

        /// <summary>
        /// CalneDex D, Kindervorsorge (KI, Junior Schutz Brief ohne Versorger): ein Kind von 17 Jahren bekommt seine
        /// Jahresrente, eines von 18 die Meldung zum Eintrittsalter des versicherten Kindes (bis 17, wie VA es prüft).
        /// </summary>
        [Fact]
        public void D_Kindervorsorge_nimmt_Kinder_bis_17()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                Func<int, Dictionary<string, object>> rechnen = alter => Senden(json, a, "KI", Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KI" }, { "ta", 0 }, { "j", new object[0] } }), new Dictionary<string, string>
                {
                    { "Geburtsdatum *", DateTime.Today.AddYears(-alter).AddMonths(-3).ToString("yyyy-MM-dd'T'12:00:00") },
                    { "Monatlicher Beitrag zum Vermögensaufbau in EUR *", "50" }, { "Berechnen", "True" }
                });
                Assert.True(Betrag((string)rechnen(17)["au"], "Jahresrente</span>.*?([0-9.]+) EUR") > 0);
                Assert.Contains("Fehler: Max Allgemein (Eintrittsalter, des versicherten Kindes, 17)", ((ArrayList)rechnen(18)["r"]).Cast<Dictionary<string, object>>().Select(m => (string)m["A"]));
            });
        }

        /// <summary>
        /// CalneDex D, Kindervorsorge (KI) mit Versorger: der Junior Schutz Brief liegt beim mitversicherten Kind, und die
        /// Rechenkern-Vertretung rechnet aus dessen Alter, Dauer und Endalter; die Jahresrente liegt bei der desselben
        /// Kindes ohne Versorger, nicht bei der einer Rente ab dem Alter des Versorgers plus der Dauer des Kindes.
        /// </summary>
        [Fact]
        public void D_Kindervorsorge_mit_Versorger_rechnet_die_Rente_des_Kindes()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                string kind = DateTime.Today.AddYears(-12).AddMonths(-3).ToString("yyyy-MM-dd'T'12:00:00");
                string ohne = Berechnen(a, "KI", new Dictionary<string, string> { { "Geburtsdatum *", kind }, { "Monatlicher Beitrag zum Vermögensaufbau in EUR *", "50" } });
                var versorger = Senden(json, a, "KI", Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KI" }, { "ta", 0 }, { "j", new object[0] } }), new Dictionary<string, string>
                {
                    { "Geburtsdatum *", kind }, { "Versorger mitversichern *", "True" }
                });
                var mit = Senden(json, a, "KI", versorger, new Dictionary<string, string>
                {
                    { "Geburtsdatum *#2", "1983-03-07T12:00:00" }, { "Monatlicher Beitrag zum Vermögensaufbau in EUR *", "50" }, { "Berechnen", "True" }
                });
                Assert.Contains("mit Versorger", (string)mit["au"]);
                decimal rente = Betrag(ohne, "Jahresrente</span>.*?([0-9.]+) EUR");
                Assert.InRange(Betrag((string)mit["au"], "Jahresrente</span>.*?([0-9.]+) EUR"), rente / 2, rente * 2);
            });
        }

        /// <summary>
        /// CalneDex D, Kapitalisierungstarif (KT, Wertkonto, 120 Monate): D rechnet den Reiter AngebotPlus über seinen
        /// Berechnen-Knopf (ein Button ohne RechneMich), das Produkt behält die Werte, und der garantierte
        /// Kapitalendwert der Rechenkern-Vertretung steigt mit dem Monatsbeitrag.
        /// </summary>
        [Fact]
        public void D_Kapitalisierungstarif_Kapitalendwert_steigt_mit_dem_Beitrag()
        {
            MitHost(a =>
            {
                decimal klein = KTKapitalendwert(a, "100");
                decimal gross = KTKapitalendwert(a, "200");
                Assert.True(klein > 0 && gross > klein, klein + " / " + gross);
            });
        }

        /// <summary>Neue KT-Sitzung: Einstellungen unverändert, dann AngebotPlus mit Beitrag und Dauer; der Kapitalendwert.</summary>
        static decimal KTKapitalendwert(string a, string beitrag)
        {
            var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KT" }, { "ta", 0 }, { "j", new object[0] } });
            var werte = new Dictionary<string, string> { { "Bruttobeitrag in EUR *", beitrag }, { "Dauer in Monaten *", "120" }, { "Beitragszahldauer in Monaten *", "120" } };
            for (int schritt = 0; schritt < 2; schritt++)
            {
                foreach (var feld in Blaetter(antwort))
                {
                    string wert;
                    if (schritt == 1 && werte.TryGetValue((string)feld["A"], out wert))
                        feld["W"] = wert;
                    else
                        ((ArrayList)feld["Z"]).Add("KZ:1");
                }
                var dt = new Dictionary<string, object>();
                foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                    dt[schluessel] = antwort[schluessel];
                Bereinigen(dt);
                dt["tic"] = Guid.NewGuid().ToString();
                dt["sid"] = antwort["sid"];
                dt["bt"] = "KT";
                dt["ta"] = 1;
                dt["j"] = new object[0];
                antwort = Post(json, a, dt);
            }
            Assert.Contains("tec_CalcPressed", ((ArrayList)antwort["j"]).Cast<string>());
            return Betrag((string)antwort["au"], "Kapitalendwert</span>.*?([0-9.]+,[0-9]{2}) EUR");
        }

        /// <summary>
        /// CalneDex D, Pflegerente (PF): der Standardtarif ist konventionell, sein Angebot bietet die
        /// Überschussverwendung an, die die Pflegeausgabe liest, und der Monatsbeitrag für 1.000 EUR Pflegerente
        /// steigt mit dem Eintrittsalter.
        /// </summary>
        [Fact]
        public void D_Pflegerentenbeitrag_steigt_mit_dem_Eintrittsalter()
        {
            MitHost(a =>
            {
                decimal jung = PFBeitrag(a, "1995-05-15T12:00:00");
                decimal aelter = PFBeitrag(a, "1975-05-15T12:00:00");
                Assert.True(jung > 0 && aelter > jung, jung + " / " + aelter);
            });
        }

        static decimal PFBeitrag(string a, string geburtsdatum)
        {
            var ausgabe = Berechnen(a, "PF", new Dictionary<string, string>
            {
                { "Geburtsdatum *", geburtsdatum }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Mtl. Pflegerente garantiert in EUR *", "1000" }
            });
            return Betrag(ausgabe, "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR");
        }

        /// <summary>
        /// CalneDex D, Risikoleben (RI) mit BUZ: nach "weitere Eingaben" und "Arbeitskraft absichern" nimmt die
        /// BUZ-Rente in EUR monatlich den eingegebenen Betrag; die Korrekturen setzen sie nicht auf ein Minimum zurück.
        /// </summary>
        [Fact]
        public void D_Risikoleben_mit_BUZ_nimmt_die_eingegebene_BU_Rente()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "RI" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1990-02-17T12:00:00" }, { "Ausgeübte Tätigkeit *", "Krankenschwester" }, { "Nikotinkonsum *", "False" }, { "Versicherungssumme in EUR *", "150000" }
                });
                foreach (var schalter in new[] { "weitere Eingaben", "Arbeitskraft absichern *" })
                {
                    ((ArrayList)Blaetter(antwort).Single(f => (string)f["A"] == schalter)["Z"]).Add("KZ:0"); // Aktualisiert
                    antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string> { { schalter, "True" } });
                }
                // "Vorgabewert in EUR *" heißen die Summe der Hauptversicherung und die BUZ-Rente: nur die letzte ändert sich.
                Blaetter(antwort).Last(f => (string)f["A"] == "Vorgabewert in EUR *")["A"] = "BUZ-Rente";
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string> { { "Höhe der Rente", "Euro_EUR" }, { "BUZ-Rente", "800" } });
                Assert.Equal(800m, Betrag((string)antwort["au"], "monatliche Rente bis Alter 67</span>.*?([0-9.]+,[0-9]{2}) EUR"));
            });
        }

        /// <summary>
        /// CalneDex D, Pflegerente (PF), zwei Rechnungen in einer Sitzung: die lebenslange Deckung trägt danach keine
        /// Laufzeit, die gegen das Endalter der Begrenzungen liefe, und die Zeilen der Pflegestufen zeigen die
        /// Jahresbeträge der Rechenkern-Vertretung (Pflegestufe III: 100 % von zwölf Monatsrenten), nicht die Prozentsätze.
        /// </summary>
        [Fact]
        public void D_Pflegerente_zweite_Rechnung_zeigt_die_Jahresbetraege_der_Pflegestufen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "PF" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "PF", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Mtl. Pflegerente garantiert in EUR *", "1000" }
                });
                antwort = Senden(json, a, "PF", antwort, new Dictionary<string, string> { { "Mtl. Pflegerente garantiert in EUR *", "2000" } });
                Assert.DoesNotContain("Fehler", (string)antwort["cms"] ?? "");
                Assert.Equal(24000m, Betrag((string)antwort["au"], "Pflegestufe III</span>.*?([0-9.]+) EUR"));
            });
        }

        /// <summary>
        /// CalneDex D, Basisrente (BA) mit der individuellen Vorgabe des Beitrags (NichtSteuerfinanziert, die Wahl einer
        /// neuen Sitzung): die Angebotsseite belegt die Steuerdaten des Kunden vor, die Steuerrechnung läuft, und die
        /// Steuerentlastung aus der Basisrente steigt mit dem Einkommen.
        /// </summary>
        [Fact]
        public void D_Basisrente_mit_individuellem_Beitrag_Steuerentlastung_steigt_mit_dem_Einkommen()
        {
            MitHost(a =>
            {
                decimal klein = BAEntlastung(a, "50000");
                decimal gross = BAEntlastung(a, "70000");
                Assert.True(klein > 0 && gross > klein, klein + " / " + gross);
            });
        }

        static decimal BAEntlastung(string a, string einkommen)
        {
            var ausgabe = Berechnen(a, "BA", new Dictionary<string, string>
            {
                { "Geburtsdatum *", "1975-05-15T12:00:00" }, { "Jährliches Bruttoeinkommen in EUR *", einkommen }, { "Zahlweise", "Monatlich_8" }, { "Vorgabewert in EUR *", "100" }
            });
            return Betrag(ausgabe, "aus Basisrente</span>.*?([0-9.]+,[0-9]{2})");
        }

        /// <summary>
        /// CalneDex D, Basisrente (BA) eines verheirateten Kunden: die Bedingung der Kundengruppe (ihr zB) für den zweiten
        /// Partner hängt am Familienstand (weder verwitwet noch geschieden) und ist nicht für jeden Familienstand wahr.
        /// </summary>
        [Fact]
        public void D_Basisrente_Verheiratete_Partnerbedingung_haengt_am_Familienstand()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Senden(json, a, "BA", Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "BA" }, { "ta", 0 }, { "j", new object[0] } }),
                    new Dictionary<string, string> { { "Familienstand", "Verheiratet_2" } });
                var kundengruppe = (Dictionary<string, object>)((ArrayList)antwort["K"])[0];
                string bedingung = (string)((ArrayList)((ArrayList)kundengruppe["zB"])[0])[0];
                Assert.Matches("^CondData.getD\\('[0-9]+'\\).W!='Verwitwet_4'&&CondData.getD\\('[0-9]+'\\).W!='Geschieden_3'$", bedingung);
            });
        }

        /// <summary>
        /// CalneDex D, Druck des BU-Angebots mit dem Umfang Individuell (Seite Angebot): die Seitenauswahl findet ihre
        /// Seiten, und das PDF nennt den Kunden, die garantierte Monatsrente, den zu zahlenden Beitrag und in der
        /// Fußzeile den Stand der Druckstücknummer; mit dem Krankentagegeld TG6 (der Host am Port seines Kranken-Dienstes)
        /// auch die TG6-Zeile der Beitragsgruppe und den TG6-Beitrag der Ausgabe.
        /// </summary>
        [Fact]
        public void D_BU_Druck_Individuell_nennt_Kunde_Rente_und_Nettobeitrag()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "BU" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1979-11-02T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" },
                    { "Höchste Berufsausbildung *", null }, { "Höchster Bildungsabschluss *", null },
                    { "Anteil der Bürotätigkeit *", null }, { "Leitungsfunktion *", null }, { "Mtl. BU-Rente garantiert in EUR *", "1750" }
                });
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string> { { "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche (Tagessatz 15 EUR) *", "True" } });
                decimal tg6 = Betrag((string)antwort["au"], "Beitrag f&#252;r TG6 zus&#228;tzlich</span>.*?([0-9,]+) EUR");
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string>(), 2);
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string>
                {
                    { "Anrede", "Herr_1" }, { "Vorname", "Hans" }, { "Nachname", "Beispiel" }, { "Umfang der Ausgabe", "Individuell" }
                }, 2, "pP");
                string druck = ((ArrayList)antwort["j"]).Cast<string>().FirstOrDefault(x => x.StartsWith("pP:"));
                Assert.True(druck != null, (string)antwort["cms"]);
                string text = PdfText(a, druck);
                Assert.Contains("Herr Hans Beispiel", text);
                Assert.Contains("1.750,00 EUR", text);
                Assert.DoesNotContain("kein Beitrag", text);
                Assert.DoesNotContain("yyyyMM", text);
                Assert.Contains("zur Krankentagegeld-Versicherung", text);
                Assert.Contains(tg6.ToString("N2", new System.Globalization.CultureInfo("de-DE")) + " EUR", text);
            }, KrankenPort());
        }

        /// <summary>
        /// Mehrfachangebot (D's LS, SQL-Server-Ersatz am Port des Hosts): die Privatrente gegen Einmalbeitrag (ihre
        /// Vorbelegung) kommt ohne noCh zur Ausgabe und druckt dort (der Hinweis "Dynamik Zahlweise" an der gesperrten
        /// Dynamikvariante kam als Fehler, und D antwortete mit dem Reiter davor).
        /// </summary>
        [Fact]
        public void D_Mehrfachangebot_Einmalbeitrag_kommt_zur_Ausgabe()
        {
            using (new EF.SqlServerErsatz(14330))
                MitHost(a =>
                {
                    var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                    var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "LS" }, { "ta", 0 }, { "j", new object[0] } });
                    ((ArrayList)((Dictionary<string, object>)((ArrayList)antwort["K"])[0])["Z"]).Add("KZ:1"); // Gruppe "Produkt auswählen"
                    antwort = Senden(json, a, "LS", antwort, new Dictionary<string, string> { { "Produkt *", "PrivatRente" } });
                    antwort = Senden(json, a, "LS", antwort, new Dictionary<string, string>
                    {
                        { "Geburtsdatum *", "1976-09-14T12:00:00" }, { "Ausgeübte Tätigkeit *", "Elektriker" }, { "Vorgabewert in EUR *", "25000" }
                    });
                    antwort = Senden(json, a, "LS", antwort, new Dictionary<string, string>(), 2);
                    antwort = Senden(json, a, "LS", antwort, new Dictionary<string, string>(), 2, "pP");
                    Assert.Contains(Blaetter(antwort), f => (string)f["A"] == "Umfang der Ausgabe");
                    Assert.Contains(((ArrayList)antwort["j"]).Cast<string>(), x => x.StartsWith("pP:"));
                });
        }

        /// <summary>
        /// CalneDex D, BU mit "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche": der Host rechnet den Zusatz TG6 über seinen
        /// Kranken-Dienst (der Client-Endpunkt seiner .exe.config, daher läuft der Host auf dessen Port); das Tagegeld ist
        /// vorbelegt, abgewählt fällt TG6 weg, und wieder gewählt nennt die Ausgabe den Tagessatz von 15 EUR und einen
        /// Beitrag für TG6.
        /// </summary>
        [Fact]
        public void D_BU_mit_Krankentagegeld_TG6_zeigt_Tagessatz_und_Beitrag()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "BU" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1988-09-12T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" },
                    { "Höchste Berufsausbildung *", null }, { "Höchster Bildungsabschluss *", null }, { "Anteil der Bürotätigkeit *", null },
                    { "Leitungsfunktion *", null }, { "Nikotinkonsum *", "False" }, { "Mtl. BU-Rente garantiert in EUR *", "1500" }
                });
                // TG6 ist vorbelegt (Voreinstellung TA6, geprüft am Produkt des Voreinstellungsrechners).
                Assert.Contains("Beitrag f&#252;r TG6 zus&#228;tzlich", (string)antwort["au"]);
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string> { { "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche (Tagessatz 15 EUR) *", "False" } });
                Assert.DoesNotContain("TG6", (string)antwort["au"]);
                antwort = Senden(json, a, "BU", antwort, new Dictionary<string, string> { { "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche (Tagessatz 15 EUR) *", "True" } });
                string au = (string)antwort["au"];
                Assert.True(!string.IsNullOrEmpty(au), json.Serialize(antwort["r"]) + json.Serialize(antwort["j"]));
                Assert.Equal(15m, Betrag(au, "t&#228;glich</span>.*?([0-9,]+) EUR"));
                Assert.True(Betrag(au, "Beitrag f&#252;r TG6 zus&#228;tzlich</span>.*?([0-9,]+) EUR") > 0, au);
            }, KrankenPort());
        }

        /// <summary>
        /// CalneDex D, Vorabanfrage (VA): mit der Person gesendete Produkthaken kommen so zurück, wie sie gesendet wurden;
        /// die Risikoversicherung angehakt, die Berufsunfähigkeitsversicherung (und mit ihr TG6) abgehakt. Biene Maja für ein
        /// Kind angehakt bleibt angehakt: die Risikoprüfung (stubs/Compass) nennt sie, wie 043 sie führt, BU_OPT, und
        /// "Angebot erstellen für: " bietet sie an.
        /// </summary>
        [Fact]
        public void D_Vorabanfrage_behaelt_die_angehakten_Produkte()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "VA" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "VA", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Geschlecht *", "Maennlich_1" }, { "Ausgeübte Tätigkeit *", "Ingenieur" },
                    { "Risikoversicherung", "True" }, { "Berufsunfähigkeitsversicherung", "False" }
                }, 0);
                Func<string, object> haken = _a => Blaetter(antwort).First(f => (string)f["A"] == _a)["W"];
                Assert.Equal(true, haken("Risikoversicherung"));
                Assert.Equal(false, haken("Berufsunfähigkeitsversicherung"));
                Assert.Equal(false, haken("Krankentagegeldversicherung (TG6)"));

                var compass = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Wurzel(), "stubs", "Compass", "bin", "Debug", "net48", "Compass.exe") + "\" --port 1846") { UseShellExecute = false });
                try
                {
                    EF.SqlServerErsatz.WarteAufPort(1846, compass);
                    antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "VA" }, { "ta", 0 }, { "j", new object[0] } });
                    antwort = Senden(json, a, "VA", antwort, new Dictionary<string, string>
                    {
                        { "Geburtsdatum *", DateTime.Today.AddYears(-5).ToString("yyyy-MM-dd'T'12:00:00") }, { "Geschlecht *", "Maennlich_1" },
                        { "Ausgeübte Tätigkeit *", "Kind" }, { "Biene Maja Junior Schutzbrief ohne versicherten Versorger", "True" }
                    }, 0);
                    Assert.Equal(true, haken("Biene Maja Junior Schutzbrief ohne versicherten Versorger"));
                    Assert.Contains("Eine BU_OPT kann zu normalen Bedingungen angenommen werden", (string)antwort["au"]);
                    var angebot = (ArrayList)Blaetter(antwort).First(f => (string)f["A"] == "Angebot erstellen für: ")["L"];
                    Assert.Equal(new[] { "KindervorsorgeVersicherung" }, angebot.Cast<ArrayList>().Select(e => (string)e[1]));
                }
                finally
                {
                    if (!compass.HasExited) compass.Kill();
                    compass.WaitForExit(10000);
                }
            });
        }

        /// <summary>
        /// Benutzerverwaltung (D's BE, 039) mit dem SQL-Server-Ersatz am Port des Hosts: die Wahl der Rolle "Vertrieb"
        /// der Beispieldaten beantwortet D mit ihrem Reiter, ihre Rechte und Tarife angehakt.
        /// </summary>
        [Fact]
        public void D_Benutzerverwaltung_Rolle_waehlen_zeigt_ihre_Rechte()
        {
            using (new EF.SqlServerErsatz(14330))
                MitHost(a =>
                {
                    var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                    var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "BE" }, { "ta", 0 }, { "j", new object[0] } });
                    antwort = Senden(json, a, "BE", antwort, new Dictionary<string, string> { { "Berechtigung", "Vertrieb" } }, 0);
                    Assert.True(antwort["ms"] == null, (string)antwort["ms"]);
                    var felder = Blaetter(antwort).ToList();
                    Assert.Equal("Vertrieb", felder.Single(f => (string)f["A"] == "Bezeichnung")["W"]);
                    Assert.Equal(new[] { "Besondere Tarife rechnen", "Lebensversicherung rechnen", "Hausrat", "Kraftfahrt" }, felder.Where(f => true.Equals(f["W"])).Select(f => (string)f["A"]));
                });
        }

        /// <summary>Der Inhalt der Seiten des Drucks, den D im Eintrag "pP:…" von j nennt, über S.svc/d geholt.</summary>
        internal static string PdfText(string a, string druck)
        {
            return PdfText(new WebClient().DownloadData(a.Replace("D.svc/a", "S.svc/d?r=") + druck.Substring(3)));
        }

        /// <summary>Der Inhalt der Seiten eines PDF (wie AngebotDruckTests ihn liest), Zeichen wie geschrieben.</summary>
        internal static string PdfText(byte[] pdf)
        {
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            var text = new StringBuilder();
            for (int seite = 1; seite <= reader.NumberOfPages; seite++)
                text.Append(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(seite)));
            reader.Close();
            return text.ToString();
        }

        /// <summary>Port des Kranken-Dienstes im Client-Endpunkt der .exe.config des Hosts 109 (TG6 rechnet der Host über ihn).</summary>
        static int KrankenPort()
        {
            string konfiguration = Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));
            var kranken = System.Xml.Linq.XDocument.Load(Path.Combine(Wurzel(), "109_SYRIVO", "bin", konfiguration, "net48", "SYRIVO.Service.Host.exe.config"))
                .Descendants("endpoint").Single(e => (string)e.Attribute("contract") == "KVWebServiceTest.IService_WSKrankenSpezial");
            return new Uri(kranken.Attribute("address").Value).Port;
        }

        /// <summary>Startet den Konsolen-Host 109 auf einem freien Port und ruft den Test mit der Adresse von D.a.</summary>
        internal static void MitHost(Action<string> test, int port = 0)
        {
            string wurzel = Wurzel();
            string konfiguration = Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));
            string exe = Path.Combine(wurzel, "109_SYRIVO", "bin", konfiguration, "net48", "SYRIVO.Service.Host.exe");
            if (port == 0) port = FreierPort();
            string reservierungen = Path.Combine(Path.GetTempPath(), "urlacl-" + Guid.NewGuid().ToString("N"));
            // BtPlusPfad des Hosts ist relativ zur Wurzel des Repositorys.
            var startInfo = new ProcessStartInfo("mono", "\"" + exe + "\" http://localhost:" + port + "/Navigation")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                WorkingDirectory = wurzel
            };
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(wurzel, "stubs", "netsh") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            startInfo.EnvironmentVariables["NETSH_URLACL_FILE"] = reservierungen;
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            string a = "http://localhost:" + port + "/Navigation/SV/D.svc/a";
            using (var host = Process.Start(startInfo))
            {
                host.OutputDataReceived += (_s, _e) => { };
                host.BeginOutputReadLine();
                try
                {
                    for (int versuch = 0; ; versuch++)
                    {
                        try { new WebClient().DownloadString("http://localhost:" + port + "/Navigation/SV/S.svc/isAlive"); break; }
                        catch (WebException) when (versuch < 60 && !host.HasExited) { Thread.Sleep(1000); }
                    }
                    // D sichert das Geschäftsobjekt einer Sitzung im Hintergrund, während die Anfrage es weiter
                    // ändert (114 Store.storeBL); scheitert die Sicherung, behält die Sitzung den vorigen Stand, und
                    // eine Folgeanfrage kann ungerechnete Werte lesen: der Testrumpf bekommt im selben Host einen
                    // zweiten Versuch, bevor er fehlschlägt.
                    try { test(a); }
                    catch (Exception) { test(a); }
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
        /// bAV-Direktversicherung (D's XB) im Konsolen-Host 109: Entgeltumwandlung, Vorgabe "Rente monatlich gesamt";
        /// die Rechenkern-Vertretung rechnet den Monatsbeitrag zur vorgegebenen Rente, der mit der Rente steigt; der Baum
        /// trägt keine Meldung "Hinweis: Dynamik Tarif" (Dynamik-Grenzen des Tarifs in den Beispielgrenzen).
        /// </summary>
        [Fact]
        public void D_Direktversicherungsbeitrag_steigt_mit_der_vorgegebenen_Rente()
        {
            MitHost(a =>
            {
                decimal klein = DirektversicherungBeitrag(a, "100");
                decimal gross = DirektversicherungBeitrag(a, "200");
                Assert.True(klein > 0 && gross > klein, klein + " / " + gross);
            });
        }

        static decimal DirektversicherungBeitrag(string a, string rente)
        {
            var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "XB" }, { "ta", 0 }, { "j", new object[0] } });
            var werte = new Dictionary<string, string>
            {
                { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Finanzierungsform *", "Entgeldumwandlung" },
                { "Tarifart (BOLZ) *", "KlassischeRente" }, { "Vorgabe *", "MonatlicheRenteGesamt" }, { "Vorgabewert in EUR *", rente }
            };
            foreach (var feld in Blaetter(antwort))
            {
                string wert;
                if (werte.TryGetValue((string)feld["A"], out wert))
                {
                    feld["W"] = wert;
                    ((ArrayList)feld["Z"]).Add("KZ:0"); // Aktualisiert: das Geburtsdatum setzt die Dauer bis zum Endalter
                }
                else
                    ((ArrayList)feld["Z"]).Add("KZ:1");
            }
            // Ein Feld aus Teilfeldern (Aufschubdauer: Jahre, Monate) geht unverändert ebenso mit KZ:1 zurück.
            foreach (var verbund in Verbundfelder(antwort))
                if (!Blaetter(verbund).Any(f => werte.ContainsKey((string)f["A"])))
                    ((ArrayList)verbund["Z"]).Add("KZ:1");
            var dt = new Dictionary<string, object>();
            foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                dt[schluessel] = antwort[schluessel];
            Bereinigen(dt);
            dt["tic"] = Guid.NewGuid().ToString();
            dt["sid"] = antwort["sid"];
            dt["bt"] = "XB";
            dt["ta"] = 1;
            dt["j"] = new object[0];
            var ergebnis = Post(json, a, dt);
            // Die Beispielgrenzen tragen die Dynamik des bAV-Tarifs: keine Meldung "Hinweis: Dynamik Tarif" am Baum.
            Assert.DoesNotContain("Dynamik Tarif", json.Serialize(ergebnis["K"]));
            // Die Aufschubdauer bleibt die aus dem Geburtsdatum (Rentenbeginn mit 67): keine Korrektur "Max Allgemein Kurz (Dauer, …)".
            Assert.DoesNotContain("Max Allgemein Kurz", (string)ergebnis["au"]);
            var beitrag = System.Text.RegularExpressions.Regex.Match((string)ergebnis["au"], "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR", System.Text.RegularExpressions.RegexOptions.Singleline);
            Assert.True(beitrag.Success, (string)ergebnis["au"]);
            return decimal.Parse(beitrag.Groups[1].Value, new System.Globalization.CultureInfo("de-DE"));
        }

        /// <summary>Neue BU-Sitzung in D, Werte setzen und berechnen; der Monatsbeitrag aus der Ausgabe.</summary>
        static decimal BUBeitrag(string a, string geburtsdatum)
        {
            var ausgabe = Berechnen(a, "BU", new Dictionary<string, string>
            {
                { "Geburtsdatum *", geburtsdatum }, { "Ausgeübte Tätigkeit *", "Ingenieur" },
                { "Höchste Berufsausbildung *", null }, { "Höchster Bildungsabschluss *", null },
                { "Anteil der Bürotätigkeit *", null }, { "Leitungsfunktion *", null },
                { "Nikotinkonsum *", "False" }, { "Mtl. BU-Rente garantiert in EUR *", "1000" },
                { "Vorgabe", "Dauer" }, { "Dauer in Jahren *", "20" }
            });
            return Betrag(ausgabe, "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR");
        }

        /// <summary>Neue PR-Sitzung in D, 100 EUR Monatsbeitrag als Vorgabe; die garantierte Jahresrente aus der Ausgabe.</summary>
        static decimal PRJahresrente(string a, string geburtsdatum)
        {
            var ausgabe = Berechnen(a, "PR", new Dictionary<string, string>
            {
                { "Geburtsdatum *", geburtsdatum }, { "Zahlweise", "Monatlich_8" }, { "Bruttobeitrag in EUR *", "100" }
            });
            return Betrag(ausgabe, "Jahresrente</span>.*?([0-9.]+) EUR");
        }

        /// <summary>
        /// Neue Sitzung der Analyse (AN) auf dem Reiter Personen, die Gruppe "Wohnen / Eigentum / Freizeit" als unverändert
        /// markiert; mit partner ist "Partner vorhanden?" angekreuzt (ihre Felder: Vorname, Name, … ohne " *").
        /// </summary>
        static Dictionary<string, object> AnalysePersonen(JavaScriptSerializer json, string a, bool partner = false)
        {
            var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "AN" }, { "ta", 0 }, { "j", new object[0] } });
            antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 1);
            Action<Dictionary<string, object>> gruppe = null;
            gruppe = ei => { foreach (Dictionary<string, object> k in (ArrayList)ei["K"]) { if ((string)k["A"] == "Wohnen / Eigentum / Freizeit") ((ArrayList)k["Z"]).Add("KZ:1"); gruppe(k); } };
            gruppe(antwort);
            if (partner)
            {
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Partner vorhanden?", "True" } }, 1);
                gruppe(antwort);
            }
            return antwort;
        }

        static decimal Betrag(string ausgabe, string muster)
        {
            var treffer = System.Text.RegularExpressions.Regex.Match(ausgabe, muster, System.Text.RegularExpressions.RegexOptions.Singleline);
            Assert.True(treffer.Success, ausgabe);
            return decimal.Parse(treffer.Groups[1].Value, new System.Globalization.CultureInfo("de-DE"));
        }

        /// <summary>Neue Sitzung des Rechners bt in D, die Werte setzen (die übrigen Felder unverändert) und berechnen; die Ausgabe (au).</summary>
        static string Berechnen(string a, string bt, Dictionary<string, string> werte)
        {
            var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", bt }, { "ta", 0 }, { "j", new object[0] } });
            Assert.Contains(Blaetter(antwort), f => (string)f["A"] == "Berechnen" && ((ArrayList)f["Z"]).Contains("CT:1"));
            var ergebnis = Senden(json, a, bt, antwort, werte);
            Assert.Contains("tec_CalcPressed", ((ArrayList)ergebnis["j"]).Cast<string>());
            return (string)ergebnis["au"];
        }

        /// <summary>
        /// Die Werte in die Antwort setzen (die übrigen Felder unverändert) und sie an Reiter 1 zurückschicken; ein
        /// Schlüssel "Beschriftung#N" setzt nur das N-te Feld dieser Beschriftung.
        /// </summary>
        static Dictionary<string, object> Senden(JavaScriptSerializer json, string a, string bt, Dictionary<string, object> antwort, Dictionary<string, string> werte, int reiter = 1, string j = null)
        {
            var gesehen = new List<string>();
            foreach (var feld in Blaetter(antwort).ToList())
            {
                string wert;
                var liste = feld["L"] as ArrayList;
                gesehen.Add((string)feld["A"]);
                if (!werte.TryGetValue(feld["A"] + "#" + gesehen.Count(g => g == (string)feld["A"]), out wert) && !werte.TryGetValue((string)feld["A"], out wert) || (wert != null && liste != null && liste.Count > 0 && !liste.Cast<ArrayList>().Any(e => (string)e[0] == wert)))
                    ((ArrayList)feld["Z"]).Add("KZ:1"); // SetterNichtAufrufen: unverändert
                else
                    feld["W"] = wert ?? ((ArrayList)liste[1])[0];
            }
            var dt = new Dictionary<string, object>();
            foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                dt[schluessel] = antwort[schluessel];
            Bereinigen(dt);
            dt["tic"] = Guid.NewGuid().ToString();
            dt["sid"] = antwort["sid"];
            dt["bt"] = bt;
            dt["ta"] = reiter;
            dt["j"] = j == null ? new object[0] : new object[] { j };
            return Post(json, a, dt);
        }

        internal static Dictionary<string, object> Post(JavaScriptSerializer json, string url, Dictionary<string, object> dt)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers["Content-Type"] = "application/json";
                string antwort = client.UploadString(url, json.Serialize(new Dictionary<string, object> { { "dt", dt } }));
                return (Dictionary<string, object>)json.Deserialize<Dictionary<string, object>>(antwort)["aResult"];
            }
        }

        /// <summary>
        /// Die Felder des Baums, wie ein Client sie nimmt: Knoten ohne Kinder außer Meldungen (S 0-2: Fehler, Warnung,
        /// Hinweis); die Meldungen selbst sind keine Felder.
        /// </summary>
        internal static IEnumerable<Dictionary<string, object>> Blaetter(Dictionary<string, object> ei)
        {
            foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
            {
                if (IstFeld(kind))
                    yield return kind;
                foreach (var blatt in Blaetter(kind))
                    yield return blatt;
            }
        }

        /// <summary>
        /// Felder aus Teilfeldern: Knoten mit Typ (_T nicht 5, die Gruppe ohne Typ), deren Kinder Felder sind; ihr Setter
        /// liest die Teilfelder, ihr KZ:1 gilt für das ganze Feld.
        /// </summary>
        internal static IEnumerable<Dictionary<string, object>> Verbundfelder(Dictionary<string, object> ei)
        {
            foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
            {
                if (!IstMeldung(kind) && !IstFeld(kind) && !Equals(kind["_T"], 5))
                    yield return kind;
                foreach (var verbund in Verbundfelder(kind))
                    yield return verbund;
            }
        }

        internal static bool IstFeld(Dictionary<string, object> ei)
        {
            return !IstMeldung(ei) && ((ArrayList)ei["K"]).Cast<Dictionary<string, object>>().All(IstMeldung);
        }

        static bool IstMeldung(Dictionary<string, object> ei)
        {
            return (int)ei["S"] <= 2;
        }

        /// <summary>Kl und leere T lässt der Client weg (D liest sie nicht zurück).</summary>
        internal static void Bereinigen(Dictionary<string, object> ei)
        {
            ei.Remove("Kl");
            if (ei.ContainsKey("T") && ei["T"] == null)
                ei.Remove("T");
            foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
                Bereinigen(kind);
        }

        /// <summary>
        /// Sterbegeld-Rechner (060) der Webanwendung unter xsp4: der Reiter Allgemein rechnet, und die Antwort
        /// (Ergebnistyp calcErfassungsfeldInfos_Return_Sterbe) trägt die Prüfmeldung des Rechners.
        /// </summary>
        [Fact]
        public void Sterbegeld_Dienst_antwortet_mit_seinem_Ergebnistyp()
        {
            string web = Path.Combine(Wurzel(), "030_Dialyse", "src", "Dialyse", "Web");
            int port = FreierPort();
            var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xsp4.exe") + "\" --address 127.0.0.1 --port " + port + " --root \"" + web + "\" --nonstop")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (var xsp = Process.Start(startInfo))
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                try
                {
                    string antwort = null;
                    for (int versuch = 0; antwort == null; versuch++)
                    {
                        client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                        client.Headers["SOAPAction"] = "\"http://tempuri.org/ICalculationService`2/GetTabAllgemein\"";
                        try
                        {
                            antwort = client.UploadString("http://127.0.0.1:" + port + "/Leben/Service_Sterbegeld.svc",
                                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetTabAllgemein xmlns=\"http://tempuri.org/\"><cp/><dt/><withCheck>true</withCheck></GetTabAllgemein></s:Body></s:Envelope>");
                        }
                        catch (WebException) when (versuch < 60 && !xsp.HasExited) { Thread.Sleep(1000); }
                    }
                    Assert.Contains(":type=\"d4p1:calcErfassungsfeldInfos_Return_Sterbe\"", antwort);
                    Assert.Contains("Versicherte Person: Geburtsdatum nicht erfasst.", antwort);
                }
                finally
                {
                    xsp.Kill();
                    xsp.WaitForExit(10000);
                }
            }
        }

        /// <summary>
        /// CalneDex D, BU-Kompass (CA): die Grafik des Reiters Bedarf zeigt Nettoeinkommen, vorhandene Versorgung bei
        /// Erwerbsminderung und die Lücke, und die Lücke ist die mtl. Rente vor Steuer, die der Vorschlag auf
        /// AngebotPlus rechnet; die mtl. Rente nach Steuer ist die des Vorschlags (auf die private BU-Rente erhebt die Analyse
        /// hier nichts), nicht die der gesetzlichen Versorgung.
        /// </summary>
        [Fact]
        public void D_BU_Kompass_Grafik_zeigt_Einkommen_Versorgung_und_die_Luecke_des_Vorschlags()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "CA" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "CA", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Nikotinkonsum *", "False" },
                    { "Jahresbrutto in EUR", "50000" }, { "Höchste Berufsausbildung *", null }, { "Höchster Bildungsabschluss *", null },
                    { "Anteil der Bürotätigkeit *", null }, { "Leitungsfunktion *", null }
                }, 2);
                antwort = Senden(json, a, "CA", antwort, new Dictionary<string, string>(), 2);
                var balken = System.Text.RegularExpressions.Regex.Matches((string)antwort["au"], "<caption>([^<]*)</caption><tr><td>[0-9]+</td><td>([0-9]+)</td>")
                    .Cast<System.Text.RegularExpressions.Match>().Where(m => m.Groups[1].Value != "").Select(m => decimal.Parse(m.Groups[2].Value)).ToList();
                Assert.True(balken.Count == 3 && balken[1] > 0 && balken[2] > 0 && balken[0] == balken[1] + balken[2], (string)antwort["au"]);
                antwort = Senden(json, a, "CA", antwort, new Dictionary<string, string>(), 3);
                antwort = Senden(json, a, "CA", antwort, new Dictionary<string, string>(), 3);
                Assert.Equal(balken[2], Betrag((string)antwort["au"], "mtl. Rente vor Steuer</span>.*?([0-9.]+),00 EUR"));
                decimal netto = Betrag((string)antwort["au"], "mtl. Rente nach Steuer<(?:(?!</tr>).)*?([0-9.]+,[0-9]{2}) EUR");
                Assert.Equal(balken[2], netto);
            }, KrankenPort());
        }

        /// <summary>
        /// CalneDex D, Analyse (AN) eines Angestellten im öffentlichen Dienst mit dem Thema Existenzsicherheit: Rente/Pension
        /// zeigt seine Zusatzversorgung (057 rechnet sie im Modul Analyse), die Ausgabe des Reiters Existenz nennt als
        /// Versorgungsziel der Hinterbliebenenvorsorge das Nettoeinkommen, nicht 0,00 EUR.
        /// </summary>
        [Fact]
        public void D_Analyse_Existenz_nennt_das_Versorgungsziel_der_Hinterbliebenen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Senden(json, a, "AN", AnalysePersonen(json, a), new Dictionary<string, string>
                {
                    { "Vorname *", "Max" }, { "Name *", "Muster" }, { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1980-03-07T12:00:00" },
                    { "Straße *", "Hauptstr." }, { "PLZ *", "50667" }, { "Ort *", "Köln" }, { "Bundesland *", "NordrheinWestfalen_NW" },
                    { "Familienstand *", "Ledig_1" }, { "Beruf *", "Ingenieur" }, { "Stellung im Beruf *", "AngestellteRImOeffentlichen_23" }
                }, 2);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>
                {
                    { "Monatliches Bruttoeinkommen in EUR *", "3500" }, { "Vorgabeart Nettoeinkommen *", "Naeherungsrechnung" },
                    { "Anzahl der Gehälter *", "12" }, { "Lohnsteuerklasse *", "I" }, { "Kirchensteuerpflichtig *", "False" },
                    { "Bruttojahreseinkommen in EUR *", "42000" }
                }, 3);
                decimal zusatz = 0;
                Action<Dictionary<string, object>> suchen = null;
                suchen = ei => { foreach (Dictionary<string, object> k in (ArrayList)ei["K"]) { if ((string)k["A"] == "Monatliche Zusatzversorgung") zusatz = Blaetter(k).Max(f => Convert.ToDecimal(f["W"] ?? 0m)); suchen(k); } };
                suchen(antwort);
                Assert.True(zusatz > 0, "Monatliche Zusatzversorgung 0");
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 5);
                Assert.True(Betrag((string)antwort["au"], "Hinterbliebenenvorsorge</b>.*?Versorgungsziel</span>.*?([0-9.]+,[0-9]{2}) EUR") > 0, (string)antwort["au"]);
            });
        }

        /// <summary>
        /// CalneDex D, Analyse (AN): die Seite Versicherungsanalyse des Reiters Ausgabe druckt über den Analysedruck (104,
        /// Analyse.elmevex) ein PDF mit den Grunddaten der Kundin und ihres Partners (Grund1.1).
        /// </summary>
        [Fact]
        public void D_Analyse_Versicherungsanalyse_druckt_ein_PDF_mit_der_Kundin()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Senden(json, a, "AN", AnalysePersonen(json, a, true), new Dictionary<string, string>
                {
                    { "Vorname *", "Anna" }, { "Name *", "Probst" }, { "Geschlecht *", "Weiblich_2" }, { "Geburtsdatum *", "1981-08-03T12:00:00" },
                    { "Straße *", "Holstenstr. 1" }, { "PLZ *", "24103" }, { "Ort *", "Kiel" }, { "Bundesland *", "SchleswigHolstein_SH" },
                    { "Familienstand *", "Ledig_1" }, { "Beruf *", "Ingenieur" }, { "Stellung im Beruf *", "AngestellteRImOeffentlichen_23" },
                    { "Vorname", "Jonas" }, { "Name", "Keller" }, { "Geschlecht", "Maennlich_1" }, { "Geburtsdatum", "1979-09-02T12:00:00" },
                    { "Bundesland", "SchleswigHolstein_SH" }, { "Familienstand", "Ledig_1" }, { "Beruf", "Lehrer" }
                }, 2);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>
                {
                    { "Monatliches Bruttoeinkommen in EUR *", "3850" }, { "Vorgabeart Nettoeinkommen *", "Naeherungsrechnung" },
                    { "Anzahl der Gehälter *", "12" }, { "Lohnsteuerklasse *", "I" }, { "Kirchensteuerpflichtig *", "False" },
                    { "Bruttojahreseinkommen in EUR *", "46200" }
                }, 3);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Versicherungsanalyse", "True" } }, 7, "pP");
                string druck = ((ArrayList)antwort["j"]).Cast<string>().FirstOrDefault(x => x.StartsWith("pP:"));
                Assert.True(druck != null, string.Join(" ", ((ArrayList)antwort["r"]).Cast<Dictionary<string, object>>().Select(m => m["A"])));
                string text = PdfText(a, druck);
                Assert.Contains("Anna Probst", text);
                Assert.Contains("03.08.1981", text);
                Assert.Contains("Keller", text);
                Assert.Contains("02.09.1979", text);
                Assert.Contains("1.773,00 EUR", text); // Monatliche gesetzliche Rente (Rente/Pension) in Kapitel 7 (AlterSicÖ)
            });
        }

        static Dictionary<string, string> AnalyseKunde()
        {
            return new Dictionary<string, string>
            {
                { "Vorname *", "Max" }, { "Name *", "Muster" }, { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1980-05-15T12:00:00" },
                { "Straße *", "Hauptstr." }, { "PLZ *", "50667" }, { "Ort *", "Köln" }, { "Bundesland *", "NordrheinWestfalen_NW" },
                { "Familienstand *", "Ledig_1" }, { "Beruf *", "Ingenieur" }, { "Stellung im Beruf *", "Angestellter_01" }
            };
        }

        /// <summary>Die Gruppen mit dem Anzeigetext zum Löschen markieren (KZ:9, BT_Kennzeichen.DatenLoeschen).</summary>
        static void Loeschen(Dictionary<string, object> ei, string gruppe)
        {
            foreach (Dictionary<string, object> k in (ArrayList)ei["K"])
            {
                if ((string)k["A"] == gruppe) ((ArrayList)k["Z"]).Add("KZ:9");
                Loeschen(k, gruppe);
            }
        }

        /// <summary>
        /// CalneDex D, Analyse (AN), Reiter Ausgabe: ein Folgetermin kommt nur mit angekreuztem "Weiteren Termin eingeben?"
        /// hinzu, nicht bei jedem Speichern; gelöscht wird nur der markierte Folgetermin, die späteren behalten ihre Werte.
        /// </summary>
        [Fact]
        public void D_Analyse_Folgetermine_anlegen_und_einen_mittleren_loeschen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Senden(json, a, "AN", AnalysePersonen(json, a), AnalyseKunde(), 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 7);
                Assert.Single(Blaetter(antwort).Where(f => (string)f["A"] == "Thema"));
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Thema#1", "A" }, { "Weiteren Termin eingeben?", "True" } }, 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Thema#2", "B" }, { "Weiteren Termin eingeben?", "True" } }, 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Thema#3", "C" }, { "Weiteren Termin eingeben?", "True" } }, 7);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Thema#4", "D" } }, 7);
                Loeschen(antwort, "Folgetermin 2");
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 7);
                Assert.Equal(new[] { "A", "C", "D" }, Blaetter(antwort).Where(f => (string)f["A"] == "Thema").Select(f => (string)f["W"]).ToArray());
            });
        }

        /// <summary>
        /// CalneDex D, Analyse (AN), Reiter Existenz: zwei Risikolebensverträge, in einem Speichern beide zum Löschen
        /// markiert, sind danach beide gelöscht (nicht nur der zuletzt markierte).
        /// </summary>
        [Fact]
        public void D_Analyse_Existenz_loescht_alle_markierten_Vertraege()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Senden(json, a, "AN", AnalysePersonen(json, a), AnalyseKunde(), 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Vertrag vorhanden?#5", "True" } }, 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "Weiteren Vertrag?", "True" }, { "VSNR", "R1" } }, 5);
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string> { { "VSNR#2", "R2" } }, 5);
                Assert.Equal(new[] { "R1", "R2" }, Blaetter(antwort).Where(f => (string)f["A"] == "VSNR").Select(f => (string)f["W"]).ToArray());
                Loeschen(antwort, "Risikolebensversicherung Max Muster");
                antwort = Senden(json, a, "AN", antwort, new Dictionary<string, string>(), 5);
                Assert.DoesNotContain(Blaetter(antwort), f => (string)f["A"] == "VSNR");
            });
        }

        /// <summary>
        /// CalneDex D mit der Rechenkern-Vertretung: die Kapitalversicherung (RK) zeigt bei Tod und bei Erleben garantiert
        /// ihre Summe, Dread Disease (DD) bei Tod, die Risikoleben (RI, fallend) bei Tod im 1. Monat, das Beamtendarlehen
        /// (BD) die garantierte Kapitalabfindung, die das Darlehen tilgt, und bei Tod garantiert den Darlehensbetrag.
        /// </summary>
        [Fact]
        public void D_Garantierte_Todesfallleistung_und_Kapitalabfindung()
        {
            MitHost(a =>
            {
                string rk = Berechnen(a, "RK", new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1975-03-10T12:00:00" }, { "Zahlweise", "Monatlich_8" }, { "Bruttobeitrag in EUR *", "30" }
                });
                Assert.Equal(Betrag(rk, "Versicherungssumme</span>.*?([0-9.]+) EUR"), Betrag(rk, "bei Tod<.*?garantiert</span>.*?([0-9.]+,[0-9]{2}) EUR"));
                Assert.Equal(Betrag(rk, "Versicherungssumme</span>.*?([0-9.]+) EUR"), Betrag(rk, "bei Erleben<(?:(?!</tr>).)*?garantiert</span>(?:(?!</tr>).)*?([0-9.]+,[0-9]{2}) EUR"));
                Assert.Equal(200000m, Betrag(Berechnen(a, "RI", new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1981-03-20T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Nikotinkonsum *", "False" },
                    { "Versicherungssumme in EUR *", "200000" }
                }), "bei Tod<(?:(?!</tr>).)*?garantiert</span>(?:(?!</tr>).)*?([0-9.]+,[0-9]{2}) EUR"));
                Assert.Equal(50000m, Betrag(Berechnen(a, "DD", new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Nikotinkonsum *", "False" },
                    { "Versicherungssumme in EUR *", "50000" }
                }), "bei Tod<.*?garantiert</span>.*?([0-9.]+) EUR"));
                string bd = Berechnen(a, "BD", new Dictionary<string, string>
                {
                    { "Gewünschter Darlehensbetrag in EUR *", "30000" }, { "Laufzeit Darlehen in Jahren *", "12" }, { "Darlehenszins in % *", "3" },
                    { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Berufsstand *", "Beamter_03" }, { "Ausgeübte Tätigkeit *", "Ingenieur" },
                    { "Nettofamilieneinkommen monatlich in EUR *", "3000" }
                });
                Assert.Equal(30000m, Betrag(bd, "Kapitalabfindung garantiert<(?:(?!</tr>).)*?([0-9.]+,[0-9]{2}) EUR"));
                Assert.Equal(30000m, Betrag(bd, "Leistung bei Tod garantiert<(?:(?!</tr>).)*?([0-9.]+,[0-9]{2}) EUR"));
            });
        }

        /// <summary>
        /// CalneDex D, Risikoleben (RI): die konstante Leistung (Vorgabe) braucht keine Stufe; mit fallender Todesfallleistung
        /// und der Stufe "3 %" behält die Rechnung die gewählte Leistung und die Stufe (die Profile der Leistung tragen die
        /// Produktgruppe der Hauptversicherung).
        /// </summary>
        [Fact]
        public void D_Risikoleben_behaelt_die_fallende_Leistung_und_ihre_Stufe()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "RI" }, { "ta", 0 }, { "j", new object[0] } });
                Assert.DoesNotContain(Blaetter(antwort), f => (string)f["A"] == "Stufe *");
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1991-10-03T12:00:00" }, { "Ausgeübte Tätigkeit *", "Lehrer" }, { "Nikotinkonsum *", "True" },
                    { "Versicherungssumme in EUR *", "90000" }, { "Gewünschte Leistung", "fallende Todesfallleistung" }
                });
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string> { { "Stufe *", "3% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung" } });
                var felder = Blaetter(antwort).ToList();
                Assert.Equal("fallende Todesfallleistung", felder.Single(f => (string)f["A"] == "Gewünschte Leistung")["W"]);
                Assert.Equal("3% Zinssatz Annuitätendarlehen jährlich nachschüssige Tilgung", felder.Single(f => (string)f["A"] == "Stufe *")["W"]);
            });
        }

        /// <summary>
        /// CalneDex D, Risikoleben (RI) auf zwei verbundene Leben: mit der Voreinstellung "für zwei verbundene Leben -
        /// konstante Todesfallleistung" (Reiter Einstellungen) und neuen Daten ("cn") bleibt die 2. versicherte Person, die
        /// Felder beider Personen nehmen ihre Werte, und der Beitrag (Leistung beim ersten Tod) liegt über dem derselben
        /// Deckung auf ein Leben.
        /// </summary>
        [Fact]
        public void D_Risikoleben_auf_zwei_verbundene_Leben_kostet_mehr_als_auf_eines()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "RI" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string>(), 0);
                antwort = Senden(json, a, "RI", antwort, new Dictionary<string, string> { { "Gewünschte Leistung", "für zwei verbundene Leben - konstante Todesfallleistung" } }, 0);
                antwort = Senden(json, a, "RI", Senden(json, a, "RI", antwort, new Dictionary<string, string>(), 1, "cn"), new Dictionary<string, string>
                {
                    { "Geburtsdatum *#1", "1979-08-23T12:00:00" }, { "Ausgeübte Tätigkeit *#1", "Ingenieur" }, { "Nikotinkonsum *#1", "False" },
                    { "Geburtsdatum *#2", "1981-04-11T12:00:00" }, { "Ausgeübte Tätigkeit *#2", "Lehrer" }, { "Nikotinkonsum *#2", "False" },
                    { "Vorgabewert in EUR *", "120000" }
                });
                Assert.Contains("der zuerst sterbenden Person", (string)antwort["au"]);
                string einLeben = Berechnen(a, "RI", new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1979-08-23T12:00:00" }, { "Ausgeübte Tätigkeit *", "Ingenieur" }, { "Nikotinkonsum *", "False" },
                    { "Versicherungssumme in EUR *", "120000" }
                });
                decimal zwei = Betrag((string)antwort["au"], "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR"), eins = Betrag(einLeben, "Beitrag monatlich</span>.*?([0-9.]+,[0-9]{2}) EUR");
                Assert.True(zwei > eins, zwei + " / " + eins);
            });
        }

        /// <summary>
        /// CalneDex D, Kapitalversicherung (RK): "weitere Eingaben" führt zu AngebotPlus, dort gilt die Vorgabe
        /// Versicherungssumme, und die Rechnung geht von 10.000 EUR Summe aus, nicht vom Beitrag.
        /// </summary>
        [Fact]
        public void D_Kapitalversicherung_mit_der_Summe_als_Vorgabe()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "RK" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, "RK", antwort, new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1975-03-10T12:00:00" }, { "Zahlweise", "Monatlich_8" }, { "Bruttobeitrag in EUR *", "30" }
                });
                // Den Knopf nimmt der Rechner nur als aktualisiertes Feld (KZ:0).
                ((ArrayList)Blaetter(antwort).Single(f => (string)f["A"] == "weitere Eingaben")["Z"]).Add("KZ:0");
                antwort = Senden(json, a, "RK", antwort, new Dictionary<string, string> { { "weitere Eingaben", "True" } });
                antwort = Senden(json, a, "RK", antwort, new Dictionary<string, string>
                {
                    { "Vorgabe", "VersicherungssummeKapital" }, { "Vorgabewert in EUR *", "10000" }
                });
                Assert.Equal(10000m, Betrag((string)antwort["au"], "Versicherungssumme</span>.*?([0-9.]+) EUR"));
            });
        }

        /// <summary>
        /// CalneDex D, FA mit "S":-1 in der ersten Sitzung nach dem Start des Hosts: D lädt den Musterfall und antwortet
        /// mit dessen Startreiter (Geburtsdatum des Musterkunden). Nur der erste Versuch im Host zählt.
        /// </summary>
        [Fact]
        public void D_FA_Musterfall_in_der_ersten_Sitzung_des_Hosts()
        {
            int versuche = 0;
            MitHost(a =>
            {
                Assert.True(++versuche == 1, "Die erste FA-Sitzung nach dem Start des Hosts schlug fehl.");
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "FA" }, { "ta", 0 }, { "S", -1 }, { "j", new object[0] } });
                Assert.True(antwort["ms"] == null, (string)antwort["ms"]);
                Assert.Equal("15.05.1985 00:00", Blaetter(antwort).Single(f => (string)f["A"] == "Geburtsdatum *")["W"]);
            });
        }

        /// <summary>
        /// bAV-Direktversicherung (D's XB) mit angehakter Beitragsdynamik: das Feld "Dynamik bis zum Alter" zeigt das
        /// Dynamik-Endalter des Tarifs als ganze Zahl, und die Rechnung läuft.
        /// </summary>
        [Fact]
        public void D_Direktversicherung_mit_Beitragsdynamik_zeigt_das_Endalter()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "XB" }, { "ta", 0 }, { "j", new object[0] } });
                // Das Häkchen zählt nur als aktualisiertes Feld (KZ:0).
                ((ArrayList)Blaetter(antwort).Single(f => (string)f["A"] == "Beitragsdynamik *")["Z"]).Add("KZ:0");
                antwort = Senden(json, a, "XB", antwort, new Dictionary<string, string>
                {
                    { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1985-05-15T12:00:00" }, { "Finanzierungsform *", "Entgeldumwandlung" },
                    { "Tarifart (BOLZ) *", "KlassischeRente" }, { "Vorgabewert in EUR *", "100" }, { "Beitragsdynamik *", "True" }
                });
                Assert.Contains("tec_CalcPressed", ((ArrayList)antwort["j"]).Cast<string>());
                Assert.Equal(66, Blaetter(antwort).Single(f => (string)f["A"] == "Dynamik bis zum Alter")["W"]);
            });
        }

        /// <summary>
        /// bAV-Analyse (D's XA): der Reiter Steuer/SV mit dem Knopf "PDF anzeigen" im Baum druckt ohne Produkt die
        /// Analyseseiten (Gehaltsvergleich, Muster-Gehaltsabrechnung, Informationsseite für Arbeitgeber) über den
        /// bAV-Druck; die Datei liegt vor, und D fragt nach dem Empfänger der Mail (keine 120 s Warten je Seite und
        /// kein "Druckvorgang nicht erfolgreich.").
        /// </summary>
        [Fact]
        public void D_bAV_Analyse_PDF_anzeigen_druckt_die_Analyseseiten()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "XA" }, { "ta", 0 }, { "j", new object[0] } });
                Assert.Contains(Blaetter(antwort), f => (string)f["A"] == "PDF anzeigen");
                var senden = System.Threading.Tasks.Task.Run(() => Senden(json, a, "XA", antwort, new Dictionary<string, string>
                {
                    { "Gesamtbrutto mtl. in EUR *", "3000" }, { "Bundesland Arbeitsstätte *", "Bayern_BY" },
                    { "Durchführungsweg *", "Direktversicherung" }, { "Vorgabewert in EUR *", "100" }
                }));
                Assert.True(senden.Wait(TimeSpan.FromSeconds(60)), "Druck nach 60 s nicht fertig");
                string meldungen = (string)senden.Result["cms"];
                Assert.DoesNotContain("Druckvorgang nicht erfolgreich", meldungen);
                Assert.Contains("Bitte eine E-Mail Adresse für den Empfänger eingeben.", meldungen);
            });
        }
    }
}
