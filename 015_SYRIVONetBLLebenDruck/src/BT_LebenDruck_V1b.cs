/*
 * Builds the print variants of text module BT000 for version V1b and appends them to
 * m_variantenListe, a list this class shares with the other module builders. Output happens only
 * in the Investment module and never for civil servants (Beamte). Public-service persons get the
 * group 540, VZ4–VZ6, 541, 542. Employees with company or private pensions get 550, VZ4–VZ6, 551,
 * 552. Other employees get 545, 546. Each group opens with a variant flagged
 * ErsterBausteinInGruppe and closes with one flagged LetzterBausteinInGruppe, so the order of the
 * Add calls is the order in the report.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.Global;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Returns nothing and only has side effects on m_variantenListe. A person who is neither
        /// in public service nor employed gets no variant, and the method ends without output.
        /// </summary>
        public void LiefereBausteinBT000_V1b(BT_Produkt _prod)
        {
            // The main insured person decides which branch is taken. The checks run in order:
            // civil servant, then public service, then employee. A person matching several only
            // gets the first matching branch.
            BT_Person hvPerson = _prod.GetVersichertePersonHV(this.PartnerListe);
            if (hvPerson.IstBeamter())
            {
                return;
            }

            // Compares the module name as text with the enum name Investment. Any other module
            // suppresses the whole module.
            if (Daten.Modulname != SYRIVO.Net.Global.Version.Modul.Investment.ToString())
            {
                return;
            }

            // The statutory pension module found here feeds the AlterGrv placeholder in variants
            // 540 and 550. It may be null, which those lines handle.
            BT_GesetzlicherVersorgungsbaustein hvGRV = this.AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.alleArten);

            //Wenn ein ÖD vorhanden ist
            if (hvPerson.IstOeffentlicherDienst() == true)
            {
                #region Varianten Liste anbelegen
                // Opens the public-service group with half spacing. AnGruppeAnhaengen attaches
                // every variant of this group to the same group.
                BT_DruckInfo variante540 = new BT_DruckInfo("0_V1b.1a") { VariantenNrInReport = 540, Abstand = BT_BausteinAbstand.Halb, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                // RenBeg is the desired pension start age as text, or an empty string when no age
                // was entered.
                variante540.VariablenListe.Add(new BT_DruckVarWert("RenBeg", AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null ? AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.ToString() : ""));
                // AlterGrv is the statutory pension value formatted with "N0", meaning group
                // separators and no decimals. Under German culture, 1234.56 becomes "1.235". It is
                // empty when there is no module or no value.
                variante540.VariablenListe.Add(new BT_DruckVarWert("AlterGrv", (hvGRV != null && hvGRV.Wert != null) ? hvGRV.Wert.Value.ToString("N0") : ""));
                // AlterZ is the monthly pension over all types and legal forms, with the same "N0"
                // formatting.
                variante540.VariablenListe.Add(new BT_DruckVarWert("AlterZ", this.AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.alleArten, BT_ST_RechtlicheGestaltung.alleArten).ToString("N0")));
                m_variantenListe.Add(variante540);
                #endregion

                // The VZ4–VZ6 modules are added between the opening variant and the totals
                // variant, so their output sits inside this group.
                LiefereBausteinBT000_VZ4(_hvProd, false);
                LiefereBausteinBT000_VZ5(_hvProd, false);
                LiefereBausteinBT000_VZ6(_hvProd, false);

                //Variante 541
                BT_DruckInfo variante541 = new BT_DruckInfo("0_V1b.1b") { VariantenNrInReport = 541, Abstand = BT_BausteinAbstand.volleZeile, AnGruppeAnhaengen = true };

                // Collects the gross and net totals for variant 541. If no pension sum is
                // available, the list stays empty and 541 is printed without Brutto/Netto values.
                List<BT_DruckVarWert> bausteinVariablenListe = new List<BT_DruckVarWert>();
                BT_VersorgungsSumme vsMitAnfertigung = null;
                if (this.AnalysePartnerDatenKunde != null)
                {
                    vsMitAnfertigung = this.AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.alleArten);
                }

                // Once a sum exists, both Brutto and Netto are always added. A missing single
                // value is printed as "0" instead of being left out.
                if (vsMitAnfertigung != null)
                {
                    decimal wert = 0;

                    // With inflation view on, the value weighted to today is used. Otherwise the
                    // nominal value is used.
                    if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        if (vsMitAnfertigung.GewichteterWertHeute != null)
                        {
                            wert = vsMitAnfertigung.GewichteterWertHeute.Value;
                        }
                        bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                    }
                    else
                    {
                        if (vsMitAnfertigung.Wert != null)
                        {
                            wert = vsMitAnfertigung.Wert.Value;
                        }
                        bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                    }

                    // Resets the value so a gross amount cannot carry over into Netto when the net
                    // value is null.
                    wert = 0;
                    if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        if (vsMitAnfertigung.GewichteterNettoWertHeute != null)
                        {
                            wert = vsMitAnfertigung.GewichteterNettoWertHeute.Value;
                        }
                        bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                    }
                    else
                    {
                        if (vsMitAnfertigung.NettoWert != null)
                        {
                            wert = vsMitAnfertigung.NettoWert.Value;
                        }
                        bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                    }
                }

                // Replaces the variant's variable list as a whole with the list built above.
                variante541.VariablenListe = bausteinVariablenListe;

                m_variantenListe.Add(variante541);

                //Variante 542
                BT_DruckInfoErweitert variante542 = new BT_DruckInfoErweitert("0_V1b.1c")
                              { VariantenNrInReport = 542, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.vorErstellt };

                // Variant 542 has two optional text rows. An empty or whitespace-only VZ8 text
                // removes row 1, and an empty VZ7 text removes row 0. Otherwise the text is passed
                // in as a variable. Each text method is called twice here, once for the check and
                // once for the value.
                if (string.IsNullOrWhiteSpace(this.LiefereTextZuVariableBT000_VZ8()) == true)
                {
                    variante542.AddDeleteZeile(1, 1);
                }
                else
                {
                    variante542.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ8", this.LiefereTextZuVariableBT000_VZ8()));
                }
                if (string.IsNullOrWhiteSpace(this.LiefereTextBT000_VZ7(true)) == true)
                {
                    variante542.AddDeleteZeile(0, 1);
                }
                else
                {
                    variante542.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", this.LiefereTextBT000_VZ7(true)));
                }

                // The return keeps the employee branch from adding a second group for the same
                // person.
                m_variantenListe.Add(variante542);
                return;
            }

            //Wenn ein Angestelltenverhältnis vorhanden ist.
            if (hvPerson.IstAngestellt() == true)
            {
                // Existing pension modules of legal form BetriebAbschluss, over all pension types.
                List<BT_VorhandenerVersorgungsbaustein> voAlle = this.AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.alleArten, BT_ST_RechtlicheGestaltung.BetriebAbschluss);
                // Selects the fuller employee group when any one of these holds: at least one such
                // module exists, the private pension weighted to today is above zero, or the
                // monthly BAV pension is above zero. Otherwise the shorter group 545/546 is used.
                if (voAlle.Count > 0 || (this.AnalysePartnerDatenKunde.GetPrivateVersorgungWert(BT_GewichteterWert.GewichteterWertHeute, BT_ST_Versorgungsart.alleArten) > 0)
                     || (this.AnalysePartnerDatenKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.alleArten) > 0))
                {
                    //wenn privat und BAV vorhanden.
                    //Variante 550
                    BT_DruckInfo variante550 = new BT_DruckInfo("0_V1b.3a") { VariantenNrInReport = 550, Abstand = BT_BausteinAbstand.Halb, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                    // Same RenBeg and AlterGrv rules as variant 540. This variant has no AlterZ
                    // value.
                    variante550.VariablenListe.Add(new BT_DruckVarWert("RenBeg", AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null ? AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.ToString() : ""));
                    variante550.VariablenListe.Add(new BT_DruckVarWert("AlterGrv", (hvGRV != null && hvGRV.Wert != null) ? hvGRV.Wert.Value.ToString("N0") : ""));
                    m_variantenListe.Add(variante550);

                    // As in the public-service branch, VZ4–VZ6 are placed between the opening
                    // variant 550 and the totals variant 551.
                    LiefereBausteinBT000_VZ4(_hvProd, false);
                    LiefereBausteinBT000_VZ5(_hvProd, false);
                    LiefereBausteinBT000_VZ6(_hvProd, false);

                    //Variante 551
                    BT_DruckInfo variante551 = new BT_DruckInfo("0_V1b.3b") { VariantenNrInReport = 551, Abstand = BT_BausteinAbstand.volleZeile, AnGruppeAnhaengen = true };

                    // Same total logic as variant 541. With inflation view on, the values weighted
                    // to today are used, and a missing single value becomes "0".
                    List<BT_DruckVarWert> bausteinVariablenListe = new List<BT_DruckVarWert>();
                    BT_VersorgungsSumme vsMitAnfertigung = null;
                    if (this.AnalysePartnerDatenKunde != null)
                    {
                        vsMitAnfertigung = this.AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.alleArten);
                    }

                    if (vsMitAnfertigung != null)
                    {
                        decimal wert = 0;

                        if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (vsMitAnfertigung.GewichteterWertHeute != null)
                            {
                                wert = vsMitAnfertigung.GewichteterWertHeute.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                        }
                        else
                        {
                            if (vsMitAnfertigung.Wert != null)
                            {
                                wert = vsMitAnfertigung.Wert.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                        }

                        wert = 0;
                        if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (vsMitAnfertigung.GewichteterNettoWertHeute != null)
                            {
                                wert = vsMitAnfertigung.GewichteterNettoWertHeute.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                        }
                        else
                        {
                            if (vsMitAnfertigung.NettoWert != null)
                            {
                                wert = vsMitAnfertigung.NettoWert.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                        }
                    }

                    // Without a pension sum, variant 551 ends up with an empty variable list.
                    variante551.VariablenListe = bausteinVariablenListe;
                    m_variantenListe.Add(variante551);

                    //Variante 552
                    BT_DruckInfoErweitert variante552 = new BT_DruckInfoErweitert("0_V1b.3c")
                    { VariantenNrInReport = 552, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.vorErstellt };

                    // Same row deletion as variant 542: row 1 goes when the VZ8 text is blank, and
                    // row 0 when the VZ7 text is blank.
                    if (string.IsNullOrWhiteSpace(this.LiefereTextZuVariableBT000_VZ8()) == true)
                    {
                        variante552.AddDeleteZeile(1, 1);
                    }
                    else
                    {
                        variante552.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ8", this.LiefereTextZuVariableBT000_VZ8()));
                    }
                    if (string.IsNullOrWhiteSpace(this.LiefereTextBT000_VZ7(true)) == true)
                    {
                        variante552.AddDeleteZeile(0, 1);
                    }
                    else
                    {
                        variante552.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", this.LiefereTextBT000_VZ7(true)));
                    }

                    // Closes the employee group that has company or private pensions.
                    m_variantenListe.Add(variante552);
                }
                else
                {
                    //ansonsten
                    //Variante 545
                    BT_DruckInfo variante545 = new BT_DruckInfo("0_V1b.2a") { VariantenNrInReport = 545, Abstand = BT_BausteinAbstand.Halb, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };

                    // RenBeg is collected in the same list as the totals, because the whole list
                    // is later assigned to variant 545.
                    List<BT_DruckVarWert> bausteinVariablenListe = new List<BT_DruckVarWert>();
                    bausteinVariablenListe.Add(new BT_DruckVarWert("RenBeg", AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null ? AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.ToString() : ""));

                    BT_VersorgungsSumme vsMitAnfertigung = null;
                    if (this.AnalysePartnerDatenKunde != null)
                    {
                        vsMitAnfertigung = this.AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.alleArten);
                    }
                    if (vsMitAnfertigung != null)
                    {
                        decimal wert = 0;

                        // Unlike variants 541 and 551, the inflation view here uses the values
                        // weighted to the start of the pension (RentenBeginn), not to today.
                        // Without inflation view the nominal Wert is used.
                        if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (vsMitAnfertigung.GewichteterWertRentenBeginn != null)
                            {
                                wert = vsMitAnfertigung.GewichteterWertRentenBeginn.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                        }
                        else
                        {
                            if (vsMitAnfertigung.Wert != null)
                            {
                                wert = vsMitAnfertigung.Wert.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Brutto", wert.ToString("N0")));
                        }

                        // Reset before the net value, as in the other branches. A null net value
                        // is printed as "0".
                        wert = 0;
                        if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (vsMitAnfertigung.GewichteterNettoWertRentenBeginn != null)
                            {
                                wert = vsMitAnfertigung.GewichteterNettoWertRentenBeginn.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                        }
                        else
                        {
                            if (vsMitAnfertigung.NettoWert != null)
                            {
                                wert = vsMitAnfertigung.NettoWert.Value;
                            }
                            bausteinVariablenListe.Add(new BT_DruckVarWert("Netto", wert.ToString("N0")));
                        }
                    }

                    // Variant 545 always has RenBeg, plus Brutto and Netto only when a pension sum
                    // exists.
                    variante545.VariablenListe = bausteinVariablenListe;
                    m_variantenListe.Add(variante545);

                    //Variante 546
                    BT_DruckInfoErweitert variante546 = new BT_DruckInfoErweitert("0_V1b.2b")
                    { VariantenNrInReport = 546, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.vorErstellt };

                    // Variant 546 only has the VZ7 row. A blank VZ7 text deletes row 0, and no VZ8
                    // handling happens in this branch.
                    if (string.IsNullOrWhiteSpace(this.LiefereTextBT000_VZ7(true)) == true)
                    {
                        variante546.AddDeleteZeile(0, 1);
                    }
                    else
                    {
                        variante546.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", this.LiefereTextBT000_VZ7(true)));
                    }

                    // Closes the short employee group. No VZ4–VZ6 modules are added in this
                    // branch.
                    m_variantenListe.Add(variante546);

                }
            }
        }
    }
}
