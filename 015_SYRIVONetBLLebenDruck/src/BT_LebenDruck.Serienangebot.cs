/*
 * Fills m_variantenListe, in print order, with the print blocks for the Serienangebot report of
 * the current _hvProd/_elProdHv contract. Tariffs from the Kranken product, the SchnellHilfe
 * benefits and the last BT_BestandsaktionDaten entry are gathered first. Each later section then
 * adds blocks whose layout key, VariantenNrInReport, spacing, text variables and row or column
 * deletions depend on which product test matches, checked as IstBieneMaja, then
 * BT_ArbeitskraftAbsicherung, then IstBestattungsvorsorge, then IstDaxRente. The table section
 * adds one header group and one row group per Bestandsaktion result, and each row points back to
 * the header through TabellenKopf. The closing section attaches further blocks to that group by
 * reading m_variantenListe.Last() before each Add, so every Add depends on what the previous step
 * left at the end of the list.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Reads the instance state (_hvProd, _elProdHv, TAA, Daten, insuredPerson,
        /// mitversicherterPerson) and only appends to m_variantenListe; nothing in this method
        /// clears or reorders it, so whatever the list already holds stays in front of the logos
        /// and the report header. The order of the sections below is the print order, and the
        /// closing group logic depends on it.
        /// </summary>
        public void Serienangebot()
        {
            // Used twice: first for the report header group, then reset to null and reused for the
            // table section, where its final value tells the code after the table whether any
            // group was built.
            BT_DruckInfoGruppen f_info_gruppen = null;
            // Three candidate tariffs found by TarifID; only one of them is kept in
            // f_tarif_rentengarantiezeit, by the precedence applied further down.
            BT_Tarif f_tarif_rentengarantiezeit_kv = null;
            BT_Tarif f_tarif_rentengarantiezeit_spareRV = null;
            BT_Tarif f_tarif_rentengarantiezeit_rv = null;
            BT_Tarif f_tarif_rentengarantiezeit = null;
            // Two candidates for the Beitragsentlastung tariff, reduced to one in
            // f_tarif_beitragsentlastung with the BE lookup taking precedence.
            BT_Tarif f_tarif_beitragsentlastung_kv = null;
            BT_Tarif f_tarif_beitragsentlastung_be = null;
            BT_Tarif f_tarif_beitragsentlastung = null;
            // Stays null when the contract has no matching SchnellHilfe entry for the insured
            // person; a non-null value adds the 5_SL2.1 block and keeps the HU1 column in the
            // BT_ArbeitskraftAbsicherung table.
            BT_ArbeitskraftAbsicherung h_kv_sh = null;
            BT_ArbeitskraftAbsicherung h_kv_shr = null;
            // Built once here and passed to the BT005_SL4, BT003_SL2 and BT007_SL_Z1 text lookups
            // in the Beitrag section.
            BT_FondsInfo f_fonds_info = new BT_FondsInfo(_hvProd, this.AktuellerBenutzer);
            // Stays null when no BT_BestandsaktionDaten is attached; the row loops that test it
            // for null then add no table rows.
            BT_BestandsaktionGesamtErgebnis p_bestandsinfo = null;
            // When several BT_BestandsaktionDaten entries exist, LastOrDefault picks the last one
            // in the sequence, so only that entry feeds the table rows; earlier entries are
            // ignored.
            BT_BestandsaktionDaten bestandsinfo_daten =
                Daten.ZusaetzlicheGeschaeftsvorgangDaten
                .OfType<BT_BestandsaktionDaten>()
                .LastOrDefault();
            // The null check keeps p_bestandsinfo at null instead of dereferencing a missing
            // entry.
            if (bestandsinfo_daten != null)
                p_bestandsinfo = bestandsinfo_daten.BestandsaktionGesamtErgebnis;

            // Rentengarantiezeit
            if (TAA.GetKrankenProdukt() != null)
            {
                //Reihenfolge ist wichtig, wenn mehr als ein Tarif je Baustein angelegt ist
                f_tarif_rentengarantiezeit_rv = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TA6").FirstOrDefault();

                // Each lookup takes the first BT_Tarif with the given TarifID, or null, so several
                // tariffs of the same ID collapse to the first one in Elementarprodukt order.
                f_tarif_rentengarantiezeit_spareRV = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TS6").FirstOrDefault();

                // All three lookups run whenever the Kranken product exists; which one wins is
                // decided afterwards, not by the order of these queries.
                f_tarif_rentengarantiezeit_kv = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "TG6").FirstOrDefault();
            }
            // Precedence is TA6, then TS6, then TG6. For example, a product holding both TS6 and
            // TG6 gives the TS6 tariff, and a product holding none of them leaves
            // f_tarif_rentengarantiezeit null, which drops the 5_SL3.1 block and the HU2 and
            // GrundAbs columns later.
            if (f_tarif_rentengarantiezeit_rv != null)
                f_tarif_rentengarantiezeit = f_tarif_rentengarantiezeit_rv;
            else if (f_tarif_rentengarantiezeit_spareRV != null)
                f_tarif_rentengarantiezeit = f_tarif_rentengarantiezeit_spareRV;
            else if (f_tarif_rentengarantiezeit_kv != null)
                f_tarif_rentengarantiezeit = f_tarif_rentengarantiezeit_kv;

            // Beitragsentlastung
            if (TAA.GetKrankenProdukt() != null)
            {
                //Reihenfolge ist wichtig, wenn mehr als ein Tarif je Baustein angelegt ist
                //BE
                f_tarif_beitragsentlastung_be = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "PEG").FirstOrDefault();
                //GMV
                f_tarif_beitragsentlastung_kv = TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>()
                    .Where(p => p.TarifID == "SG1").FirstOrDefault();
            }
            // PEG wins over SG1; with neither present f_tarif_beitragsentlastung stays null, which
            // removes the 7_SL3.1 block, widens the BieneMaja table columns by 110 and leaves out
            // the zwKV variable.
            if (f_tarif_beitragsentlastung_be != null)
                f_tarif_beitragsentlastung = f_tarif_beitragsentlastung_be;
            else if (f_tarif_beitragsentlastung_kv != null)
                f_tarif_beitragsentlastung = f_tarif_beitragsentlastung_kv;
            // Krankenversicherung
            if (_hvProd.GetSchnellHilfeSH(insuredPerson) != null)
            {
                // GetSchnellHilfeSH is called a second time here to store its result; the first
                // call only served the null test.
                h_kv_sh = _hvProd.GetSchnellHilfeSH(insuredPerson);
            }
            // KV-Rente
            if (_hvProd.GetSchnellHilfeRenteSHR(insuredPerson) != null)
            {
                // Same pattern for the SchnellHilfe rent entry; its only use below is the 5_SL2.2
                // block in the BT_ArbeitskraftAbsicherung branch.
                h_kv_shr = _hvProd.GetSchnellHilfeRenteSHR(insuredPerson);
            }

            // Logos
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true, true, false, false);

            #region Serienangebot allgemein

            // Report-wide header group, always added right after the logos and before any
            // product-specific block; it is the only block in this method that sets ElmevexName.
            f_info_gruppen = new BT_DruckInfoGruppen("0_SL001");
            f_info_gruppen.VariantenNrInReport = 1;
            f_info_gruppen.ElmevexName = "Serienangebot.elmevex";
            m_variantenListe.Add(f_info_gruppen);
            #endregion
            #region Versicherung allgemein
            // Shared scratch variables for the sections below; each section assigns a fresh object
            // before adding it, except where a null value is used on purpose to mean "nothing
            // chosen".
            BT_DruckInfoErweitert f_druck_info_erweitert = null;
            BT_DruckInfo f_druck_info = null;

            // The intro branches are tested in a fixed order, so a contract that matches more than
            // one test only gets the first matching intro. Here IstBieneMaja is asked of _hvProd,
            // while later sections ask it of _elProdHv.
            if (_hvProd.IstBieneMaja())
            {
                // The first BieneMaja intro block is always added, with row height adjustment and
                // the BT007_SL1 text.
                f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL001");
                f_druck_info_erweitert.VariantenNrInReport = 7000;
                f_druck_info_erweitert.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT007_SL1", this.LiefereTextVariableBT007_SL1(_hvProd)));
                m_variantenListe.Add(f_druck_info_erweitert);
                // Reset so the check further down can tell whether the product-specific second
                // block was chosen; without it, the 7_SL001 block already in the list would be
                // added a second time with Abstand 0.
                f_druck_info_erweitert = null;

                // Rententarif products pick one of several second blocks, in this order: DaxRente,
                // then NFCR by TarifEndung, then any other Rententarif split by Sicherungskonzept.
                if (_elProdHv.IstRententarif())
                {
                    if (_elProdHv.IstDaxRente() == true)
                    {
                        // The DaxRente test here is compared with == true, so any other result
                        // falls through to the NFCR test.
                        f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.1");
                        f_druck_info_erweitert.VariantenNrInReport = 7010;
                    }
                    else if (_elProdHv.IstNFCR())
                    {
                        //Basis
                        if (this.TarifEndung(_elProdHv, 2) == 10)
                        {
                            // Reached when TarifEndung(_elProdHv, 2) returns 10;
                            // HatSicherungskonzept then selects 7_SL2.5 or 7_SL2.4.
                            if (_elProdHv.HatSicherungskonzept())
                            {
                                f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.5");
                                f_druck_info_erweitert.VariantenNrInReport = 7014;
                            }
                            else
                            {
                                f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.4");
                                f_druck_info_erweitert.VariantenNrInReport = 7013;
                            }

                        }
                        //EA
                        else if (this.TarifEndung(_elProdHv, 1) == 6)
                        {
                            // Reached only when the TarifEndung(_elProdHv, 2) test did not give 10
                            // and TarifEndung(_elProdHv, 1) gives 6. IstNbl and
                            // HatSicherungskonzept together choose one of four blocks, 7_SL2.6 to
                            // 7_SL2.9. An NFCR product that meets neither TarifEndung test keeps
                            // the variable null and gets no second block.
                            if (_hvProd.IstNbl())
                            {
                                if (_elProdHv.HatSicherungskonzept())
                                {
                                    f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.8");
                                    f_druck_info_erweitert.VariantenNrInReport = 7017;
                                }
                                else
                                {
                                    f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.9");
                                    f_druck_info_erweitert.VariantenNrInReport = 7018;
                                }
                            }
                            else
                            {
                                if (_elProdHv.HatSicherungskonzept())
                                {
                                    f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.7");
                                    f_druck_info_erweitert.VariantenNrInReport = 7016;
                                }
                                else
                                {
                                    f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.6");
                                    f_druck_info_erweitert.VariantenNrInReport = 7015;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every Rententarif that is neither DaxRente nor NFCR lands here and is
                        // split only by HatSicherungskonzept.
                        if (_elProdHv.HatSicherungskonzept())
                        {
                            f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.3");
                            f_druck_info_erweitert.VariantenNrInReport = 7012;
                        }
                        else
                        {
                            f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.2");
                            f_druck_info_erweitert.VariantenNrInReport = 7011;
                        }
                    }
                }
                else if (_elProdHv.IstIbuS())
                {
                    // UmstellungAufComfortBU is compared with == true, so any other value selects
                    // 7_SL2.10.
                    if (_elProdHv.UmstellungAufComfortBU == true)
                    {
                        f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.11");
                        f_druck_info_erweitert.VariantenNrInReport = 7020;
                    }
                    else
                    {
                        f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.10");
                        f_druck_info_erweitert.VariantenNrInReport = 7019;
                    }
                }
                else if (_elProdHv.IstSbuS())
                {
                    // Same split as the IbuS case, with its own pair of blocks, 7_SL2.13 and
                    // 7_SL2.12.
                    if (_elProdHv.UmstellungAufComfortBU == true)
                    {
                        f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.13");
                        f_druck_info_erweitert.VariantenNrInReport = 7022;
                    }
                    else
                    {
                        f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL2.12");
                        f_druck_info_erweitert.VariantenNrInReport = 7021;
                    }
                }
                // A BieneMaja product that is neither Rententarif, IbuS nor SbuS, or an NFCR
                // product without a matching TarifEndung, leaves the variable null here and gets
                // only the 7_SL001 block. A chosen block is printed with Abstand 0 directly after
                // 7_SL001.
                if (f_druck_info_erweitert != null)
                {
                    f_druck_info_erweitert.Abstand = 0;
                    m_variantenListe.Add(f_druck_info_erweitert);
                }

            }
            else if (_elProdHv is BT_ArbeitskraftAbsicherung)
            {
                // The tests run in a fixed order: EinsteigerBU, then Sgu, then Sbu. A product that
                // matches none of them gets the 5_SL1.2 block with BT005_SL_Z2. Only the Sgu block
                // carries no text variable.
                if (_elProdHv.IstEinsteigerBU())
                {
                    f_druck_info = new BT_DruckInfo("5_SL1.5");
                    f_druck_info.VariantenNrInReport = 5004;
                    f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT005_SL_Z3", this.LiefereTextVariableBT005_SL_Z3(_hvProd)));
                }
                else if (_elProdHv.IstSgu())
                {
                    f_druck_info = new BT_DruckInfo("5_SL1.4");
                    f_druck_info.VariantenNrInReport = 5003;
                }
                else if (_elProdHv.IstSbu())
                {
                    f_druck_info = new BT_DruckInfo("5_SL1.1");
                    f_druck_info.VariantenNrInReport = 5000;
                    f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT005_SL_Z1", this.LiefereTextVariableBT005_SL_Z1(_hvProd)));
                }
                else
                {
                    f_druck_info = new BT_DruckInfo("5_SL1.2");
                    f_druck_info.VariantenNrInReport = 5001;
                    f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT005_SL_Z2", this.LiefereTextVariableBT005_SL_Z2(_hvProd)));
                }

                // One intro block is always added in this branch, because the else arm above
                // always assigns f_druck_info.
                m_variantenListe.Add(f_druck_info);

                // The two SchnellHilfe blocks are independent: either, both or neither may follow
                // the intro, each with Abstand5.
                if (h_kv_sh != null)
                {
                    f_druck_info = new BT_DruckInfo("5_SL2.1");
                    f_druck_info.VariantenNrInReport = 5010;
                    f_druck_info.Abstand = BT_BausteinAbstand.Abstand5;
                    m_variantenListe.Add(f_druck_info);
                }
                if (h_kv_shr != null)
                {
                    f_druck_info = new BT_DruckInfo("5_SL2.2");
                    f_druck_info.VariantenNrInReport = 5011;
                    f_druck_info.Abstand = BT_BausteinAbstand.Abstand5;
                    m_variantenListe.Add(f_druck_info);
                }
            }
            else if (_hvProd.IstBestattungsvorsorge())
            {

                // Bestattungsvorsorge intro: BT009_SL4 and BT009_SL1 are always set, while the SL3
                // and SL2 texts are optional rows.
                f_druck_info_erweitert = new BT_DruckInfoErweitert("9_SL001");
                f_druck_info_erweitert.VariantenNrInReport = 9000;
                f_druck_info_erweitert.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT009_SL4", this.LiefereTextVariableBT009_SL4(_hvProd)));
                // A text that is null, empty or only whitespace drops its template row through
                // AddDeleteZeile instead of printing an empty line; the text method is called
                // again to fill the variable when the text is present.
                if (!string.IsNullOrWhiteSpace(LiefereTextVariableBT009_SL3(_hvProd)))
                {
                    f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT009_SL3", this.LiefereTextVariableBT009_SL3(_hvProd)));
                }
                else
                {
                    // Row 2 is removed when SL3 is missing and row 1 when SL2 is missing, so both
                    // deletions can be requested for the same block.
                    f_druck_info_erweitert.AddDeleteZeile(2, 1);
                }
                if (!string.IsNullOrWhiteSpace(LiefereTextVariableBT009_SL2(_hvProd)))
                {
                    f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT009_SL2", this.LiefereTextVariableBT009_SL2(_hvProd)));
                }
                else
                {
                    f_druck_info_erweitert.AddDeleteZeile(1, 1);
                }                
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT009_SL1", this.LiefereTextVariableBT009_SL1(_hvProd)));
                m_variantenListe.Add(f_druck_info_erweitert);
            }
            else if (_hvProd.IstDaxRente())
            {
                // DaxRente intro for contracts that matched none of the earlier tests. The Tarif
                // variable gets one of two fixed product names, chosen by IstVorteilsRente on
                // _elProdHv.
                f_druck_info_erweitert = new BT_DruckInfoErweitert("3_SL001");
                f_druck_info_erweitert.VariantenNrInReport = 3000;
                f_druck_info_erweitert.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                if ((_elProdHv).IstVorteilsRente())
                {
                    f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("Tarif", "Exempla DAX®-VorteilsRente"));
                }
                else
                {
                    f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("Tarif", "Exempla DAX®-Rente"));
                }
                m_variantenListe.Add(f_druck_info_erweitert);

                // IstVorteilsRente is asked again to choose the second block: 3_SL1.2 for
                // VorteilsRente, otherwise 3_SL1.1, both printed with Abstand 0.
                if ((_elProdHv).IstVorteilsRente())
                {
                    f_druck_info_erweitert = new BT_DruckInfoErweitert("3_SL1.2");
                    f_druck_info_erweitert.VariantenNrInReport = 3051;
                }
                else
                {
                    f_druck_info_erweitert = new BT_DruckInfoErweitert("3_SL1.1");
                    f_druck_info_erweitert.VariantenNrInReport = 3050;
                }
                f_druck_info_erweitert.Abstand = 0;
                m_variantenListe.Add(f_druck_info_erweitert);
            }
            // Added for every contract except Bestattungsvorsorge, including contracts that got no
            // product intro at all above.
            if (!(_hvProd.IstBestattungsvorsorge()))
            {
                f_druck_info = new BT_DruckInfo("0_SL1");
                f_druck_info.VariantenNrInReport = 200;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT000_SL1", this.LiefereTextVariableBT000_SL1(_hvProd)));
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Rentengarantiezeit
            // Printed only when one of TA6, TS6 or TG6 was found; no tariff data goes into the
            // block itself.
            if (f_tarif_rentengarantiezeit != null)
            {
                f_druck_info = new BT_DruckInfo("5_SL3.1");
                f_druck_info.VariantenNrInReport = 5020;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Beitragsentlastung
            // Printed only when PEG or SG1 was found; like the block above it carries no
            // variables.
            if (f_tarif_beitragsentlastung != null)
            {
                f_druck_info = new BT_DruckInfo("7_SL3.1");
                f_druck_info.VariantenNrInReport = 7030;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Unfallzusatzversicherung
            // The fully qualified type is needed because the using alias at the top binds
            // BT_Elementarprodukt to the Leben namespace, while the Unfall product lists
            // Tarifierung elementary products.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt f_ep_tein = null;
            
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                var tarif = TAA.GetUnfallZusatzProdukt();
                if (tarif != null)
                {
                    f_ep_tein = tarif.Elementarprodukt.FirstOrDefault();
                }
            }
            // The block appears only when the Unfall product exists and has at least one
            // elementary product; an empty list leaves f_ep_tein null.
            if (f_ep_tein != null)
            {
                f_druck_info = new BT_DruckInfo("7_SL4.1");
                f_druck_info.VariantenNrInReport = 7035;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Vers.-Beginn
            // Always added for every product type. Beginn_DateTime must hold a value here, because
            // .Value on an empty Nullable throws. The date prints as two-digit day, two-digit
            // month and four-digit year separated by literal dots.
            f_druck_info = new BT_DruckInfo("0_SL002");
            f_druck_info.VariantenNrInReport = 10;
            f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
            f_druck_info.VariablenListe.Add(new BT_DruckVarWert("VersBeg", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            m_variantenListe.Add(f_druck_info);
            #endregion
            #region Pflege Pflegebahr
            // The Pflege block needs three things: IstBieneMaja, TarifEndung(_elProdHv, 4) equal
            // to 6, and a Rententarif.
            if (_elProdHv.IstBieneMaja())
            {
                if ((this.TarifEndung(_elProdHv, 4)) == 6)
                {
                    if (_elProdHv.IstRententarif()) //RV kein Bezug
                    {
                        f_druck_info = new BT_DruckInfo("7_SL5.1");
                        f_druck_info.VariantenNrInReport = 7040;
                        f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                        // VersorgungsalterKind is set only when BieneMajaDaten exists and
                        // UebergangsalterKind has a value; otherwise the block is still added
                        // without that variable.
                        if (_hvProd.BieneMajaDaten != null && _hvProd.BieneMajaDaten.UebergangsalterKind.HasValue)
                            f_druck_info.VariablenListe.Add(new BT_DruckVarWert("VersorgungsalterKind", _hvProd.BieneMajaDaten.UebergangsalterKind.Value.ToString()));
                        m_variantenListe.Add(f_druck_info);
                    }
                }
            }
            #endregion Pflegebahr
            #region Flexible Abrufphase
            // Both conditions must hold; FlexAbrufphaseErlaubt decides from the contract, the
            // insured person and the current user.
            if (_elProdHv.IstBieneMaja() && BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_hvProd, insuredPerson, AktuellerBenutzer))
            {
                f_druck_info = new BT_DruckInfo("7_SL6.1");
                f_druck_info.VariantenNrInReport = 7045;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                // A missing GetAbrufphaseJahre value prints as "0".
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("Abrufphase", (_elProdHv.GetAbrufphaseJahre() ?? 0).ToString()));
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Beitrag
            // The Beitrag block has three forms, checked in order: BieneMaja, then
            // BT_ArbeitskraftAbsicherung, then DaxRente. A contract matching none of them gets no
            // Beitrag block.
            if (_elProdHv.IstBieneMaja())
            {
                f_druck_info_erweitert = new BT_DruckInfoErweitert("7_SL002");
                f_druck_info_erweitert.VariantenNrInReport = 7001;
                f_druck_info_erweitert.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert.Abstand = BT_BausteinAbstand.Abstand1;
                // For a BieneMaja contract that is also a BT_ArbeitskraftAbsicherung, column 2 is
                // set to width 2050 with SpaltenSetzen switched on, and one column and rows (0, 3)
                // are removed from the template.
                if (_elProdHv is BT_ArbeitskraftAbsicherung)
                {
                    f_druck_info_erweitert.SpaltenBreiteSetzen(2, 2050);
                    f_druck_info_erweitert.SpaltenSetzen = true;
                    f_druck_info_erweitert.AddDeleteSpalte(1, 1);
                    f_druck_info_erweitert.AddDeleteZeile(0, 3);
                }
                else
                {
                    // Otherwise row 3 is always removed, plus row 0 for DaxRente or row 1 for any
                    // other tariff, so exactly two row deletions are requested.
                    f_druck_info_erweitert.AddDeleteZeile(3, 1);
                    if (_elProdHv.IstDaxRente())
                    {
                        f_druck_info_erweitert.AddDeleteZeile(0, 1);
                    }
                    else
                    {
                        f_druck_info_erweitert.AddDeleteZeile(1, 1);
                    }
                }
                // All four text variables are added in every BieneMaja case; the row deletions
                // above decide which of them actually show.
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT005_SL4", this.LiefereTextVariableBT005_SL4(_hvProd, _elProdHv, f_fonds_info)));
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT000_SL2", this.LiefereTextVariableBT000_SL2(_elProdHv)));
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT003_SL2", this.LiefereTextVariableBT003_SL2(_hvProd, _elProdHv, f_fonds_info)));
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT007_SL_Z1", this.LiefereTextVariableBT007_SL_Z1(_hvProd, _elProdHv, f_fonds_info)));
                m_variantenListe.Add(f_druck_info_erweitert);
            }
            else if (_elProdHv is BT_ArbeitskraftAbsicherung)
            {
                // A BT_ArbeitskraftAbsicherung outside BieneMaja gets the plain block with only
                // BT005_SL4.
                f_druck_info = new BT_DruckInfo("5_SL002");
                f_druck_info.VariantenNrInReport = 5030;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT005_SL4", this.LiefereTextVariableBT005_SL4(_hvProd, _elProdHv, f_fonds_info)));
                m_variantenListe.Add(f_druck_info);
            }
            else if (_elProdHv.IstDaxRente())
            {
                // The DaxRente Beitrag block is like the BieneMaja one without BT005_SL4 and
                // BT007_SL_Z1 and without any row deletions.
                f_druck_info_erweitert = new BT_DruckInfoErweitert("3_SL002");
                f_druck_info_erweitert.VariantenNrInReport = 3001;
                f_druck_info_erweitert.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT000_SL2", this.LiefereTextVariableBT000_SL2(_elProdHv)));
                f_druck_info_erweitert.VariablenListe.Add(new BT_DruckVarWert("BT003_SL2", this.LiefereTextVariableBT003_SL2(_hvProd, _elProdHv, f_fonds_info)));
                m_variantenListe.Add(f_druck_info_erweitert);
            }
            #endregion
            #region Rentengarantiezeit Jahre
            // The years block needs IstRentengarantiezeitErlaubt together with either BieneMaja,
            // which gets 7_SL8.1, or DaxRente, which gets 3_SL3.1. BieneMaja is tested first, so a
            // contract that is both gets only 7_SL8.1.
            if (_elProdHv.IstBieneMaja() && _elProdHv.IstRentengarantiezeitErlaubt())
            {
                // A missing guarantee period prints as RGZ "0" rather than dropping the block.
                int rentengarantiezeit = _elProdHv.GetRentengarantiezeitInJahren() ?? 0;
                f_druck_info = new BT_DruckInfo("7_SL8.1");
                f_druck_info.VariantenNrInReport = 7050;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("RGZ", rentengarantiezeit.ToString()));
                m_variantenListe.Add(f_druck_info);
            }
            else if (_elProdHv.IstDaxRente() && _elProdHv.IstRentengarantiezeitErlaubt())
            {
                // Same value handling as the BieneMaja case, written into the DaxRente layout key.
                int rentengarantiezeit = _elProdHv.GetRentengarantiezeitInJahren() ?? 0;
                f_druck_info = new BT_DruckInfo("3_SL3.1");
                f_druck_info.VariantenNrInReport = 3060;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("RGZ", rentengarantiezeit.ToString()));
                m_variantenListe.Add(f_druck_info);
            }
            #endregion
            #region Dynamik
            // A new BT_DynamikHV is built just for this check, and DynamikErlaubt receives null as
            // its argument. If dynamics are not allowed, no 0_SL003 block is printed.
            if (new BT_DynamikHV(_hvProd, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).DynamikErlaubt(null))
            {
                f_druck_info = new BT_DruckInfo("0_SL003");
                f_druck_info.VariantenNrInReport = 20;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;

                // The two branches test true and false separately; any other result still adds the
                // block, but without BT000_SL3.
                if (_elProdHv.DynamikHochrechung() == true)
                {
                    // The end age is taken from mitversicherterPerson only when
                    // TarifEndung(_elProdHv, 1) is 6, that person exists and the tariff is
                    // BieneMaja; in every other case it comes from insuredPerson.
                    if (this.TarifEndung(_elProdHv, 1) == 6 && mitversicherterPerson != null && _elProdHv.IstBieneMaja())
                    {
                        // A null DynamikProzentWert prints as 0. For example, a value of 3 with an
                        // end age of 65 gives "Ja - 3 % bis Alter 65".
                        f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT000_SL3", "Ja - " + (_elProdHv.DynamikProzentWert() ?? 0) + " % bis Alter " + BT_DynamikEndalterHV.DynamikEndalter(mitversicherterPerson, _elProdHv)));
                    }
                    else
                    {
                        f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT000_SL3", "Ja - " + (_elProdHv.DynamikProzentWert() ?? 0) + " % bis Alter " + BT_DynamikEndalterHV.DynamikEndalter(insuredPerson, _elProdHv)));
                    }
                }
                else if (_elProdHv.DynamikHochrechung() == false)
                {
                    f_druck_info.VariablenListe.Add(new BT_DruckVarWert("BT000_SL3", "Nein"));
                }
                m_variantenListe.Add(f_druck_info);
            }
            #endregion dynamik
            #region Gesamterklärung Beitragsaufstellung
            // Reset so that the check after this section sees null unless a table group was
            // actually built here; otherwise it would still hold the report header group from the
            // start of the method.
            f_info_gruppen = null;

            if (_elProdHv.IstBieneMaja())
            {
                // Width defaults for the BieneMaja table: anzahlStellenText is a column index used
                // for deletions, zahlwertJaNeinBreite is only tested against 0 as a marker, and
                // the two widths go to columns 1 and 2.
                int anzahlStellenText = 9;
                int zahlwertJaNeinBreite = 220;
                int gesamtErklTabelleSpalte1Breite = 500;
                int gesamtErklTabelleSpalteSonstBreite = 400;
                // The order matters because a Sbu product can have both Beitragsabzug and
                // BonusRente; Beitragsabzug wins and selects 7_SL9.4.
                if (_elProdHv.IstSbu() && _elProdHv.HatBeitragsabzug()) //wenn abzug dann Baustein 4
                {
                    f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.4");
                    f_info_gruppen.VariantenNrInReport = 7058;
                }
                else if (_elProdHv.IstSbu() && _elProdHv.HatBonusRente())
                {
                    f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.3");
                    f_info_gruppen.VariantenNrInReport = 7057;
                }
                else if (_elProdHv.IstDaxRente())
                {
                    f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.1");
                    f_info_gruppen.VariantenNrInReport = 7055;
                    // DaxRente uses narrower columns of 350 each and a column index of 11 instead
                    // of 9.
                    gesamtErklTabelleSpalte1Breite = 350;
                    gesamtErklTabelleSpalteSonstBreite = 350;
                    anzahlStellenText = 11;
                }
                else if (_elProdHv.IstFondsgebunden())
                {
                    // A BieneMaja tariff that is neither Sbu with deduction or bonus, nor
                    // DaxRente, nor Fondsgebunden gets no table at all, and f_info_gruppen stays
                    // null.
                    f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.2");
                    f_info_gruppen.VariantenNrInReport = 7056;
                    gesamtErklTabelleSpalte1Breite = 490;
                    gesamtErklTabelleSpalteSonstBreite = 490;
                }

                if (f_info_gruppen != null)
                {
                    // Without a Beitragsentlastung tariff the column it fills is dropped and its
                    // space goes to columns 1 and 2. Examples: the default widths become 610 and
                    // 510, DaxRente becomes 460 and 460, Fondsgebunden becomes 600 and 600.
                    if (f_tarif_beitragsentlastung == null)
                    {
                        zahlwertJaNeinBreite = 0;
                        gesamtErklTabelleSpalte1Breite += 110;
                        gesamtErklTabelleSpalteSonstBreite += 110;
                    }
                    // zw always carries the contract's payment mode; zwKV is added only when there
                    // is a Beitragsentlastung tariff, and it then uses that tariff's own
                    // GewuenschteZahlungsweise.
                    f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zw", LiefereTextVariableBT000_SL4(_hvProd.GetZahlweise())));
                    if (f_tarif_beitragsentlastung != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zwKV", LiefereTextVariableBT000_SL4(f_tarif_beitragsentlastung.GewuenschteZahlungsweise)));
                    }

                    // In the header group the TabZeile element is marked DeleteObj while TabUeb1
                    // and TabUeb2 keep their column settings; each row group below does the
                    // reverse.
                    BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinie = new BT_DruckInfoErweitert("TabZeile");
                    f_druck_info_erweitert_ersteLinie.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_ersteLinie.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinie);

                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1 = new BT_DruckInfoErweitert("TabUeb1");
                    f_druck_info_erweitert_BtragUeberschrift1.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift1.SpaltenSetzen = true;
                    f_druck_info_erweitert_BtragUeberschrift1.AddListSpaltenBreite(1, gesamtErklTabelleSpalte1Breite);
                    f_druck_info_erweitert_BtragUeberschrift1.AddListSpaltenBreite(2, gesamtErklTabelleSpalteSonstBreite);
                    // Both branches remove column 8 here: DaxRente names it directly, and for the
                    // other tables anzahlStellenText stays 9, so anzahlStellenText-1 is also 8.
                    if (zahlwertJaNeinBreite == 0)
                    {
                        if (_elProdHv.IstDaxRente())
                        {
                            f_druck_info_erweitert_BtragUeberschrift1.AddDeleteSpalte(8, 1);
                        }
                        else
                        {
                            f_druck_info_erweitert_BtragUeberschrift1.AddDeleteSpalte(anzahlStellenText-1, 1);
                        }
                    }
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1);
                    
                    // The second header line removes the column at anzahlStellenText itself, which
                    // is 9 by default or 11 for DaxRente.
                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift2 = new BT_DruckInfoErweitert("TabUeb2");
                    f_druck_info_erweitert_BtragUeberschrift2.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift2.SpaltenSetzen = true;
                    f_druck_info_erweitert_BtragUeberschrift2.AddListSpaltenBreite(1, gesamtErklTabelleSpalte1Breite);
                    f_druck_info_erweitert_BtragUeberschrift2.AddListSpaltenBreite(2, gesamtErklTabelleSpalteSonstBreite);
                    if (zahlwertJaNeinBreite == 0)
                    {
                        f_druck_info_erweitert_BtragUeberschrift2.AddDeleteSpalte(anzahlStellenText, 1);
                    }
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift2);

                    // The header group is added before the rows so that it precedes them in print
                    // order; it is also kept as f_tabelle_header for the rows to reference.
                    m_variantenListe.Add(f_info_gruppen);

                    BT_DruckInfoGruppen f_tabelle_header = f_info_gruppen;
                    // The null test in the loop condition makes a missing Bestandsaktion produce
                    // zero rows. Count() and ElementAt(i) go through Einzelergebnisse once per
                    // iteration.
                    for (int i = 0; p_bestandsinfo != null && i < p_bestandsinfo.Einzelergebnisse.Count(); i++)
                    {
                        BT_BestandsaktionEinzelErgebnis einzelergebnis = p_bestandsinfo.Einzelergebnisse.ElementAt(i);
                        #region Einzelrente
                        // The layout key for each row is chosen by the same tests as for the
                        // header, so every row uses the header's template.
                        if (_elProdHv.IstSbu() && _elProdHv.HatBeitragsabzug()) //wenn abzug dann Baustein 4
                        {
                            f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.4");
                            f_info_gruppen.VariantenNrInReport = 7058;
                        }
                        else if (_elProdHv.IstSbu() && _elProdHv.HatBonusRente())
                        {
                            f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.3");
                            f_info_gruppen.VariantenNrInReport = 7057;
                        }
                        else if (_elProdHv.IstDaxRente())
                        {
                            f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.1");
                            f_info_gruppen.VariantenNrInReport = 7055;
                        }
                        else if (_elProdHv.IstFondsgebunden())
                        {
                            f_info_gruppen = new BT_DruckInfoGruppen("7_SL9.2");
                            f_info_gruppen.VariantenNrInReport = 7056;
                        }
                        if (f_info_gruppen != null)
                        {
                            // Each row is spaced with Abstand5 and points to the header group
                            // through TabellenKopf.
                            f_info_gruppen.Abstand = BT_BausteinAbstand.Abstand5;
                            f_info_gruppen.TabellenKopf = f_tabelle_header;

                            // Both header lines are marked DeleteObj in every row group, so the
                            // column headings are not repeated for each row.
                            BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1B = new BT_DruckInfoErweitert("TabUeb1");
                            f_druck_info_erweitert_BtragUeberschrift1B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                            f_druck_info_erweitert_BtragUeberschrift1B.DeleteObj = true;
                            f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1B);
                            BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift2B = new BT_DruckInfoErweitert("TabUeb2");
                            f_druck_info_erweitert_BtragUeberschrift2B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                            f_druck_info_erweitert_BtragUeberschrift2B.DeleteObj = true;
                            f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift2B);

                            // The row's TabZeile gets the same column 1 and 2 widths as the header
                            // and drops the same anzahlStellenText column when the
                            // Beitragsentlastung column is gone, so row cells line up with the
                            // header.
                            BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinieB = new BT_DruckInfoErweitert("TabZeile");
                            f_druck_info_erweitert_ersteLinieB.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                            f_druck_info_erweitert_ersteLinieB.SpaltenSetzen = true;
                            f_druck_info_erweitert_ersteLinieB.AddListSpaltenBreite(1, gesamtErklTabelleSpalte1Breite);
                            f_druck_info_erweitert_ersteLinieB.AddListSpaltenBreite(2, gesamtErklTabelleSpalteSonstBreite);
                            if (zahlwertJaNeinBreite == 0)
                            {
                                f_druck_info_erweitert_ersteLinieB.AddDeleteSpalte(anzahlStellenText, 1);
                            }
                            f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinieB);

                            // Each row's data is a list of key/value elements whose keys are
                            // written in angle brackets; each value found is copied under the same
                            // name without the brackets.
                            BT_List<BT_BestandsaktionErgebnisElement> einzelergebnisdaten = einzelergebnis.Einzelergebnisdaten;

                            BT_BestandsaktionErgebnisElement element_temp;
                            // A key that is not in a row simply leaves that variable out of the
                            // row group; nothing else is skipped.
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<LfdNr>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("LfdNr", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<NameVersorger>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("NameVersorger", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<NameVP>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("NameVP", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<GebDat>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("GebDat", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenAlter>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenAlter", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Brutto>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Brutto", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Netto>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Netto", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BBisAlter>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BBisAlter", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenteGar>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenteGar", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenteGes>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenteGes", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<KapitalGar>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("KapitalGar", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<KapitalGes>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("KapitalGes", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Garantiert>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Garantiert", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Gesamt>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Gesamt", element_temp.StringWert));
                            }
                            element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BtrgKV>");
                            if (element_temp != null)
                            {
                                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BtrgKV", element_temp.StringWert));
                            }
                            // Every row group is added right after its header and any earlier
                            // rows, so the list holds the header followed by one group per result
                            // in Einzelergebnisse order.
                            m_variantenListe.Add(f_info_gruppen);
                        }
                        #endregion
                    }
                }
            }
            else if (_elProdHv is BT_ArbeitskraftAbsicherung)
            {
                // Width and column index pairs for the BT_ArbeitskraftAbsicherung table: only
                // SHBreite is passed as a width, while HU1Breite, HU2Breite and GrundAbsBreite are
                // tested against 0 to decide which columns to remove.
                int SHBreite = 370;
                int HU1Breite = 250;
                int HU1AnzahlSpalten = 8;
                int HU2Breite = 250;
                int HU2AnzahlSpalten = 9;
                int GrundAbsBreite = 250;
                int GrundAbsAnzahlSpalten = 10;

                // HatBeitragsabzug is tested before HatBonusRente, so a contract with both gets
                // 5_SL003.1.
                if (_elProdHv.HatBeitragsabzug() == true)
                {
                    f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.1");
                    f_info_gruppen.VariantenNrInReport = 5040;
                }
                else if (_elProdHv.HatBonusRente() == true)
                {
                    f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.2");
                    f_info_gruppen.VariantenNrInReport = 5041;
                }
                else
                {
                    // The third layout has one column fewer, so the first column starts wider at
                    // 500 and each removable column index moves down by one: 7, 8 and 9 instead of
                    // 8, 9 and 10.
                    f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.3");
                    f_info_gruppen.VariantenNrInReport = 5042;
                    SHBreite = 500;
                    HU1AnzahlSpalten = 7;
                    HU2AnzahlSpalten = 8;
                    GrundAbsAnzahlSpalten = 9;
                }

                // Without a SchnellHilfe entry the HU1 column goes and its 250 goes to the first
                // column.
                if (h_kv_sh == null)
                {
                    HU1Breite = 0;
                    SHBreite = SHBreite + 250;
                }
                // Without any Rentengarantiezeit tariff both the HU2 and GrundAbs columns go and
                // the first column grows by 500. Example: a Beitragsabzug contract missing both
                // SchnellHilfe and the tariff gets SHBreite 370 + 250 + 500 = 1120; the third
                // layout would get 500 + 250 + 500 = 1250.
                if (f_tarif_rentengarantiezeit == null)
                {
                    HU2Breite = 0;
                    GrundAbsBreite = 0;
                    SHBreite = SHBreite + 500;
                }


                // In this branch zwKV comes from the Rentengarantiezeit tariff, not from the
                // Beitragsentlastung tariff used in the BieneMaja table.
                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zw", LiefereTextVariableBT000_SL4(_hvProd.GetZahlweise())));
                if (f_tarif_rentengarantiezeit != null)
                {
                    f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zwKV", LiefereTextVariableBT000_SL4(f_tarif_rentengarantiezeit.GewuenschteZahlungsweise)));
                }

                // The header group marks its TabZeile DeleteObj, as in the BieneMaja table, and
                // keeps both heading lines.
                BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinie = new BT_DruckInfoErweitert("TabZeile");
                f_druck_info_erweitert_ersteLinie.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert_ersteLinie.DeleteObj = true;
                f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinie);

                BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1 = new BT_DruckInfoErweitert("TabUeb1");
                f_druck_info_erweitert_BtragUeberschrift1.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert_BtragUeberschrift1.SpaltenSetzen = true;
                f_druck_info_erweitert_BtragUeberschrift1.AddListSpaltenBreite(1, SHBreite);
                // The first heading line removes fixed columns 8, 7 and 6 from the highest index
                // down, whatever layout was chosen; keep that descending order if columns are
                // added.
                if (GrundAbsBreite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift1.AddDeleteSpalte(8, 1);
                }
                if (HU2Breite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift1.AddDeleteSpalte(7, 1);
                }
                if (HU1Breite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift1.AddDeleteSpalte(6, 1);
                }
                f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1);

                BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift2 = new BT_DruckInfoErweitert("TabUeb2");
                f_druck_info_erweitert_BtragUeberschrift2.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert_BtragUeberschrift2.SpaltenSetzen = true;
                f_druck_info_erweitert_BtragUeberschrift2.AddListSpaltenBreite(1, SHBreite);
                // The second heading line uses the per-layout indices instead, again from the
                // highest down: GrundAbs, then HU2, then HU1.
                if (GrundAbsBreite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift2.AddDeleteSpalte(GrundAbsAnzahlSpalten, 1);
                }
                if (HU2Breite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift2.AddDeleteSpalte(HU2AnzahlSpalten, 1);
                }
                if (HU1Breite == 0)
                {
                    f_druck_info_erweitert_BtragUeberschrift2.AddDeleteSpalte(HU1AnzahlSpalten, 1);
                }
                f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift2);

                // The header is added before the loop so that it precedes every row and can be
                // referenced as TabellenKopf.
                m_variantenListe.Add(f_info_gruppen);

                BT_DruckInfoGruppen f_tabelle_header = f_info_gruppen;
                // As in the BieneMaja table, a null p_bestandsinfo gives zero iterations instead
                // of an exception.
                for (int i = 0; p_bestandsinfo != null && i < p_bestandsinfo.Einzelergebnisse.Count(); i++)
                {
                    BT_BestandsaktionEinzelErgebnis einzelergebnis = p_bestandsinfo.Einzelergebnisse.ElementAt(i);
                    #region Einzelergebnisse Arbeitsunfähigkeit
                    // Same three-way choice as the header, so every row uses the header's layout
                    // key; unlike the BieneMaja loop, one of the three always applies.
                    if (_elProdHv.HatBeitragsabzug() == true)
                    {
                        f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.1");
                        f_info_gruppen.VariantenNrInReport = 5040;
                    }
                    else if (_elProdHv.HatBonusRente() == true)
                    {
                        f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.2");
                        f_info_gruppen.VariantenNrInReport = 5041;
                    }
                    else
                    {
                        f_info_gruppen = new BT_DruckInfoGruppen("5_SL003.3");
                        f_info_gruppen.VariantenNrInReport = 5042;
                    }

                    f_info_gruppen.Abstand = BT_BausteinAbstand.Abstand5;
                    f_info_gruppen.TabellenKopf = f_tabelle_header;

                    // Both heading lines are marked DeleteObj per row so that only the header
                    // group prints them.
                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1B = new BT_DruckInfoErweitert("TabUeb1");
                    f_druck_info_erweitert_BtragUeberschrift1B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift1B.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1B);
                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift2B = new BT_DruckInfoErweitert("TabUeb2");
                    f_druck_info_erweitert_BtragUeberschrift2B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift2B.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift2B);

                    // The row's TabZeile removes the same columns as the second heading line,
                    // using the same indices, so the cells stay under their headings.
                    BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinieB = new BT_DruckInfoErweitert("TabZeile");
                    f_druck_info_erweitert_ersteLinieB.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_ersteLinieB.SpaltenSetzen = true;
                    f_druck_info_erweitert_ersteLinieB.AddListSpaltenBreite(1, SHBreite);
                    if (GrundAbsBreite == 0)
                    {
                        f_druck_info_erweitert_ersteLinieB.AddDeleteSpalte(GrundAbsAnzahlSpalten, 1);
                    }
                    if (HU2Breite == 0)
                    {
                        f_druck_info_erweitert_ersteLinieB.AddDeleteSpalte(HU2AnzahlSpalten, 1);
                    }
                    if (HU1Breite == 0)
                    {
                        f_druck_info_erweitert_ersteLinieB.AddDeleteSpalte(HU1AnzahlSpalten, 1);
                    }
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinieB);

                    // These rows read a different key set from the BieneMaja rows; for example
                    // VBisAlter, SSH, KTG and BtrgTG6 appear only here.
                    BT_List<BT_BestandsaktionErgebnisElement> einzelergebnisdaten = einzelergebnis.Einzelergebnisdaten;

                    BT_BestandsaktionErgebnisElement element_temp;

                    // Each key that is missing from a row leaves its variable unset in that row
                    // group.
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<LfdNr>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("LfdNr", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<NameVP>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("NameVP", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<GebDat>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("GebDat", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<VBisAlter>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("VBisAlter", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Brutto>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Brutto", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Netto>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Netto", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BBisAlter>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BBisAlter", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Garantiert>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Garantiert", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Gesamt>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Gesamt", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<SSH>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("SSH", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<KTG>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("KTG", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BtrgTG6>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BtrgTG6", element_temp.StringWert));
                    }
                    // Each row group is appended after the header and the earlier rows, in
                    // Einzelergebnisse order.
                    m_variantenListe.Add(f_info_gruppen);
                    #endregion
                }
            }
            else if (_hvProd.IstBestattungsvorsorge())
            {
                // The Bestattungsvorsorge table has no optional columns, so neither widths nor
                // column deletions are set.
                f_info_gruppen = new BT_DruckInfoGruppen("9_SL002");
                f_info_gruppen.VariantenNrInReport = 9010;
                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zw", LiefereTextVariableBT000_SL4(_hvProd.GetZahlweise())));

                // The header is added to the list before its TabZeile element is attached; this
                // works because the list holds the same group object, so the element still ends up
                // in the listed header.
                m_variantenListe.Add(f_info_gruppen);
                
                BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinie = new BT_DruckInfoErweitert("TabZeile");
                f_druck_info_erweitert_ersteLinie.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert_ersteLinie.DeleteObj = true;
                f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinie);
                

                BT_DruckInfoGruppen f_tabelle_header = f_info_gruppen;
                // A null p_bestandsinfo gives zero rows here as well.
                for (int i = 0; p_bestandsinfo != null && i < p_bestandsinfo.Einzelergebnisse.Count(); i++)
                {
                    BT_BestandsaktionEinzelErgebnis einzelergebnis = p_bestandsinfo.Einzelergebnisse.ElementAt(i);
                    #region Einzelrente
                    // Row groups in this table delete only TabUeb1; no TabUeb2 element is added,
                    // either in the header or in the rows.
                    f_info_gruppen = new BT_DruckInfoGruppen("9_SL002");
                    f_info_gruppen.VariantenNrInReport = 9010;
                    f_info_gruppen.Abstand = BT_BausteinAbstand.Abstand5;
                    f_info_gruppen.TabellenKopf = f_tabelle_header;

                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1B = new BT_DruckInfoErweitert("TabUeb1");
                    f_druck_info_erweitert_BtragUeberschrift1B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift1B.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1B);

                    BT_List<BT_BestandsaktionErgebnisElement> einzelergebnisdaten = einzelergebnis.Einzelergebnisdaten;

                    // The Bestattungsvorsorge rows read EinAlter and BJahre in addition to the
                    // shared LfdNr, NameVP, GebDat, BBisAlter and Brutto keys.
                    var element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<LfdNr>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("LfdNr", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<NameVP>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("NameVP", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<GebDat>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("GebDat", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<EinAlter>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("EinAlter", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BJahre>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BJahre", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<BBisAlter>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("BBisAlter", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Brutto>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Brutto", element_temp.StringWert));
                    }
                    m_variantenListe.Add(f_info_gruppen);
                    #endregion
                }
            }
            else if (_hvProd.IstDaxRente())
            {
                // The DaxRente table is used only when none of the earlier table branches applied.
                f_info_gruppen = new BT_DruckInfoGruppen("3_SL003");
                f_info_gruppen.VariantenNrInReport = 3005;
                f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("zw", LiefereTextVariableBT000_SL4(_hvProd.GetZahlweise())));

                m_variantenListe.Add(f_info_gruppen);
                
                // As in the other tables, the header's TabZeile is marked DeleteObj.
                BT_DruckInfoErweitert f_druck_info_erweitert_ersteLinie = new BT_DruckInfoErweitert("TabZeile");
                f_druck_info_erweitert_ersteLinie.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                f_druck_info_erweitert_ersteLinie.DeleteObj = true;
                f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_ersteLinie);

                BT_DruckInfoGruppen f_tabelle_header = f_info_gruppen;
                for (int i = 0; i < p_bestandsinfo.Einzelergebnisse.Count(); i++)
                {
                    BT_BestandsaktionEinzelErgebnis einzelergebnis = p_bestandsinfo.Einzelergebnisse.ElementAt(i);
                    #region Einzelrente
                    // Each row uses the header's key 3_SL003, points to the header through
                    // TabellenKopf and removes both heading lines.
                    f_info_gruppen = new BT_DruckInfoGruppen("3_SL003");
                    f_info_gruppen.VariantenNrInReport = 3005;
                    f_info_gruppen.Abstand = BT_BausteinAbstand.Abstand5;
                    f_info_gruppen.TabellenKopf = f_tabelle_header;

                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift1B = new BT_DruckInfoErweitert("TabUeb1");
                    f_druck_info_erweitert_BtragUeberschrift1B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift1B.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift1B);
                    BT_DruckInfoErweitert f_druck_info_erweitert_BtragUeberschrift2B = new BT_DruckInfoErweitert("TabUeb2");
                    f_druck_info_erweitert_BtragUeberschrift2B.ZusatzInfo = BT_BausteinZusatzInfo.HoehenAnpassung;
                    f_druck_info_erweitert_BtragUeberschrift2B.DeleteObj = true;
                    f_info_gruppen.AddGruppeelemente(f_druck_info_erweitert_BtragUeberschrift2B);

                    BT_List<BT_BestandsaktionErgebnisElement> einzelergebnisdaten = einzelergebnis.Einzelergebnisdaten;

                    // These rows take the rent and capital keys (RenteGar, RenteGes, KapitalGar,
                    // KapitalGes) but no KV contribution key.
                    var element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<LfdNr>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("LfdNr", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<NameVP>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("NameVP", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<GebDat>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("GebDat", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenAlter>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenAlter", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<Brutto>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("Brutto", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenteGar>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenteGar", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<RenteGes>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("RenteGes", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<KapitalGar>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("KapitalGar", element_temp.StringWert));
                    }
                    element_temp = einzelergebnisdaten.Find(p => p.Schluessel == "<KapitalGes>");
                    if (element_temp != null)
                    {
                        f_info_gruppen.VariablenListe.Add(new BT_DruckVarWert("KapitalGes", element_temp.StringWert));
                    }
                    m_variantenListe.Add(f_info_gruppen);
                    #endregion
                }
            }
            #endregion


            BT_DruckInfo tmp_f_druck_info;
            // f_info_gruppen is non-null only when a table section built a group, thanks to the
            // reset before the table. The current last entry, which is the last row group or the
            // header when there are no rows, gets ErsterBausteinInGruppe and AnGruppeAnhaengen,
            // and the blocks below take over AnGruppeAnhaengen from it.
            if (f_info_gruppen != null)
            {
                tmp_f_druck_info = m_variantenListe.Last();
                tmp_f_druck_info.ErsterBausteinInGruppe = true;
                tmp_f_druck_info.AnGruppeAnhaengen = true;
            }
            #region Dynamikerklärung
            // The closing blocks use the same product order as the table: BieneMaja,
            // BT_ArbeitskraftAbsicherung, Bestattungsvorsorge, DaxRente.
            if (_elProdHv.IstBieneMaja())
            {
                // Reset so that the null check below tells whether a declaration block was chosen;
                // otherwise the earlier Dynamik or Rentengarantiezeit block still in f_druck_info
                // would be added again.
                f_druck_info = null;
                // For Sbu, HatBeitragsverrechnung is tested before HatBonusRente, and a Sbu with
                // neither gets no block. Any other tariff except Ibu gets 7_SL10.1, while Ibu gets
                // none.
                if (_elProdHv.IstSbu())
                {
                    if (_elProdHv.HatBeitragsverrechnung() == true)
                    {
                        f_druck_info = new BT_DruckInfo("7_SL10.4");
                        f_druck_info.VariantenNrInReport = 7082;
                    }
                    else if (_elProdHv.HatBonusRente() == true)
                    {
                        f_druck_info = new BT_DruckInfo("7_SL10.2");
                        f_druck_info.VariantenNrInReport = 7081;
                    }

                }
                else if (!_elProdHv.IstIbu())
                {
                    f_druck_info = new BT_DruckInfo("7_SL10.1");
                    f_druck_info.VariantenNrInReport = 7080;
                }

                if (f_druck_info != null)
                {
                    f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                    // WertSt is filled from ProzentsatzFondsanteile for the current scenario.
                    f_druck_info.VariablenListe.Add(new BT_DruckVarWert("WertSt", this.ProzentsatzFondsanteile(_hvProd, this.GetSzenario())));

                    // The new block joins the group only if the current last entry is marked
                    // AnGruppeAnhaengen; it copies TabellenKopf only when the predecessor has one,
                    // so the header reference passes from block to block as long as the chain
                    // holds.
                    tmp_f_druck_info = m_variantenListe.Last();
                    if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                    {
                        f_druck_info.AnGruppeAnhaengen = true;
                        if (tmp_f_druck_info.TabellenKopf != null)
                        {
                            f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                        }
                    }

                    m_variantenListe.Add(f_druck_info);
                }

                // Rententarif contracts get 7_SL_Z3.1, attached to the group in the same way as
                // the block before.
                if (_elProdHv.IstRententarif())
                {
                    f_druck_info = new BT_DruckInfo("7_SL_Z3.1");
                    f_druck_info.VariantenNrInReport = 7090;
                    f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                    tmp_f_druck_info = m_variantenListe.Last();
                    if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                    {
                        f_druck_info.AnGruppeAnhaengen = true;
                        if (tmp_f_druck_info.TabellenKopf != null)
                        {
                            f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                        }
                    }
                    m_variantenListe.Add(f_druck_info);
                }

                // 7_SL003 is always the last block for BieneMaja, so it is the entry the final
                // step marks as the end of the group.
                f_druck_info = new BT_DruckInfo("7_SL003");
                f_druck_info.VariantenNrInReport = 7002;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;

                tmp_f_druck_info = m_variantenListe.Last();
                if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                {
                    f_druck_info.AnGruppeAnhaengen = true;
                    if (tmp_f_druck_info.TabellenKopf != null)
                    {
                        f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                    }
                }
                m_variantenListe.Add(f_druck_info);
            }
            else if (_elProdHv is BT_ArbeitskraftAbsicherung)
            {
                // Reset for the same reason as in the BieneMaja case: a block is added only when
                // one of the two tests below matches.
                f_druck_info = null;
                // HatBeitragsabzug wins; otherwise only Sbu or Sgu contracts with BonusRente get
                // 5_SL7.1.
                if (_elProdHv.HatBeitragsabzug())
                {
                    f_druck_info = new BT_DruckInfo("5_SL7.3");
                    f_druck_info.VariantenNrInReport = 5071;
                }
                else if ((_elProdHv.IstSbu() || _elProdHv.IstSgu()) && _elProdHv.HatBonusRente())
                {
                    f_druck_info = new BT_DruckInfo("5_SL7.1");
                    f_druck_info.VariantenNrInReport = 5070;
                }

                if (f_druck_info != null)
                {
                    tmp_f_druck_info = m_variantenListe.Last();
                    if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                    {
                        f_druck_info.AnGruppeAnhaengen = true;
                        if (tmp_f_druck_info.TabellenKopf != null)
                        {
                            f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                        }
                    }
                    m_variantenListe.Add(f_druck_info);
                }

                // 5_SL004 closes every BT_ArbeitskraftAbsicherung document and takes over the
                // group flag like the blocks before it.
                f_druck_info = new BT_DruckInfo("5_SL004");
                f_druck_info.VariantenNrInReport = 5080;

                tmp_f_druck_info = m_variantenListe.Last();
                if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                {
                    f_druck_info.AnGruppeAnhaengen = true;
                    if (tmp_f_druck_info.TabellenKopf != null)
                    {
                        f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                    }
                }
                m_variantenListe.Add(f_druck_info);
            }
            else if (_hvProd.IstBestattungsvorsorge())
            {
                // Bestattungsvorsorge gets only the single closing block 9_SL003.
                f_druck_info = new BT_DruckInfo("9_SL003");
                f_druck_info.VariantenNrInReport = 9020;
                tmp_f_druck_info = m_variantenListe.Last();
                if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                {
                    f_druck_info.AnGruppeAnhaengen = true;
                    if (tmp_f_druck_info.TabellenKopf != null)
                    {
                        f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                    }
                }
                m_variantenListe.Add(f_druck_info);
            }
            else if (_hvProd.IstDaxRente())
            {
                // DaxRente adds 3_SL004, which carries WertSt, and then 0_SL004; the second reads
                // Last() after the first was added, so it takes over the first block's
                // AnGruppeAnhaengen.
                f_druck_info = new BT_DruckInfo("3_SL004");
                f_druck_info.VariantenNrInReport = 3010;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;
                f_druck_info.VariablenListe.Add(new BT_DruckVarWert("WertSt", this.ProzentsatzFondsanteile(_hvProd, this.GetSzenario())));

                tmp_f_druck_info = m_variantenListe.Last();
                if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                {
                    f_druck_info.AnGruppeAnhaengen = true;
                    if (tmp_f_druck_info.TabellenKopf != null)
                    {
                        f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                    }
                }
                m_variantenListe.Add(f_druck_info);

                f_druck_info = new BT_DruckInfo("0_SL004");
                f_druck_info.VariantenNrInReport = 30;
                f_druck_info.Abstand = BT_BausteinAbstand.Abstand1;

                tmp_f_druck_info = m_variantenListe.Last();
                if (tmp_f_druck_info.AnGruppeAnhaengen == true)
                {
                    f_druck_info.AnGruppeAnhaengen = true;
                    if (tmp_f_druck_info.TabellenKopf != null)
                    {
                        f_druck_info.TabellenKopf = tmp_f_druck_info.TabellenKopf;
                    }
                }
                m_variantenListe.Add(f_druck_info);
            }

            // The final entry ends the group only when the group flag reached it. With no table
            // group, or no closing block, nothing is marked.
            tmp_f_druck_info = m_variantenListe.Last();
            if (tmp_f_druck_info.AnGruppeAnhaengen == true)
            {
                tmp_f_druck_info.LetzterBausteinInGruppe = true;
            }
            #endregion Dynamikerklärung
        }            
    }
}
