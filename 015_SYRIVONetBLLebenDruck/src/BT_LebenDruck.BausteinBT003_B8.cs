/*
 * Builds the print blocks for the "benefits on premium exemption" section of a life product and
 * appends them, in print order, to the shared lists m_variantenListe and m_inhaltsverzeichnis.
 * Accumulated surpluses are reset first. Products that are bAV, immediately starting annuities or
 * single-premium annuity tariffs then get no blocks. All other products get a heading group chosen
 * by supplementary insurances, NESZ and BUZ annuity/UR, followed by a tariff-specific pair: a
 * header block with scenario percentages or interest rates, then a table block with one row per
 * entry of the guaranteed monthly history. The table points to its header through TabellenKopf, so
 * each header is built and appended first; a closing note block and the ZVS inclusion come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region AnhaengenBaustein

        /// <summary>
        /// Baustein BT003_B8a: Leistungsberechnung im Fall der Beitragsfreistellung 
        /// </summary>
        /// <param name="_prod">Produekte</param>
        private void AnhaengenBaustein_BT003_B8(BT_Produkt _prod)
        {
           
            #region Reset der Überschüsse wegen R-Scheibe

            // alle Ansammlungsüberschusse resetten
            ResetUeberschuesse(_prod);

            // alle Ansammlungsüberschusse der Zuzahlungen resetten
            ResetUeberschuesseZuzahlung(_prod);

            #endregion

            // Every tariff test below runs on the main insurance. Surplus data, history lookups
            // and the per-row value helpers take the whole product _prod instead.
            var _elProdHv = _prod.GetHauptVersicherung();

            // The two surplus resets above have already run when this returns, so they take effect
            // even for products that print nothing here. On return, neither m_variantenListe nor
            // m_inhaltsverzeichnis has gained an entry.
            if ((_prod.IstBav() || _elProdHv.IstSofortbeginnendeRente()) ||
                (_elProdHv.IstRententarif() &&
                 _elProdHv.GewuenschteZahlungsweise ==
                 BT_ST_Zahlungsweise.Einmalig_6))
            {
                return;
            }

            // These locals are reused for every block. _druckInfoTab keeps the header block of the
            // current table after _druckInfo has been replaced by the table block. _varListe is
            // rebuilt for each block and each table row.
            BT_DruckInfoGruppen _druckInfoGr = null;
            BT_DruckInfo _druckInfo = null;
            BT_DruckInfo _druckInfoTab = null;
            List<BT_DruckVarWert> _varListe = null;

            // The table row count comes from the first history with ArtID
            // GarantierteMonatliche_111, although each row's date is looked up in the 112 history.
            // If no 111 history exists, the count stays 0: header and table blocks are still
            // appended, but the table has no rows.
            BT_Verlauf _gm = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111);
            int _anzTabZeilen = 0;
            if (_gm != null)
                _anzTabZeilen = _gm.Verlaufseintrag.Count();

            // Example: an FLV main insurance whose TarifEndung(_elProdHv, 2) returns 11 and whose
            // 111 history has 10 entries prints 9 rows (Zeile0 to Zeile8). If there was no 111
            // history, the count becomes -1 and every row loop below runs zero times.
            if (_elProdHv.IstFLV() && TarifEndung(_elProdHv, 2) == 11) _anzTabZeilen--; // Sonderregelung bei Tarifendung 11

            // This flag only matters when the product has supplementary insurances. It picks
            // between the two variants inside the NESZ branch and inside the other branch.
            bool _anspruchAufAlteRenteOderUR = (_prod.HatBuzRente() || _prod.HatUR());

            // The heading group variant depends only on the supplementary insurances. None gives
            // 3_B8a.2 (530). With NESZ it is 3_B8a.6 (534) when the flag is set and 3_B8a.5 (533)
            // otherwise. Every variant starts on a new page.
            if (_prod.GetZusatzVersicherungen().Count == 0)
            {
                _druckInfoGr = new BT_DruckInfoGruppen(@"3_B8a.2")
                {
                    VariantenNrInReport = 530,
                    BausteinAufNeuerSeite = true
                };
            }
            else if (_prod.HatNESZ() == true)
            {
                if (_anspruchAufAlteRenteOderUR == true)
                {
                    // NESZ together with a BUZ annuity or UR.
                    _druckInfoGr = new BT_DruckInfoGruppen(@"3_B8a.6")
                    {
                        VariantenNrInReport = 534,
                        BausteinAufNeuerSeite = true
                    };
                }
                else
                {
                    // NESZ without a BUZ annuity or UR.
                    _druckInfoGr = new BT_DruckInfoGruppen(@"3_B8a.5")
                    {
                        VariantenNrInReport = 533,
                        BausteinAufNeuerSeite = true
                    };
                }
            }
            else
            {
                // Variant 3_B8a.3 carries report variant 531 and 3_B8a.4 carries report variant
                // 532.
                if (_anspruchAufAlteRenteOderUR == true)
                {
                    _druckInfoGr = new BT_DruckInfoGruppen(@"3_B8a.3")
                    {
                        VariantenNrInReport = 531,
                        BausteinAufNeuerSeite = true
                    };
                }
                else
                {
                    _druckInfoGr = new BT_DruckInfoGruppen(@"3_B8a.4")
                    {
                        VariantenNrInReport = 532,
                        BausteinAufNeuerSeite = true
                    };
                }
            }

            // Blockueberschrift hinzufuegen
            if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
            {
                // The BlockUeb element is attached to the group only when PlusText for the main
                // insurance is null or whitespace. It carries the syllable-separator marker and
                // AddDeleteZeile(1, 1).
                var _dvUeb = new  BT_DruckInfoErweitert(@"BlockUeb")
                                {
                                    ZusatzInfo = BT_BausteinZusatzInfo.BausteinSilbenTrenner
                                };
                _dvUeb.AddDeleteZeile(1, 1);
                _druckInfoGr.AddGruppeelemente(_dvUeb);
            }
            // BT000_Z7 is always set to PlusText, including when that text is empty and the
            // BlockUeb element above was added.
            _varListe = new List<BT_DruckVarWert>
                                   {
                                       new BT_DruckVarWert(@"BT000_Z7", PlusText(_elProdHv))
                                   };

            // Only the heading group gets a visible contents entry. Every later block in this
            // section is registered with EintragAnzeigen = false, so the section shows in the
            // contents exactly once.
            _druckInfoGr.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Leistungen bei Beitragsfreistellung",
                EintragAnzeigen = true
            };
            // Each block's contents entry is added right before or together with the block itself.
            // This keeps m_inhaltsverzeichnis in the same order as m_variantenListe.
            m_inhaltsverzeichnis.Add(_druckInfoGr.Inhaltsverzeichnis);

            _druckInfoGr.VariablenListe = _varListe;
            // The group is appended before any tariff block, so all following blocks print after
            // the section heading.
            m_variantenListe.Add(_druckInfoGr);

            // The DAX check comes before the fund-linked check. A DAX annuity therefore always
            // gets the 3_B8b.8 pair, whatever IstFondsgebunden returns.
            if (_elProdHv.IstDaxRente())
            {
                _druckInfo = new BT_DruckInfo(@"3_B8b.8a")
                {
                    VariantenNrInReport = 547
                };

                // The header holds the fund share percentage for each of the four scenarios,
                // Proz_Z1 to Proz_Z4, in the same order as the WertGes columns of the table.
                _varListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert(@"Proz_Z1",
                                            ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                        new BT_DruckVarWert(@"Proz_Z2", 
                                            ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                        new BT_DruckVarWert(@"Proz_Z3", 
                                            ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                        new BT_DruckVarWert(@"Proz_Z4", 
                                            ProzentsatzFondsanteile(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch))
                    };

                // Only the DAX header also carries an Index variable. It is taken from the
                // selected entry of the index info built for the main insurance.
                var _indexInfo = BT_IndexInfo.Create(_elProdHv);
                _varListe.Add(new BT_DruckVarWert(@"Index", _indexInfo.AuswahlEintrag().Wert));

                _druckInfo.VariablenListe = _varListe;

                // The assignment inside Add gives the block its hidden contents entry and
                // registers that same entry object in the shared list.
                m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(_druckInfo);

                // The header reference is saved here because _druckInfo is overwritten with the
                // table block on the next statement.
                _druckInfoTab = _druckInfo;

                // The table block starts with an empty variable list. The loop fills it with one
                // nested variable per row.
                _druckInfo = new BT_DruckInfo(@"3_B8b.8b")
                {
                    VariantenNrInReport = 548,
                    Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                    ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                
                // Row i gets its date from the 112 history via SucheTerminZuBetrag, then the
                // guaranteed annuity, then the total annuity for each of the four scenarios. Rows
                // are named by index: with 3 rows the variables are Zeile0, Zeile1 and Zeile2.
                for(int i=0;i<_anzTabZeilen;i++)
                {
                    _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                            new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                            new BT_DruckVarWert(@"WertGes_Z1",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                            new BT_DruckVarWert(@"WertGes_Z2",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                            new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i)),
                            new BT_DruckVarWert(@"WertGes_Z4", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch, i))
                        };

                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                }

                // Links the table to the header block appended just before it. The table itself is
                // appended after the header.
                _druckInfo.TabellenKopf = _druckInfoTab;

                m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(_druckInfo);
            }
            else
            {
                // Fund-linked tariffs that are not DAX annuities split into investment-oriented R,
                // InvestGarant and all other fund-linked tariffs. Each gets its own a/b block
                // pair.
                if (_elProdHv.IstFondsgebunden())
                {
                    if (_elProdHv.IstInvestmentorientierteRente_R())
                    {
                        // Investment-oriented R pair 3_B8b.7a (545) and 3_B8b.7b (546). The header
                        // holds the four scenario percentages.
                        _druckInfo = new BT_DruckInfo(@"3_B8b.7a")
                        {
                            VariantenNrInReport = 545
                        };

                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Proz_Z1",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert(@"Proz_Z2", 
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert(@"Proz_Z3",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                            new BT_DruckVarWert(@"Proz_Z4",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch))
                        };

                        _druckInfo.VariablenListe = _varListe;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);

                        // Saved as the table header before _druckInfo is reassigned.
                        _druckInfoTab = _druckInfo;

                        _druckInfo = new BT_DruckInfo(@"3_B8b.7b")
                        {
                            VariantenNrInReport = 546,
                            Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                            ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                            VariablenListe = new List<BT_DruckVarWert>()
                        };

                        // Unlike the other table rows, rows of this variant have no GarRente
                        // column, only the date and the four scenario totals.
                        for(int i=0;i<_anzTabZeilen;i++)
                        {
                            _varListe = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                                new BT_DruckVarWert(@"WertGes_Z1",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert(@"WertGes_Z2",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert(@"WertGes_Z4", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch, i))
                            };

                            _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                        }

                        _druckInfo.TabellenKopf = _druckInfoTab;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);
                    }
                    else if (_elProdHv.IstInvestGarant())
                    {
                        // InvestGarant pair 3_B8b.1a (535) and 3_B8b.1b (536). The layout matches
                        // the DAX pair apart from the Index variable.
                        _druckInfo = new BT_DruckInfo(@"3_B8b.1a")
                        {
                            VariantenNrInReport = 535
                        };

                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Proz_Z1",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert(@"Proz_Z2", 
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert(@"Proz_Z3",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                            new BT_DruckVarWert(@"Proz_Z4",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch))
                        };

                        _druckInfo.VariablenListe = _varListe;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);

                        _druckInfoTab = _druckInfo;

                        _druckInfo = new BT_DruckInfo(@"3_B8b.1b")
                        {
                            VariantenNrInReport = 536,
                            Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                            ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                            VariablenListe = new List<BT_DruckVarWert>()
                        };
                        
                        // Each row has the date, the guaranteed annuity and four scenario totals.
                        for(int i=0;i<_anzTabZeilen;i++)
                        {
                            _varListe = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                                new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                                new BT_DruckVarWert(@"WertGes_Z1",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert(@"WertGes_Z2",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert(@"WertGes_Z4", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch, i))
                            };

                            _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                        }

                        _druckInfo.TabellenKopf = _druckInfoTab;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);
                    }
                    else
                    {
                        // All other fund-linked tariffs use pair 3_B8b.2a (537) and 3_B8b.2b
                        // (538), with the same header and row layout as InvestGarant.
                        _druckInfo = new BT_DruckInfo(@"3_B8b.2a")
                        {
                            VariantenNrInReport = 537
                        };

                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Proz_Z1",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert(@"Proz_Z2", 
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert(@"Proz_Z3",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                            new BT_DruckVarWert(@"Proz_Z4",
                                                ProzentsatzFondsanteile(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch))
                        };

                        _druckInfo.VariablenListe = _varListe;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);

                        _druckInfoTab = _druckInfo;

                        _druckInfo = new BT_DruckInfo(@"3_B8b.2b")
                        {
                            VariantenNrInReport = 538,
                            Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                            ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                            VariablenListe = new List<BT_DruckVarWert>()
                        };

                        // Rows are named Zeile0 up to Zeile(n-1) for n table rows.
                        for(int i=0;i<_anzTabZeilen;i++)
                        {
                            _varListe = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                                new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                                new BT_DruckVarWert(@"WertGes_Z1",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert(@"WertGes_Z2",GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert(@"WertGes_Z4", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.DorleriaFinanzTarifoptimistisch, i))
                            };

                            _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                        }

                        _druckInfo.TabellenKopf = _druckInfoTab;

                        m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(_druckInfo);
                    }
                }
                else if (_elProdHv.IstKonzeptTarif())
                {
                    // Concept tariffs use pair 3_B8b.5a (543) and 3_B8b.5b (544). They work with
                    // three scenarios only. The header carries the total interest rate before
                    // annuity start (GesZins) and the fund share percentage for each of the three.
                    _druckInfo = new BT_DruckInfo(@"3_B8b.5a")
                    {
                        VariantenNrInReport = 543
                    };

                    _varListe = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(@"GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert(@"GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert(@"GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                        new BT_DruckVarWert(@"Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert(@"Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert(@"Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                                    };

                    _druckInfo.VariablenListe = _varListe;

                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);

                    _druckInfoTab = _druckInfo;

                    _druckInfo = new BT_DruckInfo(@"3_B8b.5b")
                    {
                        VariantenNrInReport = 544,
                        Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };

                    // Rows have the date, the guaranteed annuity and three scenario totals. There
                    // is no fourth-scenario column here.
                    for (int i = 0; i < _anzTabZeilen; i++)
                    {
                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                            new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                            new BT_DruckVarWert(@"WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                            new BT_DruckVarWert(@"WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod,BT_ST_Szenario.Szenario2_2, i)),
                            new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                        };

                        _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                    }

                    _druckInfo.TabellenKopf = _druckInfoTab;

                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);
                }
                else if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
                {
                    // Conventional tariffs with invest bonus use pair 3_B8b.3a (539) and 3_B8b.3b
                    // (540). The header has three interest rates, and its three percentages are
                    // computed from _hvProd rather than _prod.
                    _druckInfo = new BT_DruckInfo("3_B8b.3a")
                    {
                        VariantenNrInReport = 539
                    };

                    _varListe = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(@"GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert(@"GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert(@"GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                        new BT_DruckVarWert(@"Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert(@"Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert(@"Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario3_3))
                                    };

                    _druckInfo.VariablenListe = _varListe;

                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);

                    _druckInfoTab = _druckInfo;

                    _druckInfo = new BT_DruckInfo(@"3_B8b.3b")
                    {
                        VariantenNrInReport = 540,
                        Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };

                    // The row layout matches the concept tariff: date, guaranteed annuity and
                    // three scenario totals.
                    for (int i = 0; i < _anzTabZeilen; i++)
                    { 
                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                            new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                            new BT_DruckVarWert(@"WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                            new BT_DruckVarWert(@"WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                            new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                        };

                        _druckInfo.VariablenListe.Add(new BT_DruckVarWert(@"Zeile" + i, _varListe));
                    }

                    _druckInfo.TabellenKopf = _druckInfoTab;
                     
                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);

                    #region Tabellenlegende anhängen

                    // Only the two conventional branches append the table legend BT000_Y2,
                    // directly after the table block. It receives the contents list by reference.
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                    #endregion
                }

                else if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
                {
                    // Conventional tariffs without invest bonus use pair 3_B8b.4a (541) and
                    // 3_B8b.4b (542). The header holds only the three interest rates and no fund
                    // percentages.
                    _druckInfo = new BT_DruckInfo(@"3_B8b.4a")
                    {
                        VariantenNrInReport = 541
                    };

                    _varListe = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(@"GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert(@"GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert(@"GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                    };

                    _druckInfo.VariablenListe = _varListe;

                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);

                    _druckInfoTab = _druckInfo;

                    _druckInfo = new BT_DruckInfo(@"3_B8b.4b")
                    {
                        VariantenNrInReport = 542,
                        Abstand = BT_BausteinAbstand.BausteinEinenZeilenabstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };

                    // The rows have the same three-scenario layout as the other conventional
                    // variant.
                    for (int i = 0; i < _anzTabZeilen; i++)
                    {
                        _varListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert(@"Datum", SucheTerminZuBetrag(_prod,i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112)),
                            new BT_DruckVarWert(@"GarRente", GarantierteRenteBeiBeitragsfreistellung(_prod, i)),
                            new BT_DruckVarWert(@"WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                            new BT_DruckVarWert(@"WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                            new BT_DruckVarWert(@"WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                        };

                        _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, _varListe));
                    }

                    _druckInfo.TabellenKopf = _druckInfoTab;

                    m_inhaltsverzeichnis.Add(_druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(_druckInfo);

                    #region Tabellenlegende anhängen

                    // The same legend as in the invest-bonus branch follows this table.
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                    #endregion
                }
            }

            // A main insurance that matches none of the tariff branches gets no header or table,
            // yet still reaches this block. Only fund-linked investment-oriented R tariffs skip
            // the closing block 3_B8b.00.
            if (!(_elProdHv.IstFondsgebunden() && _elProdHv.IstInvestmentorientierteRente_R()))
            {
                // The closing block is report variant 499. It uses two lines of spacing and the
                // syllable-separator marker.
                var _dvBaustein = new BT_DruckInfoErweitert(@"3_B8b.00")
                {
                    VariantenNrInReport = 499,
                    Abstand = BT_BausteinAbstand.BausteinZweiZeilenabstand,
                    ZusatzInfo = BT_BausteinZusatzInfo.BausteinSilbenTrenner
                };

                // eine Leerzeile ausgeben wenn hinweis auf Hinweise in der Allgemeinen Modellrechnung fehlt
                if (!(_elProdHv.IstDaxRente() || _elProdHv.IstFondsgebunden()))
                    _dvBaustein.AddDeleteZeile(1, 1);

                // AddDeleteZeile(1, 1) is applied above only when the main insurance is neither a
                // DAX annuity nor fund-linked. Registering the block follows the same hidden-entry
                // pattern as the tariff blocks.
                m_inhaltsverzeichnis.Add(_dvBaustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(_dvBaustein);
            }
            #region ZVS-Einschluss 

            // The ZVS inclusion comes last for every product that got past the early return, after
            // the closing block when there is one.
            AnhaengenBausteinZvsEinschluss(_prod);

            #endregion
        }
        #endregion
    }
}
