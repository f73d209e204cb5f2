using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.RentenKompassOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using Xunit;

namespace Program.Tests.Leben
{
    // Setzt wie der Sterbegeldtest das Arbeitsverzeichnis des Prozesses: dieselbe Sammlung, nicht nebenläufig.
    [Collection("SqlServerErsatz")]
    public class RentenkompassTests
    {
        private static IEnumerable<string> Worte(BT_AusgabeObjekt _objekt)
        {
            var zeile = _objekt as BT_Zeile;
            var gruppe = _objekt as BT_Wortgruppe;
            var expander = _objekt as BT_ExpanderObjekt;
            if (zeile != null) return zeile.WortgruppenListe.SelectMany(Worte);
            if (gruppe != null) return gruppe.WortListe.Select(_w => _w.Text);
            if (expander != null) return expander.KindAusgabeObjekte.SelectMany(Worte);
            return new string[0];
        }

        /// <summary>
        /// Rentenkompass, Reiter Bedarf ohne Inflation: die Abgaben auf die gesetzliche Rente (057 nettet sie dann nur
        /// für heute) lassen eine Nettorente zwischen 0 und der Bruttorente.
        /// </summary>
        [Fact]
        public void Rentenkompass_Bedarf_zieht_Abgaben_von_der_gesetzlichen_Rente_ab()
        {
            var rechner = new BT_RentenKompassOF();
            var personen = rechner.GetTabErfassungsfeld("Personen", false);
            ((BT_ErfassungsfeldInfo<DateTime?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "GebDat")).Wert = new DateTime(1979, 4, 2);
            ((BT_ErfassungsfeldInfo<decimal?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "EinkommenBruttoJahr")).Wert = 52000m;
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { personen });
            rechner.GetTabErfassungsfeld("Bedarf", false);
            var worte = rechner.ErzeugeBildschirmausgabe("Bedarf").Item1.SelectMany(Worte).ToList();
            Func<string, decimal> betrag = _text => decimal.Parse(worte[worte.FindIndex(_w => _w.StartsWith(_text)) + 1].Replace(" EUR", ""), CultureInfo.GetCultureInfo("de-DE"));
            decimal brutto = betrag("Gesetzl. Rentenversicherung"), netto = betrag("Nettorente");
            Assert.True(netto > 0 && netto < brutto, brutto + " / " + netto);
        }

        /// <summary>
        /// Rentenkompass, Reiter Bedarf: eine eingegebene bestehende Versorgung (Basisrenten 150 EUR) steht im nächsten
        /// Aufbau des Reiters wieder im Feld und senkt die Nettorentenlücke um ihren Betrag nach Steuer (016). Der Kunde ist
        /// Angestellter im öffentlichen Dienst: 057 rechnet im Rentenkompass seine Zusatzversorgung ÖD, sie steht als Zeile.
        /// </summary>
        [Fact]
        public void Rentenkompass_Bedarf_behaelt_bestehende_Versorgung_und_senkt_die_Luecke()
        {
            var rechner = new BT_RentenKompassOF();
            var personen = rechner.GetTabErfassungsfeld("Personen", false);
            ((BT_ErfassungsfeldInfo<DateTime?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "GebDat")).Wert = new DateTime(1984, 5, 17);
            ((BT_ErfassungsfeldInfo<decimal?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "EinkommenBruttoJahr")).Wert = 56300m;
            ((BT_ErfassungsfeldInfo<string>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "Berufsstand")).Wert = "AngestellteRImOeffentlichen_23";
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { personen });
            Func<BT_ErfassungsfeldInfo, BT_ErfassungsfeldInfo<decimal?>> basis = _tab => (BT_ErfassungsfeldInfo<decimal?>)SterbegeldRechnerTests.Felder(_tab).First(_f => _f.Schluessel == "VorsorgeBasis");
            Func<string, decimal> betrag = _text =>
            {
                var worte = rechner.ErzeugeBildschirmausgabe("Bedarf").Item1.SelectMany(Worte).ToList();
                return worte.Contains(_text) ? decimal.Parse(worte[worte.IndexOf(_text) + 1].Replace(" EUR", ""), CultureInfo.GetCultureInfo("de-DE")) : 0m;
            };
            Func<decimal> luecke = () => betrag("Nettorentenlücke");

            var bedarf = rechner.GetTabErfassungsfeld("Bedarf", false);
            decimal ohne = luecke();
            basis(bedarf).Wert = 150m;
            basis(bedarf).Kennzeichen = BT_Kennzeichen.Aktualisiert;
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { bedarf });

            Assert.Equal(150m, basis(rechner.GetTabErfassungsfeld("Bedarf", false)).Wert);
            decimal mit = luecke();
            Assert.True(mit < ohne && mit > ohne - 150m, ohne + " / " + mit);
            Assert.True(betrag("Zusatzversorgung ÖD") > 0m);
        }

        /// <summary>
        /// Rentenkompass (110/133, wie ihn sein Rechnerdienst 087 führt): Personen mit Geburtsdatum und Jahresbrutto,
        /// der Reiter Bedarf (setzt den Versorgungswunsch), dann AngebotAngebotPlus: neben der PrivatRente rechnet er
        /// eine BasisRente über btLVS210.exe, mit einer Steuerersparnis kleiner als ihr Beitrag; beide zeigen eine mtl. Rente
        /// nach Steuer, die der BasisRente (016 besteuert sie wie die gesetzliche Rente) unter ihrer Rente vor Steuer und
        /// gleich der Nettorentenlücke des Bedarfs (die Suche der Bruttorente schließt sie).
        /// </summary>
        [Fact]
        public void Rentenkompass_rechnet_BasisRente_mit_Steuerersparnis()
        {
            var rechner = new BT_RentenKompassOF();
            var personen = rechner.GetTabErfassungsfeld("Personen", false);
            ((BT_ErfassungsfeldInfo<DateTime?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "GebDat")).Wert = new DateTime(1985, 5, 15);
            ((BT_ErfassungsfeldInfo<decimal?>)SterbegeldRechnerTests.Felder(personen).First(_f => _f.Schluessel == "EinkommenBruttoJahr")).Wert = 50000m;
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { personen });

            List<string> worte, bedarf;
            string altesVerzeichnis = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                rechner.GetTabErfassungsfeld("Bedarf", false);
                bedarf = rechner.ErzeugeBildschirmausgabe("Bedarf").Item1.SelectMany(Worte).ToList();
                rechner.GetTabErfassungsfeld("AngebotAngebotPlus", false);
                worte = rechner.ErzeugeBildschirmausgabe("AngebotAngebotPlus").Item1.SelectMany(Worte).ToList();
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
            }
            int basis = worte.IndexOf("BasisRente");
            Assert.True(basis >= 0, string.Join(" | ", worte));
            Func<string, decimal> betrag = _text => decimal.Parse(worte[worte.IndexOf(_text, basis) + 1].Replace(" EUR", ""), CultureInfo.GetCultureInfo("de-DE"));
            decimal beitrag = betrag("Zahlbeitrag vor Steuerersparnis");
            decimal ersparnis = betrag("Steuerersparnis");
            Assert.True(ersparnis > 0 && beitrag > ersparnis, beitrag + " / " + ersparnis);
            decimal netto = betrag("mtl. Rente nach Steuer"), brutto = betrag("mtl. Rente vor Steuer");
            Assert.True(netto > 0 && netto < Math.Round(brutto), netto + " / " + brutto);
            decimal luecke = decimal.Parse(bedarf[bedarf.IndexOf("Nettorentenlücke") + 1].Replace(" EUR", ""), CultureInfo.GetCultureInfo("de-DE"));
            Assert.True(Math.Abs(netto - luecke) <= 1.5m, netto + " / " + luecke);
            basis = worte.IndexOf("PrivatRente");
            Assert.True(betrag("mtl. Rente nach Steuer") > 0);
        }
    }
}
