/*
 * Builds the print blocks for the outsourcing-notes section of the bAV print output, as one part
 * of the partial class BT_BavDruck. SeiteAuslagerungHinweiseTALDAZA appends a logo group and a
 * fixed series of text blocks to the shared m_variantenListe, and calls the Baustein methods
 * between them so that their blocks are added at those points. Each Baustein method reads the
 * product's Zusage.Auslagerung. It adds nothing when BAV, Zusage or Auslagerung is null, and
 * otherwise picks a Bilanzfoermig variant or another variant. Most blocks carry the section number
 * from _nummerAuslagerung, and footnote numbers are passed along in a counter handed over by
 * reference. The two variable methods return text fragments for template placeholders.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavDruck;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Variablen
        /// <summary>
        /// Returns the surplus wording added after the pension amount. The text is only non-empty
        /// when surplus use after benefit start is the partially dynamic bonus pension; a further
        /// promise of type "Versorgung" takes precedence over a pure surplus pension. Without a
        /// main insurance the text is empty.
        /// </summary>
        public string LiefereVariableBT014_Z13(BT_Produkt _bav)
        {
          if (_bav.GetHauptVersicherung() != null && _bav.GetHauptVersicherung().UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
          {
            if (_bav.BAV != null && _bav.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Versorgung)
            {
              return " zuzüglich der Überschussbeteiligung";
            }
            // Reached only when the further promise form is not Versorgung. If this check also
            // fails, control falls through to the empty result.
            if (_bav.BAV != null && _bav.BAV.Zusageform == BT_ST_Zusageform.ReineUeberschussrente)
            {
              return " einschließlich Überschussbeteiligung";
            }
          }
          return "";
        }

        /// <summary>
        /// Returns the leaflet reference, already wrapped in double quotes, that is placed into the
        /// text. The retiree-portfolio leaflet is used when the insured person of the main
        /// insurance has retiree status. In every other case the full-outsourcing leaflet is used,
        /// including when no insured person is found in PartnerListe.
        /// </summary>
        public string LiefereVariableBT014_Z16(BT_Produkt _bav)
        {
          var versPers = _bav.GetVersichertePersonHV(PartnerListe);
          if (versPers != null && versPers.HatStatusRentner())
          {
            return "\"BA734 - Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der Auslagerung von Rentnerbeständen auf die Unterstützungskasse oder den Pensionsfonds\"";
          }
          else
          {
          return "\"BA732 - Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der vollständigen Auslagerung der Pensionszusage auf externe Träger\"";}
        }
        #endregion

        #region Seiten

        /// <summary>
        /// Appends the whole section to m_variantenListe in print sequence. Fixed blocks 14_B1.2a
        /// to 14_B1.2k alternate with the Baustein calls, and VariantenNrInReport rises from 2000
        /// to 2040 in the same order, so moving a call moves its blocks within the section.
        /// </summary>
        private void SeiteAuslagerungHinweiseTALDAZA()
        {
        // Runs before any block below is built, so every Baustein call and variable lookup reads
        // the product after the reset.
        ResetUeberschuesse(BavProdukt());

        // The logo group sets BausteinAufNeuerSeite, so the section begins on a new page.
        m_variantenListe.Add(new BT_DruckInfoGruppen("LogosNBB")
        {
          VariantenNrInReport = 36,
          BausteinAufNeuerSeite = true,
          ElmevexName = "Logo.elmevex",
          Abstand = BT_BausteinAbstand.Zweizeilig_Zum_Foot
        });

        // The section number is read once. Each block that takes a "Nummer" value gets this same
        // number, as text.
        var nummer = _nummerAuslagerung;

        BT_DruckInfo di = new BT_DruckInfo("14_B1.2a")
            {
                VariantenNrInReport = 2000,
                Abstand = BT_BausteinAbstand.Zeilen1_5, 
                ElmevexName = "BT_BavAuslagerung.elmevex"
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            // B2 and B3 are placed between 14_B1.2a and 14_B1.2b. When the Auslagerung data is
            // missing they add nothing, and 14_B1.2b then follows 14_B1.2a directly.
            LiefereBausteinBT014_B2(BavProdukt());
            LiefereBausteinBT014_B3(BavProdukt(), nummer);
            di = new BT_DruckInfo("14_B1.2b")
            {
                VariantenNrInReport = 2001,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            di.VariablenListe.Add(new BT_DruckVarWert("BT014_Z11", LiefereVariableBT014_Z11(BavProdukt())));
            m_variantenListe.Add(di);

            LiefereBausteinBT014_B4(BavProdukt());

            di = new BT_DruckInfo("14_B1.2c")
            {
                VariantenNrInReport = 2002,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            di.VariablenListe.Add(new BT_DruckVarWert("BT014_Z12", LiefereVariableBT014_Z12(BavProdukt())));
            m_variantenListe.Add(di);


            LiefereBausteinBT014_B5(BavProdukt(),nummer);
            LiefereBausteinBT014_B6(BavProdukt(), nummer);
            LiefereBausteinBT014_B7(BavProdukt(), nummer);
            LiefereBausteinBT014_B8(BavProdukt(), nummer);

            // The footnote counter starts at 2, and B9 may advance it through the ref parameter.
            // After that, 14_B1.2d and 14_B1.2e each print the current value as Nummer2 and then
            // increment it. Example: if B9 leaves the counter at 2, 14_B1.2d shows 2, 14_B1.2e
            // shows 3, and B12 receives 4.
            int fussnoteNummer = 2;
            LiefereBausteinBT014_B9(BavProdukt(),nummer, ref fussnoteNummer);

 
            di = new BT_DruckInfo("14_B1.2d")
            {
                VariantenNrInReport = 2005,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };

            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer2", fussnoteNummer.ToString()));
            // The increment comes after the value has been stored as text, so the block keeps its
            // number and the next consumer gets the following one.
            fussnoteNummer++;
            m_variantenListe.Add(di);

            LiefereBausteinBT014_B10(BavProdukt());


            di = new BT_DruckInfo("14_B1.2e")
            {
                VariantenNrInReport = 2010,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer2", fussnoteNummer.ToString()));
            fussnoteNummer++;
            m_variantenListe.Add(di);

            LiefereBausteinBT014_B11(BavProdukt());
            // B12 takes the counter by reference as well. Any footnote numbers it uses follow
            // those of 14_B1.2d and 14_B1.2e.
            LiefereBausteinBT014_B12(BavProdukt(), nummer, ref fussnoteNummer);
            LiefereBausteinBT014_B13(BavProdukt(), nummer);

            // Blocks 14_B1.2f, 14_B1.2g and 14_B1.2h carry only the section number and have no
            // conditions.
            di = new BT_DruckInfo("14_B1.2f")
            {
                VariantenNrInReport = 2015,
                Abstand = BT_BausteinAbstand.Zeilen1_5,
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("14_B1.2g")
            {
                VariantenNrInReport = 2020,
                Abstand = BT_BausteinAbstand.Zeilen1_5,

            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("14_B1.2h")
            {
                VariantenNrInReport = 2025,
                Abstand = BT_BausteinAbstand.Zeilen1_5,
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            LiefereBausteinBT014_B14(BavProdukt(), nummer);


            di = new BT_DruckInfo("14_B1.2i")
            {
                VariantenNrInReport = 2030,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("14_B1.2j")
            {
                VariantenNrInReport = 2035,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(di);

            LiefereBausteinBT014_B15(BavProdukt(), nummer);


            di = new BT_DruckInfo("14_B1.2k")
            {
                VariantenNrInReport = 2040,
                Abstand = BT_BausteinAbstand.Zeilen1_5
            };
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            // Nummer2 here is the fixed text "14" and not the footnote counter, so the numbers
            // handed out above do not change it.
            di.VariablenListe.Add(new BT_DruckVarWert("Nummer2", "14"));
            m_variantenListe.Add(di);
    
      }


        #endregion

        #region Bausteine

        /// <summary>
        /// Adds the interest-rate block, 14_B2.1 for the Bilanzfoermig variant and 14_B2.2
        /// otherwise. In both cases RechZins is the main insurance's Rechnungszins with two
        /// decimals. A missing rate becomes 0 through GetValueOrDefault, and the separators follow
        /// the current culture.
        /// </summary>
        public void LiefereBausteinBT014_B2(BT_Produkt _prod)
        {
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

          BT_DruckInfo di;
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                di = new BT_DruckInfo("14_B2.1")
                {
                    VariantenNrInReport = 2500,
                    Abstand = BT_BausteinAbstand.Einzeilig
                };
            }
            else
            {
                di = new BT_DruckInfo("14_B2.2")
                {
                    VariantenNrInReport = 2501,
                    Abstand = BT_BausteinAbstand.Einzeilig
                };
            }

            di.VariablenListe.Add(new BT_DruckVarWert("RechZins", _prod.GetHauptVersicherung().Rechnungszins.GetValueOrDefault().ToString("N2")));
            m_variantenListe.Add(di);
        }

        /// <summary>
        /// Adds one block that carries only the section number: 14_B3.1 (2510) for the
        /// Bilanzfoermig variant, otherwise 14_B3.2 (2511).
        /// </summary>
        public void LiefereBausteinBT014_B3(BT_Produkt _prod, int _nummer)
        {
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

          BT_DruckInfo di = null;
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                di = new BT_DruckInfo("14_B3.1")
                {
                    VariantenNrInReport = 2510,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }
            else
            {
                di = new BT_DruckInfo("14_B3.2")
                {
                    VariantenNrInReport = 2511,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }

            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            m_variantenListe.Add(di);
        }

        /// <summary>
        /// Picks at most one financing description, plus a table for the Kongruent case.
        /// Bilanzfoermig always gives 14_B4.1. Otherwise the retiree status of _vp decides first,
        /// and then the investment strategy. Every branch that adds a block returns right away, so
        /// later checks run only when earlier ones did not match.
        /// </summary>
        public void LiefereBausteinBT014_B4(BT_Produkt _prod)
        {
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

            BT_DruckInfoErweitert di = null; 
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                di = new BT_DruckInfoErweitert("14_B4.1") 
                {
                    VariantenNrInReport = 2520,
                    Abstand = BT_BausteinAbstand.Einzeilig,
                };
                m_variantenListe.Add(di);
                return;
            }
            else
            {
                // _vp is a field of the class, not a value taken from _prod. When its status is
                // retiree, 14_B4.5 is used whatever the investment strategy.
                if (_vp.HatStatusRentner())
                {
                    di = new BT_DruckInfoErweitert("14_B4.5")
                    {
                        VariantenNrInReport = 2527,
                        Abstand = BT_BausteinAbstand.Einzeilig,

                    };

                    if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Kalkulationszins.GetValueOrDefault().ToString("N2")));
                    }
                    else
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", _prod.GetHauptVersicherung().Rechnungszins.GetValueOrDefault().ToString("N2")));
                    }

                    m_variantenListe.Add(di);
                    return;
                }
                else
                {
                    // Fonds and Hybrid share the 14_B4.4 block. They differ only in how many
                    // scenario percentages go into IProz1.
                    if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Fonds
                    || _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Hybrid)
                    {
                        di = new BT_DruckInfoErweitert("14_B4.4")
                        {
                            VariantenNrInReport = 2526,
                            Abstand = BT_BausteinAbstand.Einzeilig,

                        };

                        // IProz1 lists the fund-share percentages per scenario, with "bzw." before
                        // the last one. Fonds gives "Garantie, Niedrig bzw. Mittel". Hybrid adds
                        // the high scenario and gives "Garantie, Niedrig, Mittel bzw. Hoch".
                        string prozentsatz = m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Garantie);
                        prozentsatz += ", ";
                        prozentsatz += m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Niedrig);
                        if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Hybrid)
                        {
                            prozentsatz += ", ";
                            prozentsatz += m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel);
                            prozentsatz += " bzw. ";
                            prozentsatz += m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Hoch);
                        } 
                        else
                        {
                            prozentsatz += " bzw. ";
                            prozentsatz += m_lebenDruck.ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel);
                        }

                        di.VariablenListe.Add(new BT_DruckVarWert("IProz1", prozentsatz));
                        // IProz5 is the fund share for the scenario currently chosen by
                        // GetSzenario(), shown apart from the list.
                        di.VariablenListe.Add(new BT_DruckVarWert("IProz5", m_lebenDruck.ProzentsatzFondsanteile(_prod, GetSzenario())));
                        // Both Fonds/Hybrid and Klassisch take the interest rate from
                        // Gesamtzins(false, false) with two decimals, not from the Rechnungszins.
                        di.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", Gesamtzins(false, false).GetValueOrDefault().ToString("N2")));
                        m_variantenListe.Add(di);
                        return;
                    }

                    if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Klassisch)
                    {
                        di = new BT_DruckInfoErweitert("14_B4.3")
                        {
                            VariantenNrInReport = 2525,
                            Abstand = BT_BausteinAbstand.Einzeilig,

                        };
                        di.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", Gesamtzins(false, false).GetValueOrDefault().ToString("N2")));
                        m_variantenListe.Add(di);
                        return;
                    }
                }

                // Reached only for products whose insured person is not a retiree and whose
                // strategy is none of Fonds, Hybrid or Klassisch. A strategy other than Kongruent
                // leaves B4 without any block.
                if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Kongruent)
                {
                    di = new BT_DruckInfoErweitert("14_B4.2a")
                    {
                        VariantenNrInReport = 2521,
                        Abstand = BT_BausteinAbstand.Einzeilig,

                    };

                    di.VariablenListe.Add(new BT_DruckVarWert("Verzinsung", _prod.GetHauptVersicherung().Rechnungszins.GetValueOrDefault().ToString("N2")));
                    // VersJahr is the start year of the main insurance. If no start date is
                    // present, the placeholder "20??" is printed in its place.
                    if (_prod.GetHauptVersicherung() != null && _prod.GetHauptVersicherung().Beginn_DateTime.HasValue)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("VersJahr", _prod.GetHauptVersicherung().Beginn_DateTime.Value.Year.ToString()));
                    }
                    else
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("VersJahr", "20??"));
                    }


                    m_variantenListe.Add(di);

                    // Tabellenkopf
                    var tbk = new BT_DruckInfoErweitert("14_B4.2b")
                    {
                        VariantenNrInReport = 2522,
                        Abstand = BT_BausteinAbstand.Einzeilig,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true
                    };
                    // The header block opens a group (ErsterBausteinInGruppe) and joins it
                    // (AnGruppeAnhaengen). The first table row below closes that group.
                    m_variantenListe.Add(tbk);

                    var versprodHV = _hvProd;
                    // Only the first Verlauf entry for total capital payment in the current
                    // scenario is used. If there is none, the loop does not run and only the
                    // header is printed.
                    var verl = versprodHV.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6 && p.UeberschussSatzTyp == GetSzenario());
                    for (int i1 = 0; verl != null && i1 < verl.Verlaufseintrag.Count(); i1++)
                    {
                        di = new BT_DruckInfoErweitert("14_B4.2c")
                        {
                            VariantenNrInReport = 2523,
                            Abstand = BT_BausteinAbstand.Zweizeilig_Zum_Foot,
                        };
                        // The first row joins the header's group and marks its end, which keeps
                        // header and first row together. Later rows instead point to the header
                        // block through TabellenKopf.
                        if (i1 == 0)
                        {
                            di.AnGruppeAnhaengen = true;
                            di.LetzterBausteinInGruppe = true;
                        }
                        else
                        {
                            di.TabellenKopf = tbk;
                        }


                        // The net-contribution amount is looked up by the same index i1 as the
                        // Verlauf entry, so the two series are matched by position and not by
                        // date.
                        var sum = SucheBetragDecimal(_prod, i1, BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2, GetSzenario());
                        var vea = verl.Verlaufseintrag[i1];
                        // A null Verlauf entry adds no row for that index, and the loop goes on
                        // with the next one.
                        if (vea != null)
                        {
                            di.VariablenListe.Add(new BT_DruckVarWert("Datum", vea.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                            di.VariablenListe.Add(new BT_DruckVarWert("BtrgPensionsfonds", sum.GetValueOrDefault().ToString("N2")));
                            di.VariablenListe.Add(new BT_DruckVarWert("Auszahlung", vea.Betrag.GetValueOrDefault().ToString("N2")));
                            // The amount after the deduction is the net contribution minus the
                            // payout, with missing values taken as 0. Example: 10,000.00
                            // contribution and 1,200.00 payout print as 8,800.00.
                            di.VariablenListe.Add(new BT_DruckVarWert("BtrgNachAbzug", (sum.GetValueOrDefault() - vea.Betrag.GetValueOrDefault()).ToString("N2")));

                            m_variantenListe.Add(di);
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Adds one block that carries only the section number: 14_B5.1 (2540) for the
        /// Bilanzfoermig variant, otherwise 14_B5.2 (2541).
        /// </summary>
        public void LiefereBausteinBT014_B5(BT_Produkt _prod, int _nummer)
        {
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

            BT_DruckInfo di = null;
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                di = new BT_DruckInfo("14_B5.1")
                {
                    VariantenNrInReport = 2540,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }
            else
            {
                di = new BT_DruckInfo("14_B5.2")
                {
                    VariantenNrInReport = 2541,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }

            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            m_variantenListe.Add(di);
        }

        /// <summary>
        /// Adds one block that carries only the section number: 14_B6.1 (2550) for the
        /// Bilanzfoermig variant, otherwise 14_B6.2 (2551).
        /// </summary>
        public void LiefereBausteinBT014_B6(BT_Produkt _prod, int _nummer)
        {
            if (_prod.BAV == null) { return; }
            if (_prod.BAV.Zusage == null) { return; }
            if (_prod.BAV.Zusage.Auslagerung == null) { return; }

            BT_DruckInfo di = null;
            if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                di = new BT_DruckInfo("14_B6.1")
                {
                    VariantenNrInReport = 2550,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }
            else
            {
                di = new BT_DruckInfo("14_B6.2")
                {
                    VariantenNrInReport = 2551,
                    Abstand = BT_BausteinAbstand.Zeilen1_5
                };
            }

            di.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            m_variantenListe.Add(di);
        }

        #endregion
    }
}
