using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using Komposit = SYRIVO.Net.DM.Bipro.Komposit;
using Haftpflicht = SYRIVO.Net.DM.Bipro.Haftpflicht;
using Partner = SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPRO.Service;
using Xunit;

namespace Program.Tests.EF
{
    [Collection("SqlServerErsatz")]
    public class SachBeitragTests
    {
        /// <summary>
        /// Rechnet in einer eigenen Anwendungsdomäne: die erste Abfrage eines DbContext berührt unter Mono
        /// System.Web.Hosting, und ist System.Web geladen (wie in der Testdomäne), liest ConfigurationManager danach
        /// keinen Abschnitt der App.config mehr.
        /// </summary>
        private static decimal? Jahresbeitrag(CrossAppDomainDelegate rechnung, object eingabe)
        {
            var domaene = AppDomain.CreateDomain("SachBeitrag", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domaene.SetData("eingabe", eingabe);
                domaene.DoCallBack(rechnung);
                return (decimal?)domaene.GetData("beitrag");
            }
            finally
            {
                AppDomain.Unload(domaene);
            }
        }

        private static void RechneInDomaene()
        {
            int anzahlMotorraeder = (int)AppDomain.CurrentDomain.GetData("eingabe");
            var angebot = new BT_Angebot();
            var produkt = new BT_Rechtsschutzversicherung { WeitereSparte = BT_ST_WeitereSparte.Rechtsschutz_070, Tarifdatum_DateTime = new DateTime(2016, 6, 1), Produkteigenschaft = BT_ST_Produkteigenschaft.Beitrag };
            produkt.Elementarprodukt.Add(new BT_LeistungsartBereich { LeistungsartBereich = BT_ST_LeistungsartBereich.Verkehr, ArtVerkehrsrechtsschutz = BT_ST_ArtVerkehrsrechtsschutz.Sportschützen_Rechtsschutz });
            for (int i = 1; i <= anzahlMotorraeder; i++)
            {
                angebot.Gegenstand.Add(new BT_KradTrikeQuad { GegenstandID = "Krad" + i, Herstellerschluessel = "0005", Typschluessel = "AAA" });
                produkt.VersichertesObjekt.Add(new BT_VersichertesObjekt { GegenstandID = "Krad" + i });
            }
            RechneAngebot(angebot, produkt);
        }

        /// <summary>Hausrat aus dem Familienschutz (FA-Tablet): Basisschutz in Tarifzone 1 zur Versicherungssumme der Eingabe.</summary>
        private static void RechneHausratInDomaene()
        {
            var produkt = new Komposit.BT_SUHVersicherung { Sparte = BT_ST_Sparte.VerbundeneHausrat_130, Tarifdatum_DateTime = new DateTime(2017, 3, 1), Beginn_DateTime = DateTime.Today.AddDays(10), Dauer = new BT_Dauer { LaufzeitJahre = 1 } };
            produkt.Kondition.Add(new BT_Kondition { ArtID = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert.FamilienSchutz });
            produkt.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, Wert = (decimal)AppDomain.CurrentDomain.GetData("eingabe") });
            var basisSchutz = new Komposit.BT_Deckung { ArtID = SYRIVO.Net.DM.Zendelio.Sach.BT_EnumDeckungErweitert.BasisSchutz };
            basisSchutz.Gefahrenzone.Add(new Komposit.BT_Gefahrenzone { ArtID = BT_ST_Gefahrenzone.Gefaehrdungsklasse_021, Wert = 1 });
            basisSchutz.Gefahrenzone.Add(new Komposit.BT_Gefahrenzone { ArtID = BT_ST_Gefahrenzone.TarifzoneHausrat_001, Wert = 1 });
            produkt.Elementarprodukt.Add(basisSchutz);
            RechneAngebot(new BT_Angebot(), produkt);
        }

        /// <summary>
        /// Familienschutz der Eingabe: "Privat" (Privathaftpflicht Komfort, Haushalt Familie), "Hund" (Hundehaftpflicht
        /// Komfort) oder "Unfall" mit dem Alter der versicherten Person (Invaliditätsschutz 100.000 EUR, Tarifjahr 201501).
        /// </summary>
        private static void RechneFamilienschutzInDomaene()
        {
            string fall = (string)AppDomain.CurrentDomain.GetData("eingabe");
            var angebot = new BT_Angebot();
            var produkt = new Komposit.BT_SUHVersicherung { Tarifdatum_DateTime = new DateTime(2017, 3, 1), Beginn_DateTime = DateTime.Today.AddDays(10), Dauer = new BT_Dauer { LaufzeitJahre = 1 } };
            produkt.Kondition.Add(new BT_Kondition { ArtID = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert.FamilienSchutz });
            if (fall.StartsWith("Unfall"))
            {
                produkt.Sparte = BT_ST_Sparte.Unfall_030;
                produkt.Tarifjahr = 201501;
                var invaliditaet = new Komposit.BT_Deckung { ArtID = BT_EnumDeckungBasis.UnfallInvaliditaet_0301, VersichertePerson = new Komposit.BT_VersichertePerson { PartnerID = "P1" } };
                invaliditaet.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, Wert = 100000m });
                produkt.Elementarprodukt.Add(invaliditaet);
                angebot.Partner.Add(new Partner.BT_Person { PartnerID = "P1", Alter = int.Parse(fall.Substring(6)) });
            }
            else
            {
                produkt.Sparte = BT_ST_Sparte.Haftpflicht_040;
                produkt.Paket = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumPaketErweitert.Komfort;
                var wagnis = new Haftpflicht.BT_Haftpflichtwagnis { AktivitaetID = "W1" };
                if (fall == "Hund")
                {
                    wagnis.Wagnisart = BT_EnumWagnisartBasis.HundMengeneinheitAnzahl_3001;
                    wagnis.Tierhalter = new Haftpflicht.BT_Tierhalter();
                }
                else wagnis.Privat = new Haftpflicht.BT_Privat();
                angebot.Aktivitaet.Add(wagnis);
                var haftpflicht = new Komposit.BT_Deckung { ArtID = BT_EnumDeckungBasis.Haftpflicht_0401 };
                haftpflicht.VersichertesWagnis.Add(new Komposit.BT_VersichertesWagnis { AktivitaetID = "W1" });
                produkt.Elementarprodukt.Add(haftpflicht);
                angebot.Partner.Add(new Partner.BT_Person { PartnerID = "VN", Haushalt = new Partner.BT_Haushalt { Haushaltsart = BT_EnumHaushaltsartBasis.Familie_04 } });
                angebot.SetVersicherungsNehmerUeberPartnerID("VN");
            }
            RechneAngebot(angebot, produkt);
        }

        private static void RechneAngebot(BT_Angebot angebot, BT_Produkt produkt)
        {
            var verkaufsprodukt = new BT_Verkaufsprodukt();
            verkaufsprodukt.Produkt.Add(produkt);
            angebot.Verkaufsprodukt.Add(verkaufsprodukt);

            var antwort = new BusinesslogikAufrufer().GetOffer(new BT_OfferRequest { Angebot = angebot });

            Assert.Empty(antwort.Status.Meldung);
            AppDomain.CurrentDomain.SetData("beitrag", antwort.Angebot.Verkaufsprodukt[0].Produkt[0].Beitrag[0].Betrag);
        }

        /// <summary>
        /// Angebot über den BiPRO-Dienst 070 (GetOffer): die Plausibilisierung (107/096) ergänzt Konzerngesellschaft,
        /// Zahlweise, Tarifjahr und die Zahl der Motorräder, der Tarifrechner 130 liest den Beitrag aus der Tabelle BEITRAG
        /// des EF-Modells 059 (Beispielzeilen): zwei versicherte Motorräder kosten mehr als eines.
        /// </summary>
        [Fact]
        public void Zwei_Motorraeder_kosten_mehr_als_eines()
        {
            decimal? eines = Jahresbeitrag(RechneInDomaene, 1);
            decimal? zwei = Jahresbeitrag(RechneInDomaene, 2);

            Assert.Equal(59.50m, eines);
            Assert.True(zwei > eines);
        }

        /// <summary>
        /// Hausrat des Familienschutzes über GetOffer: die Plausibilisierung (054) setzt Tarifjahr 201501, die Fabrik
        /// (130 SachProduktrechnerFabrik) wählt den FA-Hausratrechner, der Monatspromillesatz der Beispielzeile gilt für die
        /// auf volle 1.000 EUR aufgerundete Versicherungssumme: 50.000 EUR kosten 60 EUR im Jahr, 80.000 EUR mehr.
        /// </summary>
        [Fact]
        public void Hausrat_mit_hoeherer_Versicherungssumme_kostet_mehr()
        {
            decimal? klein = Jahresbeitrag(RechneHausratInDomaene, 50000m);
            decimal? gross = Jahresbeitrag(RechneHausratInDomaene, 80000m);

            Assert.Equal(60m, klein);
            Assert.True(gross > klein);
        }

        /// <summary>
        /// Familienschutz-Haftpflicht und -Unfall über GetOffer: die Fabriken (130) wählen die FA-Rechner des Tarifjahres
        /// 201501, die Haftpflicht liest den Satz nach Paket und Haushaltsart (Familie, Komfort 7,50 EUR im Monat) bzw. je
        /// Hund (4,00 EUR), der Unfall Grundbeitrag und Satz je 1.000 EUR Invaliditätssumme nach Altersgruppe
        /// (30 Jahre: 1,00 + 100 x 0,10 EUR, 70 Jahre: 1,50 + 100 x 0,20 EUR im Monat).
        /// </summary>
        [Fact]
        public void Familienschutz_Haftpflicht_und_Unfall_finden_ihre_Beitraege()
        {
            Assert.Equal(90m, Jahresbeitrag(RechneFamilienschutzInDomaene, "Privat"));
            Assert.Equal(48m, Jahresbeitrag(RechneFamilienschutzInDomaene, "Hund"));
            Assert.Equal(132m, Jahresbeitrag(RechneFamilienschutzInDomaene, "Unfall30"));
            Assert.Equal(258m, Jahresbeitrag(RechneFamilienschutzInDomaene, "Unfall70"));
        }
    }
}
