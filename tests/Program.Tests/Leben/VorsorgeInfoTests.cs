using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.VorsorgeInfoOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Leben
{
    public class VorsorgeInfoTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat((_efi.KindInfos ?? new List<BT_ErfassungsfeldInfo>()).SelectMany(Felder));
        }

        /// <summary>
        /// VorsorgeInfo wie ihr Rechnerdienst (050) sie führt: Reiter Beratung lesen, Geburtsdatum, Monatsbrutto
        /// und Lohnsteuerklasse eintragen und die Ausgabe erzeugen; sie rechnet das Monatsnetto über die
        /// Lohnsteuer (016 CalcSteuer, monatliche Betrachtung mit Steuerklasse).
        /// </summary>
        private static decimal Monatsnetto(decimal _brutto)
        {
            var vorsorgeInfo = new BT_VorsorgeInfoOF();
            var reiter = vorsorgeInfo.GetTabErfassungsfeld("Beratung", false);
            ((BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "Geburtsdatum")).Wert = new DateTime(1985, 5, 15);
            ((BT_ErfassungsfeldInfo<decimal?>)Felder(reiter).First(_f => _f.Schluessel == "MtlBrutto")).Wert = _brutto;
            ((BT_ErfassungsfeldInfo<string>)Felder(reiter).First(_f => _f.Schluessel == "LstKl")).Wert = "I";
            vorsorgeInfo.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });

            var ausgabe = vorsorgeInfo.ErzeugeBildschirmausgabe("Beratung");
            Assert.Null(ausgabe.Item2);
            return vorsorgeInfo.KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value;
        }

        [Fact]
        public void Monatsnetto_steigt_mit_dem_Brutto()
        {
            decimal netto3000 = Monatsnetto(3000m);
            decimal netto5000 = Monatsnetto(5000m);

            Assert.True(netto3000 > 0 && netto3000 < 3000m, "Netto " + netto3000);
            Assert.True(netto5000 > netto3000, netto3000 + " -> " + netto5000);
        }

        /// <summary>
        /// Das Geburtsdatum der Beratung gilt nur bis 16 Jahre vor heute (Meldung "Die Person muss mindestens 16 Jahre
        /// alt sein."): ein Kind von zehn Jahren und ein Datum in der Zukunft sind ungültig, ein Erwachsener gültig.
        /// </summary>
        [Fact]
        public void Geburtsdatum_unter_16_Jahren_ist_ungueltig()
        {
            var reiter = new BT_VorsorgeInfoOF().GetTabErfassungsfeld("Beratung", false);
            var geburtsdatum = (BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "Geburtsdatum");

            Assert.Equal(DateTime.Today.AddYears(-16), geburtsdatum.Max);
            geburtsdatum.Wert = DateTime.Today.AddYears(-10);
            Assert.False(geburtsdatum.HatGueltigenWert());
            geburtsdatum.Wert = DateTime.Today.AddYears(1);
            Assert.False(geburtsdatum.HatGueltigenWert());
            geburtsdatum.Wert = new DateTime(1985, 5, 15);
            Assert.True(geburtsdatum.HatGueltigenWert());
        }
    }
}
