using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class GruppenangebotTests
    {
        [Fact]
        public void Mitarbeiter_des_Gruppenangebots_erhaelt_Vertragswerte_und_CalneDex_Datei()
        {
            // The group offer service (075) runs each CSV row on the saved template: the template's insurance
            // start gives the employee's term, and the row gets its .calnedex file.
            MitStapelzeile("Direktversicherung", stapel =>
            {
                Assert.Matches("Muster, Erika;07.03.1980;weiblich;;[0-9]+ Jahre;[0-9]+ Jahre;monatlich;", new BT_AusgabeVertragswerte(stapel.Antrag).ErgebnisseCSVZeile());
                byte[] calnedex;
                Assert.True(stapel.TryErzeugeCalneDexDatei(out calnedex));
            });
        }

        [Fact]
        public void Listenanmeldung_Pensionsfonds_nennt_die_Kalkulationsgrundlage()
        {
            // A pension fund row's list registration shows the past-service calculation method as its basis.
            MitStapelzeile("RueckdeckungTaldazaL", stapel =>
            {
                var kopf = new BT_Listenanmeldung_TALDAZA(stapel.Antrag).ZellenErstellen(new string[0][]);
                Assert.Equal("BilanzwertRuckdeckung", kopf.First(z => z[0] == "Kalkulationsgrundlage:")[4]);
            });
        }

        [Fact]
        public void Pensionsfonds_Zeile_mit_teildynamischer_Bonusrente_bleibt_ohne_Fehler()
        {
            // A pension fund row finds no surplus info; with a bonus pension other than the dynamic one the
            // row's print run must log no error (the service then leaves out the row's contract values).
            MitStapelzeile("RueckdeckungTaldazaL", stapel =>
            {
                stapel.BavProdukt().GetHauptVersicherung().UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
                byte[] pdf, xml;
                string dateiname;
                stapel.TryErzeugeDruckausgabe(out pdf, out dateiname, out xml);
                Assert.False(stapel.Logger.EnthaeltFehler);
            });
        }

        /// <summary>Saves the template for the route (as D's GA does), loads it as the service does and parses one employee row.</summary>
        private static void MitStapelzeile(string durchfuehrungsweg, Action<BT_BAVSerienangebot> pruefen)
        {
            CultureInfo alteKultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var vorlage = new BT_BAVSerienangebot();
                var weg = new BT_ErfassungsfeldInfo<string> { Schluessel = "Durchfuehrungsweg" };
                weg.SetWert(durchfuehrungsweg);
                vorlage.SetWert(new List<BT_ErfassungsfeldInfo> { new BT_ErfassungsfeldInfo { Schluessel = "Allgemein", KindInfos = new List<BT_ErfassungsfeldInfo> { weg } } });
                var tab = vorlage.GetTabErfassungsfeld("Versorgung", false);
                var werte = new Dictionary<string, object> { { "Gesellschaft", "PRITANIX" }, { "TarifArt", "KlassischeRente" }, { "VorgabeWert", (decimal?)100m } };
                foreach (var efi in Alle(tab).Where(x => x.KindInfos.Count == 0))
                {
                    if (werte.ContainsKey(efi.Schluessel)) efi.SetWert(werte[efi.Schluessel]);
                    else efi.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }
                vorlage.SetWert(new List<BT_ErfassungsfeldInfo> { tab });
                var stream = new MemoryStream();
                vorlage.AngebotSpeichern(stream);

                var stapel = new BT_BAVSerienangebot();
                stapel.LadeStream(new MemoryStream(stream.ToArray()));
                Assert.True(stapel.TryParseCSVDaten(new[] { "Lfd. Nr.", "Name", "Vorname", "Geburtsdatum", "Geschlecht", "Vorgabewert" },
                    new[] { "1", "Muster", "Erika", "07.03.1980", "weiblich", "100" }));
                pruefen(stapel);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = alteKultur;
            }
        }

        private static IEnumerable<BT_ErfassungsfeldInfo> Alle(BT_ErfassungsfeldInfo efi)
        {
            foreach (var kind in efi.KindInfos)
            {
                yield return kind;
                foreach (var enkel in Alle(kind))
                    yield return enkel;
            }
        }
    }
}
