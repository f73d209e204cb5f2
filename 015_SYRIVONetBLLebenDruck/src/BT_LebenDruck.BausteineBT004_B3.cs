/*
 * Appends the print blocks for the surrender section of a life insurance document to the shared
 * lists m_variantenListe and m_inhaltsverzeichnis. AnhaengenBaustein_BT004_B3 picks one of three
 * intro blocks from properties of the main insurance and the product. It then appends BT000_B5,
 * then the B3b blocks, and, for capital life products with at least one additional insurance, a
 * B3c block. B3b writes a header block and then a table block with one row per year, using one of
 * three layouts. The table block points back to its header through TabellenKopf. Each block
 * appended here is paired with a table-of-contents entry added just before the block itself.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using System.Collections.Generic;
    using System.Text;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends blocks only when the main insurance is not a risk insurance, or is a lifelong
        /// conventional one; any other product leaves both lists unchanged. MajaJN only changes the
        /// text put into the "Versorger" variable of the intro block.
        /// </summary>
        private void AnhaengenBaustein_BT004_B3(BT_Produkt _prod, bool MajaJN = false)
        {
            // AnhaengenBaustein_BT004_B3b, called further down, repeats both resets at its own
            // start.
            base.ResetUeberschuesse(_prod);
            base.ResetUeberschuesseZuzahlung(_prod);
            BT_Elementarprodukt hauptVersicherung = _prod.GetHauptVersicherung();
            // The result is used only below, where a fund-linked main insurance whose ending
            // equals 11 selects the 4_B3a.5 variant.
            int? tarifEndung = base.TarifEndung(hauptVersicherung, 2);
            base.TarifEndung(hauptVersicherung, 2);
            StringBuilder ansammlungszinsText = new StringBuilder();
            // A rate with a value is formatted with N2, giving two decimals in the current culture
            // (3.5 becomes "3.50"); a missing rate gives the placeholder text.
            if (base.Ansammlungszins(false).HasValue && base.Ansammlungszins(false).HasValue)
            {
                ansammlungszinsText.Append(base.Ansammlungszins(false).Value.ToString("N2"));
            }
            else
            {
                ansammlungszinsText.Append("<nicht gegeben>");
            }
            StringBuilder ansammlungszinsTeildynText = new StringBuilder();
            // Same rule as above for the rate read through AnsammlungszinsTeildyn.
            if (base.AnsammlungszinsTeildyn(false).HasValue && base.AnsammlungszinsTeildyn(false).HasValue)
            {
                ansammlungszinsTeildynText.Append(base.AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            }
            else
            {
                ansammlungszinsTeildynText.Append("<nicht gegeben>");
            }
            // Cases: a non-risk tariff always passes; a risk tariff passes only if it is both
            // lifelong and conventional, so a term risk insurance, or a lifelong one that is not
            // conventional, skips the whole section.
            if (!hauptVersicherung.IstRisikoversicherung() || (hauptVersicherung.IstLebenslangerTarif() && hauptVersicherung.IstKonventionell()))
            {
                BT_DruckInfo item;
                // The first matching case wins, so a fund-linked tariff with ending 11 gets
                // 4_B3a.5 even when the product also has a BAV.
                if (hauptVersicherung.IstFondsgebunden() && tarifEndung == 11)
                {
                    item = new BT_DruckInfo("4_B3a.5") {
                        VariantenNrInReport = 0x319,
                        BausteinAufNeuerSeite = true
                    };
                }
                else if (_prod.BAV != null)
                {
                    item = new BT_DruckInfo("4_B3a.6") {
                        VariantenNrInReport = 0x31a,
                        BausteinAufNeuerSeite = true
                    };
                }
                else
                {
                    item = new BT_DruckInfo("4_B3a.1") {
                        VariantenNrInReport = 0x316,
                        BausteinAufNeuerSeite = true
                    };
                }
                // Every intro variant receives the same variable list: BT000_Z7 from PlusText,
                // plus a "Versorger" entry.
                List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("BT000_Z7", this.PlusText(hauptVersicherung)) };
                if (MajaJN)
                {
                    variablen.Add(new BT_DruckVarWert("Versorger", "der Risiko-Lebensversicherung für Versorger"));
                }
                else
                {
                    // "Versorger" is always present, as an empty string when MajaJN is false.
                    variablen.Add(new BT_DruckVarWert("Versorger", string.Empty));
                }
                // Of all blocks in this file, only the intro block's table-of-contents entry has
                // EintragAnzeigen set to true.
                item.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { 
                    Inhalt = "Leistungen bei Kündigung",
                    EintragAnzeigen = true
                };
                // The same entry object is held by the block and by the table-of-contents list.
                this.m_inhaltsverzeichnis.Add(item.Inhaltsverzeichnis);
                item.VariablenListe = variablen;
                this.m_variantenListe.Add(item);
                // Order matters for the printed sequence: intro, then BT000_B5, then the B3b
                // header and table, then B3c. The table-of-contents list is passed by reference,
                // so that call can add to it.
                this.AnhaengenBausteinBT000_B5(_prod, ref this.m_inhaltsverzeichnis);
                this.AnhaengenBaustein_BT004_B3b(_prod);
                // B3c needs both conditions: at least one additional insurance and a capital life
                // product.
                if ((_prod.GetZusatzVersicherungen().Count > 0) && _prod.IstKapitalLebensversicherung())
                {
                    BT_DruckInfo bausteinB3c = new BT_DruckInfo("4_B3c.1") {
                        VariantenNrInReport = 0x32f,
                        Abstand = BT_BausteinAbstand.Abstand_1
                    };
                    // The assignment expression sets the block's entry and returns the same
                    // object, which is then added to the list.
                    this.m_inhaltsverzeichnis.Add(bausteinB3c.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    this.m_variantenListe.Add(bausteinB3c);
                }
            }
        }

        /// <summary>
        /// Public, so it can be called without the intro. It repeats the resets and reads the main
        /// insurance again for that reason.
        /// </summary>
        public void AnhaengenBaustein_BT004_B3b(BT_Produkt _prod)
        {
            base.ResetUeberschuesse(_prod);
            base.ResetUeberschuesseZuzahlung(_prod);
            BT_Elementarprodukt hauptVersicherung = _prod.GetHauptVersicherung();
            StringBuilder ansammlungszinsText = new StringBuilder();
            decimal? zinssatz = base.Ansammlungszins(false);
            // Unlike the intro method, a missing rate here becomes 0, which formats as "0.00"
            // instead of a placeholder.
            decimal zinssatzWert = zinssatz.HasValue ? zinssatz.GetValueOrDefault() : 0M;
            ansammlungszinsText.Append(zinssatzWert.ToString("N2"));
            StringBuilder ansammlungszinsTeildynText = new StringBuilder();
            zinssatz = base.AnsammlungszinsTeildyn(false);
            zinssatzWert = zinssatz.HasValue ? zinssatz.GetValueOrDefault() : 0M;
            ansammlungszinsTeildynText.Append(zinssatzWert.ToString("N2"));
            int? jahre = hauptVersicherung.DauerInJahren();
            int laufzeitJahre = jahre.HasValue ? jahre.GetValueOrDefault() : 0;
            jahre = hauptVersicherung.GetAbrufphaseJahre();
            // The row count is the duration minus the years of the Abrufphase, with null read as
            // 0. For example, 30 years with a 5-year Abrufphase gives 25 rows. A missing duration
            // with a 5-year Abrufphase gives -5, so the loops below run zero times and the table
            // block is added with no rows.
            int anzahlZeilen = laufzeitJahre - (jahre.HasValue ? jahre.GetValueOrDefault() : 0);
            // Three layouts: fund-linked with four scenario columns, invest bonus with three
            // scenarios plus fund shares, and otherwise three scenarios with interest only.
            if (hauptVersicherung.IstFondsgebunden())
            {
                BT_DruckInfo item = new BT_DruckInfo("4_B3b.2a") {
                    VariantenNrInReport = 0x322
                };
                // Z1 to Z4 map to Szenario1_1, Aktuell, Szenario3_3 and Szenario4_4; the table
                // rows below use the same mapping for WertGes_Z1 to WertGes_Z4.
                List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("Proz_Z1", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), new BT_DruckVarWert("Proz_Z2", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Aktuell)), new BT_DruckVarWert("Proz_Z3", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), new BT_DruckVarWert("Proz_Z4", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)) };
                item.VariablenListe = variablen;
                this.m_inhaltsverzeichnis.Add(item.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                this.m_variantenListe.Add(item);
                // The header block is kept here before `item` is reassigned, because the table
                // block must point to it through TabellenKopf.
                BT_DruckInfo tabellenKopf = item;
                item = new BT_DruckInfo("4_B3b.2b") {
                    VariantenNrInReport = 0x323,
                    Abstand = BT_BausteinAbstand.Abstand_5,
                    ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // Years count from 1 and the variables are named Zeile1, Zeile2 and so on. Each
                // row's value is a nested variable list, not a single value.
                for (int i = 1; i <= anzahlZeilen; i++)
                {
                    List<BT_DruckVarWert> zeilenVariablen = new List<BT_DruckVarWert>();
                    // The date for each row always comes from Szenario1_1, whichever scenario the
                    // values belong to.
                    zeilenVariablen.Add(new BT_DruckVarWert("Datum", base.SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario1_1, null)));
                    zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z1", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)));
                    zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z2", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Aktuell, i)));
                    zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z3", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)));
                    zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z4", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i)));
                    List<BT_DruckVarWert> zeilenWerte = zeilenVariablen;
                    item.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i.ToString(), zeilenWerte));
                }
                // The header link is set only after all rows exist, and the table block is
                // appended after its header block.
                item.TabellenKopf = tabellenKopf;
                List<BT_Inhaltsverzeichnis> inhaltsverzeichnisListe = this.m_inhaltsverzeichnis;
                BT_DruckInfo tabellenZeilen = item;
                BT_Inhaltsverzeichnis inhaltsverzeichnis = new BT_Inhaltsverzeichnis {
                    EintragAnzeigen = false
                };
                inhaltsverzeichnisListe.Add(tabellenZeilen.Inhaltsverzeichnis = inhaltsverzeichnis);
                this.m_variantenListe.Add(item);
            }
            else if (hauptVersicherung.HatInvestBonus())
            {
                BT_DruckInfo baustein = new BT_DruckInfo("4_B3b.3a") {
                    VariantenNrInReport = 0x324
                };
                List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)), new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Aktuell)), new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)), new BT_DruckVarWert("FondsZins_Z1", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), new BT_DruckVarWert("FondsZins_Z2", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Aktuell)), new BT_DruckVarWert("FondsZins_Z3", this.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)) };
                baustein.VariablenListe = variablen;
                this.m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                this.m_variantenListe.Add(baustein);
                BT_DruckInfo tabellenKopf = baustein;
                baustein = new BT_DruckInfo("4_B3b.3b") {
                    VariantenNrInReport = 0x325,
                    Abstand = BT_BausteinAbstand.Abstand_5,
                    ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                for (int j = 1; j <= anzahlZeilen; j++)
                {
                    variablen = new List<BT_DruckVarWert>();
                    // Without a start date, the row is still added with an empty list, so the row
                    // numbers stay continuous up to anzahlZeilen.
                    if (hauptVersicherung.Beginn_DateTime.HasValue)
                    {
                        List<BT_DruckVarWert> zeilenVariablen = new List<BT_DruckVarWert>();
                        zeilenVariablen.Add(new BT_DruckVarWert("Datum", base.SucheTerminZuBetrag(_prod, j, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario1_1, null)));
                        // Rows in this layout also carry the guaranteed surrender value for that
                        // year, which the fund-linked layout does not.
                        zeilenVariablen.Add(new BT_DruckVarWert("RueckGar", base.GarantierterRueckkaufswert(_prod, j)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z1", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, j)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z2", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Aktuell, j)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z3", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, j)));
                        variablen = zeilenVariablen;
                    }
                    baustein.VariablenListe.Add(new BT_DruckVarWert("Zeile" + j.ToString(), variablen));
                }
                baustein.TabellenKopf = tabellenKopf;
                List<BT_Inhaltsverzeichnis> inhaltsverzeichnisListe = this.m_inhaltsverzeichnis;
                BT_DruckInfo tabellenZeilen = baustein;
                BT_Inhaltsverzeichnis inhaltsverzeichnis = new BT_Inhaltsverzeichnis {
                    EintragAnzeigen = false
                };
                inhaltsverzeichnisListe.Add(tabellenZeilen.Inhaltsverzeichnis = inhaltsverzeichnis);
                this.m_variantenListe.Add(baustein);
                // Y2 is appended after the table and is passed the field _hvProd, not the `_prod`
                // parameter. The fund-linked branch does not append Y2.
                this.AnhaengenBausteinBT000_Y2(this._hvProd, ref this.m_inhaltsverzeichnis);
            }
            else
            {
                // Same structure as the invest bonus branch, but the header has only the three
                // GesZins variables.
                BT_DruckInfo baustein = new BT_DruckInfo("4_B3b.4a") {
                    VariantenNrInReport = 0x326
                };
                List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)), new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Aktuell)), new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)) };
                baustein.VariablenListe = variablen;
                this.m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                this.m_variantenListe.Add(baustein);
                BT_DruckInfo tabellenKopf = baustein;
                baustein = new BT_DruckInfo("4_B3b.4b") {
                    VariantenNrInReport = 0x327,
                    Abstand = BT_BausteinAbstand.Abstand_5,
                    ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                for (int k = 1; k <= anzahlZeilen; k++)
                {
                    variablen = new List<BT_DruckVarWert>();
                    // As above, a missing start date gives an empty row that still takes its Zeile
                    // number.
                    if (hauptVersicherung.Beginn_DateTime.HasValue)
                    {
                        List<BT_DruckVarWert> zeilenVariablen = new List<BT_DruckVarWert>();
                        zeilenVariablen.Add(new BT_DruckVarWert("Datum", base.SucheTerminZuBetrag(_prod, k, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario1_1, null)));
                        zeilenVariablen.Add(new BT_DruckVarWert("RueckGar", base.GarantierterRueckkaufswert(_prod, k)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z1", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, k)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z2", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Aktuell, k)));
                        zeilenVariablen.Add(new BT_DruckVarWert("WertGes_Z3", base.GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, k)));
                        variablen = zeilenVariablen;
                    }
                    baustein.VariablenListe.Add(new BT_DruckVarWert("Zeile" + k.ToString(), variablen));
                }
                baustein.TabellenKopf = tabellenKopf;
                List<BT_Inhaltsverzeichnis> inhaltsverzeichnisListe = this.m_inhaltsverzeichnis;
                BT_DruckInfo tabellenZeilen = baustein;
                BT_Inhaltsverzeichnis inhaltsverzeichnis = new BT_Inhaltsverzeichnis {
                    EintragAnzeigen = false
                };
                inhaltsverzeichnisListe.Add(tabellenZeilen.Inhaltsverzeichnis = inhaltsverzeichnis);
                this.m_variantenListe.Add(baustein);
                // This branch also ends by appending Y2 for _hvProd after its table block.
                this.AnhaengenBausteinBT000_Y2(this._hvProd, ref this.m_inhaltsverzeichnis);
            }
        }
    }
}
