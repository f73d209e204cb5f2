using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using Xunit;

namespace Program.Tests.Druck
{
    // Die Basisrente rechnet wie die Rechner der Leben-Tests im Arbeitsverzeichnis der Tests: dieselbe Sammlung.
    [Collection("SqlServerErsatz")]
    public class LebenDruckBausteineTests
    {
        /// <summary>
        /// Baustein 3_Z7 (Überschussverwendung nach der Abrufphase): Proz1 bis Proz4 tragen die Wertsteigerung der
        /// Fondsanteile in der Reihenfolge der Szenarien von Rente1 bis Rente4 (Bestleistung, DurchschnittDu, Mittel,
        /// Minimum).
        /// </summary>
        [Fact]
        public void Z7_Fondsanteile_folgen_den_Szenarien_der_Renten()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            var szenarien = new[] { BT_ST_Szenario.Bestleistung, BT_ST_Szenario.DurchschnittDu, BT_ST_Szenario.Mittel, BT_ST_Szenario.Minimum };
            for (int i = 0; i < szenarien.Length; i++)
                produkt.Verlauf.Add(new BT_Verlauf { ArtID = BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, UeberschussSatzTyp = szenarien[i], Wertsteigerung = 9 - 2 * i });
            var druck = new BT_LebenDruck(rechner.TAA, true) { VariantenListe = new List<BT_DruckInfo>() };

            druck.AnhaengenBausteinBT003_Z7(produkt);

            var werte = druck.VariantenListe.Single().VariablenListe.ToDictionary(_v => _v.Name, _v => _v.Wert);
            Assert.Equal(new object[] { "9 %", "7 %", "5 %", "3 %" }, new[] { werte["Proz1"], werte["Proz2"], werte["Proz3"], werte["Proz4"] });
        }

        /// <summary>
        /// Baustein 2_Z10.3: GesRente1 bis GesRente4 tragen die gesamte monatliche Rente im Einstiegsjahr aus den
        /// Verläufen der Szenarien gut, mittel1, mittel2 und schlecht.
        /// </summary>
        [Fact]
        public void Z10_Gesamtrenten_folgen_den_Szenarien()
        {
            var rechner = BT_LebenFactory.CreatePrivateRente();
            var produkt = rechner.LebenProdukt;
            produkt.SetBeginn(new DateTime(2027, 1, 1));
            produkt.GetHauptVersicherung().UeberschussverwendungNachLeistung = null;
            var szenarien = new[] { BT_ST_Szenario.gut, BT_ST_Szenario.mittel1, BT_ST_Szenario.mittel2, BT_ST_Szenario.schlecht };
            for (int i = 0; i < szenarien.Length; i++)
                produkt.Verlauf.Add(new BT_Verlauf { ArtID = (BT_EnumLeistungsArtVerlaufEintragBasis)SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, UeberschussSatzTyp = szenarien[i],
                    Verlaufseintrag = { new BT_VerlaufsEintrag { Termin_DateTime = new DateTime(2032, 1, 1), Betrag = 400 - 100 * i } } });
            var druck = new BT_LebenDruck(rechner.TAA, true) { VariantenListe = new List<BT_DruckInfo>() };

            druck.AnhaengenBausteinBT002_Z10(produkt, 5, false, false);

            var werte = druck.VariantenListe.Single(_v => _v.VariantenId == "2_Z10.3").VariablenListe.ToDictionary(_v => _v.Name, _v => _v.Wert);
            Assert.Equal(new object[] { "400,00", "300,00", "200,00", "100,00" }, new[] { werte["GesRente1"], werte["GesRente2"], werte["GesRente3"], werte["GesRente4"] });
        }

        /// <summary>
        /// Aufwands- und Leistungsrechnung einer nicht steuerfinanzierten Basisrente (Rechnung über btLVS210.exe): die
        /// Grafik des Bausteins 2_F4.1 zeigt nach dem Balken der Beiträge jede vierte Rentensumme bis zum letzten Alter
        /// der Break-even-Liste.
        /// </summary>
        [Fact]
        public void Aufwands_und_Leistungsrechnung_BasisRente_Grafik_endet_mit_dem_letzten_Alter()
        {
            var rechner = BT_LebenFactory.CreateBasisRente();
            Leben.LebenOFTests.RechneAngebot(rechner, new Dictionary<string, object> { { "GebDat", new DateTime(1979, 3, 21, 12, 0, 0) }, { "EinkommenBruttoJahr", 50000m }, { "VorgabeWert", 180m } });
            var produkt = rechner.LebenProdukt;
            BT_SeitenAuswahlInfo.AufwandsLeistungsrechnung.AktualisiereDokAnforderungen(produkt, rechner.TAA);

            var druck = new BT_LebenDruck(rechner.TAA, false);

            var grafik = druck.VariantenListe.OfType<BT_DruckInfoGruppen>().Single(_g => _g.VariantenId == "2_F4.1")
                .Gruppenelemente.OfType<BT_DruckInfoGrafik>().Single();
            var summen = new BT_SteuerRechnerBasis(rechner.TAA).CalcBreakEven(produkt.ID).SummenNettoRenteZumAlter;
            Assert.True(summen.Count > 8, "Summen: " + summen.Count);
            Assert.Equal(summen.Last().Item1.ToString("N0", CultureInfo.CurrentCulture), grafik.YText.Last());
            Assert.DoesNotContain(summen.First().Item1.ToString("N0", CultureInfo.CurrentCulture), grafik.YText.Skip(1));
        }
    }
}
