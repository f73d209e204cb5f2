using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using global::OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using global::OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;
using global::OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.OBRENIX
{
    public class OBRENIXOFTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Alle(BT_ErfassungsfeldInfo efi)
        {
            yield return efi;
            foreach (var kind in efi.KindInfos.SelectMany(Alle)) yield return kind;
        }

        private static BT_Angebot Angebot(BT_SUHVersicherung produkt)
        {
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(produkt);
            var angebot = new BT_Angebot();
            angebot.Verkaufsprodukt.Add(verkaufsprodukt);
            return angebot;
        }

        private static T Zugriff<T>(BT_SUHVersicherung produkt)
        {
            return new BiPROZugriffAngebot(Angebot(produkt)).GetAlleVerkaufsprodukte().Single().GetAlleProduktZugriffe().OfType<T>().Single();
        }

        private static BT_Deckung Deckung(BT_EnumDeckungBasis art, decimal versicherungssumme)
        {
            var deckung = new BT_Deckung { ArtID = art, VersichertePerson = new BT_VersichertePerson { PartnerID = "P1" } };
            deckung.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, Wert = versicherungssumme });
            return deckung;
        }

        [Fact]
        public void SetWert_schreibt_Eingabe_zurueck_und_Tab_zeigt_sie_wieder()
        {
            var oberflaeche = new OBRENIX_OF.OBRENIX_OF();
            var tab = oberflaeche.GetWorkFlow().Select(s => oberflaeche.GetTabErfassungsfeld(s.EfiName, false))
                                 .First(t => Alle(t).Any(e => e.Schluessel == "SetWertGeburtsdatumVN"));
            Alle(tab).First(e => e.Schluessel == "SetWertGeburtsdatumVN").SetWert(new DateTime(1980, 5, 17));

            oberflaeche.SetWert(new List<BT_ErfassungsfeldInfo> { tab });

            var neu = oberflaeche.GetWorkFlow().Select(s => oberflaeche.GetTabErfassungsfeld(s.EfiName, false))
                                 .SelectMany(Alle).First(e => e.Schluessel == "SetWertGeburtsdatumVN");
            Assert.Equal(new DateTime(1980, 5, 17), neu.WertDatum());
        }

        [Fact]
        public void Angebot_Tab_ohne_gespeicherte_Kfz_Option_zeigt_kein_Kfz_Anliegen()
        {
            var oberflaeche = new OBRENIX_OF.OBRENIX_OF();

            var tab = oberflaeche.GetTabErfassungsfeld("Angebot", false);

            Assert.DoesNotContain(Alle(tab), e => e.Schluessel == "SetWertKfzKundenanliegen");
        }

        /// <summary>
        /// Die Plausibilisierung (107/120) prüft ein Torrania-Kfz-Produkt nur im Antrag; ein Angebot wird ohne
        /// Fahrzeugprüfung durchgelassen statt mit einer NullReferenceException abzubrechen.
        /// </summary>
        [Fact]
        public void Torrania_Kfz_im_Angebot_wird_ohne_Fahrzeugpruefung_plausibilisiert()
        {
            var verkaufsprodukt = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(new SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_KfzVersicherung { Paket = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Torrania });
            var angebot = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot();
            angebot.Verkaufsprodukt.Add(verkaufsprodukt);

            var meldungen = new global::OBRENIX.Businesslogik.Plausi.Engine.PlausiEngine(true)
                .Validiere(new global::OBRENIX.Businesslogik.BiPROZugriff.Allgemein.BiPROZugriffAngebot(angebot));

            Assert.Empty(meldungen);
        }

        /// <summary>
        /// Eine Hausratversicherung ohne Glasdeckung hat weder Basis- noch Komplettschutz: die Gefahrenzonen dieser
        /// Deckungen sind dann unbekannt (null), statt eine NullReferenceException zu werfen.
        /// </summary>
        [Fact]
        public void Hausrat_ohne_Glasdeckung_hat_keine_Glas_Gefahrenzone()
        {
            var hausrat = new BT_SUHVersicherung { Sparte = BT_ST_Sparte.VerbundeneHausrat_130 };
            hausrat.Elementarprodukt.Add(Deckung(BT_EnumDeckungBasis.Hausrat_1301, 50000));

            var zugriff = Zugriff<IBiPROZugriffHausrat>(hausrat);

            Assert.Null(zugriff.ExistiertBasisSchutzGefahrenzone());
            Assert.Null(zugriff.GetBasisSchutzGefahrenzoneWert());
            Assert.Null(zugriff.ExistiertKomplettSchutzGefahrenzone());
            Assert.Null(zugriff.GetKomplettSchutzGefahrenzoneWert());
        }

        /// <summary>
        /// Die Tagegeld-Versicherungssumme eines Unfallprodukts ist die des Krankentagegelds (0304), nicht die der
        /// Invaliditätsleistung.
        /// </summary>
        [Fact]
        public void Unfall_Tagegeld_ist_die_Summe_des_Krankentagegelds()
        {
            var unfall = new BT_SUHVersicherung { Sparte = BT_ST_Sparte.Unfall_030 };
            unfall.Elementarprodukt.Add(Deckung(BT_EnumDeckungBasis.UnfallInvaliditaet_0301, 100000));
            unfall.Elementarprodukt.Add(Deckung(BT_EnumDeckungBasis.UnfallKrankentagegeld_0304, 20));

            Assert.Equal(20m, Zugriff<IBiPROZugriffUnfall>(unfall).GeTagegeldVersicherungssumme());
        }

        /// <summary>
        /// Ein Familienschutz-Unfallprodukt mit Krankenhaustagegeld (0303) und seiner Summe wird ohne die Meldung
        /// "Tagegeld Versicherungssumme fehlt." plausibilisiert.
        /// </summary>
        [Fact]
        public void FA_Unfall_mit_Krankenhaustagegeld_meldet_kein_fehlendes_Tagegeld()
        {
            var unfall = new BT_SUHVersicherung { Sparte = BT_ST_Sparte.Unfall_030 };
            unfall.Kondition.Add(new BT_Kondition { ArtID = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert.FamilienSchutz });
            unfall.Elementarprodukt.Add(Deckung(BT_EnumDeckungBasis.UnfallInvaliditaet_0301, 100000));
            unfall.Elementarprodukt.Add(Deckung(BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303, 20));

            var meldungen = new global::OBRENIX.Businesslogik.Plausi.Engine.PlausiEngine(true).Validiere(new BiPROZugriffAngebot(Angebot(unfall)));

            Assert.DoesNotContain(meldungen, m => m.Text.Contains("Tagegeld"));
        }

        private class Plausi : global::OBRENIX.Businesslogik.Plausi.Allgemein.PlausiAllgemein
        {
            public Plausi(global::OBRENIX.Businesslogik.BiPROZugriff.Interfaces.IBiPROZugriffProdukt produktZugriff, SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung> meldungsListe)
                : base(produktZugriff, meldungsListe)
            {
            }
        }

        /// <summary>
        /// Ein Ablauf vor der Tarifgeneration wird als ungültiges Ablaufdatum gemeldet, nicht als zu spätes Beginndatum.
        /// </summary>
        [Fact]
        public void Ablauf_vor_Tarifgeneration_meldet_ungueltiges_Ablaufdatum()
        {
            var unfall = new BT_SUHVersicherung { Sparte = BT_ST_Sparte.Unfall_030, Tarifdatum_DateTime = new DateTime(2024, 1, 1), Ablauf_DateTime = new DateTime(2023, 1, 1) };
            var meldungen = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung>();

            Assert.False(new Plausi(Zugriff<global::OBRENIX.Businesslogik.BiPROZugriff.Interfaces.IBiPROZugriffProdukt>(unfall), meldungen).ValidiereVersicherungsAblauf());
            Assert.Equal("Ablaufdatum ungültig.", meldungen.Single().Text);
        }
    }
}
