using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Xunit;
using static Program.Tests.Host.LebenRechnerTests;

namespace Program.Tests.Host
{
    [Collection("Host")]
    public class KrankenRechnerTests
    {
        /// <summary>
        /// CalneDex D im Konsolen-Host 109: neue Sitzung des Zusatzrechners (bt KZ), Personendaten und dann Rabattstufe,
        /// Zahnbausteine (ZEP80, ZV), ambulanter (SUH) und stationärer Baustein (SG1) gesetzt; die Bildschirmausgabe zeigt
        /// die aus den Beitragstabellen gerechneten Tarifbeiträge und ihre Summe (SUH stand unter angehängten Namen, SG1
        /// fehlte in der Anzeigereihenfolge: "fatal").
        /// </summary>
        [Fact]
        public void D_Zahnzusatz_zeigt_die_Tarifbeitraege()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string>
                {
                    { "Art der Versicherung *", "Zusatzversicherung" }, { "Geschlecht *", "Maennlich_1" },
                    { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland *", "Bayern_BY" }
                };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KZ" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, antwort, werte);
                werte["Rabattstufe *"] = "Einzel_0";
                werte["Zahn-Zusatzbausteine *"] = "ZEP80ZV";
                werte["Ambulante Zusatzbausteine *"] = "SUH";
                werte["Stationäre Zusatzbausteine *"] = "SG1";
                string ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte)["au"] ?? "", "<[^>]+>", " ");
                var de = new System.Globalization.CultureInfo("de-DE");
                var tarife = Regex.Matches(ausgabe, @"Tarif (\S+)\s+([0-9]+,[0-9]{2}) EUR").Cast<Match>().ToDictionary(t => t.Groups[1].Value, t => decimal.Parse(t.Groups[2].Value, de));
                var summe = Regex.Match(ausgabe, @"monatlicher Gesamtbeitrag\s+([0-9]+,[0-9]{2}) EUR");
                Assert.True(summe.Success && new[] { "ZEP80", "ZV", "SuH", "SG1" }.All(t => tarife.ContainsKey(t) && tarife[t] > 0), ausgabe);
                Assert.Equal(tarife.Values.Sum(), decimal.Parse(summe.Groups[1].Value, de));
            });
        }

        /// <summary>
        /// Vollversicherung (bt KV): Person, dann Beruf und Stellung, dann Rabattstufe und Volltarif TOP6, dann das
        /// Krankenhaustagegeld angekreuzt (nur das geänderte Feld markiert); die Ausgabe zeigt TOP6, KHT und die für Angestellte
        /// voreingestellte Pflegepflichtversicherung PVN mit Beitrag und die Summe aller Tarife (SortiereTarife fand die Tarife
        /// der Vollversicherung nicht in der Anzeigereihenfolge: "fatal"; PVN stand unter angehängten Namen und kam nie);
        /// der Schritt zur Ausgabe gelingt ohne noCh (das verborgene "Selbstständig seit" blieb Pflichtfeld), und das PDF
        /// nennt die Kundin und die Summe.
        /// </summary>
        [Fact]
        public void D_Vollversicherung_rechnet_eine_Ergaenzung_neben_dem_Volltarif()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KV" }, { "ta", 0 }, { "j", new object[0] } });
                foreach (var werte in new[]
                {
                    new Dictionary<string, string> { { "Art der Versicherung *", "Vollversicherung" }, { "Geschlecht *", "Weiblich_2" },
                                                     { "Geburtsdatum *", "1985-08-20T12:00:00" }, { "Pflegekosten gemäß Bundesland *", "Sachsen_SC" } },
                    new Dictionary<string, string> { { "Beruf *", "Softwareentwickler" }, { "Berufliche Stellung *", "Angestellter_01" } },
                    new Dictionary<string, string> { { "Rabattstufe *", "Einzel_0" }, { "Vollversicherungstarif *", "TOP6" } },
                    new Dictionary<string, string> { { "Krankenhaustagegeld (KHT) *", "True" } }
                })
                    antwort = Senden(json, a, antwort, werte, "KV");
                string ausgabe = Regex.Replace((string)antwort["au"] ?? "", "<[^>]+>", " ");
                var tarife = Regex.Matches(ausgabe, @"Tarif (\S+)\s+([0-9.]+,[0-9]{2}) EUR").Cast<Match>().ToList();
                var summe = Regex.Match(ausgabe, @"monatlicher Gesamtbeitrag\s+([0-9.]+,[0-9]{2}) EUR");
                Assert.True(summe.Success && tarife.Any(t => t.Groups[1].Value == "TOP6") && tarife.Any(t => t.Groups[1].Value == "KHT")
                    && tarife.Any(t => t.Groups[1].Value == "PVN"),
                    string.Join(" ", ((ArrayList)antwort["j"]).Cast<string>()) + ": " + ausgabe);
                var de = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal(tarife.Sum(t => decimal.Parse(t.Groups[2].Value, de)), decimal.Parse(summe.Groups[1].Value, de));
                string text = DruckText(json, a, antwort, "KV", "Henrike", "Brandt");
                Assert.Contains("Frau Henrike Brandt", text);
                Assert.Contains(summe.Groups[1].Value, text);
            });
        }

        /// <summary>
        /// Vollversicherung (bt KV) einer Selbstständigen: das Krankentagegeld TS, angekreuzt, dann im ersten Paar auf TS4 mit
        /// 40 EUR gesetzt, bleibt so, wenn danach das Krankenhaustagegeld angekreuzt wird (der Setter des unverändert
        /// zurückgesendeten Kästchens lief wieder und setzte die Vorbelegung TS3 mit 5 EUR).
        /// </summary>
        [Fact]
        public void D_Vollversicherung_behaelt_das_gewaehlte_Krankentagegeld_der_Selbststaendigen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KV" }, { "ta", 0 }, { "j", new object[0] } });
                foreach (var werte in new[]
                {
                    new Dictionary<string, string> { { "Art der Versicherung *", "Vollversicherung" }, { "Geschlecht *", "Weiblich_2" },
                                                     { "Geburtsdatum *", "1977-02-27T12:00:00" }, { "Pflegekosten gemäß Bundesland *", "Sachsen_SC" } },
                    new Dictionary<string, string> { { "Beruf *", "Softwareentwickler" }, { "Berufliche Stellung *", "Selbststaendiger_04" } },
                    new Dictionary<string, string> { { "Selbstständig seit *", "01.06.2012 12:00" } },
                    new Dictionary<string, string> { { "Rabattstufe *", "Einzel_0" }, { "Vollversicherungstarif *", "HAT6" } },
                    new Dictionary<string, string> { { "Krankentagegeld für Selbstständige (TS) *", "True" } },
                    new Dictionary<string, string> { { "Nach ... Wochen *", "TS4" }, { "Tagessatz in EUR *", "40" } },
                    new Dictionary<string, string> { { "Krankenhaustagegeld (KHT) *", "True" } }
                })
                {
                    // Nur das erste Paar (Wochen, Tagessatz) wird gesetzt: das zweite, vorbelegt Kein, geht nicht mit.
                    if (werte.ContainsKey("Nach ... Wochen *"))
                        for (var offen = new Stack<Dictionary<string, object>>(new[] { antwort }); offen.Count > 0;)
                        {
                            var kinder = (ArrayList)offen.Pop()["K"];
                            kinder.Cast<Dictionary<string, object>>().Where(k => k["A"] as string == "Nach ... Wochen *" || k["A"] as string == "Tagessatz in EUR *")
                                .Skip(2).ToList().ForEach(kinder.Remove);
                            foreach (Dictionary<string, object> k in kinder) offen.Push(k);
                        }
                    antwort = Senden(json, a, antwort, werte, "KV");
                }
                string ausgabe = Regex.Replace((string)antwort["au"] ?? "", "<[^>]+>", " ");
                Assert.True(Regex.IsMatch(ausgabe, @"Tarif TS4\s+[0-9]+,[0-9]{2} EUR\s+Tagessatz 40 EUR") && ausgabe.Contains("Tarif KHT"), ausgabe);
            });
        }

        /// <summary>
        /// D schreibt ein Datum als "dd.MM.yyyy HH:mm" und liest es in der Kultur des Programms (de-DE) zurück: ein
        /// Geburtsdatum mit einem Tag über 12, so zurückgesendet, wie D es schreibt, bleibt erhalten.
        /// </summary>
        [Fact]
        public void D_behaelt_ein_so_zurueckgesendetes_Datum()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string>
                {
                    { "Art der Versicherung *", "Zusatzversicherung" }, { "Geschlecht *", "Maennlich_1" },
                    { "Geburtsdatum *", "29.05.1985 12:00" }, { "Pflegekosten gemäß Bundesland *", "Bayern_BY" }
                };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KZ" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, antwort, werte);
                Assert.Equal("29.05.1985 12:00", Blaetter(antwort).First(_feld => (string)_feld["A"] == "Geburtsdatum *")["W"]);
            });
        }

        /// <summary>
        /// Zusatzrechner (bt KZ): die gerechnete Seite unverändert zurückgeschickt behält die Zahnbausteine (der Setter der
        /// Versicherungsart leerte sonst das Produkt), der Schritt zur Ausgabe gelingt ohne noCh und sie druckt: das Angebot
        /// listet den Tarif mit seinem Beitrag (Tarifzeile BT015). Mit 68 trägt die Versicherungsart einen Hinweis als Kind
        /// und ist doch ein Feld.
        /// </summary>
        [Fact]
        public void D_Zahnzusatz_bleibt_beim_unveraenderten_Senden_und_druckt()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string>
                {
                    { "Art der Versicherung *", "Zusatzversicherung" }, { "Geschlecht *", "Maennlich_1" },
                    { "Geburtsdatum *", "1958-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland *", "Bayern_BY" }
                };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KZ" }, { "ta", 0 }, { "j", new object[0] } });
                antwort = Senden(json, a, antwort, werte);
                werte["Rabattstufe *"] = "Einzel_0";
                werte["Zahn-Zusatzbausteine *"] = "ZEP80ZV";
                antwort = Senden(json, a, antwort, werte);
                Assert.NotEmpty((ArrayList)Blaetter(antwort).First(_feld => (string)_feld["A"] == "Art der Versicherung *")["K"]);
                antwort = Senden(json, a, antwort, new Dictionary<string, string>());
                var zep80 = Regex.Match(Regex.Replace((string)antwort["au"], "<[^>]+>", " "), @"Tarif ZEP80\s+([0-9]+,[0-9]{2}) EUR");
                Assert.True(zep80.Success, (string)antwort["au"]);
                antwort = Senden(json, a, antwort, new Dictionary<string, string>(), "KZ", 2);
                var druck = Senden(json, a, antwort, new Dictionary<string, string> { { "Umfang der Ausgabe", "Kurzdarstellung" } }, "KZ", 2, "pP");
                Assert.Contains(((ArrayList)druck["j"]).Cast<string>(), x => x.StartsWith("pPN:") && x.EndsWith(".pdf"));
                string pdf = ((ArrayList)druck["j"]).Cast<string>().First(x => x.StartsWith("pP:"));
                string text = PdfText(a, pdf);
                Assert.Matches(@"\(ZEP80\)Tj[^(]*\(ZEP80\)Tj[^(]*\(" + zep80.Groups[1].Value + @"\)Tj", text);
            });
        }

        /// <summary>
        /// Firmen-Krankenversicherung (bt BK), erster Reiter unverändert gesendet: die Eingabeprüfung des Rechners antwortet
        /// mit ihrer eigenen Meldung (Meldungsart Allgemein, die Meldung2Efi zu null machte, führte zu "fatal").
        /// </summary>
        [Fact]
        public void D_Firmenrechner_meldet_zu_wenige_Personen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "BK" }, { "ta", 0 }, { "j", new object[0] } });
                foreach (var feld in Blaetter(antwort))
                    ((ArrayList)feld["Z"]).Add("KZ:1");
                var dt = new Dictionary<string, object>();
                foreach (var schluessel in new[] { "__type", "K", "S", "A", "W", "Z", "_T", "L" })
                    dt[schluessel] = antwort[schluessel];
                Bereinigen(dt);
                dt["tic"] = Guid.NewGuid().ToString();
                dt["sid"] = antwort["sid"];
                dt["bt"] = "BK";
                dt["ta"] = 1;
                dt["j"] = new object[0];
                var ergebnis = Post(json, a, dt);
                Assert.DoesNotContain("fatal", ((ArrayList)ergebnis["j"]).Cast<string>());
                Assert.Contains("Unter 5 Personen ist leider kein Angebot m&#246;glich.", (string)ergebnis["au"]);
            });
        }

        /// <summary>
        /// Kunden-Pflegerechner (bt KP): sein Einstiegstarif ist der geförderte NPV, der zu zahlende Beitrag ist der
        /// Monatsbeitrag abzüglich der staatlichen Zulage.
        /// </summary>
        [Fact]
        public void D_Kunden_Pflegerechner_zieht_die_Zulage_ab()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KP" }, { "ta", 0 }, { "j", new object[0] } });
                string ausgabe = Regex.Replace((string)Senden(json, a, antwort, new Dictionary<string, string> { { "Geburtsdatum *", "1980-05-15T12:00:00" } }, "KP")["au"], "<[^>]+>", " ");
                var de = new System.Globalization.CultureInfo("de-DE");
                var brutto = Regex.Match(ausgabe, @"monatlicher Beitrag\s+([0-9]+,[0-9]{2}) EUR");
                var zulage = Regex.Match(ausgabe, @"staatlicher Zulage\s+(-[0-9]+,[0-9]{2}) EUR");
                var zahlbeitrag = Regex.Match(ausgabe, @"zu zahlender Beitrag monatlich\s+([0-9]+,[0-9]{2}) EUR");
                Assert.True(brutto.Success && zulage.Success && zahlbeitrag.Success, ausgabe);
                Assert.Equal(decimal.Parse(brutto.Groups[1].Value, de) + decimal.Parse(zulage.Groups[1].Value, de), decimal.Parse(zahlbeitrag.Groups[1].Value, de));
            });
        }

        /// <summary>
        /// Pflegerechner (bt KL) und Leistungsrechner für Bestandskunden (bt PB): die gesendete Rabattstufe wird
        /// übernommen (die Felder der Kundengruppe nach Bundesland und "Partner versichern" blieben liegen), der
        /// Monatsbeitrag steigt mit dem Eintrittsalter, und der Gruppentarif (Gruppe_1) liegt unter dem Einzeltarif.
        /// </summary>
        [Fact]
        public void D_Pflegerechner_uebernehmen_die_Rabattstufe()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var de = new System.Globalization.CultureInfo("de-DE");
                foreach (string bt in new[] { "KL", "PB" })
                {
                    decimal vorher = 0;
                    foreach (string geburtsdatum in new[] { "1980-05-15T12:00:00", "1960-05-15T12:00:00" })
                    {
                        var beitrag = new Dictionary<string, decimal>();
                        foreach (string rabattstufe in new[] { "Einzel_0", "Gruppe_1" })
                        {
                            var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", bt }, { "ta", 0 }, { "j", new object[0] } });
                            var werte = new Dictionary<string, string>
                            {
                                { "Geburtsdatum *", geburtsdatum }, { "Pflegekosten gemäß Bundesland", "Bayern_BY" }, { "Rabattstufe", rabattstufe },
                                { "Tarif PTF1, Tagessatz in EUR *", "20" }, { "Berechnen", "True" }
                            };
                            string ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte, bt)["au"], "<[^>]+>", " ");
                            var gesamt = Regex.Match(ausgabe, @"Gesamt pro Monat\s+([0-9]+,[0-9]{2}) EUR");
                            Assert.True(gesamt.Success, bt + " " + rabattstufe + ": " + ausgabe);
                            beitrag[rabattstufe] = decimal.Parse(gesamt.Groups[1].Value, de);
                        }
                        Assert.True(beitrag["Einzel_0"] > vorher && beitrag["Gruppe_1"] < beitrag["Einzel_0"], bt + ": " + beitrag["Einzel_0"] + " / " + beitrag["Gruppe_1"] + " / " + vorher);
                        vorher = beitrag["Einzel_0"];
                    }
                }
            });
        }

        /// <summary>
        /// Pflegerechner (bt KL) mit PTF1-PTF3 und PTS: die Tabelle "Absicherung im Pflegefall" zeigt die Leistung je
        /// Pflegegrad aus den Tagessätzen (021 fragte nach angehängten Tarifnamen, die kein Tarif trägt: überall 0,00).
        /// </summary>
        [Fact]
        public void D_Pflegerechner_zeigt_die_Absicherung_im_Pflegefall()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var antwort = Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } });
                var werte = new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland", "Bayern_BY" }, { "Rabattstufe", "Einzel_0" },
                    { "Tarif PTS, Tagessatz in EUR *", "20" }, { "Berechnen", "True" }
                };
                string ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte, "KL")["au"], "<[^>]+>", " ");
                var heim = Regex.Match(ausgabe, @"Im Heim\s+pro Tag(?:\s+[0-9.,]+\s+EUR){4}\s+([0-9.]+,[0-9]{2})\s+EUR");
                Assert.True(heim.Success && decimal.Parse(heim.Groups[1].Value, new System.Globalization.CultureInfo("de-DE")) > 0, ausgabe);
            });
        }

        /// <summary>
        /// Pflegerechner (bt KL): der geförderte Tarif NPV wird bei monatlicher Zahlweise gerechnet (er setzte einen
        /// angehängten Namen, "fatal"); bei jährlicher Zahlweise nennt der Hinweis am Feld den Tarif NPV.
        /// </summary>
        [Fact]
        public void D_Pflegerechner_rechnet_NPV_bei_monatlicher_Zahlweise()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string>
                {
                    { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland", "Bayern_BY" }, { "Rabattstufe", "Einzel_0" }, { "Berechnen", "True" }
                };
                var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KL");
                var npv = Blaetter(antwort).First(_feld => (string)_feld["A"] == "Tarif NPV");
                Assert.Contains(((ArrayList)npv["K"]).Cast<Dictionary<string, object>>(), _m => (string)_m["A"] == "Der Tarif NPV ist nur bei monatlicher Zahlweise möglich.");
                werte["Zahlweise *"] = "Monatlich_8";
                werte["Tarif NPV"] = "True";
                string ausgabe = Regex.Replace((string)Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KL")["au"], "<[^>]+>", " ");
                Assert.Matches(@"NPV\s+20\s+[0-9]+,[0-9]{2}", ausgabe);
            });
        }

        /// <summary>
        /// Pflegerechner (bt KL) mit Gruppenvertrag (Gruppe_1) und Tarif NPV, zwei Eintrittsalter: NPV wird nach seiner
        /// Gruppentabelle gerechnet (sie fehlte: IndexOutOfRangeException in der Ausgabe), für die ältere Person höher.
        /// </summary>
        [Fact]
        public void D_Pflegerechner_rechnet_NPV_im_Gruppenvertrag()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var beitrag = new List<decimal>();
                foreach (string geburtsdatum in new[] { "1980-05-15T12:00:00", "1955-05-15T12:00:00" })
                {
                    string ausgabe = Regex.Replace((string)Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } }), new Dictionary<string, string>
                    {
                        { "Geburtsdatum *", geburtsdatum }, { "Pflegekosten gemäß Bundesland", "Bayern_BY" }, { "Rabattstufe", "Gruppe_1" },
                        { "Zahlweise *", "Monatlich_8" }, { "Tarif NPV", "True" }, { "Berechnen", "True" }
                    }, "KL")["au"], "<[^>]+>", " ");
                    var npv = Regex.Match(ausgabe, @"NPV\s+20\s+([0-9]+,[0-9]{2})");
                    Assert.True(npv.Success, ausgabe);
                    beitrag.Add(decimal.Parse(npv.Groups[1].Value, new System.Globalization.CultureInfo("de-DE")));
                }
                Assert.True(beitrag[1] > beitrag[0], beitrag[0] + " / " + beitrag[1]);
            });
        }

        /// <summary>Geht zum Reiter Ausgabe (ohne noCh), druckt mit Vor- und Nachnamen und gibt den Text des PDFs.</summary>
        static string DruckText(JavaScriptSerializer json, string a, Dictionary<string, object> antwort, string bt, string vorname, string nachname)
        {
            antwort = Senden(json, a, antwort, new Dictionary<string, string>(), bt, 2);
            var druck = Senden(json, a, antwort, new Dictionary<string, string> { { "Vorname", vorname }, { "Nachname", nachname } }, bt, 2, "pP");
            string pdf = ((ArrayList)druck["j"]).Cast<string>().First(x => x.StartsWith("pP:"));
            return PdfText(a, pdf);
        }

        /// <summary>
        /// Die Gesundheitsrechner übernehmen nur Felder, die samt ihren Gruppen als aktualisiert (KZ:0) markiert sind; die
        /// übrigen Blätter gehen als unverändert (KZ:1) zurück.
        /// </summary>
        static Dictionary<string, object> Senden(JavaScriptSerializer json, string a, Dictionary<string, object> antwort, Dictionary<string, string> werte, string bt = "KZ", int ta = 1, string j = null)
        {
            Markieren(antwort, werte);
            foreach (var feld in Blaetter(antwort))
            {
                string wert;
                if (werte.TryGetValue((string)feld["A"], out wert))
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
            dt["bt"] = bt;
            dt["ta"] = ta;
            dt["j"] = j == null ? new object[0] : new object[] { j };
            return Post(json, a, dt);
        }

        static bool Markieren(Dictionary<string, object> ei, Dictionary<string, string> werte)
        {
            bool geaendert = false;
            foreach (Dictionary<string, object> kind in (ArrayList)ei["K"])
            {
                if ((IstFeld(kind) && werte.ContainsKey((string)kind["A"])) | Markieren(kind, werte))
                {
                    ((ArrayList)kind["Z"]).Add("KZ:0");
                    geaendert = true;
                }
            }
            return geaendert;
        }

        /// <summary>
        /// Pflegerechner (bt KL), zwei Eintrittsalter: der eigene Gesamttagessatz, nach dem Geburtsdatum gesendet, kommt
        /// als Tagessätze PTF1-PTF3 in ihre Felder zurück, und "Tarif NPV" bleibt nach der Berechnung angekreuzt (die
        /// Getter lasen angehängte Tarifnamen, die kein Tarif trägt: leere Felder, NPV False).
        /// </summary>
        [Fact]
        public void D_Pflegerechner_zeigt_Tagessaetze_und_NPV_nach_dem_Senden()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                foreach (string geburtsdatum in new[] { "1980-05-15T12:00:00", "1955-05-15T12:00:00" })
                {
                    var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } }), new Dictionary<string, string>
                    {
                        { "Geburtsdatum *", geburtsdatum }, { "Pflegekosten gemäß Bundesland", "Bayern_BY" }, { "Rabattstufe", "Einzel_0" }, { "Zahlweise *", "Monatlich_8" }
                    }, "KL");
                    antwort = Senden(json, a, antwort, new Dictionary<string, string> { { "Gesamttagessatz in EUR *", "70" }, { "Tarif NPV", "True" }, { "Berechnen", "True" } }, "KL");
                    Func<string, string> wert = _a => Convert.ToString(Blaetter(antwort).First(_feld => (string)_feld["A"] == _a)["W"]);
                    Assert.Equal(new[] { "21", "28", "21", "True" }, new[] { wert("Tarif PTF1, Tagessatz in EUR *"), wert("Tarif PTF2, Tagessatz in EUR *"), wert("Tarif PTF3, Tagessatz in EUR *"), wert("Tarif NPV") });
                    Assert.Matches(@"PTF1\s+21\s+[0-9]+,[0-9]{2}", Regex.Replace((string)antwort["au"], "<[^>]+>", " "));
                }
            });
        }

        /// <summary>
        /// Zusatz kompakt (bt KK), KHT mit Tagessatz 15 angekreuzt: KHT und PTF1 stehen mit Beitrag und Tagessatz ohne
        /// Fußnote "Für den Tarif … ist kein Tagessatz angegeben.".
        /// </summary>
        [Fact]
        public void D_Zusatz_kompakt_zeigt_gegebene_Tagessaetze_ohne_Fussnote()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string> { { "Geburtsdatum Kunde *", "1980-08-21T12:00:00" } };
                var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KK" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KK");
                werte = new Dictionary<string, string> { { "Rabattstufe *", "Einzel_0" }, { "Krankenhaustagegeld (KHT)", "True" }, { "Tagessatz in EUR", "15" }, { "Berechnen", "True" } };
                string ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte, "KK")["au"], "<[^>]+>", " ");
                Assert.Matches(@"KHT\s+4,13\s+Tagessatz in EUR\s+15\s+TA6", ausgabe);
                Assert.Matches(@"PTF1\s+4,05\s+Tagessatz in EUR\s+18\s+PTF2", ausgabe);
                Assert.DoesNotContain("Tarif KHT ist kein", ausgabe);
            });
        }

        /// <summary>
        /// Pflegerechner (bt KL) und Zusatzrechner (bt KZ) mit Berlin (Ost und West) als Bundesland der Pflegekosten: beide
        /// rechnen (die Pflegekostentabelle führte Berlin unter einem angehängten Code: KeyNotFoundException, "fatal").
        /// </summary>
        [Fact]
        public void D_Pflege_und_Zahnzusatz_rechnen_mit_Berlin()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                foreach (string bundesland in new[] { "BerlinOst_BLO", "BerlinWest_BLW" })
                {
                    var pflege = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KL" }, { "ta", 0 }, { "j", new object[0] } }), new Dictionary<string, string>
                    {
                        { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland", bundesland }, { "Rabattstufe", "Einzel_0" }, { "Berechnen", "True" }
                    }, "KL");
                    Assert.Contains("Gesamt pro Monat", (string)pflege["au"]);
                    var werte = new Dictionary<string, string>
                    {
                        { "Art der Versicherung *", "Zusatzversicherung" }, { "Geschlecht *", "Maennlich_1" },
                        { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Pflegekosten gemäß Bundesland *", bundesland }
                    };
                    var zahn = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KZ" }, { "ta", 0 }, { "j", new object[0] } }), werte);
                    werte["Rabattstufe *"] = "Einzel_0";
                    werte["Zahn-Zusatzbausteine *"] = "ZEP80ZV";
                    Assert.Contains("monatlicher Gesamtbeitrag", (string)Senden(json, a, zahn, werte)["au"]);
                }
            });
        }

        /// <summary>
        /// Beihilferechner (bt KB) mit einem Musterberuf (Arzt, Beamter in Niedersachsen): die Tarife seines Produkts (BK50, BS250,
        /// BE, KHT) stehen in der Anzeigereihenfolge (SortiereTarife endete mit "fatal"); zwei Personen verschiedenen Alters
        /// bekommen je ihren Beitrag im Beihilfetarif, die ältere den höheren; beide kommen ohne noCh zur Ausgabe (das
        /// verborgene "Gruppenvertrag vorhanden bei" blieb Pflichtfeld), und das PDF nennt Namen und Gesamtbeitrag. Die
        /// vorbelegte Pflegepflichtversicherung PVB ist gerechnet und im Gesamtbeitrag (Setter und Getter nannten einen
        /// angehängten Tarif: das Feld kam als "<nicht absichern>" zurück).
        /// </summary>
        [Fact]
        public void D_Beihilferechner_rechnet_mit_einem_Musterberuf()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var beitrag = new List<decimal>();
                foreach (string geburtsdatum in new[] { "1980-05-15T12:00:00", "1960-05-15T12:00:00" })
                {
                    var werte = new Dictionary<string, string>
                    {
                        { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", geburtsdatum }, { "Beruf *", "Arzt" },
                        { "Berufliche Stellung *", "Beamter_03" }, { "Bundesland *", "Niedersachsen_NDS" }, { "Rabattstufe", "Einzel_0" }
                    };
                    var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KB" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KB");
                    antwort = Senden(json, a, antwort, werte, "KB");
                    string ausgabe = Regex.Replace((string)antwort["au"], "<[^>]+>", " ");
                    var bk50 = Regex.Match(ausgabe, @"Tarif BK50\s+([0-9.]+,[0-9]{2}) EUR");
                    Assert.True(bk50.Success, ausgabe);
                    beitrag.Add(decimal.Parse(bk50.Groups[1].Value, new System.Globalization.CultureInfo("de-DE")));
                    var tarife = Regex.Matches(ausgabe, @"Tarif (\S+)\s+([0-9.]+,[0-9]{2}) EUR").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => decimal.Parse(m.Groups[2].Value, new System.Globalization.CultureInfo("de-DE")));
                    Assert.True(tarife.ContainsKey("PVB") && tarife["PVB"] > 0, ausgabe);
                    Assert.Contains("monatlicher Gesamtbeitrag " + tarife.Values.Sum().ToString("N2", new System.Globalization.CultureInfo("de-DE")) + " EUR", Regex.Replace(ausgabe, @"\s+", " "));
                    string text = DruckText(json, a, antwort, "KB", "Anton", "Weber");
                    Assert.Contains("Herr Anton Weber", text);
                    Assert.Contains(Regex.Match(ausgabe, @"monatlicher Gesamtbeitrag\s+([0-9.]+,[0-9]{2}) EUR").Groups[1].Value, text);
                }
                Assert.True(beitrag[1] > beitrag[0], beitrag[0] + " / " + beitrag[1]);
            });
        }

        /// <summary>
        /// Beihilferechner (bt KB) mit Hessen und Bund: Hessen setzt den Tarif BK50H, mit zwei Kindern BK40H (ohne Beitragstabelle:
        /// IndexOutOfRangeException in der Ausgabe), auch mit Rabattstufe Gruppe_1 (ohne Gruppentabelle ebenso), der Bund
        /// rechnet BK50 mit den Pflegekosten ohne Bundesland (seine Zeile fehlte: KeyNotFoundException, "fatal").
        /// </summary>
        [Fact]
        public void D_Beihilferechner_rechnet_Hessen_und_Bund()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                foreach (var land in new[] { new[] { "Hessen_HES", "0", "BK50H", "Einzel_0" }, new[] { "Bund_BUN", "0", "BK50", "Einzel_0" },
                                             new[] { "Hessen_HES", "2", "BK40H", "Einzel_0" }, new[] { "Hessen_HES", "2", "BK40H", "Gruppe_1" } })
                {
                    var werte = new Dictionary<string, string>
                    {
                        { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Beruf *", "Arzt" },
                        { "Berufliche Stellung *", "Beamter_03" }, { "Bundesland *", land[0] }, { "Rabattstufe", land[3] },
                        { "Kinder (berücksichtigungsfähig) *", land[1] }
                    };
                    var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KB" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KB");
                    string ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte, "KB")["au"], "<[^>]+>", " ");
                    Assert.Matches(@"Tarif " + land[2] + @"\s+[0-9.]+,[0-9]{2} EUR", ausgabe);
                }
            });
        }

        /// <summary>
        /// Beihilferechner (bt KB) in Berlin (Ost und West): die Berechnung fragt wie in Hessen und Rheinland-Pfalz "Kunde
        /// übernimmt die Zahlung von  EUR *" (die Zeilen zu Berlin nannten einen angehängten Code, den keine Liste anbietet).
        /// </summary>
        [Fact]
        public void D_Beihilferechner_fragt_in_Berlin_nach_der_Zahlung()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                foreach (string bundesland in new[] { "BerlinOst_BLO", "BerlinWest_BLW" })
                {
                    var werte = new Dictionary<string, string>
                    {
                        { "Geschlecht *", "Weiblich_2" }, { "Geburtsdatum *", "1986-10-03T12:00:00" }, { "Beruf *", "Arzt" },
                        { "Berufliche Stellung *", "Beamter_03" }, { "Bundesland *", bundesland }, { "Rabattstufe", "Einzel_0" }
                    };
                    var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KB" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KB");
                    antwort = Senden(json, a, antwort, werte, "KB");
                    Assert.True(Blaetter(antwort).Any(feld => ((string)feld["A"]).StartsWith("Kunde übernimmt die Zahlung von")), bundesland);
                }
            });
        }

        /// <summary>
        /// Beihilferechner (bt KB) mit Ehegatten: "weitere Eingaben" schaltet auf Angebot plus, das die Felder zu Beruf und
        /// Stellung des Ehegatten bringt (es setzte einen angehängten Modus, den niemand las: die Tariffelder blieben leer),
        /// und der Ehegatte bekommt sein Angebot; ebenso in Bayern, für einen Polizisten und mit einem Kind (der Aufbau des
        /// Tabs setzte danach die angehängten Modi Familie und Polizist_2).
        /// </summary>
        [Fact]
        public void D_Beihilferechner_rechnet_den_Ehegatten()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                foreach (var fall in new[] { new[] { "Niedersachsen_NDS", "Beamter_03", "0" }, new[] { "Bayern_BY", "Beamter_03", "0" },
                                             new[] { "Niedersachsen_NDS", "Polizist_51", "0" }, new[] { "Niedersachsen_NDS", "Beamter_03", "1" } })
                {
                    var werte = new Dictionary<string, string>
                    {
                        { "Geschlecht *", "Maennlich_1" }, { "Geburtsdatum *", "1980-05-15T12:00:00" }, { "Beruf *", "Arzt" }, { "Berufliche Stellung *", fall[1] },
                        { "Bundesland *", fall[0] }, { "Kinder (berücksichtigungsfähig) *", fall[2] }, { "Rabattstufe", "Einzel_0" }, { "verheiratet *", "True" }
                    };
                    var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KB" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KB");
                    foreach (string feld in new[] { "Ehegatte versichern *", "weitere Eingaben", null })
                    {
                        if (feld != null)
                            werte[feld] = "True";
                        antwort = Senden(json, a, antwort, werte, "KB");
                    }
                    string ausgabe = Regex.Replace((string)antwort["au"], "<[^>]+>", " ");
                    Assert.True(ausgabe.Contains("Partner VP2"), string.Join(" ", fall) + ": " + ausgabe);
                }
            });
        }

        /// <summary>
        /// Zusatz kompakt (bt KK): die Geburtsdaten von Kunde und Partner stehen unter der Modulüberschrift und werden
        /// übernommen (sonst nur "Bitte erfassen Sie mindestens eine versicherte Person."), ein angekreuzter Baustein setzt
        /// den Tarif, den das Feld liest; ZEP80 wird für beide Personen gerechnet, für die ältere höher. Das monatlich
        /// angekreuzte NPV nimmt der Rechner bei vierteljährlicher Zahlweise heraus und rechnet den Rest.
        /// </summary>
        [Fact]
        public void D_Zusatz_kompakt_rechnet_zwei_Personen()
        {
            MitHost(a =>
            {
                var json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                var werte = new Dictionary<string, string>
                {
                    { "Rabattstufe *", "Einzel_0" }, { "Geburtsdatum Kunde *", "1980-05-15T12:00:00" }, { "Geburtsdatum Partner", "1960-05-15T12:00:00" }
                };
                var antwort = Senden(json, a, Post(json, a, new Dictionary<string, object> { { "tic", Guid.NewGuid().ToString() }, { "bt", "KK" }, { "ta", 0 }, { "j", new object[0] } }), werte, "KK");
                werte["80 Prozent Zahnersatz (ZEP80)"] = "True";
                werte["MUSTERVERSICHERUNG Förderpflege (NPV)"] = "True";
                werte["Berechnen"] = "True";
                antwort = Senden(json, a, antwort, werte, "KK");
                string ausgabe = Regex.Replace((string)antwort["au"], "<[^>]+>", " ");
                var zep80 = Regex.Match(ausgabe, @"ZEP80\s+([0-9]+,[0-9]{2})\s+([0-9]+,[0-9]{2})");
                Assert.True(zep80.Success, ausgabe);
                var de = new System.Globalization.CultureInfo("de-DE");
                Assert.True(decimal.Parse(zep80.Groups[2].Value, de) > decimal.Parse(zep80.Groups[1].Value, de), ausgabe);
                werte.Remove("MUSTERVERSICHERUNG Förderpflege (NPV)");
                werte["Zahlweise *"] = "Vierteljaehrlich_4";
                ausgabe = Regex.Replace((string)Senden(json, a, antwort, werte, "KK")["au"], "<[^>]+>", " ");
                Assert.Matches(@"ZEP80\s+[0-9]+,[0-9]{2}\s+[0-9]+,[0-9]{2}", ausgabe);
                Assert.Matches(@"NPV\s+0\s", ausgabe);
            });
        }
    }
}
