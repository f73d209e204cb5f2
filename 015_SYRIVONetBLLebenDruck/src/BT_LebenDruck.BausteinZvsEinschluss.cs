/*
 * Appends to the shared lists m_variantenListe and m_inhaltsverzeichnis a group of print blocks
 * with a year-by-year table of the values returned by GarantierteRenteBeiBeitragsfreistellung for
 * a product's disability and accident rent covers. The single method first leaves without output
 * when neither kind of cover applies, or when RrJn holds for the first insured person. Otherwise
 * it picks at most one disability rent and one accident rent per person and computes a reference
 * date for year 0. Joint lives, the first person's covers or HatNESZ then choose the variant. Each
 * table variant appends an intro block, a header block and a table block that points back to the
 * header through TabellenKopf. The single-life variants then call LiefereBausteinBT000_BZVS1a,
 * while the joint-lives variants return before reaching it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio.Leben;



namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        #region BT000_BZVS1 - Leitsystem - Leistungen bei zeitverschobenen Einschlüssen
        /// <summary>
        /// Liefert BT000_BZVS1 - Leitsystem - Leistungen bei zeitverschobenen Einschlüssen
        /// </summary>
        /// <param name="_prod"></param>
        public void AnhaengenBausteinZvsEinschluss(BT_Produkt _prod)
        {
            // druckInfo is reused for each block in turn. druckInforTabelleTemp keeps the header
            // ("b") block so that the following table block can still reference it after druckInfo
            // has moved on.
            BT_DruckInfo druckInfo;
            BT_DruckInfo druckInforTabelleTemp = null;

            // hv is the main cover: its broken-year flag, joint-lives flag and start date steer
            // the dates, the chosen variant and which cells are filled. person2 may be null when
            // there is no co-insured person, and every use of it below is guarded by a null check.
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            BT_Person person1 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person person2 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // Nothing is appended unless the product has a disability rent, or the
            // HatUnfallBUZvsUR check holds for the first person or for the second person when
            // present.
            if (!(_prod.HatBuzRente() || _prod.HatUnfallBUZvsUR(person1) || (person2 != null && _prod.HatUnfallBUZvsUR(person2))))
            {
                return;
            }

            // When RrJn holds for the first person, the method also returns before appending any
            // block.
            if (_prod.RrJn(person1))
            {
                return; // RrJn muss nur für Rr und VP1 geschehen
            }

            // At most one disability rent and one accident rent are kept per person. A null value
            // means the person has no such cover, and these four nulls later decide which variant
            // and which columns are built.
            BT_ArbeitskraftAbsicherung buzrn1 = null;
            BT_ArbeitskraftAbsicherung buzrn2 = null;            
            BT_ArbeitskraftAbsicherung urn1 = null;
            BT_ArbeitskraftAbsicherung urn2 = null;
            
            // The disability rent is taken in the fixed order R, Ra, Rd, so if a person has
            // several, only the first one found is used. Each getter is called twice, once for the
            // test and once for the assignment.
            if (_prod.GetBuzRenteR(person1) != null)
            {
                buzrn1 = _prod.GetBuzRenteR(person1);
            }
            else if (_prod.GetBuzRenteRa(person1) != null)
            {
                buzrn1 = _prod.GetBuzRenteRa(person1);
            }
            else if (_prod.GetBuzRenteRd(person1) != null)
            {
                buzrn1 = _prod.GetBuzRenteRd(person1);
            }

            // UR is the only accident rent looked up here; urn1 stays null when the first person
            // lacks it.
            if (_prod.GetUnfallrenteUR(person1) != null)
            {
                urn1 = _prod.GetUnfallrenteUR(person1);
            }

            // The same selection is made for the second person, and both fields stay null when
            // there is none.
            if (person2 != null)
            {
                if (_prod.GetBuzRenteR(person2) != null)
                {
                    buzrn2 = _prod.GetBuzRenteR(person2);
                }
                else if (_prod.GetBuzRenteRa(person2) != null)
                {
                    buzrn2 = _prod.GetBuzRenteRa(person2);
                }
                else if (_prod.GetBuzRenteRd(person2) != null)
                {
                    buzrn2 = _prod.GetBuzRenteRd(person2);
                }

                if (_prod.GetUnfallrenteUR(person2) != null)
                {
                    urn2 = _prod.GetUnfallrenteUR(person2);
                }
            }

            // This is the reference date for year 0, passed to every
            // GarantierteRenteBeiBeitragsfreistellung call below. With a broken insurance year the
            // date is looked up on the sum-of-payments entry in the maximum scenario, otherwise on
            // the gross premium entry. The row dates inside the loops use the same choice for year
            // j.
            DateTime? datumermbetrag;
            if (hv.HatGebrochenesVersJahr())
            {
                datumermbetrag = SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                    BT_ST_Szenario.Max_Szenario, null);
            }
            else
            {
                datumermbetrag = SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, 
                    null, null);
            }
            



            // Joint-lives contracts get variant 5 or 4 and return from inside this block, so the
            // single-life variants and the LiefereBausteinBT000_BZVS1a calls further down are
            // never reached for them.
            if (hv.HatVerbundeneLeben())
            {
                // Variant 5 is used when each person has at least one rent cover, which gives the
                // table one value column per person.
                if ((buzrn1 != null || urn1 != null ) && (buzrn2 != null || urn2 != null ))
                {
                    // The intro block opens on a new page and carries the Z7, Z13 and Z14 texts.
                    druckInfo = new BT_DruckInfo("B.ZVS1.5a")
                    {
                        VariantenNrInReport = 6009,
                        BausteinAufNeuerSeite = true
                    };
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(hv)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z13", liefereTextVariableBT000_BUZ13(_prod)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                    // The assignment inside Add stores the same entry object on the block and in
                    // the shared table of contents. Only the intro block gets a titled, visible
                    // entry; the b and c blocks add hidden entries.
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung von Zusatztarifen", EintragAnzeigen = true });

                    m_variantenListe.Add(druckInfo);

                    // The header block 5b is kept in druckInforTabelleTemp for the table block
                    // that follows.
                    druckInfo = new BT_DruckInfo("B.ZVS1.5b")
                    {
                        VariantenNrInReport = 6010
                    };
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                    // The header carries the Z14 text twice: once from the plain call and once
                    // from the overload with true, under the name suffixed _2VP.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14_2VP", liefereTextVariableBT000_BUZ14(_prod, true)));
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    druckInforTabelleTemp = druckInfo;

                    // The table block gets 5 mm spacing and the double-rule hint, and its rows are
                    // filled by the loop below.
                    druckInfo = new BT_DruckInfo("B.ZVS1.5c")
                    {
                        VariantenNrInReport = 6011,
                        Abstand = BT_BausteinAbstand.A5mm,
                        ZusatzInfo = BT_BausteinZusatzInfo.HinweisDoppelstrich
                    };
                    // A fresh, empty list, so the table block holds only the Zeile entries added
                    // in the loop.
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>();

                    // For each person the disability rent wins over the accident rent. Its term in
                    // years (0 when unset) is the row-count candidate, and the cover itself
                    // supplies that person's column values.
                    BT_ArbeitskraftAbsicherung JuengsteBUVP1 = null;
                    int BUJUVP1 = 0;

                    if (buzrn1 != null)
                    {
                        BUJUVP1 = 
                            buzrn1.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = buzrn1;
                    }
                    else if (urn1 != null)
                    {
                        BUJUVP1 =
                            urn1.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = urn1;
                    }

                    BT_ArbeitskraftAbsicherung JuengsteBUVP2 = null;
                    int BUJUVP2 = 0;

                    if (buzrn2 != null)
                    {
                        BUJUVP2 =
                            buzrn2.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP2 = buzrn2;
                    }                    
                    else if (urn2 != null)
                    {
                        BUJUVP2 =
                            urn2.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP2 = urn2;
                    }
                    // The longer of the two terms sets the table length; for example, terms of 12
                    // and 15 give 15.
                    if (BUJUVP1 < BUJUVP2)
                    {
                        BUJUVP1 = BUJUVP2;
                    }

                    // Rows run from j = 1 to the term minus one. A term of 15 gives Zeile1 to
                    // Zeile14, and a term of 0 or 1 gives an empty table.
                    for (int j = 1; j < BUJUVP1; j++)
                    {
                        DateTime? dtExTelefon;
                        if (hv.HatGebrochenesVersJahr())
                        {
                            dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                                BT_ST_Szenario.Max_Szenario, null);
                        }
                        else
                        {
                            dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, 
                                null, null);
                        }
                        List<BT_DruckVarWert> varWerteZeile = new List<BT_DruckVarWert>();

                        // Each row starts with the date for year j, formatted as dd.MM.yyyy.
                        varWerteZeile.Add(new BT_DruckVarWert("Datum", dtExTelefon.Value.ToString("dd.MM.yyyy")));

                        // The cell is filled only while the main cover's start year plus j does
                        // not exceed the cover's end year. For example, with start 2020 and end
                        // 2030, j = 10 is filled and j = 11 would be blank. A missing start or end
                        // date also leaves the cell blank.
                        if (hv.Beginn_DateTime != null && JuengsteBUVP1.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= JuengsteBUVP1.Ablauf_DateTime.Value.Year)
                        {
                            // The rent text is computed twice: once for the test against the
                            // literal "NULL" and once for the value. A "NULL" result is printed as
                            // an empty cell.
                            varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP1, j, datumermbetrag) != "NULL" ?
                                new BT_DruckVarWert("BURente", GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP1, j, datumermbetrag))
                                : new BT_DruckVarWert("BURente", ""));
                        }
                        else
                        {
                            varWerteZeile.Add(new BT_DruckVarWert("BURente", ""));
                        }
                        // In this variant, the column named URRente carries the second person's
                        // chosen cover, whichever kind it is, under the same year rule.
                        if (hv.Beginn_DateTime != null && JuengsteBUVP2.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= JuengsteBUVP2.Ablauf_DateTime.Value.Year)
                        {
                            varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP2, j, datumermbetrag) != "NULL" ?
                                new BT_DruckVarWert("URRente", GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP2, j, datumermbetrag))
                                : new BT_DruckVarWert("URRente", ""));
                        }
                        else
                        {
                            varWerteZeile.Add(new BT_DruckVarWert("URRente", ""));
                        }

                        // The row's values are stored as one nested entry named Zeile plus the
                        // year index, for example Zeile3.
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + j, varWerteZeile));
                    }
                    // This links the table block to the header block appended just before it.
                    druckInfo.TabellenKopf = druckInforTabelleTemp;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    return; // fertig
                }
                else
                {
                    // Variant 4 covers joint lives where at most one person has a rent cover. It
                    // uses the same three-block layout as variant 5, but with a single value
                    // column.
                    druckInfo = new BT_DruckInfo("B.ZVS1.4a")
                    {
                        VariantenNrInReport = 6006,
                        BausteinAufNeuerSeite = true
                    };
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(hv)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z13", liefereTextVariableBT000_BUZ13(_prod)));
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung von Zusatztarifen", EintragAnzeigen = true });

                    m_variantenListe.Add(druckInfo);

                    druckInfo = new BT_DruckInfo("B.ZVS1.4b")
                    {
                        VariantenNrInReport = 6007
                    };
                    // Unlike 5b, this header carries only the plain Z14 text.
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    druckInforTabelleTemp = druckInfo;

                    druckInfo = new BT_DruckInfo("B.ZVS1.4c")
                    {
                        VariantenNrInReport = 6008,
                        Abstand = BT_BausteinAbstand.A5mm,
                        ZusatzInfo = BT_BausteinZusatzInfo.HinweisDoppelstrich
                    };
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>();


                    // Since variant 5 takes the case where both persons have a cover, at most one
                    // person's cover is set here. The disability-before-accident order still
                    // applies within each person.
                    BT_ArbeitskraftAbsicherung JuengsteBUVP1 = null;
                    int JuengsteBPVPlus1 = 0;

                    if (buzrn1 != null)
                    {
                        JuengsteBPVPlus1 =
                            buzrn1.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = buzrn1;
                    }
                    else if (urn1 != null)
                    {
                        JuengsteBPVPlus1 =
                            urn1.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = urn1;
                    }
                    if (buzrn2 != null)
                    {
                        JuengsteBPVPlus1 =
                            buzrn2.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = buzrn2;
                    }                   
                    else if (urn2 != null)
                    {
                        JuengsteBPVPlus1 =
                            urn2.Dauer.LaufzeitJahre ?? 0;
                        JuengsteBUVP1 = urn2;
                    }

                    // With no cover found, the term stays 0 and the loop adds no rows, so
                    // JuengsteBUVP1 is never read while null.
                    for (int j = 1; j < JuengsteBPVPlus1; j++)
                    {
                        DateTime? dtExTelefon;
                        if (hv.HatGebrochenesVersJahr())
                        {
                            dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                                BT_ST_Szenario.Max_Szenario, null);
                        }
                        else
                        {
                            dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, 
                                null, null);
                        }
                        List<BT_DruckVarWert> varWerteZeile = new List<BT_DruckVarWert>();
                        varWerteZeile.Add(new BT_DruckVarWert("Datum", dtExTelefon.Value.ToString("dd.MM.yyyy")));

                        // This uses the same start-year-plus-j limit against the chosen cover's
                        // end year, and the same blank cell for a "NULL" result.
                        if (hv.Beginn_DateTime != null && JuengsteBUVP1.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= JuengsteBUVP1.Ablauf_DateTime.Value.Year)
                        {
                            varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP1, j, datumermbetrag) != "NULL" ?
                                new BT_DruckVarWert("BURente", GarantierteRenteBeiBeitragsfreistellung(JuengsteBUVP1, j, datumermbetrag))
                                : new BT_DruckVarWert("BURente", ""));
                        }
                        else
                        {
                            varWerteZeile.Add(new BT_DruckVarWert("BURente", ""));
                        }

                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + j, varWerteZeile));
                    }
                    // The table block points to header block 4b.
                    druckInfo.TabellenKopf = druckInforTabelleTemp;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    return; // fertig
                }
            }

            // For single life, variant 3 is used when RRaRdJn and URJn both hold for the first
            // person, variant 2 when only RRaRdJn holds, and variant 6 for HatNESZ. If none match,
            // nothing is appended.
            if (_prod.RRaRdJn(person1) && _prod.URJn(person1))
            {

                // The intro for variant 3 has no Z14 text, and header block 3b carries no
                // variables.
                druckInfo = new BT_DruckInfo("B.ZVS1.3a")
                {
                    VariantenNrInReport = 6003,
                    BausteinAufNeuerSeite = true
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(hv)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z13", liefereTextVariableBT000_BUZ13(_prod)));
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung von Zusatztarifen", EintragAnzeigen = true });

                m_variantenListe.Add(druckInfo);

                druckInfo = new BT_DruckInfo("B.ZVS1.3b")
                {
                    VariantenNrInReport = 6004
                };
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                druckInforTabelleTemp = druckInfo;

                druckInfo = new BT_DruckInfo("B.ZVS1.3c")
                {
                    VariantenNrInReport = 6005,
                    Abstand = BT_BausteinAbstand.A5mm,
                    ZusatzInfo = BT_BausteinZusatzInfo.HinweisDoppelstrich
                };
                druckInfo.VariablenListe = new List<BT_DruckVarWert>();


                // Terms are read directly from buzrn1 and urn1, so this branch expects both to
                // have been selected above for the first person.
                int JuengsteBPVPlus1 = 0;
                int JuengsteUVPlus1 = 0;

                JuengsteBPVPlus1 =
                    buzrn1.Dauer.LaufzeitJahre ?? 0;
                JuengsteUVPlus1 =
                    urn1.Dauer.LaufzeitJahre ?? 0;

                // The table runs to the longer of the two terms minus one. For example, terms of
                // 20 and 25 give Zeile1 to Zeile24, and the shorter cover's cells turn blank under
                // the year rule once its end year is passed.
                for (int j = 1; j < Math.Max(JuengsteBPVPlus1, JuengsteUVPlus1); j++)
                {
                    DateTime? dtExTelefon;
                    if (hv.HatGebrochenesVersJahr())
                    {
                        dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                            BT_ST_Szenario.Max_Szenario, null);
                    }
                    else
                    {
                        dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, 
                            null, null);
                    }
                    List<BT_DruckVarWert> varWerteZeile = new List<BT_DruckVarWert>();
                    varWerteZeile.Add(new BT_DruckVarWert("Datum", dtExTelefon.Value.ToString("dd.MM.yyyy")));

                    // The BURente column comes from the disability rent and the URRente column
                    // from the accident rent, each limited against its own end year.
                    if (hv.Beginn_DateTime != null && buzrn1.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= buzrn1.Ablauf_DateTime.Value.Year)
                    {
                        varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(buzrn1, j, datumermbetrag) != "NULL" ?
                            new BT_DruckVarWert("BURente", GarantierteRenteBeiBeitragsfreistellung(buzrn1, j, datumermbetrag))
                            : new BT_DruckVarWert("BURente", ""));
                    }
                    else
                    {
                        varWerteZeile.Add(new BT_DruckVarWert("BURente", ""));
                    }
                    if (hv.Beginn_DateTime != null && urn1.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= urn1.Ablauf_DateTime.Value.Year)
                    {
                        varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(urn1, j, datumermbetrag) != "NULL" ?
                            new BT_DruckVarWert("URRente", GarantierteRenteBeiBeitragsfreistellung(urn1, j, datumermbetrag))
                            : new BT_DruckVarWert("URRente", ""));
                    }
                    else
                    {
                        varWerteZeile.Add(new BT_DruckVarWert("URRente", ""));
                    }

                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + j, varWerteZeile));
                }
                druckInfo.TabellenKopf = druckInforTabelleTemp;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // The single-life variants call LiefereBausteinBT000_BZVS1a after their blocks are
                // in the list, so whatever it adds follows the table.
                LiefereBausteinBT000_BZVS1a(_prod); // fertig

            }
            else if (_prod.RRaRdJn(person1))
            {

                // Variant 2 is for a disability rent only for the first person. Both the intro and
                // the header carry the Z14 text.
                druckInfo = new BT_DruckInfo("B.ZVS1.2a")
                {
                    VariantenNrInReport = 6000,
                    BausteinAufNeuerSeite = true
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(hv)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z13", liefereTextVariableBT000_BUZ13(_prod)));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung von Zusatztarifen", EintragAnzeigen = true });

                m_variantenListe.Add(druckInfo);

                druckInfo = new BT_DruckInfo("B.ZVS1.2b")
                {
                    VariantenNrInReport = 6001
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_BU.Z14", liefereTextVariableBT000_BUZ14(_prod)));
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                druckInforTabelleTemp = druckInfo;

                druckInfo = new BT_DruckInfo("B.ZVS1.2c")
                {
                    VariantenNrInReport = 6002,
                    Abstand = BT_BausteinAbstand.A5mm,
                    ZusatzInfo = BT_BausteinZusatzInfo.HinweisDoppelstrich
                };
                druckInfo.VariablenListe = new List<BT_DruckVarWert>();

                // The row count comes from buzrn1's term alone, so this branch expects buzrn1 to
                // have been selected.
                int JuengsteBPVPlus1 = 0;

                JuengsteBPVPlus1 =
                    buzrn1.Dauer.LaufzeitJahre ?? 0;

                for (int j = 1; j < JuengsteBPVPlus1; j++)
                {
                    DateTime? dtExTelefon;
                    if (hv.HatGebrochenesVersJahr())
                    {
                        dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                            BT_ST_Szenario.Max_Szenario, null);
                    }
                    else
                    {
                        dtExTelefon = SucheTerminZuBetragDateTime(_prod, j, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, 
                            null, null);
                    }
                    List<BT_DruckVarWert> varWerteZeile = new List<BT_DruckVarWert>();
                    varWerteZeile.Add(new BT_DruckVarWert("Datum", dtExTelefon.Value.ToString("dd.MM.yyyy")));

                    // Only the BURente column is filled in this variant.
                    if (hv.Beginn_DateTime != null && buzrn1.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Year + j <= buzrn1.Ablauf_DateTime.Value.Year)
                    {
                        varWerteZeile.Add(GarantierteRenteBeiBeitragsfreistellung(buzrn1, j, datumermbetrag) != "NULL" ?
                            new BT_DruckVarWert("BURente", GarantierteRenteBeiBeitragsfreistellung(buzrn1, j, datumermbetrag))
                            : new BT_DruckVarWert("BURente", ""));
                    }
                    else
                    {
                        varWerteZeile.Add(new BT_DruckVarWert("BURente", ""));
                    }

                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + j, varWerteZeile));
                }
                druckInfo.TabellenKopf = druckInforTabelleTemp;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                LiefereBausteinBT000_BZVS1a(_prod); // fertig

            }
            else if (_prod.HatNESZ())
            {
                // Variant 6 has just the intro block, with the Z7 text and its titled
                // table-of-contents entry, and no table.
                druckInfo = new BT_DruckInfo("B.ZVS1.6a")
                {
                    VariantenNrInReport = 6012,
                    BausteinAufNeuerSeite = true
                };
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(hv)));
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung von Zusatztarifen", EintragAnzeigen = true });

                m_variantenListe.Add(druckInfo);

                // This is followed by the same call as variants 2 and 3.
                LiefereBausteinBT000_BZVS1a(_prod); // fertig
            }


        }
        #endregion

        
    }
}
