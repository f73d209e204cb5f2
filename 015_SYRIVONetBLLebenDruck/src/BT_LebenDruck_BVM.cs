/*
 * Builds the ordered list of print blocks and table-of-contents entries for life insurance offer
 * documents. Each method creates BT_DruckInfo objects, each naming a block and its report variant.
 * It fills their variable lists with computed values and appends them to the shared
 * m_variantenListe, while TOC entries go to m_inhaltsverzeichnis; the order of the appends is the
 * order of the printed output. AnhaengenBausteinBT002_Z10 prints monthly pension values per market
 * scenario, picking block variants from the main insurance type, the surplus allocation of
 * supplementary insurances and two contribution flags. hinweisSeiteBasisRente and
 * erlaeuterungSeiteZulagenRente lay out whole sections by appending their own blocks and handing
 * further blocks to helper methods that receive the TOC list by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Erstellt die Druckbausteine für Lebensversicherungsangebote.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Public Functions

        /// <summary>
        /// Anhängen des Bausteins BT002_Z10.
        /// </summary>
        /// <param name="_prod">Das Lebenprodukt, für das die Berechnungen durchgeführt werden.</param>
        /// <param name="_einstieg">1-basierter Index, welcher den Einstieg angibt.</param>
        /// <param name="_zuzahlung">Wenn <c>false</c>, dann ohne Zuzahlung, wenn <c>true</c>, dann mit Zuzahlung.</param>
        /// <param name="_gesamt">Wenn <c>true</c>, dann Gesamtwerte inklusive Zuzahlungen.</param>
        public void AnhaengenBausteinBT002_Z10(BT_Produkt _prod,
            int _einstieg,
            bool _zuzahlung,
            bool _gesamt)
        {
            // Used for up to two blocks. In the teildynamic path the first block is appended and
            // this variable is then pointed at a fresh closing block, so the total-pension values
            // added near the end only reach the closing block and never the one already in the
            // list.
            BT_DruckInfo druckInfo = null;
            // Set when any supplementary insurance has an allocation of surplus before benefit
            // equal to Grundfond_12 or ModellKRI_104; an empty list of supplementary insurances
            // leaves it false. The null checks on the allocation and on its Wert come first, so
            // Equals is never called on null.
            bool boolZvsHatVerzinsligeAnsammlung = false;

            //prüfe ob eine Zusatzversicherung eine verzinsliche Ansammlung hat
            if (
                _prod.GetZusatzVersicherungen()
                    .Any(
                        _zvs =>
                            _zvs.UeberschussverwendungVorLeistung != null
                            && _zvs.UeberschussverwendungVorLeistung.Wert != null
                            &&
                            (_zvs.UeberschussverwendungVorLeistung.Wert.Equals(
                                BT_STE_UeberschussverwendungBasis.Grundfond_12) ||
                             _zvs.UeberschussverwendungVorLeistung ==
                             BT_EnumUeberschussverwendungErweitert.ModellKRI_104)))
            {
                boolZvsHatVerzinsligeAnsammlung = true;
            }

            // Only the teildynamic bonus pension gets a split group: an opening block with
            // component pensions, the BT003 blocks, and a closing block with totals. Any other
            // main insurance gets the single block 2_Z10.3 without component values and without
            // the BT003 calls.
            if (_prod.GetHauptVersicherung().IstTeildynamischeBonusrente_I())
            {
                // The non-short-circuit | evaluates both operands. Either source of an
                // interest-bearing accumulation selects the 1a/1b pair, otherwise the 2a/2b pair
                // is used.
                if (_prod.HatZvsMitVerzinslicherAnsammlung() | boolZvsHatVerzinsligeAnsammlung)
                {
                    // Opens the group: AnGruppeAnhaengen is set but LetzterBausteinInGruppe is
                    // not, because only the closing block carries that flag.
                    druckInfo = new BT_DruckInfo("2_Z10.1a")
                    {
                        VariantenNrInReport = 3910,
                        Abstand = BT_BausteinAbstand.Standard,
                        AnGruppeAnhaengen = true
                    };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("2_Z10.2a")
                    {
                        VariantenNrInReport = 3915,
                        Abstand = BT_BausteinAbstand.Standard,
                        AnGruppeAnhaengen = true
                    };
                }
                // The flags are checked in order, so _zuzahlung wins over _gesamt and both true
                // gives the contribution-only values. Example: _zuzahlung false and _gesamt true
                // takes the calculators that include contributions; both false takes the default
                // calculators, which is the only branch here that uses _einstieg.
                if (_zuzahlung == true)
                {
                    // Z7 to Z10 hold the pension from the fund balance and RenteUeb1 to RenteUeb4
                    // the pension from running surplus, each in the scenario order gut, mittel1,
                    // mittel2, schlecht. The variable suffix and the scenario must stay paired
                    // this way for every branch.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", RenteMtlAusFondsguthabenAusZuzahlungen(_prod, BT_ST_Szenario.gut)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", RenteMtlAusFondsguthabenAusZuzahlungen(_prod, BT_ST_Szenario.mittel1)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", RenteMtlAusFondsguthabenAusZuzahlungen(_prod, BT_ST_Szenario.mittel2)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", RenteMtlAusFondsguthabenAusZuzahlungen(_prod, BT_ST_Szenario.schlecht)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb1", RenteMtlAusLaufendenUeberschuessenAusZuzahlungen(_prod, BT_ST_Szenario.gut)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb2", RenteMtlAusLaufendenUeberschuessenAusZuzahlungen(_prod, BT_ST_Szenario.mittel1)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb3", RenteMtlAusLaufendenUeberschuessenAusZuzahlungen(_prod, BT_ST_Szenario.mittel2)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb4", RenteMtlAusLaufendenUeberschuessenAusZuzahlungen(_prod, BT_ST_Szenario.schlecht)));
                }
                else if (_gesamt == true)
                {
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", RenteMtlAusFondsguthabenInclZuzahlungenOhneBwr(_prod, BT_ST_Szenario.gut)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", RenteMtlAusFondsguthabenInclZuzahlungenOhneBwr(_prod, BT_ST_Szenario.mittel1)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", RenteMtlAusFondsguthabenInclZuzahlungenOhneBwr(_prod, BT_ST_Szenario.mittel2)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", RenteMtlAusFondsguthabenInclZuzahlungenOhneBwr(_prod, BT_ST_Szenario.schlecht)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb1", RenteMtlAusLaufendenUeberschuessenInclZuzahlungen(_prod, BT_ST_Szenario.gut)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb2", RenteMtlAusLaufendenUeberschuessenInclZuzahlungen(_prod, BT_ST_Szenario.mittel1)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb3", RenteMtlAusLaufendenUeberschuessenInclZuzahlungen(_prod, BT_ST_Szenario.mittel2)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb4", RenteMtlAusLaufendenUeberschuessenInclZuzahlungen(_prod, BT_ST_Szenario.schlecht)));
                }
                else
                {
                    // The argument order differs between the two default calculators:
                    // RenteMtlAusFondsguthaben takes _einstieg before the scenario,
                    // RenteMtlAusLaufendenUeberschuessen takes it after the scenario.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", RenteMtlAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.gut)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", RenteMtlAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.mittel1)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", RenteMtlAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.mittel2)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", RenteMtlAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.schlecht)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb1", RenteMtlAusLaufendenUeberschuessen(_prod, BT_ST_Szenario.gut, _einstieg)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb2", RenteMtlAusLaufendenUeberschuessen(_prod, BT_ST_Szenario.mittel1, _einstieg)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb3", RenteMtlAusLaufendenUeberschuessen(_prod, BT_ST_Szenario.mittel2, _einstieg)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("A3_RenteUeb4", RenteMtlAusLaufendenUeberschuessen(_prod, BT_ST_Szenario.schlecht, _einstieg)));
                }

                // The opening block is appended before the BT003 calls, so it comes ahead of
                // anything those calls append.
                m_variantenListe.Add(druckInfo);

                // The same flag precedence picks the entry type passed to BT003_Z11.
                // Contributions-only and default both use MonatlicheTeildynamische_177 and the
                // combined view uses _178. The last argument is true for the contribution and
                // combined views and false for the default view.
                if (_zuzahlung == true)
                {
                    AnhaengenBausteinBT003_Z11(_prod, true, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, true);
                }
                else if (_gesamt == true)
                {
                    AnhaengenBausteinBT003_Z11(_prod, true, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_178, true);
                }
                else
                {
                    AnhaengenBausteinBT003_Z11(_prod, true, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, false);
                }
                // For BT003_Z10, contributions-only and default pass
                // RenteMonatlichAusBewertungsreserven_119 and the combined view passes
                // BewertungsreservenRente_158, with the same true/true/false pattern. Unlike
                // BT003_Z11, this call takes no _einstieg.
                if (_zuzahlung == true)
                {
                    AnhaengenBausteinBT003_Z10(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, true);
                }
                else if (_gesamt == true)
                {
                    AnhaengenBausteinBT003_Z10(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158, true);
                }
                else
                {
                    AnhaengenBausteinBT003_Z10(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, false);
                }

                // Repeats the test from above so that the closing block matches the opening one:
                // 1b follows 1a and 2b follows 2a.
                if (_prod.HatZvsMitVerzinslicherAnsammlung() | boolZvsHatVerzinsligeAnsammlung)
                {
                    // Closes the group through LetzterBausteinInGruppe and receives the
                    // total-pension variables further down.
                    druckInfo = new BT_DruckInfo("2_Z10.1b")
                    {
                        VariantenNrInReport = 3911,
                        Abstand = BT_BausteinAbstand.Standard,
                        AnGruppeAnhaengen = true,
                        LetzterBausteinInGruppe = true
                    };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("2_Z10.2b")
                    {
                        VariantenNrInReport = 3916,
                        Abstand = BT_BausteinAbstand.Standard,
                        AnGruppeAnhaengen = true,
                        LetzterBausteinInGruppe = true
                    };
                }
            }
            else
            {
                // In the single-block case the block both joins and closes a group. It uses the
                // larger spacing and receives only the total-pension variables.
                druckInfo = new BT_DruckInfo("2_Z10.3")
                {
                    VariantenNrInReport = 3920,
                    Abstand = BT_BausteinAbstand.Gross,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true
                };
            }

            // Runs on every path and fills whichever closing block was chosen, with the same flag
            // precedence and scenario order as above. The default branch passes _einstieg and a
            // fixed 2 to GesamteRenteMtlMitBwr; the other two calculators take neither.
            if (_zuzahlung == true)
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.gut)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.mittel1)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.mittel2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.schlecht)));
            }
            else if (_gesamt == true)
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente1", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.gut)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente2", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.mittel1)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente3", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.mittel2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente4", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.schlecht)));
            }
            else
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwr(_prod, _einstieg, BT_ST_Szenario.gut, 2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwr(_prod, _einstieg, BT_ST_Szenario.mittel1, 2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwr(_prod, _einstieg, BT_ST_Szenario.mittel2, 2)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwr(_prod, _einstieg, BT_ST_Szenario.schlecht, 2)));
            }

            // Appended last, after anything the BT003 calls added, so the totals come at the end
            // of the group.
            m_variantenListe.Add(druckInfo);
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Anlegen des Hinweis-Deckblattes für Basisrente.
        /// </summary>
        private void hinweisSeiteBasisRente()
        {
            {
                //--- Hinweise -------------------------------------------------
                BT_DruckInfo druckInfo = new BT_DruckInfo("BT000D001")
                {
                    VariantenNrInReport = 1,
                    BausteinAufNeuerSeite = true,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Wichtige Hinweise",
                        Nummer1 = 1,
                        EintragAnzeigen = true
                    },
                    ElmevexName = "BT_Leben_D.elmevex"
                };
                // Each TOC entry is added to m_inhaltsverzeichnis just before its block goes into
                // m_variantenListe, which keeps both lists in the same order. Of the blocks built
                // directly in this method, only this first one sets BausteinAufNeuerSeite to true,
                // Nummer1 and a layout file name.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
            }
            //--- Vorteilsrente: Bezugsberechtigung ------------------------
            if (_elProdHv.IstVorteilsRente() == true)
            {
                // The beneficiary block for a Vorteilsrente has no page break and medium spacing.
                // Any other product skips both this block and the cancellation block below.
                BT_DruckInfo druckInfo = new BT_DruckInfo("BT002D0.1")
                {
                    VariantenNrInReport = 204,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Medium,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Hinterbliebene im Sinne der Versicherungsbedingungen und Bezugsberechtigung im Todesfall",
                        EintragAnzeigen = true
                    }
                };
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
            }
            //--- Vorteilsrente: Kündigung ----------------------------
            if (_elProdHv.IstVorteilsRente() == true)
            {
                // The cancellation block also requires single payment (Einmalig_6); a
                // Vorteilsrente with regular payments gets only the beneficiary block.
                if (_elProdHv.GetZahlweise()
                    == BT_ST_Zahlungsweise.Einmalig_6
                    )
                {
                    BT_DruckInfo druckInfo = new BT_DruckInfo("2D0a.1")
                    {
                        VariantenNrInReport = 205,
                        BausteinAufNeuerSeite = false,
                        Abstand = BT_BausteinAbstand.Medium,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "Kündigung",
                            EintragAnzeigen = true
                        }
                    };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    m_variantenListe.Add(druckInfo);
                }
            }
            //--- Vertragsoption ----------------------------
            BT_DruckInfo bd = null;
            // Vertragsoption appears for conventional or concept tariffs whose
            // TarifEndung(_elProdHv, 1) equals 8, or for any Dax pension whatever its tariff
            // ending. The inner parentheses keep the tariff-ending test tied to the first two
            // product types only.
            if (
                (
                    (_elProdHv.IstKonventionell() ||
                     _elProdHv.IstKonzeptTarif())
                    &&
                    TarifEndung(_elProdHv, 1) == 8
                ) ||
                _elProdHv.IstDaxRente()
                )
            {
                bd = new BT_DruckInfo("BT002D1.1")
                {
                    VariantenNrInReport = 202,
                };
                bd.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Vertragsoption",
                    EintragAnzeigen = true
                };
                m_inhaltsverzeichnis.Add(bd.Inhaltsverzeichnis);
                m_variantenListe.Add(bd);
            }

            //--- D2-Baustein anhängen -----------------------------------
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

            //--- D1-Baustein anhängen -----------------------------------
            AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);

            //--- Bausteind D3 -------------------------------------------
            if (_elProdHv.IstSofortbeginnendeRente() == false)
            {
                // Skipped entirely for immediately starting pensions. Otherwise exactly one
                // variant is chosen, tested in the order Dax, Vorteilsrente, InvestGarant,
                // fund-linked, with BT002D3.5 as the fallback. A product that matches several
                // flags takes the first match; for example, a fund-linked InvestGarant gets
                // BT002D3.3.
                if (_elProdHv.IstDaxRente())
                {
                    bd = new BT_DruckInfo("2_D3.6")
                    {
                        VariantenNrInReport = 208,
                    };
                }
                else if (_elProdHv.IstVorteilsRente() == true)
                {
                    bd = new BT_DruckInfo("BT002D3.4")
                    {
                        VariantenNrInReport = 206,
                    };
                }
                else if (_elProdHv.IstInvestGarant() == true)
                {
                    bd = new BT_DruckInfo("BT002D3.3")
                    {
                        VariantenNrInReport = 203,
                    };
                }
                else if (_elProdHv.IstFondsgebunden() == true)
                {
                    bd = new BT_DruckInfo("BT002D3.1")
                    {
                        VariantenNrInReport = 201,
                    };
                }
                else
                {
                    bd = new BT_DruckInfo("BT002D3.5")
                    {
                        VariantenNrInReport = 207,
                    };
                }
                // Every chosen variant gets the same TOC title and the BT003_Z43 value computed
                // from _hvProd, so the variant only changes the block name and report number.
                bd.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Zuzahlungen",
                    EintragAnzeigen = true
                };

                bd.VariablenListe.Add(new BT_DruckVarWert("BT003_Z43", LiefereVariableBT003_Z43(_hvProd)));
                m_inhaltsverzeichnis.Add(bd.Inhaltsverzeichnis);
                m_variantenListe.Add(bd);
            }
            {
                //--- Zertifizierungsnummer ------------------------------------
                BT_DruckInfo druckInfo = new BT_DruckInfo("BT002D101")
                {
                    VariablenListe = new List<BT_DruckVarWert>(),
                    VariantenNrInReport = 200,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Zertifizierung",
                        EintragAnzeigen = true
                    }
                };
                // The initializer replaced VariablenListe with a new empty list, so this block
                // holds just the product name, the certification date and number, and ZertStelle.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT002_Z1",_elProdHv.Bezeichnung ));	// Produktbezeichnung
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT002_Z3",ZertifizierungsDatum(_hvProd)));					//Zertifizierung Datum
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT002_Z2",ZertifizierungsNummer(_hvProd)));					//Zertifizierung Nummer
            // The certifying authority text depends on the product type: InvestGarant,
            // Vorteilsrente and Dax pensions get the first text, and all other products get the
            // second. Both texts contain line breaks that the report prints as separate lines.
            if (
                _elProdHv.IstInvestGarant() ||
                _elProdHv.IstVorteilsRente() ||
                _elProdHv.IstDaxRente()
                )
            {
                // Zertifizierung durch Bundeszentralamt
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("ZertStelle", "Bundeszentralamt für Steuern\n53221 Bonn"));
            }
            else
            {
                // Zertifizierung durch BaFin
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("ZertStelle", "Bundesanstalt für Finanzdienstleistungsaufsicht\nPostfach 1253\n53002 Bonn"));
            }
                // Appended only after ZertStelle is set, so the block already has all four
                // variables when it enters the list.
                m_variantenListe.Add(druckInfo);
            }

            //---- D3-Buz-Baustein anhängen --------------------------------
            AnhaengenBausteinDBuz2(_hvProd, ref m_inhaltsverzeichnis);

            //---- D4-Buz-Baustein anhängen --------------------------------
            AnhaengenBausteinDBuz1(_hvProd, ref m_inhaltsverzeichnis);

            //--- Steuerliche Hinweise ------------------------------------
            {
                // The tax notes block sits between the two DBuz helpers and the D4 to D7 helpers,
                // and sets no page break or spacing of its own.
                BT_DruckInfo druckInfo = new BT_DruckInfo("BT000D002")
                {
                    VariantenNrInReport = 5,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Steuerrechtliche Hinweise",
                        EintragAnzeigen = true
                    }
                };
                // The helpers that follow run in the order D4, D9, D5, D6, D10, D7, which does not
                // follow their numbering; the call order decides the printed order. D4 to D10
                // receive _elProdHv, while D7, like D1, D2 and the DBuz helpers, receives _hvProd.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
            }

            //--- Baustein D4 anhängen --------------------------
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein D9 anhängen --------------------------
            AnhaengenBausteinD9(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein D5 anhängen --------------------------
            AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein D6 anhängen --------------------------
            AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein D10 anhängen ---------------------------
            AnhaengenBausteinD10(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein D7 anhängen --------------------------
            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
        }

        /// <summary>
        /// Erläuterungen für Rentenprodukte anhängen.
        /// </summary>
        private void erlaeuterungSeiteZulagenRente()
        {
            //---- Baustein anhängen --------------------------
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
            // C_Verlaufswerte_Ueberschuss and C3 receive _hvProd, while C4 and C5 receive
            // _elProdHv. The call sequence fixes where each helper's blocks land relative to the
            // fund list block built below.
            AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);


            //--- Baustein C4 anhängen --------------------------
            AnhaengenBausteinC4(_elProdHv, ref m_inhaltsverzeichnis);

            {
                //--- Fondsliste ------------------------------------------------
                BT_DruckInfo druckInfo = new BT_DruckInfo("BT001C104")
                {
                    VariantenNrInReport = 1005,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Kapitalanlagestrategie",
                        EintragAnzeigen = true
                    }
                };
                // The fund list block, with the TOC title Kapitalanlagestrategie, is appended in
                // every case, between the C4 and C5 helpers. Unlike the blocks in
                // hinweisSeiteBasisRente, no product test guards it.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
            }

            //--- Baustein C5 anhängen --------------------------
            AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);

            //--- Baustein-C6 anhängen --------------------------
            AnhaengenBausteinC6(_hvProd,ref m_inhaltsverzeichnis);
        }

        #endregion
    }
}
