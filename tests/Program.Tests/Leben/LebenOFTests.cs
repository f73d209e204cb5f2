using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;
using SYRIVO.Net.BL.LebenOF.Rechner.Grundfaehigkeit;
using SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using Xunit;

namespace Program.Tests.Leben
{
    // Setzt wie der Sterbegeldtest das Arbeitsverzeichnis des Prozesses: dieselbe Sammlung, nicht nebenläufig.
    [Collection("SqlServerErsatz")]
    public class LebenOFTests
    {
        /// <summary>
        /// Reiter AngebotAngebotPlus eines Leben-Rechners: die Werte eintragen (die übrigen Felder übergeht SetWert),
        /// übernehmen und im Arbeitsverzeichnis der Tests ausgeben lassen (Rechnung über btLVS210.exe).
        /// </summary>
        internal static void RechneAngebot(BT_LebenOF _rechner, Dictionary<string, object> _werte)
        {
            var reiter = _rechner.GetTabErfassungsfeld("AngebotAngebotPlus", false);
            foreach (var feld in SterbegeldRechnerTests.Felder(reiter).Where(_f => _f.KindInfos == null || _f.KindInfos.Count == 0))
            {
                if (_werte.ContainsKey(feld.Schluessel))
                    feld.SetWert(_werte[feld.Schluessel]);
                else
                    feld.Kennzeichen = (feld.Kennzeichen ?? 0) | BT_Kennzeichen.SetterNichtAufrufen;
            }
            _rechner.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });

            string altesVerzeichnis = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                _rechner.ErzeugeBildschirmausgabe("AngebotAngebotPlus");
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
            }
        }

        /// <summary>
        /// Grundfähigkeitsrechner (GU): Geburtsdatum, Beruf und garantierte Monatsrente rechnen lassen; der Monatsbeitrag.
        /// </summary>
        private static decimal GUMonatsbeitrag(BT_GrundfaehigkeitRechner _rechner)
        {
            RechneAngebot(_rechner, new Dictionary<string, object> { { "GebDat", new DateTime(1984, 10, 2, 12, 0, 0) }, { "Beruf", "Lehrer" }, { "VorgabeWert", 1000m } });
            return decimal.Parse(_rechner.BeitragBruttoGemaessZahlweise(_rechner.LebenProdukt), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Ein Grundfähigkeitsrechner auf einem neuen Antrag ohne Grundfähigkeits-Hauptversicherung legt sie mit ihrer
        /// versicherten Person selbst an und rechnet wie der Rechner der Fabrik.
        /// </summary>
        [Fact]
        public void Grundfaehigkeit_ohne_Hauptversicherung_rechnet_wie_aus_der_Fabrik()
        {
            decimal fabrik = GUMonatsbeitrag(BT_LebenFactory.CreateGrundfaehigkeit());
            Assert.True(fabrik > 0, "Beitrag " + fabrik);
            Assert.Equal(fabrik, GUMonatsbeitrag(new BT_GrundfaehigkeitRechner()));
        }

        /// <summary>
        /// Ein leerer BU-Leistungsumfang ohne Produkt ändert nichts, wie ein unbekannter.
        /// </summary>
        [Fact]
        public void Leerer_BU_Leistungsumfang_ohne_Produkt_aendert_nichts()
        {
            Assert.Null(Record.Exception(() => BT_BULeistungsumfangInfo.FuelleBipro("", null, new BT_Person())));
        }

        /// <summary>
        /// Eine SGU ohne Verlauf des garantierten Rückkaufswerts hat 0 als mögliche Ablaufleistung aus der Überschussbeteiligung.
        /// </summary>
        [Fact]
        public void SGU_ohne_Rueckkaufswertverlauf_hat_keine_Ablaufleistung_aus_Ueberschuessen()
        {
            var rechner = BT_LebenFactory.CreateBerufsunfaehigkeit();
            rechner.LebenProdukt.GetHauptVersicherung().Produktgruppe = BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung;
            Assert.Equal(0m, rechner.MoeglicheAblaufleistungAusUeberschussbeteiligung(rechner.LebenProdukt));
        }

        /// <summary>
        /// Schnellhilfe mit garantierter Rente zu einer Risikoleben, deren Person keine BU-Rente hat: der Vorgabewert wird gesetzt.
        /// </summary>
        [Fact]
        public void Schnellhilfe_Rente_ohne_BU_Rente_setzt_Vorgabewert()
        {
            var produkt = BT_LebenFactory.CreateRisikotarifeRechner().LebenProdukt;
            var sh = new BT_ArbeitskraftAbsicherung();
            sh.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente });
            BT_ZVS_SH.SetVorgabewertSH(5000m, sh, produkt, new List<BT_ArbeitskraftAbsicherung>());
            Assert.Equal(5000m, sh.VersicherungssummeOderLeistung.Single().Wert);
        }

        /// <summary>
        /// GetRechner liefert zum Modulnamen des Sterbegelds (SterbegeldCF) den Sterbegeldrechner und zu dem der
        /// Bestattungsvorsorge (LV_Bestattungsvorsorge, wie ihr Rechner ihn setzt) deren Rechner.
        /// </summary>
        [Fact]
        public void GetRechner_unterscheidet_Sterbegeld_und_Bestattungsvorsorge()
        {
            Assert.IsType<BT_SterbegeldRechner>(BT_LebenOF.GetRechner(Modul.SterbegeldCF.ToString()));
            Assert.IsType<BT_BestattungsvorsorgeRechner>(BT_LebenOF.GetRechner(Modul.LV_Bestattungsvorsorge.ToString()));
        }
    }
}
