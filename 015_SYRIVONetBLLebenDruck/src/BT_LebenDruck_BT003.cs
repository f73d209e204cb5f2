/*
 * Builds the print blocks for the section whose table-of-contents text begins with "Leistungen bei
 * Kündigung". It adds BT_DruckInfoGruppen and BT_DruckInfo objects, each with its variable list,
 * to the shared m_variantenListe, and a matching BT_Inhaltsverzeichnis entry to
 * m_inhaltsverzeichnis for each one. Nothing is added when IstSofortbeginnendeRente is true, or
 * when a tariff with ending 2 or 5 is paid as Einmalig_6. Otherwise a chain of checks on the main
 * insurance picks one heading group, then one family of header-and-table pairs with one row per
 * contract year, and finally an optional block for supplementary insurances. Other BT000 and BT003
 * builders are called in between, so their entries land between these in the shared lists.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Reads the main insurance from the product through GetHauptVersicherung and adds every B7
        /// block for it. The method returns nothing. Its only effects are the two resets at the
        /// start, the entries it adds to m_variantenListe and m_inhaltsverzeichnis, and whatever
        /// the BT000_B5, BT000_B8, BT000_Y2, BT000_Y2a and BT003_B7e builders add. The _prod
        /// argument goes to every value helper, while the Y2 and Y2a builders receive the field
        /// _hvProd instead.
        /// </summary>
        private void AnhaengenBaustein_BT003_B7(BT_Produkt _prod)
        {
            // Both resets run before any check. They therefore take effect even when the method
            // goes on to add nothing, for example for a product whose main insurance returns true
            // from IstSofortbeginnendeRente.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            //---1---
            BT_Elementarprodukt prodEle = _prod.GetHauptVersicherung();
            StringBuilder sbTempZins = new StringBuilder();
            StringBuilder sbTempZinsFonds = new StringBuilder();

            if (Ansammlungszins() != null && Ansammlungszins() != null)
                sbTempZins.Append(Ansammlungszins().Value.ToString("N2"));
            else
                sbTempZins.Append("<nicht gegeben>");

            if (AnsammlungszinsTeildyn() != null && AnsammlungszinsTeildyn() != null)
                sbTempZinsFonds.Append(AnsammlungszinsTeildyn().Value.ToString("N2"));
            else
                sbTempZinsFonds.Append("<nicht gegeben>");

            //---2--- BT003 Wenn nicht Sofortbeginn
            BT_DruckInfoGruppen infoGruppe = null;
            // Reused for every header block and for the closing blocks without a table. Each new
            // object replaces the reference only after the previous one has been stored in
            // m_variantenListe, so reassigning it does not remove earlier entries.
            BT_DruckInfo variante = null;
            // Holds the current table block. Each table receives one nested variable list per
            // contract year and points back to its header through TabellenKopf.
            BT_DruckInfo varianteAltersloseZeit = null;

            // Everything below is skipped when IstSofortbeginnendeRente returns true: the heading
            // group, the tables and the supplementary-insurance block. In that case only the two
            // reset calls above have run.
            if (!prodEle.IstSofortbeginnendeRente())
            {
                // BT003 Wenn nicht Einmalzahlung
                BT_ST_Zahlungsweise? za = null;
                // The payment mode is read only when TarifEndung(prodEle, 2) returns 5 or 2; for
                // any other ending za stays null. For example, a tariff with ending 3 passes the
                // test below even if it is paid once, because za is null for it.
                if (TarifEndung(prodEle, 2) == 5 || TarifEndung(prodEle, 2) == 2)
                    za = prodEle.GetZahlweise();
                // The section is built unless za holds Einmalig_6. A null za counts as not
                // single-premium, whether the mode was never read or GetZahlweise returned null.
                if (!(za != null && za == BT_ST_Zahlungsweise.Einmalig_6))
                {
                    // Set to true for the non-bAV heading groups 3_B7a.7, 3_B7a.4 and 3_B7a.1. It
                    // decides whether AnhaengenBausteinBT000_B8 is called after the heading and
                    // its B5 text. For bAV products it stays false in every case.
                    bool stammVersichAllgemein = false;

                    // bav
                    if (_prod.IstBav())
                    {
                        // Heading selection for bAV runs its checks in the order DAX, Konzept,
                        // fund-linked, then everything else. A product for which more than one
                        // check is true gets the first matching group. All four bAV groups have
                        // BausteinAufNeuerSeite set to true and their own VariantenNrInReport,
                        // from 4091 to 4098.
                        if (prodEle.IstDaxRente())
                            infoGruppe = new BT_DruckInfoGruppen("3_B7a.7a") { VariantenNrInReport = 4097, BausteinAufNeuerSeite = true };
                        else if (prodEle.IstKonzeptTarif())
                            infoGruppe = new BT_DruckInfoGruppen("3_B7a.8") { VariantenNrInReport = 4098, BausteinAufNeuerSeite = true };
                        else if (prodEle.IstFondsgebunden())
                            infoGruppe = new BT_DruckInfoGruppen("3_B7a.5") { VariantenNrInReport = 4091, BausteinAufNeuerSeite = true };
                        else
                            infoGruppe = new BT_DruckInfoGruppen("3_B7a.6") { VariantenNrInReport = 4092, BausteinAufNeuerSeite = true };
                    }
                    else
                    {
                        // Heading selection for non-bAV products. VorteilsRente is checked before
                        // the fund, Konzept and NCR test. A fund-linked VorteilsRente that is not
                        // a DAX product therefore gets group 3_B7a.4, not 3_B7a.1.
                        if (prodEle.IstDaxRente())
                        {
                            infoGruppe = new BT_DruckInfoGruppen("3_B7a.7") { VariantenNrInReport = 4096, BausteinAufNeuerSeite = true };
                            stammVersichAllgemein = true;
                        }
                        else
                        {
                            // Once the DAX case has been excluded, a VorteilsRente gets group
                            // 3_B7a.4 (number 4090). No other product property is checked for it
                            // at this point.
                            if (prodEle.IstVorteilsRente())
                            {
                                infoGruppe = new BT_DruckInfoGruppen("3_B7a.4") { VariantenNrInReport = 4090, BausteinAufNeuerSeite = true };
                                stammVersichAllgemein = true;
                            }
                            else
                            {
                                // Fund-linked, Konzept and NCR products, and tariffs whose ending
                                // is 1, all share group 3_B7a.1 (number 510). Every other non-bAV
                                // product that is neither DAX nor VorteilsRente gets 3_B7a.2
                                // (number 511). 3_B7a.2 is the only non-bAV group that leaves
                                // stammVersichAllgemein false.
                                if (prodEle.IstFondsgebunden() || prodEle.IstKonzeptTarif() || prodEle.IstNCR() || TarifEndung(prodEle, 2) == 1)
                                {
                                    infoGruppe = new BT_DruckInfoGruppen("3_B7a.1") { VariantenNrInReport = 510, BausteinAufNeuerSeite = true };
                                    stammVersichAllgemein = true;
                                }
                                else
                                    infoGruppe = new BT_DruckInfoGruppen("3_B7a.2") { VariantenNrInReport = 511, BausteinAufNeuerSeite = true };
                            }
                        }
                    }

                    // When PlusText of _elProdHv is null, empty or only whitespace, a BlockUeb
                    // element with the _5_DeleteBlockUeb marker is added to the heading group.
                    // When the text has content, the group gets no such element.
                    if (System.String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
                    {
                        BT_DruckInfoErweitert block = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo._5_DeleteBlockUeb };
                        // AddDeleteZeile is called with 1 and 1, and the element is attached to
                        // infoGruppe. Every branch of the selection above assigns infoGruppe, so
                        // it is not null here.
                        block.AddDeleteZeile(1, 1);
                        infoGruppe.AddGruppeelemente(block);
                    }

                    // Two variables are shared by every heading group: BT000_Z7 from PlusText of
                    // the main insurance, and BT003_Z26 from LiefereTextVariableBT003_Z26 with its
                    // flag set to true. For DAX products more entries are added below, before the
                    // list is attached to the group.
                    List<BT_DruckVarWert> listeVar = new List<BT_DruckVarWert>
                    {
						//Allgemeine Texte
                        new BT_DruckVarWert("BT000_Z7", PlusText(prodEle)),
                        new BT_DruckVarWert("BT003_Z26", LiefereTextVariableBT003_Z26(_prod, true)) 
                    };

                    if (prodEle.IstDaxRente())
                    {
                        // The Proz names do not follow scenario order. Proz3 takes Szenario2_2,
                        // Proz4 takes Szenario1_1, Proz1 takes Szenario3_3 and Proz2 takes
                        // Szenario4_4, and they are added to the list in that order.
                        listeVar.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)));
                        listeVar.Add(new BT_DruckVarWert("Proz4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)));
                        listeVar.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)));
                        listeVar.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)));
                        // Passes the field _mStandUeberschuss as the Stand variable exactly as it
                        // stands. It is not computed or changed in this method.
                        listeVar.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
                        // A null result from GetCap is printed as zero. N2 follows the current
                        // culture. For example, null becomes 0, printed as 0.00 with an English
                        // culture or 0,00 with a German one, and 1234.5 is printed as 1,234.50 or
                        // 1.234,50.
                        listeVar.Add(new BT_DruckVarWert("Index", (GetCap() ?? 0).ToString("N2")));
                    }

                    // Only the Inhalt text of the heading's table-of-contents entry depends on the
                    // product. bAV DAX products, other bAV products and all non-bAV products each
                    // get their own wording. All three entries have EintragAnzeigen set to true,
                    // unlike the entries created for the blocks further down.
                    if (_prod.IstBav())
                    {
                        if (prodEle.IstDaxRente())
                            infoGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Kündigung bzw. Umwandlung in eine prämienfreie Versicherung", EintragAnzeigen = true };
                        else
                            infoGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Kündigung bzw. Beitragsfreistellung", EintragAnzeigen = true };

                    }
                    else
                        infoGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Kündigung", EintragAnzeigen = true };

                    // The heading's table-of-contents entry is added before the group itself goes
                    // into m_variantenListe. The variable list is attached only after the DAX
                    // additions, so the group carries every entry added to listeVar above.
                    m_inhaltsverzeichnis.Add(infoGruppe.Inhaltsverzeichnis);
                    // From here on, listeVar is reassigned to new List objects for the header
                    // blocks. The list now held by infoGruppe is therefore not touched by later
                    // steps.
                    infoGruppe.VariablenListe = listeVar;
                    // The heading group is the first entry this method adds to m_variantenListe.
                    // The B5 text and, when stammVersichAllgemein is true, the B8 text are added
                    // directly after it, before any table.
                    m_variantenListe.Add(infoGruppe);

                    //EVO-Text für PIN
                    AnhaengenBausteinBT000_B5(_prod, ref m_inhaltsverzeichnis);

                    // --- Textbaustein 8.
                    if (stammVersichAllgemein)
                        AnhaengenBausteinBT000_B8(_prod, false);

                    // index is assigned only in the DAX branches, just before it is used. Each use
                    // creates a new BT_IndexInfo from prodEle and reads the Wert of the entry
                    // returned by AuswahlEintrag().
                    BT_IndexInfo index;
                    // First contract year shown in every table. When HatGebrochenesVersJahr
                    // returns true, the loops start at year 0 instead of 1, which adds one more
                    // row, named Zeile0.
                    int VpjetztDax = 1;

                    if (prodEle.HatGebrochenesVersJahr())
                        VpjetztDax = 0; // das Vertragsjahz startet erst am Erzeugungstermin. 

                    // Last contract year shown: DauerInJahren minus GetAbrufphaseJahre, each null
                    // taken as 0. For example, 30 years with a 5-year Abrufphase gives 25. If both
                    // are null the result is 0, so a loop starting at 1 produces no rows and the
                    // table block is added with an empty row list. A negative result also produces
                    // no rows.
                    int MaxVersPjP1 = (prodEle.DauerInJahren() ?? 0) - (prodEle.GetAbrufphaseJahre() ?? 0);
                    

                    // Exactly one branch of this chain runs, and the order decides which. Non-bAV
                    // DAX and non-bAV Konzept products come first, then every fund-linked product
                    // whether bAV or not, then the remaining bAV, VorteilsRente, NCR/ending-1 and
                    // default cases. A bAV DAX product that is also fund-linked is therefore
                    // handled by the fund-linked branch, not by 3_B7b.17.
                    if (prodEle.IstDaxRente() && !_prod.IstBav())// BT003.B7b.16
                    {
                        //---7b.16a Kopf ---

                        variante = new BT_DruckInfo("3_B7b.16a") { VariantenNrInReport = 4120 };
                        // Header variables for the non-bAV DAX pair. Proz_Z1 to Proz_Z4 use
                        // Szenario2_2, 1_1, 3_3 and 4_4 in that order. The WertGes_Z1 to Z4
                        // columns of the rows below use the same scenario mapping.
                        listeVar = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                            new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                            new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                            new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                        };

                        if (prodEle.IstDaxRente())
                        { 
                            // Adds the Index variable from a BT_IndexInfo built for the main
                            // insurance. The printed value is the Wert of the entry returned by
                            // AuswahlEintrag().
                            index = BT_IndexInfo.Create(prodEle);
                            listeVar.Add(new BT_DruckVarWert("Index", index.AuswahlEintrag().Wert));
                        }

                        variante.VariablenListe = listeVar;
                        // The assignment inside Add stores the new entry on the block and adds the
                        // same object to m_inhaltsverzeichnis. Every header, table and closing
                        // block in this method uses this pattern, so each block has exactly one
                        // entry, with EintragAnzeigen false, added in the same order as
                        // m_variantenListe.
                        m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(variante);

                        // The header is kept in its own variable so the table created next can
                        // point to it through TabellenKopf. variante itself may be reused later.
                        BT_DruckInfo bInfo16a = variante;

                        // One fewer year is shown for this DAX pair. For example, MaxVersPjP1 of
                        // 25 becomes 24, so rows cover years 1 to 24 (24 rows), or 0 to 24 (25
                        // rows) with a broken contract year. The reduced value lasts until the
                        // method ends, but no other branch reads it.
                        MaxVersPjP1--;
                        //---7b18 Tabelle---

                        varianteAltersloseZeit = new BT_DruckInfo("3_B7b.16b") { VariantenNrInReport = 4121, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                        // One row per contract year i. Each row is a nested List<BT_DruckVarWert>
                        // stored under the name Zeile plus i, such as Zeile1 and Zeile2, so row
                        // names carry the contract year rather than a running count.
                        for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                        {
                            // Row columns: Datum comes from SucheTerminZuBetrag for year i with
                            // GesamterRueckkaufswert_8 in Szenario2_2, and RueckGar from
                            // GarantierterRueckkaufswert. WertGes_Z1 to Z4 come from
                            // GesamterRueckkaufswert in scenarios 2_2, 1_1, 3_3 and 4_4. Every
                            // table in this method builds Datum the same way, whatever its value
                            // columns hold.
                            var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                            varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                        }
                        // Links the table to its header. The header was added to m_variantenListe
                        // first, so in that list each header comes directly before its table.
                        varianteAltersloseZeit.TabellenKopf = bInfo16a;
                        m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(varianteAltersloseZeit);
                    }
                    else if (prodEle.IstKonzeptTarif() && !_prod.IstBav())
                    {
                        //---7.b5 Kopf----

                        variante = new BT_DruckInfo("3_B7b.5a") { VariantenNrInReport = 522 };
                        // The non-bAV Konzept header carries three FondsZins values, for
                        // Szenario2_2, 1_1 and 3_3, with no value for Szenario4_4. This pair has
                        // no Index variable, and MaxVersPjP1 is not reduced here.
                        listeVar = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                        };

                        variante.VariablenListe = listeVar;
                        m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(variante);

                        // Kept as the TabellenKopf of the 3_B7b.5b table built next. The pair is
                        // numbered 522 and 523.
                        BT_DruckInfo bInfo5 = variante;

                        //---7.b5 Tabelle----

                        varianteAltersloseZeit = new BT_DruckInfo("3_B7b.5b") { VariantenNrInReport = 523, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                        for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                        {
                            // The rows have the same columns as the non-bAV DAX table, including
                            // WertGes_Z4 for Szenario4_4. The years run up to the full
                            // DauerInJahren minus Abrufphase, without the one-year reduction the
                            // DAX branches apply.
                            var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                            varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                        }
                        // This non-bAV Konzept branch adds one pair only. No Y2, Y2a or B7e
                        // builder is called from it.
                        varianteAltersloseZeit.TabellenKopf = bInfo5;
                        m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(varianteAltersloseZeit);
                    }
                    else if (prodEle.IstFondsgebunden())
                    {
                        //---7b9 Kopf----
                        if (_prod.IstBav())
                        {
                            // Fund-linked bAV products get two header-and-table pairs. The first,
                            // 10a/10b, shows premium-free insured sums; the second, 10c/10d, is
                            // added after AnhaengenBaustein_BT003_B7e and shows surrender values.
                            // Both tables cover the same contract years.
                            variante = new BT_DruckInfo("3_B7b.10a") { VariantenNrInReport = 4102 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            // Kept as TabellenKopf for the 3_B7b.10b table (number 4103).
                            BT_DruckInfo bInfo9Tabellenkopf = variante;

                            //---7b9 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.10b") { VariantenNrInReport = 4103, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // In this table the RueckGar column holds
                                // GarantierteBeitragsfreieVersicherungsumme, and WertGes_Z1 to Z4
                                // hold GesamteBeitragsfreieVersicherungssumme for each scenario.
                                // The variable names are the same as in the surrender-value
                                // tables; only the value source differs.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierteBeitragsfreieVersicherungsumme(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamteBeitragsfreieVersicherungssumme(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo9Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            //---7b10 Tabelle---
                            AnhaengenBaustein_BT003_B7e(_prod);

                            // AnhaengenBaustein_BT003_B7e is called after the first table, so its
                            // blocks sit between the two pairs. This second header repeats the
                            // four Proz values with the same scenario mapping.
                            variante = new BT_DruckInfo("3_B7b.10c") { VariantenNrInReport = 4104 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo10Tabellenkopf = variante;

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.10d") { VariantenNrInReport = 4105, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The second fund-linked bAV table has the surrender-value columns
                                // of the non-bAV DAX table: RueckGar plus four scenario totals.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo10Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                        else if (prodEle.IstVorteilsRente() && prodEle.IstInvestGarant())
                        {
                            //---7b9 Kopf----

                            variante = new BT_DruckInfo("3_B7b.9a") { VariantenNrInReport = 4100 };
                            // A VorteilsRente with InvestGarant is checked before the plain
                            // InvestGarant case, so such a product never reaches 3_B7b.1a. Its
                            // header adds BT003_Z13 from LiefereTextVariableBT003_Z13 to the four
                            // Proz values.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                                new BT_DruckVarWert("BT003_Z13", LiefereTextVariableBT003_Z13(_prod))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo9Tabellenkopf = variante;

                            //---7b9 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.9b") { VariantenNrInReport = 4101, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            // The rows of 3_B7b.9b use the standard surrender-value columns. This
                            // pair (4100/4101) is followed by no further builder call.
                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo9Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                        else if (prodEle.IstInvestGarant())
                        {
                            //---7b1 Kopf---

                            variante = new BT_DruckInfo("3_B7b.1a") { VariantenNrInReport = 512 };
                            // The plain InvestGarant header carries the four Proz values and no
                            // extra text variable. Its table, 3_B7b.1b (number 513), uses the
                            // standard surrender-value row.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo1Tabellenkopf = variante;

                            //---7b1 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.1b") { VariantenNrInReport = 513, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo1Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                        else
                        {
                            //---7b2 Kopf---

                            variante = new BT_DruckInfo("3_B7b.2a") { VariantenNrInReport = 514 };
                            // Fund-linked products that are neither bAV nor InvestGarant end up
                            // here, with the 3_B7b.2a/2b pair numbered 514 and 515.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo2Tabellenkopf = variante;

                            //---7b2 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.2b") { VariantenNrInReport = 515, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // This is the only row in the method without a RueckGar column. It
                                // holds Datum and the four WertGes surrender values.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo2Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                    }
                    else if (_prod.IstBav())
                    {
                        // bAV products that are not fund-linked. The DAX case produces two pairs,
                        // 17a/17b and then 17c/17d, with AnhaengenBaustein_BT003_B7e called
                        // between them.
                        if (prodEle.IstDaxRente())
                        {
                            //---7b18 Kopf---

                            variante = new BT_DruckInfo("3_B7b.17a") { VariantenNrInReport = 4122 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };

                            if (prodEle.IstDaxRente())
                            {
                                // A new BT_IndexInfo is created for each header. 17a and 17c
                                // therefore each read AuswahlEintrag() on their own, and both add
                                // Index as a fifth header variable after the four Proz values.
                                index = BT_IndexInfo.Create(prodEle);
                                listeVar.Add(new BT_DruckVarWert("Index", index.AuswahlEintrag().Wert));
                            }

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo18a = variante;

                            // Shortens both bAV DAX tables by one year. The decrement happens
                            // before the first table and is not undone, so the 17d table below
                            // uses the same reduced limit. For example, 20 becomes 19, giving rows
                            // for years 1 to 19 in each table.
                            MaxVersPjP1--;

                            //---7b18 Tabelle---

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.17b") { VariantenNrInReport = 4123, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // In the first bAV DAX table, RueckGar holds
                                // GarantierteRenteBeiBeitragsfreistellung, and WertGes_Z1 to Z4
                                // hold GesamteRenteBeiBeitragsfreistellung for scenarios 2_2, 1_1,
                                // 3_3 and 4_4.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierteRenteBeiBeitragsfreistellung(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo18a;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            //---7b18 Tabelle Indix---
                            AnhaengenBaustein_BT003_B7e(_prod);

                            // The second bAV DAX header (4124) repeats the Proz values and adds
                            // its own Index lookup. It is added after the blocks of
                            // AnhaengenBaustein_BT003_B7e.
                            variante = new BT_DruckInfo("3_B7b.17c") { VariantenNrInReport = 4124 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)), 
                                new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)), 
                                new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)), 
                                new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                            };
                            if (prodEle.IstDaxRente())
                            {
                                index = BT_IndexInfo.Create(prodEle);
                                listeVar.Add(new BT_DruckVarWert("Index", index.AuswahlEintrag().Wert));
                            }

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo18Tabellen = variante;

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.17d") { VariantenNrInReport = 4125, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The second bAV DAX table (4125) shows surrender values, with
                                // GarantierterRueckkaufswert as RueckGar and four scenario
                                // columns.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
                                new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario4_4, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo18Tabellen;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                        else if (prodEle.IstKonzeptTarif())
                        {
                            //---7b18 Kopf---

                            variante = new BT_DruckInfo("3_B7b.18a") { VariantenNrInReport = 4126 };
                            // For bAV Konzept products, the headers carry three FondsZins values
                            // and the rows only three scenario columns, so Szenario4_4 is not used
                            // anywhere in this branch. Unlike the DAX branch, MaxVersPjP1 is not
                            // reduced.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo18a = variante;

                            //---7b18 Tabelle Kostant---

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.18b") { VariantenNrInReport = 4127, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The first bAV Konzept table holds pension values after premium
                                // exemption, for scenarios 2_2, 1_1 and 3_3.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierteRenteBeiBeitragsfreistellung(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo18a;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            //---7b18 Tabelle Index---
                            AnhaengenBaustein_BT003_B7e(_prod);

                            // The second bAV Konzept header (4128) is added after the blocks of
                            // AnhaengenBaustein_BT003_B7e, with the same three FondsZins values.
                            variante = new BT_DruckInfo("3_B7b.18c") { VariantenNrInReport = 4128 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo18c = variante;

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.18d") { VariantenNrInReport = 4129, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The second bAV Konzept table (4129) holds surrender values for
                                // the same three scenarios.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo18c;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);
                        }
                        else if (prodEle.HatInvestBonus())
                        {
                            //---7b14 Kopf---

                            variante = new BT_DruckInfo("3_B7b.14a") { VariantenNrInReport = 4112 };
                            // For bAV products with HatInvestBonus, each header combines three
                            // GesZins values from GesamtzinssatzVorRB with three FondsZins values,
                            // both for scenarios 2_2, 1_1 and 3_3 in that order.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo9Tabellenkopf = variante;

                            //---7b192 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.14b") { VariantenNrInReport = 4113, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The first table of this branch holds pension values after
                                // premium exemption for three scenarios, with the guaranteed
                                // pension as RueckGar.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierteRenteBeiBeitragsfreistellung(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo9Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- Textbaustein A2.
                            AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);

                            //---7b14 Tabelle Index---
                            AnhaengenBaustein_BT003_B7e(_prod);

                            // The order in this branch is: first table,
                            // AnhaengenBausteinBT000_Y2a, AnhaengenBaustein_BT003_B7e, then this
                            // second header. A second Y2a call follows the second table, so the
                            // Y2a builder runs twice for these products.
                            variante = new BT_DruckInfo("3_B7b.14c") { VariantenNrInReport = 4114 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo9Tabelle = variante;

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.14d") { VariantenNrInReport = 4115, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The second table of this branch holds surrender values for three
                                // scenarios, under the same column names as the first table.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo9Tabelle;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- Textbaustein A2.
                            AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);
                        }
                        else
                        {
                            //---7b15 Kopf---

                            variante = new BT_DruckInfo("3_B7b.15a") { VariantenNrInReport = 4116 };
                            // The remaining bAV products get headers with only the three GesZins
                            // values. This branch calls AnhaengenBausteinBT000_Y2 rather than Y2a,
                            // once after each table, with B7e between the first Y2 call and the
                            // second header.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo15Tabellenkopf = variante;

                            //---7b15 Tabelle - Spaltenübershcrift----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.15b") { VariantenNrInReport = 4117, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // RueckGar here is GarantierteRenteBeiBeitragsfreistellung. The
                                // three value columns are pensions after premium exemption.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierteRenteBeiBeitragsfreistellung(_prod, i)), // BT003.B7b.Y2e
                                new BT_DruckVarWert("WertGes_Z1", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamteRenteBeiBeitragsfreistellung(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo15Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- Textbaustein B2.
                            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                            // --- Textbaustein A2b.
                            AnhaengenBaustein_BT003_B7e(_prod);

                            //---7b15 Tabelle - Index----

                            variante = new BT_DruckInfo("3_B7b.15c") { VariantenNrInReport = 4118 };
                            // The second header (4118) repeats the three GesZins values and has no
                            // FondsZins entries.
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo15Index = variante;

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.15d") { VariantenNrInReport = 4119, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };


                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The second table (4119) holds surrender values for three
                                // scenarios. It is followed by one more AnhaengenBausteinBT000_Y2
                                // call.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo15Index;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- Textbaustein B2.
                            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                        }
                    }
                    else if (prodEle.IstVorteilsRente())
                    {
                        // Only non-bAV products reach this point, because every bAV product is
                        // handled earlier in the chain. A VorteilsRente here gets a single
                        // header-and-table pair followed by one AnhaengenBausteinBT000_Y2a call.
                        // With HatInvestBonus the header holds both GesZins and FondsZins values,
                        // otherwise only GesZins.
                        if (prodEle.HatInvestBonus())
                        {
                            //---7b12 Kopf---

                            variante = new BT_DruckInfo("3_B7b.12a") { VariantenNrInReport = 4108 };
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo12Tabellenkopf = variante;

                            //---7b12 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.12b") { VariantenNrInReport = 4109, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                // The 3_B7b.12b rows hold surrender values for scenarios 2_2, 1_1
                                // and 3_3, with no Szenario4_4 column.
                                var daxzeile = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
                            };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo12Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- BT003.Textbaustein A2
                            AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);
                        }
                        else
                        {
                            //---7b13 Kopf---

                            variante = new BT_DruckInfo("3_B7b.13a") { VariantenNrInReport = 4110 };
                            // Without an invest bonus, the 3_B7b.13a header holds only the three
                            // GesZins values. It is paired with table 3_B7b.13b (4111).
                            listeVar = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
                            };

                            variante.VariablenListe = listeVar;
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);

                            BT_DruckInfo bInfo13Tabellenkopf = variante;

                            //---7b13 Tabelle----

                            varianteAltersloseZeit = new BT_DruckInfo("3_B7b.13b") { VariantenNrInReport = 4111, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

                            for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
                            {
                                var daxzeile = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
                                    new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
                                    new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
                                    new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
                                    new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
                                };
                                varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
                            }
                            varianteAltersloseZeit.TabellenKopf = bInfo13Tabellenkopf;
                            m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(varianteAltersloseZeit);

                            // --- BT003.Textbaustein A2
                            AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);
                        }
					}
					else if (prodEle.IstNCR() || TarifEndung(prodEle, 2) == 1)
					{
						// NCR products and tariffs with ending 1 reach this point only if they are
						// non-bAV and none of the earlier checks matched. With HatInvestBonus they
						// get pair 525/526, otherwise 527/528. Each pair is followed by
						// AnhaengenBausteinBT000_Y2, not Y2a.
						if (prodEle.HatInvestBonus())
						{
							//---7.b7a Kopf---

							variante = new BT_DruckInfo("3_B7b.7a") { VariantenNrInReport = 525 };
							listeVar = new List<BT_DruckVarWert>
							{
								new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
								new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
							};

							variante.VariablenListe = listeVar;
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);

							BT_DruckInfo bInfo9Tabellenkopf = variante;

							//---7.b7b Tabelle----

							varianteAltersloseZeit = new BT_DruckInfo("3_B7b.7b") { VariantenNrInReport = 526, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

							for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
							{
								// These rows use the same three-scenario surrender-value columns
								// as the VorteilsRente tables. Only the block names and numbers
								// differ.
								var daxzeile = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
									new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
									new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
								};
								varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
							}
							varianteAltersloseZeit.TabellenKopf = bInfo9Tabellenkopf;
							m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(varianteAltersloseZeit);

							// --- BT003.Textbaustein A2
							AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
						}
						else
						{
							//---7.b2 Kopf---

							variante = new BT_DruckInfo("3_B7b.8a") { VariantenNrInReport = 527 };
							listeVar = new List<BT_DruckVarWert>
							{
								new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
							};

							variante.VariablenListe = listeVar;
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);

							BT_DruckInfo bInfo7Tabellenkopf = variante;

							//---7.b2 Tabelle----

							varianteAltersloseZeit = new BT_DruckInfo("3_B7b.8b") { VariantenNrInReport = 528, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

							for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
							{
								// This table is numbered 528 and has the same columns as the
								// invest-bonus table above. The two differ only in their header
								// variables.
								var daxzeile = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
									new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
									new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i))
								};
								varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
							}
							varianteAltersloseZeit.TabellenKopf = bInfo7Tabellenkopf;
							m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(varianteAltersloseZeit);

							// --- BT003.Textbaustein A2
							AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
						}
					}
					else
					{
						// The default non-bAV case. Both sub-branches use a wider row with
						// RenteGar and RenteGes columns next to the surrender values. Each then
						// calls AnhaengenBausteinBT000_Y2 and ends with a closing block, 3c or 4c,
						// whose Abstand is cast from 1.
						if (prodEle.HatInvestBonus())
						{
							//---7.3a Kopf---

							variante = new BT_DruckInfo("3_B7b.3a") { VariantenNrInReport = 516 };
							listeVar = new List<BT_DruckVarWert>
							{
								new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
								new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("FondsZins_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
							};

							variante.VariablenListe = listeVar;
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);

							BT_DruckInfo bInfo3Tabellenkopf = variante;

							//---7.3b Tabelle

							varianteAltersloseZeit = new BT_DruckInfo("3_B7b.3b") { VariantenNrInReport = 517, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

							for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
							{
								// Columns alternate by scenario: WertGes and then RenteGes for
								// 2_2, 1_1 and 3_3. The guaranteed values are RueckGar from
								// GarantierterRueckkaufswert and RenteGar from
								// GarantierteBeitragsfreieRenteBeiKuendigung.
								var daxzeile = new List<BT_DruckVarWert> 
								{
									new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
									new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
									new BT_DruckVarWert( "RenteGar", GarantierteBeitragsfreieRenteBeiKuendigung(_prod, i)), 
									new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("RenteGes_Z1",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("RenteGes_Z2",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
									new BT_DruckVarWert("RenteGes_Z3",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario3_3, i))
								};
								varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
							}
							varianteAltersloseZeit.TabellenKopf = bInfo3Tabellenkopf;
							m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(varianteAltersloseZeit);

							// --- BT003.Textbaustein A2
							AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

							// The closing block after the table gets no VariablenListe and no
							// TabellenKopf link. It still gets its own table-of-contents entry,
							// like every other block.
							variante = new BT_DruckInfo("3_B7b.3c") { VariantenNrInReport = 518, Abstand = (BT_BausteinAbstand)1 };
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);
						}
						else
						{
							//---7.b4 Kopf---

							variante = new BT_DruckInfo("3_B7b.4a") { VariantenNrInReport = 519 };
							// Without an invest bonus, the 3_B7b.4a header holds only the GesZins
							// values. The table and closing block that follow mirror the 3a/3b/3c
							// sequence, numbered 519 to 521.
							listeVar = new List<BT_DruckVarWert>
							{
								new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
								new BT_DruckVarWert("GesZins_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
							};

							variante.VariablenListe = listeVar;
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);

							BT_DruckInfo bInfo9Tabellenkopf = variante;

							//---7.b4 Tabelle----

							varianteAltersloseZeit = new BT_DruckInfo("3_B7b.4b") { VariantenNrInReport = 520, Abstand = (BT_BausteinAbstand)5, ZusatzInfo = (BT_BausteinZusatzInfo)3, VariablenListe = new List<BT_DruckVarWert>() };

							for (int i = VpjetztDax; i <= MaxVersPjP1; i++)
							{
								var daxzeile = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Szenario2_2, null)),
									new BT_DruckVarWert( "RueckGar", GarantierterRueckkaufswert(_prod, i)), 
									new BT_DruckVarWert( "RenteGar", GarantierteBeitragsfreieRenteBeiKuendigung(_prod, i)), 
									new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("RenteGes_Z1",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario2_2, i)),
									new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("RenteGes_Z2",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario1_1, i)),
									new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_prod, BT_ST_Szenario.Szenario3_3, i)),
									new BT_DruckVarWert("RenteGes_Z3",GesamteBeitragsfreieRenteBeiKuendigung(_prod, BT_ST_Szenario.Szenario3_3, i))
								};
								varianteAltersloseZeit.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daxzeile));
							}
							varianteAltersloseZeit.TabellenKopf = bInfo9Tabellenkopf;
							m_inhaltsverzeichnis.Add(varianteAltersloseZeit.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(varianteAltersloseZeit);

							// --- BT003.Textbaustein A2
							AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

							// This closing block (521) comes after the Y2 builder's blocks, so it
							// is the last block of this table family.
							variante = new BT_DruckInfo("3_B7b.4c") { VariantenNrInReport = 521, Abstand = (BT_BausteinAbstand)1 };
							m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
							m_variantenListe.Add(variante);
						}
					}


                    // The supplementary-insurance notice is added only when
                    // GetZusatzVersicherungen has at least one entry. bAV and DAX products get
                    // 3_B7d.1 (4140); every other product gets 3_B7c.1 (524). Without
                    // supplementary insurances nothing is added. It comes after whichever table
                    // family was built, making it the last block this method adds.
                    if (_prod.IstBav() || prodEle.IstDaxRente())
                    {
                        if (_prod.GetZusatzVersicherungen().Count > 0)
                        {
                            variante = new BT_DruckInfo("3_B7d.1") { VariantenNrInReport = 4140, Abstand = (BT_BausteinAbstand)1 };
                            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                            m_variantenListe.Add(variante);
                        }
                    }
                    else if (_prod.GetZusatzVersicherungen().Count > 0 && !_prod.IstBav())
                    {
						// For products that are neither bAV nor DAX, the notice is block 3_B7c.1.
						// Its Abstand is cast from 1 and it carries no variables.
						variante = new BT_DruckInfo("3_B7c.1") { VariantenNrInReport = 524, Abstand = (BT_BausteinAbstand)1 };
						m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
						m_variantenListe.Add(variante);
					}
                }
            }
        }
    }
}
