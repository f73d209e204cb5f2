/*
 * Builds the print blocks for the yearly sum and contribution development of a product's main
 * insurance and appends them to the shared lists m_variantenListe and m_inhaltsverzeichnis.
 * AnhaengenBausteinB1 first checks that the main insurance has a dynamic entry flagged for
 * projection, then works out how many years to print. It picks one of three layouts: entry-level
 * disability, care pension, or a general table. The general table computes its column widths from
 * the riders present. The first two layouts put every year into one table block and return; the
 * general layout adds one block per year and then appends the Y3 and B1a blocks to the same group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// B1.1-B1.8
        /// </summary>
        public void AnhaengenBausteinB1(BT_Produkt _prod, BT_Person _person, string _ueberschrift = "")
        {
            // Every later lookup reads from this main insurance elementary product, so each
            // dynamic, duration and start-date value comes from it.
            BT_Elementarprodukt elprod = _prod.GetHauptVersicherung();
            // Without a dynamic entry there is nothing to project, so the method adds nothing to
            // either shared list.
            if (elprod.Dynamik == null) return;
            if (elprod.Dynamik.Count == 0) return;
            if (elprod.Dynamik.FirstOrDefault() == null) return;
            // Only the first dynamic entry counts; a null or false Hochrechnung flag also ends the
            // method without output.
            if (elprod.Dynamik.FirstOrDefault().Hochrechnung == null ||
                (bool)elprod.Dynamik.FirstOrDefault().Hochrechnung == false) return;
            // Missing duration or call-off phase counts as 0. For example, 30 years of duration
            // with a 5-year call-off phase gives 25.
            int endjahr = (elprod.DauerInJahren() ?? 0) - (elprod.GetAbrufphaseJahre() ?? 0);
            // For a normal insurance year the last index drops by one because the loops run from 0
            // up to endjahr inclusive. So 30 years minus 5 gives 25 rows (indices 0 to 24); with a
            // broken insurance year it gives 26 rows (0 to 25).
            if (!elprod.HatGebrochenesVersJahr()) endjahr = endjahr - 1;

            #region B1.5-Entwicklung-einer-Einsteigerberufsunfähigkeitsversicherung
            // Entry-level disability branch: one intro block plus one table block holding all
            // years, then an early return, so the Y3 and B1a blocks at the end are not appended
            // here.
            if (elprod.IstEinsteigerBU())
            {
                #region B1.5b
                // The intro block starts a new page and supplies the visible table-of-contents
                // entry for the whole development.
                BT_DruckInfo teil1 = new BT_DruckInfo("0_B1.5a")
                {
                    VariantenNrInReport = 28,
                    BausteinAufNeuerSeite = true,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Summen- und Beitragsentwicklung", EintragAnzeigen = true }
                };
                // The rate is read again through the product rather than from elprod. The null
                // checks above make sure this first entry exists.
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik dyn = _prod.GetHauptVersicherung().Dynamik.FirstOrDefault();
                teil1.VariablenListe.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(elprod, false)));
                // A null rate is printed as zero with one decimal; the separators follow the
                // current culture.
                teil1.VariablenListe.Add(new BT_DruckVarWert("Proz", (dyn.Wert ?? 0).ToString("N1")));
                teil1.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
                m_inhaltsverzeichnis.Add(teil1.Inhaltsverzeichnis);
                m_variantenListe.Add(teil1);

                // This copy carries the same three variables but is never added to
                // m_variantenListe itself; it is only attached below as the table header of teil2.
                BT_DruckInfo teil1a = new BT_DruckInfo("0_B1.5aa") { VariantenNrInReport = 8000 };
                teil1a.VariablenListe.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(elprod, false)));
                teil1a.VariablenListe.Add(new BT_DruckVarWert("Proz", (dyn.Wert ?? 0).ToString("N1")));
                teil1a.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
                // One block holds every year row as a nested list. The ZusatzInfo value marks it
                // as the table whose header comes from the first block.
                BT_DruckInfo teil2 = new BT_DruckInfo("0_B1.5b")
                {
                    VariantenNrInReport = 29,
                    Abstand = BT_BausteinAbstand.KlA_1,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabelleErsterBausteinAnGruppeNurKopf_3,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // One row per year index; each row is stored as a list variable named Zeile0,
                // Zeile1 and so on.
                for (int i = 0; i <= endjahr; i++)
                {
                    List<BT_DruckVarWert> zeile = new List<BT_DruckVarWert>();
                    // With a broken insurance year, the amount is the summed payments and the date
                    // is found by looking up that summed amount in the guarantee scenario.
                    // Otherwise the gross contribution per payment mode and its matching date are
                    // used.
                    if (elprod.HatGebrochenesVersJahr())
                    {
                        zeile.Add(new BT_DruckVarWert("Btrg", SummeDerEinzahlungen(_prod, i)));
                        zeile.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Garantie, null)));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_prod, i)));
                        zeile.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                    }

                    // The third cell of each row is the guaranteed monthly pension for year i.
                    zeile.Add(new BT_DruckVarWert("Rente", GarantierteRenteMtl(_prod, i)));
                    teil2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, zeile));
                }
                // The header link must be set before teil2 is printed, because teil1a itself is
                // not in the variant list.
                teil2.TabellenKopf = teil1a;
                // The table block gets a hidden table-of-contents entry, so only the intro block
                // shows up in the contents.
                m_inhaltsverzeichnis.Add(teil2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(teil2);
                // Leaving here skips the general layout and the trailing Y3 and B1a blocks.
                return;
                #endregion
            }

            #endregion B1.3.5-Entwicklung-einer-Einsteigerberufsunfähigkeitsversicherung

            #region B1.3-Entwicklung-ohne-Balkenbilder
            else if (elprod.IstPflegeRente())
            {
                #region B1.3a
                // Care-pension branch: same structure as the entry-level branch, with the payment
                // mode, start day and month, and a fixed column label.
                BT_DruckInfo info3 = new BT_DruckInfo("0_B1.3a")
                {
                    VariantenNrInReport = 25,
                    BausteinAufNeuerSeite = true,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Summen- und Beitragsentwicklung", EintragAnzeigen = true }
                };
                info3.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
                // Day and month are joined without zero padding, for example day 1 of month 7
                // gives "1.7."; a missing start date prints a placeholder text instead.
                info3.VariablenListe.Add(new BT_DruckVarWert("TTMM", elprod.Beginn_DateTime != null ? elprod.Beginn_DateTime.Value.Day + "." + elprod.Beginn_DateTime.Value.Month + "." : "<nicht vorhanden>"));
                info3.VariablenListe.Add(new BT_DruckVarWert("BT000_Z11", "Pflegerente monatlich"));
                m_inhaltsverzeichnis.Add(info3.Inhaltsverzeichnis);
                m_variantenListe.Add(info3);

                // Header-only copy of info3 with the same three variables; it is used solely as
                // TabellenKopf of the table block below.
                BT_DruckInfo info3a = new BT_DruckInfo("0_B1.3aa") { VariantenNrInReport = 8001 };
                info3a.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
                info3a.VariablenListe.Add(new BT_DruckVarWert("TTMM", elprod.Beginn_DateTime != null ? elprod.Beginn_DateTime.Value.Day + "." + elprod.Beginn_DateTime.Value.Month + "." : "<nicht vorhanden>"));
                info3a.VariablenListe.Add(new BT_DruckVarWert("BT000_Z11", "Pflegerente monatlich"));
                #endregion

                #region B1.3b
                // The table block holds all years as nested rows, as in the entry-level branch.
                BT_DruckInfo teil2 = new BT_DruckInfo("0_B1.3b")
                {
                    VariantenNrInReport = 26,
                    Abstand = BT_BausteinAbstand.KlA_1,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabelleErsterBausteinAnGruppeNurKopf_3,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                for (int i = 0; i <= endjahr; i++)
                {
                    List<BT_DruckVarWert> zeile = new List<BT_DruckVarWert>();
                    if (elprod.HatGebrochenesVersJahr())
                    {
                        zeile.Add(new BT_DruckVarWert("Btrg", SummeDerEinzahlungen(_prod, i)));
                        zeile.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Garantie, null)));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_prod, i)));
                        zeile.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                    }

                    // Three guaranteed monthly care-pension cells per year, produced by the same
                    // call with 1, 2 and 3 as its last argument.
                    zeile.Add(new BT_DruckVarWert("Pflege1", PflegeRenteMonatlichGarantiert(_prod, i, 1)));
                    zeile.Add(new BT_DruckVarWert("Pflege2", PflegeRenteMonatlichGarantiert(_prod, i, 2)));
                    zeile.Add(new BT_DruckVarWert("Pflege3", PflegeRenteMonatlichGarantiert(_prod, i, 3)));
                    teil2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, zeile));
                }
                // Links the header copy, which is not itself in m_variantenListe.
                teil2.TabellenKopf = info3a;
                m_inhaltsverzeichnis.Add(teil2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(teil2);
                // As in the entry-level branch, the trailing Y3 and B1a blocks are not appended.
                return;
                #endregion

            }
            #endregion B1.3

            #region B1.2 Entwicklung-ohne-Balkenbilder

            else
            {
                #region B1.2a
                // Selects the intro variant. For company pension schemes: SGU, IBU or SBU products
                // get B1.7a (91), products with BBG dynamics get B1.6a (90), and others get B1.8a
                // (92). Outside company pensions: SGU, IBU, SBU or NES products get B1.4a (27),
                // and all others get B1.2a (20).
                BT_DruckInfoGruppen teil1 = null;
                if (_prod.IstBav())
                {
                    // The order of checks matters: a product matching both the disability test and
                    // HatDynamikBbg gets B1.7a.
                    if (elprod.IstSgu() || elprod.IstIbu() || elprod.IstSbu()) { teil1 = new BT_DruckInfoGruppen("0_B1.7a") { VariantenNrInReport = 91 }; }
                    else if (elprod.HatDynamikBbg()) { teil1 = new BT_DruckInfoGruppen("0_B1.6a") { VariantenNrInReport = 90 }; }
                    else { teil1 = new BT_DruckInfoGruppen("0_B1.8a") { VariantenNrInReport = 92 }; }
                }
                else if (elprod.IstSgu() || elprod.IstIbu() || elprod.IstSbu() || elprod.IstNES()) { teil1 = new BT_DruckInfoGruppen("0_B1.4a") { VariantenNrInReport = 27 }; }
                else { teil1 = new BT_DruckInfoGruppen("0_B1.2a") { VariantenNrInReport = 20 }; }
                // When the plus text of _elProdHv is blank, a BlockUeb element is added that
                // deletes one row starting at row index 1 of the intro template.
                if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)))
                {
                    BT_DruckInfoErweitert zeileOben = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleBitSpalteRechtsAnfuegen_5 };
                    zeileOben.AddDeleteZeile(1, 1);
                    teil1.AddGruppeelemente(zeileOben);
                }
                // The printed plus text itself is taken from elprod.
                teil1.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(elprod)));
                teil1.BausteinAufNeuerSeite = true;
                // An empty or whitespace heading falls back to the default text, which is used
                // both as the table-of-contents entry and as the printed heading.
                if (string.IsNullOrWhiteSpace(_ueberschrift)) _ueberschrift = "Summen- und Beitragsentwicklung";
                teil1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = _ueberschrift, EintragAnzeigen = true };
                teil1.VariablenListe.Add(new BT_DruckVarWert("Ueberschrift", _ueberschrift));
                // A missing dynamic percentage prints as an empty string rather than zero, unlike
                // the entry-level branch.
                decimal? proz = LebenBasis.BT_DynamikProzentwertHV.GetDynamikProzent(_prod);
                if (proz != null) teil1.VariablenListe.Add(new BT_DruckVarWert("Proz", (proz ?? 0).ToString("N1")));
                else teil1.VariablenListe.Add(new BT_DruckVarWert("Proz", ""));
                //zum inhaltsverzeichnis
                m_inhaltsverzeichnis.Add(teil1.Inhaltsverzeichnis);
                m_variantenListe.Add(teil1);
                #endregion

                #region B1.2b

                // The column-label block first shares teil1's table-of-contents object; that
                // object is replaced by a hidden entry before the block is added to the list.
                BT_DruckInfoGruppen teil1a = new BT_DruckInfoGruppen("0_B1.2b")
                {
                    VariantenNrInReport = 21,
                    Inhaltsverzeichnis = teil1.Inhaltsverzeichnis,
                    Abstand = BT_BausteinAbstand.KlA_2
                };
                // The start date is formatted as dd.MM.yyyy, or left empty when there is none;
                // with a broken insurance year, the date of the first summed payment is used
                // instead.
                string ttmm = elprod.Beginn_DateTime != null ? elprod.Beginn_DateTime.Value.ToString("dd.MM.yyyy") : "";
                if (elprod.HatGebrochenesVersJahr())
                { ttmm = SucheTerminZuBetrag(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, null, null); }
                int ttjjjj = 0;
                // Only strings longer than 9 characters are treated as full dates: characters 6 to
                // 9 are parsed as the year into ttjjjj. A failed parse leaves ttjjjj at 0.
                if (ttmm.Length > 9)
                    int.TryParse(ttmm.Substring(6, 4), out ttjjjj);
                // Cuts out the year and keeps the trailing dot, so "01.07.2024" becomes "01.07.";
                // shorter strings stay unchanged.
                if (ttmm.Length > 9)
                    ttmm = ttmm.Remove(6, 4);
                teil1a.VariablenListe.Add(new BT_DruckVarWert("TTMM", ttmm));


                // Base column widths: summe1, test1 and test2 are the three fixed columns. test3
                // to test9 are optional columns that are zeroed when absent.
                int summe1 = 145;
                int test1 = 180;
                int test2 = 190;
                int test3 = 180;
                int test4 = 180;
                int test5 = 185;
                int test6 = 185;
                int test7 = 145;
                int test8 = 145;
                int test9 = 165;
                // Combined base width of the seven optional columns: 180+180+185+185+145+145+165 =
                // 1185.
                int summe2 = test3 + test4 + test5 + test6 + test7 + test8 + test9;

                #region HV-Spaltenbreiten

                // The first rider found among R, Ra, Rd and RR, in that order, fills column 3, and
                // its short name goes into bez. If RraRdRrJn is true but no getter returns a
                // rider, test3 keeps its width and the column stays empty.
                BT_ArbeitskraftAbsicherung hvRraRdRr = null;
                string bez = "";
                if (_prod.RraRdRrJn(_person))
                {
                    if (_prod.GetBuzRenteR(_person) != null)
                    {
                        hvRraRdRr = _prod.GetBuzRenteR(_person);
                        bez = "(R)";
                    }
                    else if (_prod.GetBuzRenteRa(_person) != null)
                    {
                        hvRraRdRr = _prod.GetBuzRenteRa(_person);
                        bez = "(Ra)";
                    }
                    else if (_prod.GetBuzRenteRd(_person) != null)
                    {
                        hvRraRdRr = _prod.GetBuzRenteRd(_person);
                        bez = "(Rd)";
                    }
                    else if (_prod.GetBuzRenteRR(_person) != null)
                    {
                        hvRraRdRr = _prod.GetBuzRenteRR(_person);
                        bez = "(RR)";
                    }
                }
                else
                {
                    // A zero width marks column 3 as absent; later steps add no extra width to it,
                    // and it is deleted from the header.
                    test3 = 0;
                }
                // Column 4 holds the accident-pension rider and is dropped when URJn is false.
                BT_ArbeitskraftAbsicherung hvUr = null;
                if (_prod.URJn(_person))
                {
                    hvUr = _prod.GetUnfallrenteUR(_person);
                }
                else
                {
                    test4 = 0;
                }
                // Column 5 prefers an SHR rider; otherwise, when SHJn holds, it uses the SH-or-SHR
                // rider, and with neither the column is dropped.
                BT_ArbeitskraftAbsicherung hvSHOderSHR = null;
                if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
                {
                    hvSHOderSHR = _prod.GetSchnellHilfeRenteSHR(_person);
                }
                else if (_prod.SHJn(_person))
                {
                    hvSHOderSHR = _prod.GetSchnellHilfeSHOderSHR(_person);
                }
                else
                {
                    test5 = 0;
                }
                // Columns 6 to 9 are always dropped in this layout, so only columns 3 to 5 can
                // remain.
                test6 = 0;
                test7 = 0;
                test8 = 0;
                test9 = 0;
                // Counts the columns that share the freed width: the 3 fixed ones plus every
                // optional column still non-zero, giving 3 to 6 here.
                int summendWerte = 3;
                if (test3 != 0) { summendWerte++; }
                if (test4 != 0) { summendWerte++; }
                if (test5 != 0) { summendWerte++; }
                if (test6 != 0) { summendWerte++; }
                if (test7 != 0) { summendWerte++; }
                if (test8 != 0) { summendWerte++; }
                if (test9 != 0) { summendWerte++; }

                // The width of all dropped optional columns is split evenly by integer division.
                // With all three riders: (1185 - 545) / 6 = 106. With none: 1185 / 3 = 395.
                int breiteHV = (summe2 - test3 - test4 - test5 - test6 - test7 - test8 - test9) / summendWerte;
                summe1 = summe1 + breiteHV;
                test1 = test1 + breiteHV;
                test2 = test2 + breiteHV;
                if (test3 != 0) { test3 = test3 + breiteHV; }
                if (test4 != 0) { test4 = test4 + breiteHV; }
                if (test5 != 0) { test5 = test5 + breiteHV; }
                if (test6 != 0) { test6 = test6 + breiteHV; }
                if (test7 != 0) { test7 = test7 + breiteHV; }
                if (test8 != 0) { test8 = test8 + breiteHV; }
                if (test9 != 0) { test9 = test9 + breiteHV; }
                #endregion

                // The table is 1700 wide in total, and breite2 is what integer division left over.
                // With all three riders the widths sum to 1696, so 4 remain; with none they sum
                // exactly to 1700.
                int breite2 = 1400 + 300;
                breite2 = breite2 - summe1 - test1 - test2 - test3 - test4 - test5 - test6 - test7 - test8 - test9;
                // The shares are rounded down and total at most 1185, so breite2 is never negative
                // here; the leftover goes to column 2, and the else branch only runs with 0,
                // leaving summe1 unchanged.
                if (breite2 > 0) test2 = test2 + breite2;
                else summe1 = summe1 - breite2;

                // The font shrinks as columns are added: 7 columns give size 9, 8 or more give
                // size 8; up to 6 columns keep size 10.
                int schriftgroesse = 10;
                if (summendWerte > 6)
                {
                    schriftgroesse = 9;
                }
                if (summendWerte > 7)
                {
                    schriftgroesse = 8;
                }
                else if (summendWerte > 8)
                {
                    schriftgroesse = 6;
                }

                // The first Tab1 header element carries all ten column widths and the font
                // settings, so the header lines up with the year rows, which get the same widths.
                BT_DruckInfoErweitert kopfzeileObenTest = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleErsterBausteinAnGruppeNurKopf_3 };
                kopfzeileObenTest.AddListSpaltenBreite(0, summe1);
                kopfzeileObenTest.AddListSpaltenBreite(1, test1);
                kopfzeileObenTest.AddListSpaltenBreite(2, test2);
                kopfzeileObenTest.AddListSpaltenBreite(3, test3);
                kopfzeileObenTest.AddListSpaltenBreite(4, test4);
                kopfzeileObenTest.AddListSpaltenBreite(5, test5);
                kopfzeileObenTest.AddListSpaltenBreite(6, test6);
                kopfzeileObenTest.AddListSpaltenBreite(7, test7);
                kopfzeileObenTest.AddListSpaltenBreite(8, test8);
                kopfzeileObenTest.AddListSpaltenBreite(9, test9);
                kopfzeileObenTest.SpaltenSetzen = true;
                kopfzeileObenTest.Schriftgroesse = schriftgroesse;
                kopfzeileObenTest.SchriftsetzenJa = true;
                // With columns 7 and 8 both absent, one row starting at row index 1 of the header
                // template is removed.
                if (test7 == 0 && test8 == 0)
                {
                    kopfzeileObenTest.AddDeleteZeile(1, 1);
                }
                teil1a.AddGruppeelemente(kopfzeileObenTest);

                // The second Tab1 element queues deletion of every zero-width column, from index 9
                // down to 3.
                kopfzeileObenTest = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleErsterBausteinAnGruppeNurKopf_3 };
                if (test9 == 0) kopfzeileObenTest.AddDeleteSpalte(9, 1);
                if (test8 == 0) kopfzeileObenTest.AddDeleteSpalte(8, 1);
                if (test7 == 0) kopfzeileObenTest.AddDeleteSpalte(7, 1);
                if (test6 == 0) kopfzeileObenTest.AddDeleteSpalte(6, 1);
                if (test5 == 0) kopfzeileObenTest.AddDeleteSpalte(5, 1);
                if (test4 == 0) kopfzeileObenTest.AddDeleteSpalte(4, 1);
                if (test3 == 0) kopfzeileObenTest.AddDeleteSpalte(3, 1);

                teil1a.AddGruppeelemente(kopfzeileObenTest);

                // Column labels are collected first and the TTMM value already on teil1a is
                // appended after them.
                List<BT_DruckVarWert> spalten = new List<BT_DruckVarWert>();


                // Label choice follows the product type. Narrower column 2 widths pick versions
                // with hyphens and spaces that wrap the text: for SGU, up to 190 gives three
                // parts, up to 400 two parts, and wider gives one word.
                if (elprod.IstSgu())
                {
                    if (test2 <= 190)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Grundun- fähigkeits- rente monatlich"));
                    else if (test2 <= 400)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Grundunfähig- keitsrente monatlich"));
                    else
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Grundunfähigkeitsrente monatlich"));
                }
                else if (_prod.IstIbu() || _prod.IstSbu())
                {
                    if (test2 <= 190)
                        spalten.Add(_prod.HatSchuelerBU(PersonenListe) ? new BT_DruckVarWert("BT000_Z11", "Schulun- fähigkeits- rente monatlich") : new BT_DruckVarWert("BT000_Z11", "Berufsun- fähigkeits- rente monatlich"));
                    else if (test2 <= 400)
                        spalten.Add(_prod.HatSchuelerBU(PersonenListe) ? new BT_DruckVarWert("BT000_Z11", " Schulunfähigkeits- rente monatlich") : new BT_DruckVarWert("BT000_Z11", "Berufsunfähigkeits- rente monatlich"));
                    else
                        spalten.Add(_prod.HatSchuelerBU(PersonenListe) ? new BT_DruckVarWert("BT000_Z11", "Schulunfähigkeitsrente monatlich") : new BT_DruckVarWert("BT000_Z11", "Berufsunfähigkeitsrente monatlich"));
                }
                else if (elprod.IstPflegeTarif())
                {
                    spalten.Add(new BT_DruckVarWert("BT000_Z11", "Pflegerente monatlich"));
                }
                else if (elprod.IstFondsgebunden())
                {
                    if (test2 <= 300)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Beitrags-summe"));
                    else
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Beitragssumme"));
                }
                else if (elprod.IstDaxRente())
                {
                    if (test2 <= 300)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Garantierte Kapitalab-findung"));
                    else
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Garantierte Kapitalabfindung"));
                }
                else if (_prod.IstRententarif())
                {
                    spalten.Add(new BT_DruckVarWert("BT000_Z11", "Altersrente monatlich"));
                }
                else if (elprod.Produktattribut.Contains(BT_ST_Produktattribut.Instanz_99_5))
                {
                    if (test2 <= 350)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Hinterblie- benenrente monatlich"));
                    else
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Hinterbliebenenrente monatlich"));
                }
                else
                {
                    if (test2 <= 260)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Versi- cherungs- summe"));
                    else if (test2 <= 360)
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Versicherungs- summe"));
                    else
                        spalten.Add(new BT_DruckVarWert("BT000_Z11", "Versicherungssumme"));
                }
                // The NESZ label is filled only when the product has NESZ; otherwise an empty
                // value keeps the variable defined.
                if (_prod.HatNESZ())
                    spalten.Add(new BT_DruckVarWert("BT000_Z12", "(NESZ) einmalig"));
                else
                    spalten.Add(new BT_DruckVarWert("BT000_Z12", ""));
                // Below a width of 240 for column 2, the contribution text is requested with true
                // instead of false.
                if (test2 < 240)
                    spalten.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(elprod, true)));
                else
                    spalten.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(elprod, false)));
                // The death-benefit label is split at different points for widths up to 250 and up
                // to 360.
                if (test2 <= 250)
                    spalten.Add(new BT_DruckVarWert("TodText", "Todesfall- leistung"));
                else if (test2 <= 360)
                    spalten.Add(new BT_DruckVarWert("TodText", "Todes- fallleistung"));
                else
                    spalten.Add(new BT_DruckVarWert("TodText", "Todesfallleistung"));
                // BuzBez carries the rider short name found above, for example "(Ra)", or an empty
                // string when no R/Ra/Rd/RR rider was taken.
                spalten.Add(new BT_DruckVarWert("BuzBez", bez));
                if (_prod.HatBaz()) spalten.Add(new BT_DruckVarWert("BUText", "BAZ"));
                else spalten.Add(new BT_DruckVarWert("BUText", "BU"));

                // Puts the labels in front of the existing TTMM variable and replaces the block's
                // list with the combined one.
                spalten.AddRange(teil1a.VariablenListe);
                teil1a.VariablenListe = spalten;

                // Overwrites the shared entry taken from teil1 with a hidden one, so the visible
                // contents entry exists once, on the intro block.
                m_inhaltsverzeichnis.Add(teil1a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(teil1a);
                #endregion

                #region B1.2e

                // Every year row points to the label block as its table header.
                BT_DruckInfoGruppen tabellenKopf = teil1a;

                // The date of the first year is found the same way as the row dates: summed
                // payments in the guarantee scenario for broken years, the gross contribution
                // otherwise. It is passed to the rider pension and lump-sum lookups.
                DateTime? ttmm_ = null;
                if (elprod.HatGebrochenesVersJahr())
                { ttmm_ = SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Garantie, null); }
                else
                { ttmm_ = SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null); }
                // Unlike the other two layouts, each year becomes its own print element here
                // rather than a nested row list.
                for (int i = 0; i <= endjahr; i++)
                {
                    // Each year row repeats the header's widths and font, so its cells line up
                    // under the header columns.
                    BT_DruckInfoErweitert jahresZeile = new BT_DruckInfoErweitert("0_B1.2e")
                    {
                        VariantenNrInReport = 24,
                        Abstand = BT_BausteinAbstand.KlA_1,
                        ZusatzInfo = BT_BausteinZusatzInfo.TabelleErsterBausteinAnGruppeNurKopf_3
                    };
                    jahresZeile.AddListSpaltenBreite(0, summe1);
                    jahresZeile.AddListSpaltenBreite(1, test1);
                    jahresZeile.AddListSpaltenBreite(2, test2);
                    jahresZeile.AddListSpaltenBreite(3, test3);
                    jahresZeile.AddListSpaltenBreite(4, test4);
                    jahresZeile.AddListSpaltenBreite(5, test5);
                    jahresZeile.AddListSpaltenBreite(6, test6);
                    jahresZeile.AddListSpaltenBreite(7, test7);
                    jahresZeile.AddListSpaltenBreite(8, test8);
                    jahresZeile.AddListSpaltenBreite(9, test9);
                    jahresZeile.SpaltenSetzen = true;
                    jahresZeile.SchriftsetzenJa = true;
                    jahresZeile.Schriftgroesse = schriftgroesse;

                    spalten = new List<BT_DruckVarWert>();

                    if (elprod.HatGebrochenesVersJahr())
                    {
                        spalten.Add(new BT_DruckVarWert("Btrg", SummeDerEinzahlungen(_prod, i)));
                        spalten.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Garantie, null)));
                        SucheTerminZuBetragDateTime(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Garantie, null);
                    }
                    else
                    {
                        spalten.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_prod, i)));
                        spalten.Add(new BT_DruckVarWert("JJJJ", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                        SucheTerminZuBetragDateTime(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null);
                    }

                    // The sum cell uses the same type order as the labels, except that fund-linked
                    // and DAX products are checked in reverse order here.
                    if (_prod.IstIbu() || _prod.IstSbu() || elprod.IstSgu() || elprod.IstPflegeTarif())
                        spalten.Add(new BT_DruckVarWert("Summe", GarantierteRenteMtl(_prod, i)));
                    else if (elprod.IstDaxRente())
                        spalten.Add(new BT_DruckVarWert("Summe", GarantierteKapitalabfindungInklDynamik(_prod, i)));
                    else if (elprod.IstFondsgebunden())
                        spalten.Add(new BT_DruckVarWert("Summe", BeitragssummeMitDynamik(_prod, i)));
                    else if (_prod.IstRententarif())
                        spalten.Add(new BT_DruckVarWert("Summe", GarantierteRenteMtl(_prod, i)));
                    else if (elprod.Produktattribut.Contains(BT_ST_Produktattribut.Instanz_99_5))
                        spalten.Add(new BT_DruckVarWert("Summe", HinterbliebenenrenteMonatlichGarantiert(_prod, i)));
                    else
                        spalten.Add(new BT_DruckVarWert("Summe", Versicherungssumme(_prod, i)));
                    // Rider cells are filled only while the start year plus i has not passed the
                    // rider's expiry year. For example, expiry 25 years after start still shows at
                    // i = 25 and is empty from i = 26.
                    if (hvRraRdRr != null)
                    {
                        // A lookup result of "NULL" is printed as an empty cell.
                        if (elprod.Beginn_DateTime != null && hvRraRdRr.Ablauf_DateTime != null && elprod.Beginn_DateTime.Value.Year + i <= hvRraRdRr.Ablauf_DateTime.Value.Year)
                            spalten.Add(GarantierteRenteMtl(hvRraRdRr, i, ttmm_) != "NULL" ? new BT_DruckVarWert("RRaRd", GarantierteRenteMtl(hvRraRdRr, i, ttmm_)) : new BT_DruckVarWert("RRaRd", ""));
                        else
                            spalten.Add(new BT_DruckVarWert("RRaRd", ""));
                    }
                    else
                        spalten.Add(new BT_DruckVarWert("RRaRd", ""));

                    // Same expiry-year test for the accident-pension rider; any missing date
                    // leaves the cell empty.
                    if (hvUr != null && hvUr.Ablauf_DateTime != null && elprod.Beginn_DateTime != null && elprod.Beginn_DateTime.Value.Year + i <= hvUr.Ablauf_DateTime.Value.Year)
                        spalten.Add(GarantierteRenteMtl(hvUr, i, ttmm_) != "NULL" ? new BT_DruckVarWert("UR", GarantierteRenteMtl(hvUr, i, ttmm_)) : new BT_DruckVarWert("UR", ""));
                    else
                        spalten.Add(new BT_DruckVarWert("UR", ""));
                    // Within the expiry window, an SHR rider shows a monthly pension, while an SH
                    // rider under SHJn shows a guaranteed lump sum; "NULL" results print as empty
                    // cells.
                    if (hvSHOderSHR != null && elprod.Beginn_DateTime != null && hvSHOderSHR.Ablauf_DateTime != null && elprod.Beginn_DateTime.Value.Year + i <= hvSHOderSHR.Ablauf_DateTime.Value.Year)
                    {
                        if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
                            spalten.Add(GarantierteRenteMtl(hvSHOderSHR, i, ttmm_) != "NULL" ? new BT_DruckVarWert("SH", GarantierteRenteMtl(hvSHOderSHR, i, ttmm_)) : new BT_DruckVarWert("SH", ""));
                        else if (_prod.SHJn(_person))
                            spalten.Add(GarantierteKapitalabfindung(hvSHOderSHR, i, ttmm_) != "NULL" ? new BT_DruckVarWert("SH", GarantierteKapitalabfindung(hvSHOderSHR, i, ttmm_)) : new BT_DruckVarWert("SH", ""));
                    }
                    else
                        spalten.Add(new BT_DruckVarWert("SH", ""));
                    // The remaining four cells are always filled with empty strings in this
                    // layout.
                    spalten.Add(new BT_DruckVarWert("TZ", ""));
                    spalten.Add(new BT_DruckVarWert("RZKapital", ""));
                    spalten.Add(new BT_DruckVarWert("RZRente", ""));
                    spalten.Add(new BT_DruckVarWert("UZ", ""));
                    // Replaces the element's variable list with the finished row cells, then links
                    // the shared header.
                    jahresZeile.VariablenListe = spalten;
                    jahresZeile.TabellenKopf = tabellenKopf;

                    // Only the last year row is flagged to attach to the group and as the first
                    // block in the group.
                    if (i == endjahr) { jahresZeile.AnGruppeAnhaengen = true; jahresZeile.ErsterBausteinInGruppe = true; }
                    m_inhaltsverzeichnis.Add(jahresZeile.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(jahresZeile);
                }
                #endregion
                // The Y3 block is appended after the rows, and the list's last element is then
                // marked to attach to the same group.
                AnhaengenBausteinBT000_Y3(_prod, ref m_inhaltsverzeichnis);
                // Last() is read after the call, so it is the element at the end of the list at
                // that moment.
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                // The B1a block follows, and the element at the end of the list closes the group.
                AnhaengenBausteinBT000_B1a(_prod, ref m_inhaltsverzeichnis);

                // Marks the final element both as attached to the group and as the group's last
                // block.
                var last = m_variantenListe.Last();
                last.AnGruppeAnhaengen = true;
                last.LetzterBausteinInGruppe = true;
            }
            #endregion B1.2
        }

    }
}
