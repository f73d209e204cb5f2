/*
 * Builds the print layout for a life product's value-progression pages. It appends print blocks to
 * m_variantenListe and table-of-contents entries to m_inhaltsverzeichnis, both shared with the
 * rest of BT_LebenDruck, so the order of the Add calls is the order of the blocks. Each benefit
 * table is a pair: an "a" block carries the scenario rate variables, and a "b" block carries one
 * nested variable per year and points back to the "a" block as its TabellenKopf. The death-benefit
 * section is conditional, the critical-illness section always follows, and a fixed set of trailing
 * blocks closes the method. A separate helper adds an optional B11 block.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

#endregion Usings

namespace SYRIVO.Net.BL.LebenDruck {
    /// <summary>
    /// Komfortfunktionen für das Drucken von Leben-Produkten
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis {

        public void verlaufsWerteSeiteSSH() {
            var zins = new StringBuilder();
            if (Ansammlungszins(false) != null)
                zins.Append(Ansammlungszins(false).Value.ToString("N2"));
            else
                zins.Append("<nicht gegeben>");

            var fonds = new StringBuilder();
            if (AnsammlungszinsTeildyn(false) != null)
                fonds.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            else
                fonds.Append("<nicht gegeben>");

            BT_DruckInfoGruppen bausteinPlus;
            BT_DruckInfo tabelleTod;
            BT_DruckInfo tabellenBausteinTod;
            List<BT_DruckVarWert> VariablenErgaenzungenTod;
            int anzahlZeilen;

            // The death-benefit section is printed unless the surplus is used for premium
            // offsetting (Beitragsverrechnung_08), but it is still printed in that case when
            // DynamikHochrechung is true.
            if (_elProdHv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || _elProdHv.DynamikHochrechung()) {
                bausteinPlus = new BT_DruckInfoGruppen("304_B1.2") { VariantenNrInReport = 17000, BausteinAufNeuerSeite = true };
                bausteinPlus.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
                // When PlusText is blank, a "BlockUeb" element is added that hides the heading's
                // info block and deletes one line, so no empty heading line is printed.
                if (String.IsNullOrWhiteSpace(PlusText(_elProdHv))) {
                    var bausteininfo = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.Ueberschrift_InfoBlockAusblenden };
                    bausteininfo.AddDeleteZeile(1, 1);
                    bausteinPlus.AddGruppeelemente(bausteininfo);
                }
                // The group block is marked as a visible table-of-contents entry, and that same
                // entry object is also registered in m_inhaltsverzeichnis.
                bausteinPlus.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(bausteinPlus.Inhaltsverzeichnis);
                m_variantenListe.Add(bausteinPlus);

                AnhaengenBaustein_BT003_B5e(_hvProd, insuredPerson);

                //Bausteine B2
                anzahlZeilen = VerlaufswerteTodesfall(_hvProd);
                // Table rows exclude the call-off phase years, and a missing value counts as 0.
                // For example, 30 projected years with a 5-year call-off phase give 25 here.
                int anzahlZeilenHeader = anzahlZeilen - (_elProdHv.GetAbrufphaseJahre() ?? 0);
                // Selects the header variant. Invest bonus is checked first, so a product with a
                // bonus gets 2.3a even under premium offsetting. Inside this branch, the
                // offsetting case is reached only when DynamikHochrechung is true.
                if (_elProdHv.HatInvestBonus()) {
                    tabelleTod = new BT_DruckInfo("304_B2.3a") { VariantenNrInReport = 17020 };
                } else if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08) {
                    tabelleTod = new BT_DruckInfo("304_B2.4a") { VariantenNrInReport = 17025 };
                } else {
                    tabelleTod = new BT_DruckInfo("304_B2.2a") { VariantenNrInReport = 17010 };
                }
                // These are the header's rate variables: the total interest rate and the
                // fund-share percentage, each for the normal, favourable and unfavourable
                // scenarios as suffixes Z1 to Z3.
                VariablenErgaenzungenTod = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Normal)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Guenstig)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Ungunstig)),
                    new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Normal)),
                    new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Guenstig)),
                    new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Ungunstig))
                };
                tabelleTod.VariablenListe = VariablenErgaenzungenTod;
                // Every table block gets a hidden table-of-contents entry, so it is registered but
                // not listed. The assignment inside Add sets the block's entry and records it in
                // one step.
                m_inhaltsverzeichnis.Add(tabelleTod.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tabelleTod);

                // Keeps the "a" block so the "b" body block created next can refer to it as its
                // header.
                tabellenBausteinTod = tabelleTod;

                // Repeats the same three-way choice for the body, so the body's variant number is
                // always one above its header's, for example 17020 with 17021.
                if (_elProdHv.HatInvestBonus()) {
                    tabelleTod = new BT_DruckInfo("304_B2.3b") { VariantenNrInReport = 17021 };
                } else if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08) {
                    tabelleTod = new BT_DruckInfo("304_B2.4b") { VariantenNrInReport = 17026 };
                } else {
                    tabelleTod = new BT_DruckInfo("304_B2.2b") { VariantenNrInReport = 17011 };
                }
                // The body follows its header with no spacing and without its own info block, and
                // it receives a fresh row list instead of the header's variables.
                tabelleTod.Abstand = BT_BausteinAbstand.Ausblenden;
                tabelleTod.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle_InfoBlockAusblenden;
                tabelleTod.VariablenListe = new List<BT_DruckVarWert>();

                // The loop runs from 1 while i is below the header count. With 25 it produces rows
                // Zeile1 to Zeile24, and with 1 or less it produces no rows.
                for (int i = 1; i < anzahlZeilenHeader; ++i) {
                    var VariablenErgaenzungenTodTab = new List<BT_DruckVarWert>();
                    // The date is left empty when the contract has no start date. Otherwise it is
                    // the date found for the guaranteed death benefit in year i.
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("Datum", _elProdHv.Beginn_DateTime == null ? "" : SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, null, null)
                    ));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_hvProd, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Normal, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Guenstig, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Ungunstig, i)));
                    // Each row is one nested variable named "Zeile" plus the year, holding the
                    // date, the guaranteed benefit and the three scenario totals.
                    tabelleTod.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenErgaenzungenTodTab));
                }
                tabelleTod.TabellenKopf = tabellenBausteinTod;
                m_inhaltsverzeichnis.Add(tabelleTod.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tabelleTod);

                // The Y2 block is skipped under premium offsetting, while B10 always ends the
                // death section.
                if (_elProdHv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08) {
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }
                AusgebenBaustein_BT304_B10(_hvProd, ref m_inhaltsverzeichnis);
            }

            // The critical-illness heading block is always printed. Premium deduction takes
            // precedence over NESComfort, and dynamic projection picks the variant within the
            // deduction branch and the final fallback. Every branch assigns bausteinPlus.
            if (_hvProd.HatBeitragsabzug()) {
                if (!_elProdHv.DynamikHochrechung())
                    bausteinPlus = new BT_DruckInfoGruppen("304_B3.1") { VariantenNrInReport = 17030, BausteinAufNeuerSeite = true };
                else
                    bausteinPlus = new BT_DruckInfoGruppen("304_B3.2") { VariantenNrInReport = 17031, BausteinAufNeuerSeite = true };
            } else if (_elProdHv.IstNESComfort()) {
                bausteinPlus = new BT_DruckInfoGruppen("304_B3.3") { VariantenNrInReport = 17032, BausteinAufNeuerSeite = true };
            } else if (!_elProdHv.DynamikHochrechung()) {
                bausteinPlus = new BT_DruckInfoGruppen("304_B3.4") { VariantenNrInReport = 17033, BausteinAufNeuerSeite = true };
            } else {
                bausteinPlus = new BT_DruckInfoGruppen("304_B3.5") { VariantenNrInReport = 17034, BausteinAufNeuerSeite = true };

            }
            bausteinPlus.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
            // The text inserted for BT304_Z7 is "der ersten" for NESPremium products and "einer"
            // for all others.
            if (_elProdHv.IstNESPremium()) {
                bausteinPlus.VariablenListe.Add(new BT_DruckVarWert("BT304_Z7", "der ersten"));
            } else {
                bausteinPlus.VariablenListe.Add(new BT_DruckVarWert("BT304_Z7", "einer"));
            }
            if (String.IsNullOrWhiteSpace(PlusText(_elProdHv))) {
                var bausteininfo = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.Ueberschrift_InfoBlockAusblenden };
                bausteininfo.AddDeleteZeile(1, 1);
                bausteinPlus.AddGruppeelemente(bausteininfo);
            }
            bausteinPlus.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei schwerer Erkrankung ", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(bausteinPlus.Inhaltsverzeichnis);
            m_variantenListe.Add(bausteinPlus);

            // The table is reset so that it is printed only when one of the cases below matches.
            // For example, an NESPremium product without HatDynamikMitBerechnung gets no capital
            // table.
            tabelleTod = null;
            // overload is set only in the 4.4 case, and it later suppresses the Y2 and B10 blocks
            // after that table.
            bool overload = false;
            if (_elProdHv.IstNESComfort() && _elProdHv.HatVerzinslicheAnsammlung()) {
                tabelleTod = new BT_DruckInfo("304_B4.2a") { VariantenNrInReport = 17040 };
            } else if (_elProdHv.HatInvestBonus() && _elProdHv.IstNESComfort()) {
                tabelleTod = new BT_DruckInfo("304_B4.3a") { VariantenNrInReport = 17042 };
            } else if (_elProdHv.IstNESPremium() || (_elProdHv.IstNESComfort() && _elProdHv.HatBeitragsabzug())) {
                if (_elProdHv.HatDynamikMitBerechnung()) {
                    tabelleTod = new BT_DruckInfo("304_B4.4a") { VariantenNrInReport = 17044 };
                    overload = true;
                }
            }

            if (tabelleTod != null) {
                VariablenErgaenzungenTod = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Normal)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Guenstig)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Ungunstig)),
                    new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Normal)),
                    new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Guenstig)),
                    new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Ungunstig))
                };
                tabelleTod.VariablenListe = VariablenErgaenzungenTod;
                m_inhaltsverzeichnis.Add(tabelleTod.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tabelleTod);

                tabellenBausteinTod = tabelleTod;

                // Repeats the tests from the header choice so each body matches its header: 4.2b
                // with 4.2a, 4.3b with 4.3a and 4.4b with 4.4a.
                if (_elProdHv.IstNESComfort() && _elProdHv.HatVerzinslicheAnsammlung()) {
                    tabelleTod = new BT_DruckInfo("304_B4.2b") { VariantenNrInReport = 17041 };
                } else if (_elProdHv.HatInvestBonus() && _elProdHv.IstNESComfort()) {
                    tabelleTod = new BT_DruckInfo("304_B4.3b") { VariantenNrInReport = 17043 };
                } else if (_elProdHv.IstNESPremium() || (_elProdHv.IstNESComfort() && _elProdHv.HatBeitragsabzug())) {
                    if (_elProdHv.HatDynamikMitBerechnung()) {
                        tabelleTod = new BT_DruckInfo("304_B4.4b") { VariantenNrInReport = 17045 };
                    }
                }

                tabelleTod.Abstand = BT_BausteinAbstand.Ausblenden;
                tabelleTod.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle_InfoBlockAusblenden;
                tabelleTod.VariablenListe = new List<BT_DruckVarWert>();

                // Rows follow the contract term in years, and a missing term counts as 0. A
                // 20-year term yields rows 1 to 19.
                anzahlZeilen = _elProdHv.DauerInJahren() ?? 0;
                for (int i = 1; i < anzahlZeilen; ++i) {
                    var VariablenErgaenzungenTodTab = new List<BT_DruckVarWert>();
                    // Unlike the death table, there is no start-date check here. The date is
                    // looked up for total paid-up values (GesamteBeitragsfreie_148) in the normal
                    // scenario only.
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148, new BT_ST_Szenario?(BT_ST_Szenario.Normal), null)));
                    // Each row holds the guaranteed lump sum and, for the three scenarios, the
                    // total lump sum that SucheTerminZuBetrag's sibling helpers compute without
                    // Bwr.
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("GarKapital", GarantierteKapitalabfindung(_hvProd, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("WertGes_Z1", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Normal, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("WertGes_Z2", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Guenstig, i)));
                    VariablenErgaenzungenTodTab.Add(new BT_DruckVarWert("WertGes_Z3", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Ungunstig, i)));
                    tabelleTod.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenErgaenzungenTodTab));
                }
                tabelleTod.TabellenKopf = tabellenBausteinTod;
                m_inhaltsverzeichnis.Add(tabelleTod.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tabelleTod);

                if (!overload) {
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }

                if (!overload) {
                    AusgebenBaustein_BT304_B10(_hvProd, ref m_inhaltsverzeichnis);
                }
            }


            // The closing blocks are appended for every product in this fixed order: B5 to B7, B1
            // with an empty text argument, B2 with its table-of-contents entries, then B7.
            AnhaengenBaustein_BT304_B5_B6_B7(_hvProd);

            AnhaengenBausteinB1(_hvProd, insuredPerson, "");

            //B2 Inhaltsverzeichnis
            AnhaengenBausteinB2(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinB7(_hvProd, ref m_inhaltsverzeichnis);
        }

        /// <summary>
        /// Adds block 304_B11.1, separated by a single divider, only for NES products that have
        /// premium deduction and whose main insurance uses dynamic projection. It adds no
        /// table-of-contents entry, and in every other case it leaves the block list unchanged.
        /// </summary>
        private void LiefereBausteinBT304_B11(BT_Produkt _prod) {
            if (!_prod.IstNES())
                return;

            if (_prod.HatBeitragsabzug()) {
                if (_prod.GetHauptVersicherung().DynamikHochrechung()) {
                    BT_DruckInfo tabelleTod = new BT_DruckInfo("304_B11.1") { VariantenNrInReport = 17140, Abstand = BT_BausteinAbstand.EinTrenner };
                    m_variantenListe.Add(tabelleTod);
                }
            }
        }
    }
}
