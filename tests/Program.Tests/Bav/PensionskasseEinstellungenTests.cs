using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class PensionskasseEinstellungenTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Alle(BT_ErfassungsfeldInfo efi)
        {
            yield return efi;
            foreach (var kind in efi.KindInfos.SelectMany(Alle))
                yield return kind;
        }

        [Fact]
        public void Einstellungen_der_Pensionskasse_bieten_ihre_Vorbelegung()
        {
            // The settings tab of the pension-fund calculator (D's XC) as D opens it first: the presets
            // for the route Pensionskasse are built, the compact preset offers the fund tariff.
            var tab = new BT_PensionskasseRechner().GetTabErfassungsfeld("Allgemein", false);

            var vorbelegung = Alle(tab).OfType<BT_ErfassungsfeldInfo<string>>().First(x => x.Schluessel == "KompaktVorbelegung");
            Assert.Contains(vorbelegung.AuswahlListe, x => x.Schluessel == "OptimumGarant");
        }

        [Fact]
        public void Betrachtungszeitpunkte_reichen_bis_ins_naechste_Jahr()
        {
            // The calculator's Steuer/SV tab offers the viewing month from this list when no commitment
            // date is set; its preset is the first of next month.
            var liste = BT_AnalyseZeitraumInfo.Liste(null).ToList();

            var naechsterMonat = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
            Assert.Contains(liste, x => x.Schluessel == BT_AnalyseZeitraumInfo.Create(naechsterMonat).Schluessel);
        }

        [Fact]
        public void Teilzeit_bleibt_beim_Zurueckschreiben_erhalten()
        {
            // The advice form reads a contract's employment status into its selection and writes the
            // selection back unchanged.
            var vertrag = new BT_BestehenderBavVertrag { StellungImBeruf = BT_ST_StellungImBerufBav.TeilzeitGGF };

            BT_StellungImBerufBavInfo.FuelleBipro(BT_StellungImBerufBavInfo.LeseBiproStellungImBeruf(vertrag), vertrag);

            Assert.Equal(BT_ST_StellungImBerufBav.TeilzeitGGF, vertrag.StellungImBeruf);
        }

        [Fact]
        public void Ein_Monat_vorher_bleibt_bei_Beginn_am_Monatsletzten_gewaehlt()
        {
            // A contract starting on 31 March with salary conversion one month before stores the
            // commitment date 28 February; the selection must read back as "EinMonatVorher".
            var produkt = new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt
            {
                Beginn_DateTime = new DateTime(2025, 3, 31),
                BAV = new SYRIVO.Net.DM.Bipro.Leben.BT_BAV(),
            };

            SYRIVO.Net.BL.BavOF.BT_EntgeltumwandlungInfo.FuelleBipro("EinMonatVorher", produkt);

            Assert.Equal(new DateTime(2025, 2, 28), produkt.BAV.Zusagedatum_DateTime);
            Assert.Equal("EinMonatVorher", SYRIVO.Net.BL.BavOF.BT_EntgeltumwandlungInfo.LeseBipro(produkt, false));
        }

        [Fact]
        public void Barwertorientierte_Optimierung_zeigt_Alterskapital()
        {
            // A pension commitment optimised present-value oriented shows its monthly old-age
            // benefit as a lump sum on the screen output.
            var zusage = new SYRIVO.Net.DM.Zendelio.Leben.BT_Zusage
            {
                TarifOptimierung = new SYRIVO.Net.DM.Zendelio.Leben.BT_TarifOptimierung { ArtID = SYRIVO.Net.DM.Zendelio.Leben.BT_ST_TopArt.TOPBarwertOrientiert }
            };
            zusage.Versorgung.Add(new SYRIVO.Net.DM.Zendelio.Leben.BT_AltersVersorgung
            {
                Auszahlungsweise = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                RuckzudeckendeLeistung = 100m
            });
            var expander = new SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_ExpanderObjekt();

            new SYRIVO.Net.BL.BavOF.Pensionszusage.BT_PzBildschirmausgabeAlter(zusage, null, null, null).AddAusgabeLeistung(expander);

            var zeile = Assert.IsType<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Zeile>(Assert.Single(expander.KindAusgabeObjekte));
            Assert.StartsWith("Einmaliges Alterskapital", zeile.WortgruppenListe[0].WortListe[0].Text);
        }

        [Fact]
        public void Mischfinanzierung_mit_Gesamtbeitrag_gleich_Teilen_behaelt_die_Anteile()
        {
            // Mixed financing: fixed employer 50, employer 10 % and savings part 20 make a total of
            // 50 + 20 * 1.1 = 72; the employee share is then 0 and the employer parts stay as given.
            var produkt = new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt
            {
                BAV = new SYRIVO.Net.DM.Bipro.Leben.BT_BAV { Finanzierungsform = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform.Mischfinanziert },
            };
            produkt.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag { ArtID = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Betrag = 72m });
            produkt.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag { ArtID = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Betrag = 50m });
            produkt.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag { ArtID = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Prozentsatz = 10m });
            produkt.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag { ArtID = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL, Betrag = 20m });

            Assert.Null(SYRIVO.Net.BL.BavBasis.BT_DMErweiterungen.KorrigiereAnBeitrag(produkt));

            Assert.Equal(0m, produkt.Beitrag.Single(x => x.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Betrag);
            Assert.Equal(50m, produkt.Beitrag.Single(x => x.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag && x.Betrag.HasValue).Betrag);
            Assert.Contains(produkt.Beitrag, x => x.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag && x.Prozentsatz == 10m);
        }
    }
}
