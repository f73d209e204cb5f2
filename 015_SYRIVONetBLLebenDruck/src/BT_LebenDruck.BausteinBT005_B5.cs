/*
 * Builds the print blocks for the termination-benefits section of a life-insurance printout. Each
 * method inspects the main insurance, either through GetHauptVersicherung or through the fields
 * _elProdHv and _hvProd, and picks a block identifier and report variant number. It then fills the
 * block's variable list with computed values and appends the block to m_variantenListe. Every
 * block appended here gets one table-of-contents entry, so the order of calls fixes the order of
 * blocks in the document. Tables are built as a header block followed by a row block whose
 * TabellenKopf points back to the header, with one row per contract year.
 */
using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse für die Druckausgabe von Leben-Produkten.
    /// </summary>
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {
        #region LiefereTextBausteinBT005_B4c
        /// <summary>
        /// bildet die einzelnen Textabschnitte im Body des Baustein BT005_B4c ab
        /// </summary>
        public string LiefereTextBausteinBT005_B4c(BT_Produkt _prod)
        {
            // The combined case must be tested first. Otherwise the single checks below would
            // match a product that has both NESZ and UB/UR, and it would get only one of the two
            // sentences.
            if (_prod.HatNESZ())
            {
                if (_prod.HatUB() || _prod.HatUR())
                {
                    return "Für eine beitragsfrei gestellte Versicherung entfallen in der Regel alle Zusatzversicherungen. In bestimmten Fällen können jedoch nach Beitragsfreistellung eine EVRIDEX ErnstfallSchutz-Zusatzversicherung und eine Unfall-Berufsunfähigkeits-Zusatzversicherung in verminderter Höhe fortbestehen.";
                }
            }

            // Reached with HatNESZ true only when neither UB nor UR is present, because the
            // combined case already returned.
            if (_prod.HatNESZ())
            {
                return "Für eine beitragsfrei gestellte Versicherung entfallen in der Regel alle Zusatzversicherungen. In bestimmten Fällen kann jedoch nach Beitragsfreistellung eine EVRIDEX ErnstfallSchutz-Zusatzversicherung in verminderter Höhe fortbestehen.";
            }

            // Reached only without NESZ, so this text mentions just the one remaining
            // supplementary cover.
            if (_prod.HatUB() || _prod.HatUR())
            {
                return "Für eine beitragsfrei gestellte Versicherung entfallen in der Regel alle Zusatzversicherungen. In bestimmten Fällen kann jedoch nach Beitragsfreistellung eine Unfall-Berufsunfähigkeits-Zusatzversicherung in verminderter Höhe fortbestehen.";
            }

            // No matching supplementary cover gives an empty string, not null, so callers can test
            // with string.IsNullOrEmpty.
            return string.Empty;
        }
        #endregion

        #region AnhaengenBaustein_BT005_B5
        /// <summary>
        /// Appends the main termination block for the BT005 layout. For Ibu products, and for Sgu
        /// products with invest bonus or interest-bearing accumulation, it also appends the
        /// interest and scenario tables and, where applicable, one closing note block.
        /// </summary>
        public void AnhaengenBaustein_BT005_B5(BT_Produkt _prod)
        {
            #region initializations
            // Surplus data for regular and additional payments is reset before any value below is
            // computed, so the figures start from a fresh state for this product.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            // prodHv is read many times below; each block choice depends only on its flags
            // (IstSbu, IstSgu, IstIbu and the surplus options).
            var prodHv = _prod.GetHauptVersicherung();

            #endregion

            #region über die Geltungsmachung der Steuervergünstigungen

            #region UeberSteuertabellen
            StringBuilder hilfsstring = new StringBuilder();

            // Formats the accumulation interest with the standard "N2" format (two decimals,
            // culture-dependent separators), or writes a placeholder text when
            // Ansammlungszins(false) has no value.
            if (Ansammlungszins(false).HasValue)
            {
                if (Ansammlungszins(false).HasValue)
                {
                    hilfsstring.Append(Ansammlungszins(false).Value.ToString("N2"));
                }
            }
            else
            {
                hilfsstring.Append("<nicht gegeben>");
            }

            #endregion UeberSteuertabellen            

            #region 5_B5
            BT_DruckInfo baustein;
            // Picks one of three main blocks. Sbu, or Sgu with premium offsetting or bonus
            // pension, gives 5_B5a.3 with half a blank line of spacing; only Sbu forces a new page
            // there. Example: an Sgu product with invest bonus, no premium offsetting, no bonus
            // pension and no riders fails the first test, passes the second, and gets 5_B5a.2.
            if (prodHv.IstSbu() || (prodHv.IstSgu() && (prodHv.HatBeitragsverrechnung() || prodHv.HatBonusRente())))
            {
                baustein = new BT_DruckInfoGruppen("5_B5a.3") { VariantenNrInReport = 1067, Abstand = BT_BausteinAbstand.eineHalbeLeerzeile };
                if (prodHv.IstSbu())
                    baustein.BausteinAufNeuerSeite = true;
            }
            else if (_prod.GetZusatzVersicherungen().Count > 0 || (prodHv.IstSgu() && (prodHv.HatInvestBonus() || prodHv.HatVerzinslicheAnsammlung())))
            {
                // Any supplementary insurance triggers this variant, even when the main insurance
                // is neither Sbu nor Sgu.
                baustein = new BT_DruckInfoGruppen("5_B5a.2") { VariantenNrInReport = 1066, BausteinAufNeuerSeite = true };
            }
            else
            {
                baustein = new BT_DruckInfoGruppen("5_B5a.1") { VariantenNrInReport = 1065, BausteinAufNeuerSeite = true };
            }

            // When the plus text of _elProdHv is empty or whitespace, a sub-block "BlockUeb" is
            // attached with its first line marked for deletion. The cast holds because all three
            // branches above create a BT_DruckInfoGruppen.
            if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)))
            {
                var _block = new BT_DruckInfoErweitert("BlockUeb") {ZusatzInfo = BT_BausteinZusatzInfo.Untertitelinverzeichnis};
                _block.AddDeleteZeile(1, 1);
                ((BT_DruckInfoGruppen)baustein).AddGruppeelemente(_block);
            }
            // The plus text is passed as variable BT000_Z7 even when it is empty.
            baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(prodHv)));
            // This is the only visible table-of-contents entry of the method; it is added directly
            // rather than stored on the block's Inhaltsverzeichnis property.
            m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Kündigung", EintragAnzeigen = true });
            m_variantenListe.Add(baustein);
            #endregion

            #region IBU / Invest von Arbeitsvermögensman
            // This condition repeats the Sgu part of the second branch above, so such Sgu products
            // get both the 5_B5a.2 block and the tables below.
            if (prodHv.IstIbu() || (prodHv.IstSgu() && (prodHv.HatInvestBonus() || prodHv.HatVerzinslicheAnsammlung())))
            {
                // Called before the tables so its output comes ahead of them in m_variantenListe;
                // it adds its own entries to the shared table-of-contents list.
                AnhaengenBausteinBT000_B5(_prod, ref m_inhaltsverzeichnis);

                #region getVarGuihr
                BT_DruckInfo baustein2;
                // Ibu takes precedence over the invest bonus. Given the entry condition, the final
                // else is reached only for Sgu with interest-bearing accumulation and no invest
                // bonus.
                if (prodHv.IstIbu())
                {
                    baustein2 = new BT_DruckInfo("5_B5b.1a") { VariantenNrInReport = 1068 };
                }
                else if (prodHv.HatInvestBonus())
                {
                    baustein2 = new BT_DruckInfo("5_B5b.3a") { VariantenNrInReport = 1100 };
                }
                else
                {
                    baustein2 = new BT_DruckInfo("5_B5b.4a") { VariantenNrInReport = 1103 };
                }

                // Total interest rate and fund-share percentage are given for all three scenarios:
                // unfavourable, medium and favourable. The suffixes Z1 to Z3 map to them in that
                // order.
                var liste = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.MittelS2)),
                                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.GünstigS3)),
                                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.MittelS2)),
                                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.GünstigS3))
                                };
               baustein2.VariablenListe = liste;
                #endregion

               // The assignment expression stores the hidden entry on the block and adds the same
               // object to the list in one step.
               m_inhaltsverzeichnis.Add(baustein2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
               m_variantenListe.Add(baustein2);

               // Kept so the row table below can refer back to this block as its header.
               var tabKopf = baustein2;

                #region Übersichtstabelle
                BT_DruckInfo baustein3;
                if (prodHv.IstIbu())
                {
                    baustein3 = new BT_DruckInfo("5_B5b.1b") { VariantenNrInReport = 1069 };
                }
                else if (prodHv.HatInvestBonus())
                {
                    baustein3 = new BT_DruckInfo("5_B5b.3b") { VariantenNrInReport = 1101 };
                }
                else
                {
                    baustein3 = new BT_DruckInfo("5_B5b.4b") { VariantenNrInReport = 1104 };
                }
                baustein3.Abstand = BT_BausteinAbstand.ZweiZeilen;
                baustein3.ZusatzInfo = BT_BausteinZusatzInfo.innererRahmen;
                baustein3.VariablenListe = new List<BT_DruckVarWert>();

                // Rows run from year 1 to one less than DauerInJahren. A 12-year term gives Zeile1
                // to Zeile11; a term of 1 or less gives no rows at all.
                for (var i = 1; (i < prodHv.DauerInJahren()); i++)
                {
                    List<BT_DruckVarWert> liste1;
                    // With invest bonus, rows show the total capital payment without premium
                    // offsetting and are dated from the capital-payment entries. Otherwise they
                    // show the total surrender value. The date always comes from the unfavourable
                    // scenario.
                    if (prodHv.HatInvestBonus())
                        liste1 = new List<BT_DruckVarWert>
                                                  {
                                                      new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, BT_ST_Szenario.UngünstigS1)),
                                                      new BT_DruckVarWert("Wert_Z1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.UngünstigS1, i)),
                                                      new BT_DruckVarWert("Wert_Z2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.MittelS2, i)),
                                                      new BT_DruckVarWert("Wert_Z3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.GünstigS3, i))
                                                  };
                    else
                        liste1 = new List<BT_DruckVarWert>
                                                  {
                                                      new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.UngünstigS1)),
                                                      new BT_DruckVarWert("Wert_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.UngünstigS1, i)),
                                                      new BT_DruckVarWert("Wert_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.MittelS2, i)),
                                                      new BT_DruckVarWert("Wert_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.GünstigS3, i))
                                                  };
                    // Each row is one variable named "Zeile" plus the year, whose value is the
                    // nested list of that row's date and three scenario values.
                    baustein3.VariablenListe.Add(new BT_DruckVarWert(string.Concat("Zeile", i), liste1));
                }
                // Links the rows to the header block so the report can render them as one table.
                baustein3.TabellenKopf = tabKopf;

                #endregion
                
                m_inhaltsverzeichnis.Add(baustein3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(baustein3);

                // Appends the follow-up block for the product held in _hvProd, after both table
                // blocks.
                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                #region 5_B5c-SH/SE

                // When the insured person of the main insurance has a SchnellHilfe component, its
                // block is chosen by that component's surplus use. The method then returns at
                // once, so the HatNESZ block below is not added in the same call.
                if (_prod.SchnellHilfeJn(_prod.GetVersichertePersonHV(PartnerListe)))
                {
                    var prodSh = _prod.GetSchnellHilfeSH(_prod.GetVersichertePersonHV(PartnerListe));
                    BT_DruckInfo baustein4;
                    // Premium offsetting selects 5_B5c.1; every other surplus use selects 5_B5c.3.
                    if (UeberschussVerwendungVorLeistung(prodSh) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        baustein4 = new BT_DruckInfo("5_B5c.1") { VariantenNrInReport = 1071, Abstand = BT_BausteinAbstand.EineZeile };
                    }
                    else
                    {
                        baustein4 = new BT_DruckInfo("5_B5c.3") { VariantenNrInReport = 1072, Abstand = BT_BausteinAbstand.EineZeile };
                    }
                    m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(baustein4);
                    return;
                }
                if (_prod.HatNESZ())
                {
                    // Takes the first supplementary (not main) severe-illness cover with levelled
                    // entitlement. FirstOrDefault yields null when none matches.
                    var prodEz = _prod.Elementarprodukt.OfType<BT_SchwereErkrankungAbsicherung>().Where(_p => _p.IstHauptversicherung == false && _p.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.NivelierteAnwartschaft).FirstOrDefault();
                    BT_DruckInfo baustein5;
                    // As with SchnellHilfe, premium offsetting selects 5_B5c.4 and any other
                    // surplus use selects 5_B5c.5.
                    if (UeberschussVerwendungVorLeistung(prodEz) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        baustein5 = new BT_DruckInfo("5_B5c.4") { VariantenNrInReport = 1073, Abstand = BT_BausteinAbstand.EineZeile };
                    }
                    else
                    {
                        baustein5 = new BT_DruckInfo("5_B5c.5") { VariantenNrInReport = 1074, Abstand = BT_BausteinAbstand.EineZeile };
                    }
                    m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(baustein5);
                }
                #endregion

            }
            #endregion über die Geltungsmachung der Steuervergünstigungen

            #endregion AnhaengenBaustein_BT005_B5
        }
        #endregion

        /// <summary>
        /// Builds the termination section for the BT304 layout. It has a main block, then interest
        /// and surrender-value tables only when the main insurance has no premium deduction, then a
        /// rider note. The tables read the fields _elProdHv and _hvProd, not the passed product.
        /// </summary>
        private void AnhaengenBaustein_BT304_B5_B6_B7(BT_Produkt _prod)
        {

            #region initializations
            // Same reset as in the BT005 method, done first so all values below are computed on
            // reset surplus data.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            var prodHv = _prod.GetHauptVersicherung();
            #endregion

            BT_DruckInfo baustein;
            #region 5_B5
            // Premium deduction selects 304_B5.2, otherwise 304_B5.1. Both start on a new page and
            // are listed as subtitles in the table of contents.
            if (prodHv.HatBeitragsabzug())
                baustein = new BT_DruckInfoErweitert("304_B5.2") { VariantenNrInReport = 17061, BausteinAufNeuerSeite = true, ZusatzInfo = BT_BausteinZusatzInfo.Untertitelinverzeichnis };
            else
                baustein = new BT_DruckInfoErweitert("304_B5.1") { VariantenNrInReport = 17060, BausteinAufNeuerSeite = true, ZusatzInfo = BT_BausteinZusatzInfo.Untertitelinverzeichnis };

            var liste = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT000_Z7", PlusText(prodHv))
                            };
            // An empty plus text removes the block's first line. The cast holds because both
            // branches create a BT_DruckInfoErweitert.
            if (string.IsNullOrWhiteSpace(PlusText(prodHv)))
            {
                ((BT_DruckInfoErweitert)baustein).AddDeleteZeile(1, 1);
            }
            // Unlike the BT005 method, the visible entry is stored on the block and then added to
            // the list.
            baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Kündigung", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis);
            baustein.VariablenListe = liste;
            m_variantenListe.Add(baustein);
            #endregion


            #region 5_B6
            BT_DruckInfo tabKopf;

            // With premium deduction, no interest or surrender-value table is printed at all.
            if (!prodHv.HatBeitragsabzug())
            {
            #region IBU / Invest - Vorläufig als Vario
            // The branch is chosen by the invest bonus of _elProdHv, not of prodHv.
            if (_elProdHv.HatInvestBonus())
            {
                baustein = new BT_DruckInfo("304_B6.2a") { VariantenNrInReport = 17070 };

                // All values here come from _hvProd. The invest variant adds fund-share
                // percentages; the plain variant below lists only the three interest rates.
                var liste2 = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.MittelS2)),
                                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GünstigS3)),
                                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.MittelS2)),
                                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GünstigS3))
                                };
                baustein.VariablenListe = liste2;

                m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(baustein);
                tabKopf = baustein;

                // The row block is created right after the header is stored in tabKopf, reusing
                // the variable baustein.
                baustein = new BT_DruckInfo("304_B6.2b")
                                {
                                    VariantenNrInReport = 17071,
                                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                                    ZusatzInfo = BT_BausteinZusatzInfo.innererRahmen,
                                    VariablenListe = new List<BT_DruckVarWert>(),
                                };

                // Same year range as in BT005, from 1 to DauerInJahren minus one, but read from
                // _elProdHv. Rows here use the names WertGes_Z1 to WertGes_Z3.
                for (var i = 1; (i < _elProdHv.DauerInJahren()); i++)
                {
                    var r = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.UngünstigS1, i)),
                                    new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.MittelS2, i)),
                                    new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.GünstigS3, i))
                                };
                    baustein.VariablenListe.Add(new BT_DruckVarWert(string.Concat("Zeile", i), r));
                }

                baustein.TabellenKopf = tabKopf;

                m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(baustein);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }
            #endregion
            else
            {
                #region reiner VuV
                // Plain variant without invest bonus; its header block carries only the three
                // scenario interest rates.
                baustein = new BT_DruckInfo("304_B6.3a") { VariantenNrInReport = 17072 };

                var liste3 = new List<BT_DruckVarWert>
                                 {
                                     new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigS1)),
                                     new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.MittelS2)),
                                     new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GünstigS3))
                                 };

                baustein.VariablenListe = liste3;

                m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(baustein);
                tabKopf = baustein;

                baustein = new BT_DruckInfo("304_B6.3b")
                                {
                                    VariantenNrInReport = 17073,
                                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                                    ZusatzInfo = BT_BausteinZusatzInfo.innererRahmen,
                                    VariablenListe = new List<BT_DruckVarWert>(),
                                };

                // Same row structure and surrender-value source as the invest variant; only the
                // block identifiers and variant numbers differ.
                for (var i = 1; (i < _elProdHv.DauerInJahren()); i++)
                {
                    var r = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.UngünstigS1)),
                                    new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.UngünstigS1, i)),
                                    new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.MittelS2, i)),
                                    new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.GünstigS3, i))
                                };
                    baustein.VariablenListe.Add(new BT_DruckVarWert(string.Concat("Zeile", i), r));
                }

                baustein.TabellenKopf = tabKopf;

                m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(baustein);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }
                #endregion
            }
            #endregion

            #region
            #region 5_B7
            // The rider note appears only when riders exist and the main insurance has no premium
            // deduction.
            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                if (!prodHv.HatBeitragsabzug())
                {
                    baustein = new BT_DruckInfo("304_B7.1") { VariantenNrInReport = 17080, Abstand = BT_BausteinAbstand.EineZeile };
                    m_inhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(baustein);
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// AusgebenBaustein_BT304_B10
        /// </summary>
        public void AusgebenBaustein_BT304_B10(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Nothing is added when there are no riders, or when the main insurance field
            // _elProdHv uses premium offsetting as its surplus use.
            if (_prod.GetZusatzVersicherungen().Count == 0 || this._elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                return;
            var baustein = new BT_DruckInfo("304_B10.1") { VariantenNrInReport = 17120 };
            // The entry goes into the list passed by reference, while the block itself still goes
            // to m_variantenListe.
            _mInhaltsverzeichnis.Add(baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(baustein);
        }
    }
}
