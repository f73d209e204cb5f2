/*
 * Builds the print blocks for the table of pension amounts at an earlier pension start and appends
 * them to the shared lists m_variantenListe and m_inhaltsverzeichnis of BT_LebenDruck.
 * AnhaengenBaustein_BT003_B2 first filters out some pension variants and picks the person whose
 * dates label the rows. It then asks VerlaufswerteVorgezogen how many rows exist, and adds nothing
 * further unless that count is positive. An introduction group comes first, then one of seven
 * table layouts chosen from the main insurance's product flags, and finally an optional closing
 * block for supplementary insurances. Each layout adds a head variant, then a row variant whose
 * TabellenKopf refers back to that head, so the head always enters the lists first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// The layout is decided only by the main insurance from GetHauptVersicherung, while row
        /// values are computed on the whole product _prod. The method returns nothing; all output
        /// goes into m_variantenListe and m_inhaltsverzeichnis, plus whatever the helper Anhaengen
        /// calls add.
        /// </summary>
        public void AnhaengenBaustein_BT003_B2(BT_Produkt _prod) {
            BT_Elementarprodukt elem = _prod.GetHauptVersicherung();
            #region nur automatisch gewählte Varianten
            // The return comes before both Reset calls, so for these variants no surplus state is
            // reset and no block is appended.
            if (elem.IstSofortbeginnendeRente() || elem.IstVorteilsRente()) return;
            #endregion
            // The insured person of the main insurance is the default source for the year/age
            // column of every row.
            BT_Person person = _prod.GetVersichertePersonHV(PartnerListe);
            // When TarifEndung(elem, 1) returns 6 and IstBieneMaja holds, the co-insured person
            // replaces the insured one. JahrZuTerminZuVerlauf then receives that person for all
            // rows.
            if ((TarifEndung(elem, 1) == 6) && elem.IstBieneMaja()) person = _prod.GetMitVersichertePersonHV(PartnerListe);

            // Both resets run for every product that passes the early return, even when nrOfRows
            // later turns out to be zero and nothing is appended.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);
            // Holds the accumulation rate formatted with "N2", two decimals with culture-specific
            // separators, e.g. 1.5 becomes "1,50" under a German culture. When
            // Ansammlungszins(false) has no value, it holds the literal placeholder instead.
            StringBuilder sbAnsZins = new StringBuilder();
            if (Ansammlungszins(false).HasValue) {
                if (Ansammlungszins(false).HasValue) sbAnsZins.Append(Ansammlungszins(false).Value.ToString("N2"));
            }
            else sbAnsZins.Append("<nicht gegeben>");
            // Same pattern for the partially dynamic accumulation rate from
            // AnsammlungszinsTeildyn(false): a two-decimal value or the placeholder text.
            StringBuilder sbTdAnsZins = new StringBuilder();
            if (AnsammlungszinsTeildyn(false).HasValue){
                if (AnsammlungszinsTeildyn(false).HasValue) sbTdAnsZins.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            }
            else sbTdAnsZins.Append("<nicht gegeben>");

            // These four locals are reused by every branch below. varTabellenkopf first holds a
            // head variant and is then reassigned to the row variant, so the head must be stored
            // in lastBT_DruckInfoForTableHead before that reassignment.
            BT_DruckInfoGruppen varWithTable = null;
            BT_DruckInfo varTabellenkopf = null;
            List<BT_DruckVarWert> listVars = null;
            BT_DruckInfo lastBT_DruckInfoForTableHead = null;    //hilft beim Setzen des TabellenKopfes

            // The row count drives every loop below. For example, 3 yields rows Zeile0 to Zeile2,
            // and zero or a negative value skips the whole block.
            int nrOfRows = VerlaufswerteVorgezogen(_prod, person);
            // Everything that is printed lives inside this condition. With no rows, even the
            // introduction and the supplementary-insurance block are left out.
            if (nrOfRows > 0) {     //Zweig spezial mit Neudruck-Verlauftabellen
                #region  Teil-Tabelle erste Zeile
                // Introduction group 3_B2a.2, report variant 410. BausteinAufNeuerSeite starts it
                // on a new page.
                varWithTable = new BT_DruckInfoGruppen("3_B2a.2") { VariantenNrInReport = 410,
                    BausteinAufNeuerSeite = true };
                // Text variables of the introduction. BT000_Z7 takes the same PlusText(elem) that
                // is tested further down for the optional BlockUeb element.
                listVars = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("BT000_Z7", PlusText(elem)),
                    new BT_DruckVarWert("BT003_Z32", LiefereTextVariableBT003_Z32(_prod)) };
                // BT003_Z34a only switches the verb: "erreicht" for a Direktversicherung,
                // "vollendet" for every other product.
                if (_prod.IstDirektversicherung()) listVars.Add(new BT_DruckVarWert("BT003_Z34a", "erreicht"));
                else listVars.Add(new BT_DruckVarWert("BT003_Z34a", "vollendet"));
                // BT003_Z45 is always present. Its text is produced entirely by
                // LiefereTextVariableBT003_Z45.
                listVars.Add(new BT_DruckVarWert("BT003_Z45", LiefereTextVariableBT003_Z45(_prod)));
                // The Dax note in BT003_Z47 is decided on the product _prod, whereas the table
                // branch below tests the main insurance elem. Without the Dax rente, the variable
                // is still added, with an empty string, so the report always finds it.
                if (_prod.IstDaxRente())
                    listVars.Add(new BT_DruckVarWert("BT003_Z47",
                                                     "\nLiegen der Antrag auf Vorverlegung und der gewünschte Rentenzahlungsbeginn im selben Indexjahr, wird kein Wert aus der Indexpartizipation fällig."));
                else listVars.Add(new BT_DruckVarWert("BT003_Z47", ""));
                // An empty or whitespace-only PlusText adds an extra BlockUeb element to the
                // group. It is hung under the B2a table heading through its ZusatzInfo.
                if (String.IsNullOrWhiteSpace(PlusText(elem)))
                {
                    BT_DruckInfoErweitert bausSpalten = new BT_DruckInfoErweitert("BlockUeb")
                        { ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2a };
                    // AddDeleteZeile(1, 1) is applied to this element only. The element goes into
                    // the group and not into m_variantenListe or the table of contents.
                    bausSpalten.AddDeleteZeile(1, 1);
                    varWithTable.AddGruppeelemente(bausSpalten);
                }
                // This is the only table-of-contents entry created here with EintragAnzeigen =
                // true. Every later entry is hidden.
                varWithTable.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                    Inhalt = "Höhe der Rente bei vorgezogenem Rentenbeginn", EintragAnzeigen = true };
                // The entry object is shared by reference between the group's Inhaltsverzeichnis
                // property and m_inhaltsverzeichnis.
                m_inhaltsverzeichnis.Add(varWithTable.Inhaltsverzeichnis);
                varWithTable.VariablenListe = listVars;
                // The variable list is attached before the group is appended. The group is added
                // before any table head, so the introduction precedes the table.
                m_variantenListe.Add(varWithTable);
                #endregion
                #region Tabellenkopf für mehrere nachfolgende Zeilen-Bausteine
                // The branches are tested in this order and only the first match builds a table. A
                // product matching none of them gets the introduction and, at most, the
                // supplementary block 3_B2c.1.
                if (elem.IstDaxRente()) {
                    // Dax head 3_B2b.8a, variant 436. TagMonat takes entry 0 of the
                    // GesamteRenteBeiVerlegung_104 course, so every head shows the date of the
                    // first row.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.8a") { VariantenNrInReport = 436 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)),
                        new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z4)) };
                    // The Index value is the Wert of the entry returned by AuswahlEintrag on a
                    // BT_IndexInfo created from the main insurance.
                    if (elem.IstDaxRente()) {
                        BT_IndexInfo indexInfo = BT_IndexInfo.Create(elem);
                        listVars.Add(new BT_DruckVarWert("Index", indexInfo.AuswahlEintrag().Wert));
                    }
                    varTabellenkopf.VariablenListe = listVars;
                    // The hidden entry is assigned to the head and added to the contents list in
                    // one expression. Every variant added to m_variantenListe in this method gets
                    // such a paired entry.
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    // The head is stored before varTabellenkopf is overwritten with the row
                    // variant on the next statement.
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    // Row variant 3_B2b.8b, variant 437. It is hung under the table heading with a
                    // two-line hanging indent and starts with an empty VariablenListe that the
                    // loop fills.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.8b") {
                        VariantenNrInReport = 437, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Each pass builds one row for course index i. JahrAlter always uses scenario
                    // Z1 and the chosen person, while the pension columns use scenarios Z1 to Z4
                    // at the same i.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert> {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("GarRente", GarantierteRenteVorgezogen(_prod, i)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i)),
                            new BT_DruckVarWert("Rente_Z4", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z4, i))
                        };
                        // Each row is stored as a nested variable list named "Zeile" plus the
                        // index, e.g. "Zeile0", "Zeile1", so row order follows i.
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    // The link from the row variant back to its head is set only after all rows
                    // exist. The row variant is appended after the head.
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    #endregion
                }
                else if (elem.IstFondsgebunden() && elem.IstInvestmentorientierteRente_R() && !elem.IstInvestGarant()) {
                    // Head 3_B2b.2a, variant 420, with the same date and fund-share variables for
                    // Z1 to Z4 as the Dax head but no Index.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.2a") { VariantenNrInReport = 420 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)),
                        new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z4)) };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.2b") {
                        VariantenNrInReport = 421, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // The rows of this layout have no GarRente column, only year/age and the four
                    // scenario pensions.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert>() {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i)),
                            new BT_DruckVarWert("Rente_Z4", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z4, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                }
                else if (elem.IstInvestGarant()) {
                    // Head 3_B2b.3a, variant 422, with the same date and four fund-share
                    // variables.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.3a") { VariantenNrInReport = 422 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)),
                        new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z4)) };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.3b") {
                        VariantenNrInReport = 423, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // InvestGarant rows include GarRente from GarantierteRenteVorgezogen alongside
                    // the four scenario pensions.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert> {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("GarRente", GarantierteRenteVorgezogen(_prod, i)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i)),
                            new BT_DruckVarWert("Rente_Z4", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z4, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                }
                else if (elem.IstFondsgebunden() && !elem.IstInvestmentorientierteRente_R() && !elem.HatSicherungskonzept() && !elem.IstGTarif()) {
                    // Head 3_B2b.4a, variant 424.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.4a") {
                        VariantenNrInReport = 424
                    };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)),
                        new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z4)) };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.4b") {
                        VariantenNrInReport = 425, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // As with the 2a/2b layout, these rows carry no guaranteed pension.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert>() {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i)),
                            new BT_DruckVarWert("Rente_Z4", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z4, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                }
                else if (elem.IstKonzeptTarif()) {
                    varTabellenkopf = new BT_DruckInfo("3_B2b.00") { VariantenNrInReport = 435 };
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    AnhaengenBausteinBT003_B1d(_prod);
                    // Head 3_B2b.7a, variant 430. It has fund shares for Z1 to Z3 only; this
                    // layout has no Z4 scenario.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.7a") { VariantenNrInReport = 430 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)) };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.7b") {
                        VariantenNrInReport = 431, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Rows hold year/age, GarRente and pensions for Z1 to Z3, matching the
                    // three-scenario head.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert>() {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("GarRente", GarantierteRenteVorgezogen(_prod, i)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                }
                else if (elem.IstKonventionell() && elem.HatInvestBonus()) {
                    varTabellenkopf = new BT_DruckInfo("3_B2b.00") { VariantenNrInReport = 435 };
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    AnhaengenBausteinBT003_B1d(_prod);
                    // Head 3_B2b.5a, variant 426. It carries the total interest rate before
                    // pension start and the fund share, each for Z1 to Z3.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.5a") { VariantenNrInReport = 426 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("GesZinsNR_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("GesZinsNR_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("GesZinsNR_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z3)),
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Z3)) };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.5b") {
                        VariantenNrInReport = 427, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Rows are built as in the concept-tariff layout: GarRente plus Z1 to Z3.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert>() {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("GarRente", GarantierteRenteVorgezogen(_prod, i)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    // After the table, AnhaengenBausteinBT000_Y2 receives the field _hvProd, not
                    // the parameter _prod, and m_inhaltsverzeichnis by reference.
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }
                else if (elem.IstKonventionell() && !elem.HatInvestBonus()) {
                    varTabellenkopf = new BT_DruckInfo("3_B2b.00") { VariantenNrInReport = 435 };
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    AnhaengenBausteinBT003_B1d(_prod);
                    // Head 3_B2b.6a, variant 428, with only TagMonat and the total interest rates
                    // for Z1 to Z3.
                    varTabellenkopf = new BT_DruckInfo("3_B2b.6a") { VariantenNrInReport = 428 };
                    listVars = new List<BT_DruckVarWert>() {
                        new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuVerlauf(_prod, 0,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104)),
                        new BT_DruckVarWert("GesZinsNR_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z1)),
                        new BT_DruckVarWert("GesZinsNR_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z2)),
                        new BT_DruckVarWert("GesZinsNR_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Z3)),
                    };
                    varTabellenkopf.VariablenListe = listVars;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    lastBT_DruckInfoForTableHead = varTabellenkopf;
                    varTabellenkopf = new BT_DruckInfo("3_B2b.6b") {
                        VariantenNrInReport = 429, Abstand = BT_BausteinAbstand._2Zeilen_haengende_Einzug,
                        ZusatzInfo = BT_BausteinZusatzInfo.alsB_Zeile_haengend_mit_TabellenueberschriftB2b8b,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // Rows match the 5b layout: year/age, GarRente and three scenario pensions.
                    for (int i = 0; i < nrOfRows; i++) {
                        listVars = new List<BT_DruckVarWert>() {
                            new BT_DruckVarWert("JahrAlter", JahrZuTerminZuVerlauf(_prod, i,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104, BT_ST_Szenario.Z1, person)),
                            new BT_DruckVarWert("GarRente", GarantierteRenteVorgezogen(_prod, i)),
                            new BT_DruckVarWert("Rente_Z1", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z1, i)),
                            new BT_DruckVarWert("Rente_Z2", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z2, i)),
                            new BT_DruckVarWert("Rente_Z3", GesamteRenteVorgezogen(_prod, BT_ST_Szenario.Z3, i))
                        };
                        varTabellenkopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, listVars));
                    }
                    varTabellenkopf.TabellenKopf = lastBT_DruckInfoForTableHead;
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() {
                        EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                    // As in the InvestBonus branch, the Y2 block follows the table rows and is
                    // also called with _hvProd.
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }
                #region letzte Zeile zusätzliche Versicherungen
                // Appended for any layout, including when no branch matched, as long as the
                // product has at least one supplementary insurance. It uses single-line spacing
                // and no variables.
                if (_prod.GetZusatzVersicherungen().Count > 0) {
                    varTabellenkopf = new BT_DruckInfo("3_B2c.1") { VariantenNrInReport = 432,
                        Abstand = BT_BausteinAbstand.einzeiliger_Abstand };
                    m_inhaltsverzeichnis.Add(varTabellenkopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() 
                        { EintragAnzeigen = false });
                    m_variantenListe.Add(varTabellenkopf);
                }
                #endregion
            } // nrOfRows > 0
        } // AnhaengenBaustein_BT003_B2
    } // BT_LebenDruck
} // SYRIVO.Net.BL.LebenDruck
