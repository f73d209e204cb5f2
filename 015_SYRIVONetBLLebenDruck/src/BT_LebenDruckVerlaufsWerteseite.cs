/*
 * Builds the ordered series of print blocks for a page of progression values. It adds BT_DruckInfo
 * and BT_DruckInfoGruppen objects to the shared m_variantenListe and table-of-contents entries to
 * m_inhaltsverzeichnis, reading product data from _hvProd and _elProdHv. Unless
 * IstRisikoversicherung holds, it first picks one 4_B4a block, then at most one of three table
 * layouts: fund-linked, conventional with InvestBonus, or conventional without it. Each layout is
 * a header block, a table block whose rows come from the GesamteBeitragsfreie_148 progression and
 * which points back to the header as TabellenKopf, and a closing group whose BlockOhne or BlockMit
 * element follows the surplus-usage code. The helper calls before and after that section run for
 * every product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Methoden_2Verlaufswerteseite
        // Baustein_283_2-8 ab
        public void verlaufsWerteSeitePrivatLeben()
        {
            // templateD is reassigned for every block in turn. Before the table block is created,
            // templateD2 keeps a reference to the header block so the table can refer back to it
            // as TabellenKopf.
            BT_DruckInfo templateD, templateD2;
            BT_DruckInfoGruppen templateGruppe;

            // The variable list is replaced with a fresh list for each block, so a list already
            // given to an earlier block is never changed by later additions.
            List<BT_DruckVarWert> variablenListe;

            // This constant is 1, so the nonzero test below is always true and only the
            // risk-insurance check decides whether the premium-exemption section runs.
            const int _mVersNehmerNr = 1;

            // b) 283_2-8 SYRIVO-000 Box links oben 
            AnhaengenBaustein_BT004_B2(_hvProd);
            AnhaengenBaustein_BT004_B3(_hvProd);

            // 283 b) 2-5 Tabelle Hyp. Erhöhung + Baustein 4_btf_z
            if (_mVersNehmerNr != 0 && !_elProdHv.IstRisikoversicherung())
            {
                // This flag is true when HatBuzRente or HatUR holds. It only chooses between block
                // variants; it never decides whether a block is printed at all.
                bool buzOder2Var = _hvProd.HatBuzRente() || _hvProd.HatUR();

                // The tests run in order, so an empty supplementary-insurance list wins even when
                // HatNESZ holds. No supplements gives 4_B4a.1 (820). With supplements and NESZ,
                // the flag picks 4_B4a.6 (824) over 4_B4a.4 (823). With supplements and no NESZ,
                // it picks 4_B4a.2 (821) over 4_B4a.3 (822). Every branch assigns templateD and
                // sets BausteinAufNeuerSeite.
                if (_hvProd.GetZusatzVersicherungen().Count == 0)
                {
                    // b2a) 000-014y-a
                    templateD = new BT_DruckInfo("4_B4a.1")
                    {
                        VariantenNrInReport = 820,
                        BausteinAufNeuerSeite = true
                    };
                }
                else if (_hvProd.HatNESZ())
                {
                    if (buzOder2Var)
                    {
                        // b2a) 000-014y-f
                        templateD = new BT_DruckInfo("4_B4a.6")
                        {
                            VariantenNrInReport = 824,
                            BausteinAufNeuerSeite = true
                        };
                    }
                    else
                    {
                        // b2a) 000-014y-d
                        templateD = new BT_DruckInfo("4_B4a.4")
                        {
                            VariantenNrInReport = 823,
                            BausteinAufNeuerSeite = true
                        };

                    }
                }
                else if (buzOder2Var)
                {
                    // b2a) 000-014y-b
                    templateD = new BT_DruckInfo("4_B4a.2")
                    {
                        VariantenNrInReport = 821,
                        BausteinAufNeuerSeite = true
                    };
                }
                else
                {
                    // b2a) 000-014y-c
                    templateD = new BT_DruckInfo("4_B4a.3")
                    {
                        VariantenNrInReport = 822,
                        BausteinAufNeuerSeite = true
                    };
                }
                // BT000_Z7 carries whatever text PlusText returns for _elProdHv. It is the only
                // variable of the chosen 4_B4a block.
                variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)) };

                // This is the one entry in the method with EintragAnzeigen true. Every
                // table-layout entry below is registered with EintragAnzeigen false. The same
                // instance is stored on the block and added to m_inhaltsverzeichnis.
                templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Leistungen bei Beitragsfreistellung",
                    EintragAnzeigen = true
                };
                m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis);
                templateD.VariablenListe = variablenListe;
                m_variantenListe.Add(templateD);

                // c) seitenumbruch_verlauf Gesamte beitragsfreie Versicherung
                int anzVerlaufszeilen = 0;
                // The row count of every table below comes from the first progression with ArtID
                // GesamteBeitragsfreie_148 in scenario 2_2. The row dates, however, are looked up
                // in scenario 1_1, and the values are looked up per scenario.
                BT_Verlauf verlauf1 = _hvProd.Verlauf.FirstOrDefault(p =>
                                            p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148 &&
                                            p.UeberschussSatzTyp == BT_ST_Szenario.Szenario2_2);
                // If no matching progression exists, the count stays 0 and becomes -1 after the
                // decrement. In that case no row loop runs, and each table block keeps an empty
                // VariablenListe.
                if (verlauf1 != null)
                {
                    anzVerlaufszeilen = verlauf1.Verlaufseintrag.Count();
                }
                // -1 fuer 1. Verlaufszeile
                anzVerlaufszeilen -= 1;

                // At most one of the three layouts is chosen. A product that is neither
                // fund-linked nor conventional gets no table blocks but still reaches
                // AnhaengenBausteinZvsEinschluss.
                if (_elProdHv.IstFondsgebunden())
                {
                    // c3) Baustein 4_B4b.2a_z
                    templateD = new BT_DruckInfo("4_B4b.2a")
                    {
                        VariantenNrInReport = 832
                    };
                    // Proz_Z1 to Proz_Z4 hold ProzentsatzFondsanteile for scenarios 1_1 to 4_4 in
                    // matching order, giving four columns for the fund-linked header.
                    variablenListe = new List<BT_DruckVarWert>
									{
										new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario1_1)),
                                        new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario2_2)),
                                        new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario3_3)),
										new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario4_4))
									 };
                    templateD.VariablenListe = variablenListe;
                    // The assignment inside Add stores the new entry on the block and registers
                    // that same instance in the contents list, so both refer to one object.
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);
                    // 2b) 283_2-8 SYRIVO 000_2c_k 4_B4b.2c_?2c_? Gesamte beitragsfreie Vesrsicherung + Baustein 000-Z1 / Z2 / Z3 / Z4 
                    templateD2 = templateD;
                    // The header block was just added to m_variantenListe on its own. The table
                    // block created now starts with an empty VariablenListe that the loop fills
                    // row by row.
                    templateD = new BT_DruckInfo("4_B4b.2b")
                    {
                        VariantenNrInReport = 833,
                        Abstand = BT_BausteinAbstand._21mm,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Indices run from 1 up to the progression count minus 2. For example, 10
                    // entries leave anzVerlaufszeilen at 9, so indices 1 to 8 are passed to the
                    // lookups and 8 rows are built. Each row becomes one variable named Zeile1,
                    // Zeile2 and so on, whose value is that row's own list.
                    for (int idxy = 1; idxy < anzVerlaufszeilen; idxy++)
                    {
                        // The Datum column always uses scenario 1_1. WertGes_Z1 to WertGes_Z4 take
                        // GesamteBeitragsfreieVersicherungssumme for scenarios 1_1 to 4_4 at the
                        // same index.
                        variablenListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, idxy, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148,BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario1_1, idxy)),
                            new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario2_2, idxy)),
                            new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario3_3, idxy)),
                            new BT_DruckVarWert("WertGes_Z4", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario4_4, idxy))
                        };
                        templateD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + idxy, variablenListe));
                    }
                    // The header is linked only after all rows exist. The header therefore appears
                    // twice in the structure: as its own entry in m_variantenListe and as the
                    // table's TabellenKopf.
                    templateD.TabellenKopf = templateD2;
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);
                    //_C4-5 Baustein + Variantenmit oder ohne Überschussbeteiligung

                    // c4) Baustein 4_btf_z
                    templateGruppe = new BT_DruckInfoGruppen("4_B4b.2c")
                    {
                        VariantenNrInReport = 851,
                        Abstand = BT_BausteinAbstand._1mm
                    };
                    // The closing group gets no table-of-contents entry, unlike the header and
                    // table blocks before it. A3_Z14 passes _mStandUeberschuss through as is.
                    variablenListe = new List<BT_DruckVarWert> {
												new BT_DruckVarWert("A3_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario3_3)),
                                                new BT_DruckVarWert("A3_Z2", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario4_4)),
                                                new BT_DruckVarWert("A3_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario1_1)),
												new BT_DruckVarWert("A3_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Szenario2_2)),
                                                new BT_DruckVarWert("A3_Z14", _mStandUeberschuss) };

                    // Only the code 'E' selects BlockOhne; any other returned character selects
                    // BlockMit. Both elements have the same ZusatzInfo and DeleteObj, so they
                    // differ only in their name.
                    if (UeberschussVerwendungVorLeistungZvsKurz(_hvProd) == 'E')
                    {
                        // „ohne vorgezogene Überschussbeteiligung
                        // c4a) Variante 5 000-Z5a_p 4_B4b.2c_?a_? 
                        BT_DruckInfoErweitert ohne = new BT_DruckInfoErweitert("BlockOhne")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(ohne);
                    }
                    else
                    {
                        // c4a) Variante 6 000-Z5b_p 4_B4b.2c_?a_?  „mit vorgezogene Überschussbeteiligung
                        BT_DruckInfoErweitert mit = new BT_DruckInfoErweitert("BlockMit")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(mit);
                    }
                    // The variables are attached to the group itself, not to the BlockOhne or
                    // BlockMit element added to it.
                    templateGruppe.VariablenListe = variablenListe;

                    // The fund-linked layout ends here without calling AnhaengenBausteinBT000_Y2.
                    // Both conventional layouts call it between their table block and their
                    // closing group.
                    m_variantenListe.Add(templateGruppe);
                }
                else if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
                {
                    // c5a) Baustein 4_B4b.3a_z 
                    templateD = new BT_DruckInfo("4_B4b.3a")
                    {
                        VariantenNrInReport = 834
                    };
                    // This header has three scenarios only. GesamtzinssatzVorRB and
                    // ProzentsatzFondsanteile are each taken for 1_1 to 3_3, so there is no fourth
                    // column here.
                    variablenListe = new List<BT_DruckVarWert> {
												new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Szenario1_1)),
                                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Szenario2_2)),
                                                new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Szenario3_3)),
                                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario1_1)),
                                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario2_2)),
                                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd,BT_ST_Szenario.Szenario3_3)) };
                    templateD.VariablenListe = variablenListe;
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);

                    // 2b) 283_2-8BT 000_2c_k 4_B4b.2c_?2c_? Gesamte beitragsfreie Vesrsicherung + Baustein 000-Z1 / Z2 / Z3 / Z4 
                    templateD2 = templateD;
                    // This table uses the same 21 mm spacing and Tabelle marker as the fund-linked
                    // table, but different block and report numbers.
                    templateD = new BT_DruckInfo("4_B4b.3b")
                    {
                        VariantenNrInReport = 835,
                        Abstand = BT_BausteinAbstand._21mm,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    for (int idxy = 1; idxy < anzVerlaufszeilen; idxy++)
                    {
                        // Each row adds GarKapital from GarantierteBeitragsfreieVersicherungsumme,
                        // which takes no scenario. Totals follow for scenarios 1_1 to 3_3; the row
                        // count and the source of Datum are the same as in the fund-linked table.
                        variablenListe = new List<BT_DruckVarWert>
                        {		new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, idxy, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148,BT_ST_Szenario.Szenario1_1)),
                              new BT_DruckVarWert("GarKapital", GarantierteBeitragsfreieVersicherungsumme(_hvProd, idxy)),
                              new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario1_1, idxy)),
                              new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario2_2, idxy)),
                              new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario3_3, idxy))
                        };
                        templateD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + idxy, variablenListe));
                    }
                    templateD.TabellenKopf = templateD2;
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);

                    // c6-7 Bystein+Variantenmit oder ohne Überschussbeteiligung
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                    // c6) Baustein 4_btf_y
                    templateGruppe = new BT_DruckInfoGruppen("4_B4b.3c")
                    {
                        VariantenNrInReport = 853,
                        Abstand = BT_BausteinAbstand._1mm
                    };
                    // RechZins is the only group variable. A null Rechnungszins prints the
                    // placeholder text. Otherwise the value is formatted with N2: two decimals
                    // with group separators in the current culture, so 0.9 prints as 0.90 or 0,90
                    // depending on the decimal separator.
                    variablenListe = new List<BT_DruckVarWert> {
												new BT_DruckVarWert("RechZins", _elProdHv.Rechnungszins==null ? "<Rechnungszins nicht belegt>" : _elProdHv.Rechnungszins.Value.ToString("N2")),
											 };

                    // This uses the same 'E' test as the fund-linked layout, so any other
                    // surplus-usage code also leads to BlockMit.
                    if (UeberschussVerwendungVorLeistungZvsKurz(_hvProd) == 'E')
                    {
                        // „ohne vorgezogene Überschussbeteiligung
                        // c7) Variante 71 000-Z7_p 4_B4b.3c_?a_?  „ohne vorgezogene Überschussbeteiligung
                        BT_DruckInfoErweitert ohne = new BT_DruckInfoErweitert("BlockOhne")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(ohne);
                    }
                    else
                    {
                        // c7) Variante 72
                        // mit vorgezogene Überschussbeteiligung
                        BT_DruckInfoErweitert zg = new BT_DruckInfoErweitert("BlockMit")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(zg);
                    }
                    templateGruppe.VariablenListe = variablenListe;
                    // The group is added before the optional 4_B4b.3d block, so that block, when
                    // present, follows it directly.
                    m_variantenListe.Add(templateGruppe);

                    // c) Variante 73 000-Z7,s_p 4_B4b.3d_?  Baustein (…)nach 000-Z7a/b

                    if (TarifEndung(_elProdHv, 2) == 23 && _elProdHv.IstN())
                    {
                        // Block 4_B4b.3d is appended only when TarifEndung(_elProdHv, 2) returns
                        // 23 and IstN holds. It has neither variables nor a contents entry.
                        templateD = new BT_DruckInfo("4_B4b.3d")
                        {
                            VariantenNrInReport = 854,
                            Abstand = BT_BausteinAbstand._1mm
                        };
                        m_variantenListe.Add(templateD);
                    }
                }
                else if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
                {
                    // c5a) Baustein 4_B4b.3a_z 
                    templateD = new BT_DruckInfo("4_B4b.4a")
                    {
                        VariantenNrInReport = 836
                    };
                    // This layout follows the InvestBonus layout step for step. Its header,
                    // however, carries only the three GesZins values and no Proz values.
                    variablenListe = new List<BT_DruckVarWert> {
												new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Szenario1_1)),
                                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Szenario2_2)),
                                                new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Szenario3_3))
                    };
                    templateD.VariablenListe = variablenListe;
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);

                    // 2b) 283_2-8BT 000_2c_k 4_B4b.2c_?2c_? Gesamte beitragsfreie Vesrsicherung + Baustein 000-Z1 / Z2 / Z3 / Z4 
                    templateD2 = templateD;
                    templateD = new BT_DruckInfo("4_B4b.4b")
                    {
                        VariantenNrInReport = 837,
                        Abstand = BT_BausteinAbstand._21mm,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Row content is the same as in the InvestBonus table: Datum, GarKapital and
                    // totals for scenarios 1_1 to 3_3, over the same index range.
                    for (int idxy = 1; idxy < anzVerlaufszeilen; idxy++)
                    {
                        variablenListe = new List<BT_DruckVarWert>
                        {
                              new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, idxy, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148,BT_ST_Szenario.Szenario1_1)),
                              new BT_DruckVarWert("GarKapital", GarantierteBeitragsfreieVersicherungsumme(_hvProd, idxy)),
                              new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario1_1, idxy)),
                              new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario2_2, idxy)),
                              new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd,BT_ST_Szenario.Szenario3_3, idxy))
                        };
                        templateD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + idxy, variablenListe));
                    }
                    templateD.TabellenKopf = templateD2;
                    m_inhaltsverzeichnis.Add(templateD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(templateD);

                    // c6-7 Bystein+Variantenmit oder ohne Überschussbeteiligung
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                    // c6) Baustein 4_btf_y
                    templateGruppe = new BT_DruckInfoGruppen("4_B4b.4c")
                    {
                        VariantenNrInReport = 854,
                        Abstand = BT_BausteinAbstand._1mm
                    };
                    // The same RechZins rule applies as for 4_B4b.3c: a placeholder when the value
                    // is null, otherwise N2 formatting.
                    variablenListe = new List<BT_DruckVarWert> {
												new BT_DruckVarWert("RechZins", _elProdHv.Rechnungszins==null ? "<Rechnungszins nicht belegt>" : _elProdHv.Rechnungszins.Value.ToString("N2")),
											 };

                    if (UeberschussVerwendungVorLeistungZvsKurz(_hvProd) == 'E')
                    {
                        // „ohne vorgezogene Überschussbeteiligung
                        //c7) Variante 71 000-Z7_p 4_B4b.3c_?a_?  „ohne vorgezogene Überschussbeteiligung
                        BT_DruckInfoErweitert ohne = new BT_DruckInfoErweitert("BlockOhne")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(ohne);
                    }
                    else
                    {
                        // c7) Variante 72 mit vorgezogene Überschussbeteiligung
                        BT_DruckInfoErweitert zg = new BT_DruckInfoErweitert("BlockMit")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo._283_2_8_00Z7_n,
                            DeleteObj = true
                        };
                        templateGruppe.AddGruppeelemente(zg);
                    }

                    templateGruppe.VariablenListe = variablenListe;
                    // Unlike the InvestBonus layout, no 4_B4b.3d block follows here. After any
                    // layout, AnhaengenBausteinZvsEinschluss runs for every non-risk product. The
                    // B1, B2 and B7 helpers that follow run for every product, risk insurances
                    // included, with B2 and B7 receiving m_inhaltsverzeichnis by reference.
                    m_variantenListe.Add(templateGruppe);
                }
                // Ende 283_2-8_Tabelle5 von 5

                AnhaengenBausteinZvsEinschluss(_hvProd);
            } // Ende: If _mVersNehmerNr <> "" And Not IstRisikoversicherung()


            // Bausteine einschließlich Bemerkungen_283_2-8 ab
            AnhaengenBausteinB1(_hvProd, insuredPerson, "");

            // 4_BS_Z2a ab Baustein Bst-Sparen - Partner A
            AnhaengenBausteinB2(_hvProd, ref m_inhaltsverzeichnis);
            // Ende 4_BS_Z2a

            // Bausteinkombination 4_BS_Z7a ab: Baustein Beratungsergebnis (kombiniert, nicht optional)
            AnhaengenBausteinB7(_hvProd, ref m_inhaltsverzeichnis);
        }
        #endregion
    }
}
