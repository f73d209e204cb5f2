using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Service;
using Xunit;

namespace Program.Tests.Bestandsaktion
{
    [Collection("SqlServerErsatz")]
    public class LebenBestandsaktionServiceTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat((_efi.KindInfos ?? new List<BT_ErfassungsfeldInfo>()).SelectMany(Felder));
        }

        /// <summary>
        /// Bestandsaktion Leben über den Dienst 009 (getPDF, Stapellauf): die Aktionsvorlage ist ein Sterbegeldangebot
        /// (Rechner 005, Angebotsseite angefordert) mit den Bestandsaktionsdaten, wie der Dienst sie als "Stapel:" im
        /// Aktionscode erhält; jede Zeile der CSV-Datei wird eingelesen (023), mit Vorgabewert (Versicherungssumme) aus
        /// der Zeile gerechnet (113, Rechenkern-Vertretung stubs/btLVS210) und gedruckt (PDF), auch für eine ältere Person
        /// als die der Vorlage (die lebenslange Vorlage trägt keine feste Dauer). Die Bearbeitungsstände
        /// liegen in der Datenbank Bestandsaktion des SQL-Server-Stand-ins.
        /// </summary>
        [Fact]
        public void Bestandsaktion_aus_Csv_wird_gerechnet_und_gedruckt()
        {
            string altesVerzeichnis = Environment.CurrentDirectory;
            CultureInfo alteKultur = Thread.CurrentThread.CurrentCulture;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Der Dienst liest den Beitrag des Angebots als Text der deutschen Oberfläche.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var rechner = BT_LebenFactory.CreateSterbegeld();
                var reiter = rechner.GetTabErfassungsfeld("AngebotAngebotPlus", false);
                var beginn = ((BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "Versicherungsbeginn")).Wert.Value;
                ((BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "GebDat")).Wert = beginn.AddYears(-50);
                ((BT_ErfassungsfeldInfo<decimal?>)Felder(reiter).First(_f => _f.Schluessel == "VorgabeWert")).Wert = 5000m;
                rechner.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });
                rechner.ErzeugeBildschirmausgabe("AngebotAngebotPlus");
                BT_SeitenAuswahlInfo.Angebot(rechner.LebenProdukt, rechner.TAA).AktualisiereDokAnforderungen(rechner.LebenProdukt, rechner.TAA);
                rechner.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_BestandsaktionDaten
                {
                    GUID = Guid.NewGuid().ToString(),
                    FachlicheNummer = "BA-1",
                    KBMAVNummer = "4711",
                    EvradorBestandsaktion = false,
                    Aktionsart = BT_ST_BestandsaktionAktionsArt.MitAngebot,
                    Produktzuordnung = "Sterbegeld",
                    Beschreibungstext = "Sterbegeld Aktion"
                });
                string vorlage;
                using (var ms = new MemoryStream())
                {
                    rechner.Daten.Speichern(ms);
                    vorlage = "Stapel:" + Convert.ToBase64String(ms.ToArray());
                }

                string[] zeilen = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bestandsaktion", "Bestandsaktion.csv"), Encoding.UTF8);
                var cp = new CallPara { client_id = Guid.NewGuid(), ServiceCall_id = Guid.NewGuid(), CallTime = DateTime.Now };
                string lauf = Guid.NewGuid().ToString();
                var ergebnisse = zeilen.Skip(1).Select(_z => new Service_LebenBestandsaktion().getPDF(cp, new[] { "BA-1", "Sterbegeld Aktion", "", vorlage }, zeilen[0].Split(';'), _z.Split(';'), lauf).data).ToList();

                foreach (var r in ergebnisse)
                {
                    Assert.True(string.IsNullOrEmpty(r[2]) && string.IsNullOrEmpty(r[3]), r[2] + r[3]);
                    Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String(r[1]), 0, 4));
                }
                Assert.Contains("4711_Muster_Erika", ergebnisse[0][0]);
                // Vorgabewert (Versicherungssumme) aus der Zeile und der dafür gerechnete Beitrag.
                Assert.Equal("8000,00", ergebnisse[0][7]);
                Assert.Equal("4000,00", ergebnisse[1][7]);
                decimal beitrag8000 = decimal.Parse(ergebnisse[0][8]), beitrag4000 = decimal.Parse(ergebnisse[1][8]);
                Assert.True(beitrag4000 > 0 && beitrag8000 > beitrag4000, beitrag4000 + " / " + beitrag8000);
                // Das Ende der lebenslangen Deckung (bis Alter 100) nach dem Alter der Zeile (geboren 07.03.1968, ab sechs Monaten
                // aufgerundet), nicht nach dem der Vorlage (50).
                int monate = (beginn.Year - 1968) * 12 + beginn.Month - 3 - (beginn.Day < 7 ? 1 : 0);
                var ende = beginn.AddYears(100 - (monate / 12 + (monate % 12 >= 6 ? 1 : 0)));
                Assert.Contains("bis " + ende.ToString("dd.MM.yyyy"), Host.LebenRechnerTests.PdfText(Convert.FromBase64String(ergebnisse[2][1])));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = alteKultur;
                Environment.CurrentDirectory = altesVerzeichnis;
            }
        }

        /// <summary>Schickt den Reiter wie ein Client zurück: als serialisierte Kopie der Antwort, ohne die Objekte des Dienstes.</summary>
        private static List<BT_ErfassungsfeldInfo> Reiter(Response<List<calcReturn>> _antwort)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(List<BT_ErfassungsfeldInfo>));
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, _antwort.data[0].Corrs);
                ms.Position = 0;
                return (List<BT_ErfassungsfeldInfo>)serializer.ReadObject(ms);
            }
        }

        private static void Setze(List<BT_ErfassungsfeldInfo> _reiter, string _schluessel, object _wert)
        {
            var feld = _reiter.SelectMany(Felder).First(_f => _f.Schluessel == _schluessel);
            feld.GetType().GetProperty("Wert").SetValue(feld, _wert);
        }

        /// <summary>
        /// Die Vorlage baut ein Client nur aus den Aufrufen des Dienstes 009: GetTabAllgemein (neue dezentrale Aktion mit
        /// KBMAV-Nummer, Produkt PrivatRente, Vorgabe aus der CSV-Datei), GetTabAngebotAngebotPlus, GetTabAusgabe
        /// (Kurzdarstellung), speichern (gibt der Aktion ihre GUID) und save; getPDF rechnet damit eine Zeile und druckt sie.
        /// </summary>
        [Fact]
        public void Bestandsaktion_mit_Vorlage_aus_den_Dienstaufrufen_wird_gedruckt()
        {
            string altesVerzeichnis = Environment.CurrentDirectory;
            CultureInfo alteKultur = Thread.CurrentThread.CurrentCulture;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var dienst = new Service_LebenBestandsaktion();
                var cp = new CallPara { client_id = Guid.NewGuid(), ServiceCall_id = Guid.NewGuid(), CallTime = DateTime.Now };
                var dt = Reiter(dienst.GetTabAllgemein(cp, null, false));
                Setze(dt, "BestandsaktionLebenAllgemeinEvradorBestandsaktion", "dezentral");
                Setze(dt, "BestandsaktionLebenAllgemeinKBMAVAktionsNummer", "4711");
                Setze(dt, "BestandsaktionLebenAllgemeinAktionsName", "Rente 2027");
                Setze(dt, "BestandsaktionLebenAllgemeinFachlicheAktionsNummer", "BA-2027");
                Setze(dt, "BestandsaktionLebenAllgemeinBeschreibung", "Private Rente Aktion");
                Setze(dt, "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung", "PrivatRente");
                Setze(dt, "BestandsaktionLebenAllgemeinAuswahllisteAktionsTyp", "MitAngebot");
                Setze(dt, "AuswahlSummeUndBeitragsVorgabe", "VorgabeAusPotential");
                dt = Reiter(dienst.GetTabAngebotAngebotPlus(cp, dt, false));
                Setze(dt, "GebDat", (DateTime?)new DateTime(1980, 5, 15, 12, 0, 0));
                Setze(dt, "VorgabeWert", (decimal?)100m);
                dt[0].AddKennzeichen(BT_Kennzeichen.DBAutomatischErstellen);
                dt = Reiter(dienst.GetTabAusgabe(cp, dt, false));
                Setze(dt, "UmfangAusgabe", "Kurzdarstellung");
                dt[0].AddKennzeichen(BT_Kennzeichen.DBAutomatischErstellen);
                dt = Reiter(dienst.GetTabAusgabe(cp, dt, false));
                dienst.speichern(cp, dt);
                string vorlage = "Stapel:" + Convert.ToBase64String(dienst.save(cp, dt, new object[0]).data);

                string[] zeilen = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bestandsaktion", "Bestandsaktion.csv"), Encoding.UTF8);
                var r = dienst.getPDF(new CallPara { client_id = Guid.NewGuid() }, new[] { "BA-2027", "Rente 2027", "", vorlage }, zeilen[0].Split(';'), zeilen[1].Split(';'), Guid.NewGuid().ToString()).data;
                Assert.True(string.IsNullOrEmpty(r[2]) && string.IsNullOrEmpty(r[3]), r[2] + r[3]);
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String(r[1]), 0, 4));
                Assert.Equal("8000,00", r[7]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = alteKultur;
                Environment.CurrentDirectory = altesVerzeichnis;
            }
        }
    }
}
