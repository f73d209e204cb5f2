using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe;
using SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Kranken
{
    public class KrankenOFTests
    {
        /// <summary>
        /// Das Beratungsergebnis eines Kunden mit Vollversicherung: das Feld "Um Krankenhaustagegeld zu erhalten" hat
        /// seinen eigenen Schlüssel und nicht den des Felds zur Absicherung bei Arbeitsunfähigkeit (beide Antworten
        /// gingen auf denselben Schlüssel).
        /// </summary>
        [Fact]
        public void Beratungsergebnis_Krankenhaustagegeld_hat_einen_eigenen_Schluessel()
        {
            var antrag = new BT_Antrag();
            var kunde = antrag.NeuePersonErstellenUndHinzufuegen();
            kunde.Geburtsdatum_DateTime = new DateTime(1980, 5, 15);
            var produkt = new BT_KrankenProdukt { Versicherungsart = SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung };
            produkt.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = kunde.PartnerID });
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(produkt);
            antrag.Verkaufsprodukt.Add(verkaufsprodukt);
            var gruppe = (BT_ErfassungsfeldInfo)typeof(BT_KrankenOF).GetMethod("GetBeratungsergebnisErfassungsfelder", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new BT_KrankenOF(antrag), new object[] { kunde.PartnerID });
            var felder = gruppe.KindInfos.Where(f => f.AnzeigeText == "Um Krankenhaustagegeld zu erhalten" || f.Schluessel == "BeratungBegruendungRisikoPro").ToList();
            Assert.Equal(2, felder.Select(f => f.Schluessel).Distinct().Count());
            Assert.Equal("BeratungBegruendungKrankenhaustagegeld", felder.Single(f => f.AnzeigeText == "Um Krankenhaustagegeld zu erhalten").Schluessel);
        }

        /// <summary>
        /// Die Pflegevorgabe "Standard" bleibt gewählt (auch sie setzte den Modus Kompakt).
        /// </summary>
        [Fact]
        public void Pflegevorgabe_Standard_bleibt_gewaehlt()
        {
            var rechner = new BT_KrankenOF();
            rechner.SetWertProdukt(new BT_ErfassungsfeldInfo<string> { Schluessel = "PflegeTagessatzFest", Wert = "Standard" }, null);
            Assert.Equal("Standard", rechner.GetWertProdukt(new BT_ErfassungsfeldInfo<string> { Schluessel = "PflegeTagessatzFest" }, null));
        }

        /// <summary>
        /// Betriebliche KV: die Finanzierung wird auf arbeitgeberfinanziert gestellt, während das Formular noch den
        /// AN-Anteil der Mischfinanzierung mitschickt; der AN-Anteil ändert an der Finanzierung nichts (er las die
        /// Vorgabe der Mischfinanzierung, die es nicht mehr gibt: NullReferenceException).
        /// </summary>
        [Fact]
        public void Betriebliche_AN_Anteil_einer_Finanzierung_ohne_Mischung_bleibt_ohne_Wirkung()
        {
            var rechner = new BT_BetrieblicheOF();
            var gruppe = new BT_ErfassungsfeldInfo { Schluessel = "GruppeProdukte_F1" };
            gruppe.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "Finanzierung", Wert = "arbeitgeberfinanziert" });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "AnAnteil", Wert = 30m });
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { gruppe });
            Assert.Equal(BT_ST_Finanzierungsform.Arbeitgeberfinanziert, rechner.TAA.Finanzierung[0].FinanzierungArt);
            Assert.Null(rechner.TAA.Finanzierung[0].VorgabeMischfinanzierung);
        }

        /// <summary>
        /// Beihilfe: ein Antrag, in dem nur der minderjährige Anwärter ein Produkt hat; sein Geburtsdatum ist noch
        /// nicht erfasst.
        /// </summary>
        private static BT_BeihilfeOF BeihilfeNurAnwaerter()
        {
            var antrag = new BT_Antrag();
            var kunde = antrag.NeuePersonErstellenUndHinzufuegen();
            kunde.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
            kunde.Geburtsdatum_DateTime = new DateTime(1975, 3, 1);
            antrag.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = kunde.PartnerID };
            kunde.SetAbsicherungGewuenscht(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.PKV, false);
            var anwaerter = antrag.NeuePersonErstellenUndHinzufuegen();
            anwaerter.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            anwaerter.Partnerbeziehung.Add(new BT_Partnerbeziehung { PartnerID = kunde.PartnerID, Art = BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12 });
            var produkt = new BT_KrankenProdukt();
            produkt.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = anwaerter.PartnerID });
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(produkt);
            antrag.Verkaufsprodukt.Add(verkaufsprodukt);
            return new BT_BeihilfeOF(antrag) { AktuellerBenutzer = SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung.HoleDefaultBenutzer() };
        }

        /// <summary>
        /// Beihilfe: hat nur der minderjährige Anwärter ein Produkt, ist das verborgene Geburtsdatum des Kunden kein
        /// Pflichtfeld (es wurde gleich wieder zum Pflichtfeld und sperrte die Seite).
        /// </summary>
        [Fact]
        public void Beihilfe_verborgenes_Geburtsdatum_des_Kunden_ohne_Produkt_ist_kein_Pflichtfeld()
        {
            var rechner = BeihilfeNurAnwaerter();
            rechner.getMinderjAnwaerter().Geburtsdatum_DateTime = new DateTime(2010, 4, 1);
            var gruppe = rechner.GetAngebotErfassungsfelder(false).SelectMany(Leben.SterbegeldRechnerTests.Felder).First(e => e.KindInfos.Any(k => k.Schluessel == "Geburtsdatum"));
            Assert.False(gruppe.KindInfos.First(k => k.Schluessel == "Geburtsdatum").PflichtFeld);
        }

        /// <summary>
        /// Beihilfe: der minderjährige Anwärter hat ein Produkt, aber noch kein Geburtsdatum; die Angebotsseite
        /// entsteht (NullReferenceException auf der Länge des Geburtsdatums).
        /// </summary>
        [Fact]
        public void Beihilfe_Anwaerter_ohne_Geburtsdatum_laesst_die_Angebotsseite_entstehen()
        {
            var rechner = BeihilfeNurAnwaerter();
            Assert.NotEmpty(rechner.GetAngebotErfassungsfelder(false));
            Assert.NotNull(rechner.KrankenProdukt(rechner.getMinderjAnwaerter()));
        }
    }
}
