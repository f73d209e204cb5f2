using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Service;
using Xunit;

namespace Program.Tests.Analyse
{
    public class AnalyseServiceTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat((_efi.KindInfos ?? new List<BT_ErfassungsfeldInfo>()).SelectMany(Felder));
        }

        /// <summary>
        /// Liest den Reiter, setzt die Werte (Schlüssel, oder Gruppe/Schlüssel) und schickt ihn zurück; was nicht
        /// geändert ist, trägt wie beim Client SetterNichtAufrufen.
        /// </summary>
        private static void Reiter(shitBL _bl, string _tab, Dictionary<string, object> _werte)
        {
            _bl.SetWert(new List<BT_ErfassungsfeldInfo> { Setzen(_bl.GetTabErfassungsfeld(_tab, false), _werte) });
        }

        private static BT_ErfassungsfeldInfo Setzen(BT_ErfassungsfeldInfo _reiter, Dictionary<string, object> _werte)
        {
            var gesetzt = new List<BT_ErfassungsfeldInfo>();
            foreach (var wert in _werte)
            {
                string[] teile = wert.Key.Split('/');
                var bereich = teile.Length > 1 ? Felder(_reiter).First(_f => _f.Schluessel == teile[0]) : _reiter;
                var feld = Felder(bereich).First(_f => _f.Schluessel == teile.Last());
                var p = feld.GetType().GetProperty("Wert");
                p.SetValue(feld, wert.Value);
                gesetzt.Add(feld);
            }
            foreach (var f in Felder(_reiter).Where(_f => !Felder(_f).Any(gesetzt.Contains)).ToList())
                f.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            return _reiter;
        }

        private static object Wert(shitBL _bl, string _tab, string _schluessel)
        {
            var feld = Felder(_bl.GetTabErfassungsfeld(_tab, false)).First(_f => _f.Schluessel == _schluessel);
            return feld.GetType().GetProperty("Wert").GetValue(feld);
        }

        private static IEnumerable<string> Texte(BT_AusgabeObjekt _objekt)
        {
            if (_objekt is BT_Wort)
                return new[] { ((BT_Wort)_objekt).Text };
            if (_objekt is BT_Wortgruppe)
                return ((BT_Wortgruppe)_objekt).WortListe.SelectMany(Texte);
            if (_objekt is BT_Zeile)
                return ((BT_Zeile)_objekt).WortgruppenListe.SelectMany(Texte);
            if (_objekt is BT_ExpanderObjekt)
                return (((BT_ExpanderObjekt)_objekt).KindAusgabeObjekte ?? new List<BT_AusgabeObjekt>()).SelectMany(Texte);
            return new string[0];
        }

        /// <summary>
        /// Analyse des Dienstes 001 (shitBL, die Analyse-Logik von Service_AnalyseNeu): Kundin nicht berufstätig,
        /// eine bestehende Risikolebensversicherung mit Kapitalleistung; die Ausgabe Existenzsicherheit rechnet die
        /// vorhandene Hinterbliebenenversorgung daraus (monatlich), und die steigt mit der Versicherungssumme.
        /// </summary>
        private static decimal VorhandeneHinterbliebenenversorgung(decimal _kapital)
        {
            var bl = new shitBL();
            Reiter(bl, "PersoenlicheDaten", new Dictionary<string, object>
            {
                { "Vorname", "Erika" }, { "Nachname", "Muster" }, { "Geschlecht", "Weiblich_2" },
                { "PersGebDat", (DateTime?)new DateTime(1980, 3, 7) }, { "PersStellung", "UnbeschaeftigerNicht_14" }, { "PersFamStand", "Ledig_1" }
            });
            Reiter(bl, "Existenzsicherheit", new Dictionary<string, object> { { "GrpRisikoversicherung0/VertragVorhanden", (bool?)true } });
            Reiter(bl, "Existenzsicherheit", new Dictionary<string, object> { { "RisikoVorgabeArt", "Einmalig_6" }, { "RisikoLeistung", (decimal?)_kapital } });

            var ausgabe = bl.ErzeugeBildschirmausgabe("Existenzsicherheit");
            Assert.Empty(ausgabe.Item2.Select(_m => _m.AnzeigeText));
            var texte = ausgabe.Item1.SelectMany(Texte).ToList();
            int hinterbliebene = texte.IndexOf("Hinterbliebenenvorsorge");
            Assert.True(hinterbliebene >= 0, string.Join(" | ", texte));
            string wert = texte[texte.IndexOf("Vorhandene Versorgung", hinterbliebene) + 1];
            return decimal.Parse(wert.Replace("EUR", "").Trim(), new CultureInfo("de-DE"));
        }

        [Fact]
        public void Vorhandene_Hinterbliebenenversorgung_aus_Risikolebensversicherung()
        {
            decimal einfach = VorhandeneHinterbliebenenversorgung(100000m);
            decimal doppelt = VorhandeneHinterbliebenenversorgung(200000m);
            Assert.True(einfach > 0 && doppelt > einfach, einfach + " / " + doppelt);
        }

        /// <summary>
        /// Angestellter mit 3.500 EUR brutto, Steuerklasse I: die Analyse nähert Nettoeinkommen und gesetzliche
        /// Altersrente (Vorgabe Näherung, Beginn zur Regelaltersgrenze); die volle Erwerbsminderungsrente liegt über der halben.
        /// </summary>
        [Fact]
        public void Angestellter_erhaelt_genaehertes_Netto_und_gesetzliche_Rente()
        {
            var bl = new shitBL();
            Reiter(bl, "PersoenlicheDaten", new Dictionary<string, object>
            {
                { "Vorname", "Max" }, { "Nachname", "Muster" }, { "Geschlecht", "Maennlich_1" },
                { "PersGebDat", (DateTime?)new DateTime(1980, 3, 7) }, { "PersStellung", "Angestellter_01" }, { "PersFamStand", "Ledig_1" }
            });
            Reiter(bl, "EinnahmenAusgaben", new Dictionary<string, object> { { "GehaltBruttoMtl", (decimal?)3500m }, { "LstKl", "I" }, { "GehaltKiSt", (bool?)false } });
            decimal netto = (decimal)Wert(bl, "EinnahmenAusgaben", "GehaltNettoMtl");
            decimal rente = (decimal)Wert(bl, "GesetzlicheRente", "RenteAlter");
            Assert.True(netto > 0 && netto < 3500m && rente > 0, netto + " / " + rente);
            Assert.True((decimal)Wert(bl, "GesetzlicheRente", "RenteBu") > (decimal)Wert(bl, "GesetzlicheRente", "RenteBuHalb"));
        }

        /// <summary>
        /// Der Dienst 001 liefert die Eingabereiter ohne Bildschirmausgabe als Reiter: die persönlichen Daten (Angestellter)
        /// gehen mit GetTabEinnahmenAusgaben zurück, und dessen Reiter fragt das Bruttogehalt ab.
        /// </summary>
        [Fact]
        public void Dienst_liefert_Eingabereiter_ohne_Bildschirmausgabe()
        {
            var dienst = new Service_AnalyseNeu();
            var cp = new CallPara { client_id = Guid.NewGuid() };
            var antwort = dienst.GetTabPersoenlicheDaten(cp, null, false);
            Assert.Empty(antwort.err);
            var reiter = Setzen(antwort.data.Single().Corrs.Single(), new Dictionary<string, object>
            {
                { "PersGebDat", (DateTime?)new DateTime(1980, 3, 7) }, { "PersStellung", "Angestellter_01" }, { "PersFamStand", "Ledig_1" }
            });
            reiter.AddKennzeichen(BT_Kennzeichen.DBAutomatischErstellen);
            antwort = dienst.GetTabEinnahmenAusgaben(cp, new List<BT_ErfassungsfeldInfo> { reiter }, false);
            Assert.Empty(antwort.err);
            Assert.Contains(Felder(antwort.data.Single().Corrs.Single()), _f => _f.Schluessel == "GehaltBruttoMtl");
        }

        /// <summary>Analyse des Dienstes 001 mit den persönlichen Daten einer ledigen Angestellten.</summary>
        private static shitBL Kundin()
        {
            var bl = new shitBL();
            Reiter(bl, "PersoenlicheDaten", new Dictionary<string, object>
            {
                { "Vorname", "Erika" }, { "Nachname", "Muster" }, { "Geschlecht", "Weiblich_2" },
                { "PersGebDat", (DateTime?)new DateTime(1980, 3, 7) }, { "PersStellung", "Angestellter_01" }, { "PersFamStand", "Ledig_1" }
            });
            return bl;
        }

        /// <summary>
        /// Eine bestehende Krankenzusatzversicherung mit dem Tarif Krankentagegeld steht auf dem Reiter Existenzsicherheit
        /// unter Krankentagegeld als Vertrag (Gruppe mit ihrer Nummer), nicht nur die Frage nach einem Vertrag.
        /// </summary>
        [Fact]
        public void Krankentagegeld_Zusatzvertrag_steht_unter_Krankentagegeld()
        {
            var bl = Kundin();
            bl.AnalysePartnerDatenKunde.BestehenderVertrag.Add(new BT_PkvVertrag
            {
                ArtID = BT_ST_KVVersicherungart.Zusatzversicherung, NummerImVersicherungscheck = 1,
                Tarifart = { new BT_KVTarifart { ArtID = BT_ST_KVZusatzProduktattribut.Krankentagegeld } }
            });
            // so wie die Analyse einen neuen Krankentagegeld-Vertrag anlegt (BT_AnalyseOF.SetWertBuPflegeRisiko)
            bl.AnalysePartnerDatenKunde.BestehenderVertrag.Add(new BT_PkvVertrag
            {
                ArtID = BT_ST_KVVersicherungart.Krankentagegeld, NummerImVersicherungscheck = 2,
                Tarifart = { new BT_KVTarifart { ArtID = BT_ST_KVZusatzProduktattribut.Krankentagegeld } }
            });
            var gruppe = Felder(bl.GetTabErfassungsfeld("Existenzsicherheit", false)).First(_f => _f.Schluessel == "GrpKrankentagegeld");
            Assert.Contains(gruppe.KindInfos, _f => _f.Schluessel == "GrpPkvAlleLeistungen1");
            Assert.Contains(gruppe.KindInfos, _f => _f.Schluessel == "GrpPkvAlleLeistungen2");
        }

        /// <summary>
        /// Zusatzversorgung öffentlicher Dienst, Rente 1.000 EUR, ein Kind: die Halbwaisenrente ist 10 % (100 EUR), die
        /// große Witwenrente 55 % zuzüglich der Waisenrente (650 EUR).
        /// </summary>
        [Fact]
        public void ZusatzversorgungOeD_Halbwaisenrente_ist_nicht_die_Witwenrente()
        {
            var bl = Kundin();
            bl.AnalysePartnerDatenKunde.VorhandeneVersorgung.Add(new BT_VorhandenerVersorgungsbaustein
            {
                ArtID = BT_ST_Versorgungsart.Rente, RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.ORentengarantie, Wert = 1000m
            });
            bl.Daten.SetKinder(bl.KundeAlsPerson, new[] { new BT_Person() });
            Assert.Equal(100m, bl.MtlZusatzOeDeHalbWaisenRente());
            Assert.Equal(650m, bl.MtlZusatzOeDeGrosseWitwenRenteKunde());
        }

        /// <summary>
        /// Vermietete Immobilie ohne Gebäudeglasversicherung: Hab und Gut zeigt eine gelbe Ampel Gebäude-Glas, und keine
        /// Wohngebäude-Ampel, da die Kundin kein eigenes Wohngebäude hat.
        /// </summary>
        [Fact]
        public void Vermietete_Immobilie_ohne_Gebaeudeglas_zeigt_Gebaeude_Glas()
        {
            var bl = Kundin();
            bl.AnalyseDaten.Eigentum = new BT_Eigentum { VermieteteImmobilieVorhanden = true };
            var ampeln = bl.ErmittleBedarfHabUndGut();
            var glas = Assert.Single(ampeln, _a => _a.RisikoSparte == BT_ST_RisikoSparte.GebaeudeGlas);
            Assert.Equal("Gebäude-Glas", glas.Sparte);
            Assert.Equal(BT_Enumerationen.Statusampel.Gelb, glas.Ampel);
            Assert.DoesNotContain(ampeln, _a => _a.RisikoSparte == BT_ST_RisikoSparte.Wohngebaeude);
        }

        /// <summary>
        /// Ohne vermietete Immobilie bleibt die Frage danach sichtbar; erst ein Ja zeigt die leere Auswahlbox für die erste.
        /// </summary>
        [Fact]
        public void Frage_nach_vermieteter_Immobilie_ist_ohne_Immobilie_sichtbar()
        {
            var felder = Felder(Kundin().GetTabErfassungsfeld("PersoenlicheDaten", false)).ToList();
            Assert.False(felder.First(_f => _f.Schluessel == "BesitzImmobilieJN").IstUnsichtbar());
            Assert.True(felder.First(_f => _f.Schluessel == "BesitzImmobilieTyp0").IstUnsichtbar());
        }

        /// <summary>
        /// Die Prüfung der Einnahmen und Ausgaben hängt die Ausgaben des Partners nicht an die der Kundin an.
        /// </summary>
        [Fact]
        public void Pruefung_Einnahmen_Ausgaben_laesst_Ausgaben_der_Kundin_wie_sie_sind()
        {
            var bl = Kundin();
            Reiter(bl, "PersoenlicheDaten", new Dictionary<string, object> { { "WeitereEingabePartner", (bool?)true } });
            bl.EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten { Ausgabe = { new BT_Ausgabe { ArtID = BT_ST_Ausgabe.Kredit, Wert = 10000m } } });
            bl.GetTabErfassungsfeld("EinnahmenAusgaben", true);
            Assert.Empty(bl.AnalysePartnerDatenKunde.Ausgabe);
        }
    }
}
