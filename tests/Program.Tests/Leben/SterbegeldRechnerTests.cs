using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Leben
{
    // Setzt wie die Bestandsaktion (009) das Arbeitsverzeichnis des Prozesses: dieselbe Sammlung, nicht nebenläufig.
    [Collection("SqlServerErsatz")]
    public class SterbegeldRechnerTests
    {
        internal static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat((_efi.KindInfos ?? new List<BT_ErfassungsfeldInfo>()).SelectMany(Felder));
        }

        /// <summary>
        /// Sterbegeldrechner wie ihn der Rechnerdienst (060) führt: Reiter AngebotAngebotPlus lesen,
        /// Geburtsdatum und Versicherungssumme eintragen, übernehmen und den Reiter ausgeben lassen; die
        /// Ausgabe rechnet über btLVS210.exe (stubs/btLVS210, LebenKonfiguration BtPlusPfad "."). Liefert die Fehler- und
        /// Korrekturtexte der Ausgabe.
        /// </summary>
        private static List<string> Rechne(int _eintrittsalter, decimal _versicherungssumme, SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld.BT_SterbegeldRechner rechner)
        {
            var reiter = rechner.GetTabErfassungsfeld("AngebotAngebotPlus", false);
            var beginn = ((BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "Versicherungsbeginn")).Wert.Value;
            ((BT_ErfassungsfeldInfo<DateTime?>)Felder(reiter).First(_f => _f.Schluessel == "GebDat")).Wert = beginn.AddYears(-_eintrittsalter);
            ((BT_ErfassungsfeldInfo<decimal?>)Felder(reiter).First(_f => _f.Schluessel == "VorgabeWert")).Wert = _versicherungssumme;
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });

            string altesVerzeichnis = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                var ausgabe = rechner.ErzeugeBildschirmausgabe("AngebotAngebotPlus");
                return (ausgabe.Item2 ?? new BT_ErfassungsfeldInfo[0]).SelectMany(Felder).Select(_f => _f.AnzeigeText ?? "")
                    .Where(_t => _t.StartsWith("Fehler") || _t.StartsWith("Korrektur")).ToList();
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
            }
        }

        private static decimal RechneMonatsbeitrag(int _eintrittsalter, decimal _versicherungssumme, SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld.BT_SterbegeldRechner _rechner = null)
        {
            var rechner = _rechner ?? BT_LebenFactory.CreateSterbegeld();
            Assert.Empty(Rechne(_eintrittsalter, _versicherungssumme, rechner));
            string beitrag = rechner.BeitragBruttoGemaessZahlweise(rechner.LebenProdukt);
            Assert.False(string.IsNullOrEmpty(beitrag), "kein Beitrag im Produkt");
            return decimal.Parse(beitrag, CultureInfo.CurrentCulture);
        }

        [Fact]
        public void MonatsbeitragSteigtMitEintrittsalterUndSumme()
        {
            decimal mit50 = RechneMonatsbeitrag(50, 5000m);
            decimal mit65 = RechneMonatsbeitrag(65, 5000m);
            decimal doppelteSumme = RechneMonatsbeitrag(50, 10000m);

            Assert.True(mit50 > 0, "Beitrag " + mit50);
            Assert.True(mit65 > mit50, mit50 + " -> " + mit65);
            Assert.True(doppelteSumme > mit50, mit50 + " -> " + doppelteSumme);
        }

        /// <summary>
        /// Wie eine Sitzung des Dienstes: derselbe Rechner rechnet ein zweites Mal mit anderer Summe. Die Laufzeit der
        /// lebenslangen Deckung, die die Rechenkern-Vertretung in die Antwort schreibt, hält das Endalter der
        /// Begrenzungen (N2904EN) ein, die zweite Rechnung hat keinen Fehler.
        /// </summary>
        [Fact]
        public void ZweiteRechnungImSelbenRechner()
        {
            var rechner = BT_LebenFactory.CreateSterbegeld();
            decimal erste = RechneMonatsbeitrag(50, 7000m, rechner);
            decimal zweite = RechneMonatsbeitrag(50, 9000m, rechner);
            Assert.True(zweite > erste, erste + " -> " + zweite);
        }

        /// <summary>
        /// Die Sterbegeldversicherung ist lebenslang (Beitragszahlung 25 Jahre bzw. bis 85, Ende aus dem Rechenkern):
        /// die Beitragszahlungsdauer wird nicht auf eine Laufzeit gekürzt, und das Mindesteintrittsalter der
        /// Begrenzungen (N2904EN: 40) meldet sich bei 33 Jahren statt eines Beitrags.
        /// </summary>
        [Fact]
        public void Eintrittsalter_unter_der_Grenze_wird_gemeldet()
        {
            Assert.Equal(new[] { "Fehler: Min Allgemein (Eintrittsalter, der versicherten Person, 40)" }, Rechne(33, 8000m, BT_LebenFactory.CreateSterbegeld()));
        }

        /// <summary>
        /// Sitzung des Rechnerdienstes (022) mit dem Sterbegeldrechner: saveBLOnlySync legt sie in T_sessDat des
        /// SQL-Server-Stand-ins ab, und GetStore stellt sie samt den allgemeinen Angaben wieder her, wenn der Speicher sie
        /// nicht mehr hält.
        /// </summary>
        [Fact]
        public void Gespeicherte_Sitzung_wird_mit_ihrem_Rechner_wiederhergestellt()
        {
            var cp = new SYRIVO.Service.CallPara { client_id = Guid.NewGuid() };
            var store = SYRIVO.Net.Service.Leben.storeHouse.GetStore(cp);
            store.BusinessObject = BT_LebenFactory.CreateSterbegeld();
            store.AllgEfi = new BT_ErfassungsfeldInfo { Schluessel = "Allgemein" };
            store.saveBLOnlySync();
            SYRIVO.Net.Service.Leben.storeHouse.remove(store);

            var wieder = SYRIVO.Net.Service.Leben.storeHouse.GetStore(cp);
            Assert.IsType<SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld.BT_SterbegeldRechner>(wieder.BusinessObject);
            Assert.Equal("Allgemein", wieder.AllgEfi?.Schluessel);
        }

        /// <summary>
        /// Ohne Datenbank (offline, wie im Konsolen-Host) schreibt saveBLOnlySync die Sitzung in eine Datei, mit den
        /// allgemeinen Angaben (AllgEfi), wie sie jetzt sind.
        /// </summary>
        [Fact]
        public void Offline_gespeicherte_Sitzung_haelt_die_allgemeinen_Angaben()
        {
            bool? online = SYRIVO.Service.ConfigCollection._online;
            SYRIVO.Service.ConfigCollection._online = false;
            try
            {
                var store = new SYRIVO.Net.Service.Leben.Store(Guid.NewGuid()) { BusinessObject = BT_LebenFactory.CreateSterbegeld() };
                store.AllgEfi = new BT_ErfassungsfeldInfo { Schluessel = "Allgemein" };
                store.saveBLOnlySync();

                Assert.Contains("Allgemein", SYRIVO.Net.Service.Leben.Store.getPersistanceData(store.ClientID)["Allg_Shit"]);
            }
            finally
            {
                SYRIVO.Service.ConfigCollection._online = online;
            }
        }
    }
}
