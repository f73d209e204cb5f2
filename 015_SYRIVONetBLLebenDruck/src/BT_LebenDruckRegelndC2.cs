/*
 * Builds the print blocks for the C2f, C2g, C3, C3a, C3b and C4 sections from the main elementary
 * product returned by GetHauptVersicherung. Each method first checks product properties to decide
 * whether any block applies. It then picks a block key and a VariantenNrInReport number, fills a
 * list of named print variables and creates a table-of-contents entry. That entry is both attached
 * to the block and added to the caller's list. The block is appended to the shared
 * m_variantenListe, so both lists grow in the order the methods are called and each branch taken.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// 
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        /// <param name="_UeberschriftLoeschen"></param>
        public void AnhaengenBausteinC2F(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis,
            Boolean _UeberschriftLoeschen = false)
        {
            // H-Produkt mal richtig fassen
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // The insured person is looked up in PartnerListe and passed to URJn, BJn and
            // IstCTarif below, which decide the variant.
            BT_Person vpHV = _prod.GetVersichertePersonHV(PartnerListe);

            // dInfo is assigned only inside the three product branches; if the main product
            // matches none of them, the method appends nothing to either list.
            BT_DruckInfoGruppen dInfo;

            // Pre-formats the surplus for variable Z1. A non-null value is printed with "N2",
            // which uses the current culture, two decimals and group separators: 1234.5 becomes
            // "1,234.50" under an English culture or "1.234,50" under a German one. Only null is
            // treated as missing, so a surplus of 0 still prints "0.00".
            StringBuilder ueberschuss = new StringBuilder();
            if (UeberschussImLeistungsbezug() != null)
            {
                if (UeberschussImLeistungsbezug() != null)
                {
                    ueberschuss.Append(((Decimal)UeberschussImLeistungsbezug()).ToString("N2"));
                }
                else
                {
                    ueberschuss.Append("<nicht gegeben>");
                }
            }
            else
            {
                ueberschuss.Append("<nicht gegeben>");
            }

            List<BT_DruckVarWert> lVariablen;

            // The branches are tested in order, premium BU, then Sgu, then Ibu or Sbu, so a
            // product answering true to several checks gets the first matching block.
            if (elProd.IstPremiumBU())
            {
                // Premium BU has a single variant, and its variable list carries only Z1.
                dInfo = new BT_DruckInfoGruppen("000C2f.13") { VariantenNrInReport = 612 };

                // Z1 receives the pre-formatted surplus when UeberschussImLeistungsbezug returns a
                // value, otherwise the literal "<nicht vorhanden>".
                lVariablen = new List<BT_DruckVarWert>
                                    {
                                        UeberschussImLeistungsbezug() != null
                                            ? new BT_DruckVarWert("BT000C2f_Z1", ueberschuss.ToString())
                                            : new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>")
                                    };

                // Every C2f variant names the same elmevex file.
                dInfo.ElmevexName = "BT_Leben_C.elmevex";
                // When the caller asks for the heading to be removed, a "BlockUeb" group element
                // with DeleteObj set and ZusatzUnterschrLoeschen is added to the block.
                if (_UeberschriftLoeschen)
                {
                    BT_DruckInfoErweitert dInfoLoeschen =
                        new BT_DruckInfoErweitert("BlockUeb")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.ZusatzUnterschrLoeschen, //5
                            DeleteObj = true
                        };
                    dInfo.AddGruppeelemente(dInfoLoeschen);
                }
                dInfo.VariablenListe = lVariablen;
                // The assignment expression stores the same entry instance on dInfo and in the
                // caller's list, so later changes to it are seen through both. C2f entries set
                // EintragAnzeigen false and no Inhalt, unlike the C3 and C4 entries.
                _inhaltsverzeichnis.Add(dInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                // m_variantenListe is the instance-wide collection of chosen blocks; its order is
                // the order of these Add calls.
                m_variantenListe.Add(dInfo);
            }
            else if (elProd.IstSgu())
            {
                // URJn for the insured person selects between key .10 (609) and key .11 (610). The
                // same test is repeated further down to decide whether Z2 is added.
                if (_prod.URJn(vpHV))
                {
                    dInfo = new BT_DruckInfoGruppen("000C2f.10") { VariantenNrInReport = 609 };
                }
                else
                {
                    dInfo = new BT_DruckInfoGruppen("000C2f.11") { VariantenNrInReport = 610 };
                }

                lVariablen = new List<BT_DruckVarWert>
                                    {
                                        UeberschussImLeistungsbezug() != null
                                            ? new BT_DruckVarWert("BT000C2f_Z1", ueberschuss.ToString())
                                            : new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>")
                                    };

                dInfo.ElmevexName = "BT_Leben_C.elmevex";

                if (_UeberschriftLoeschen)
                {
                    BT_DruckInfoErweitert dInfoLoeschen =
                        new BT_DruckInfoErweitert("BlockUeb")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.ZusatzUnterschrLoeschen, //5
                            DeleteObj = true
                        };
                    dInfo.AddGruppeelemente(dInfoLoeschen);
                }

                if (_prod.URJn(vpHV))
                {
                    // Z2 holds the SGU_UR surplus from UeberschussImLeistungsbezugZVS, converted
                    // with plain ToString() and not with the "N2" format used for Z1.
                    lVariablen.Add(new BT_DruckVarWert("BT000C2f_Z2",
                                                       UeberschussImLeistungsbezugZVS(
                                                           BT_ZVSInfo.BT_Zusatzversicherungen.SGU_UR)
                                                           .ToString()));
                }

                dInfo.VariablenListe = lVariablen;
                _inhaltsverzeichnis.Add(dInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(dInfo);
            }
            else if (elProd.IstIbu() || elProd.IstSbu())
            {
                // Variant cascade for Ibu and Sbu. Einsteiger BU gives .1/600 first, then Schueler
                // BU gives .3/602, then BJn, then URJn, then the rest. For example, with no
                // Einsteiger or Schueler BU, BJn true, IstDTarif true and IstPTarif true, the
                // result is .7/606. The same case without the D tariff gives .2/601.
                if (elProd.IstEinsteigerBU())
                {
                    dInfo = new BT_DruckInfoGruppen("B000C2f.1") { VariantenNrInReport = 600 };
                }
                else if (_prod.HatSchuelerBU(PersonenListe))
                {
                    dInfo = new BT_DruckInfoGruppen("B000C2f.3") { VariantenNrInReport = 602 };
                }
                else if (_prod.BJn(vpHV))
                {
                    // The parentheses require the D tariff together with either the C or the P
                    // tariff.
                    if (_prod.IstDTarif() && (_prod.IstCTarif(vpHV) || _prod.IstPTarif()))
                    {
                        dInfo = new BT_DruckInfoGruppen("B000C2f.7") { VariantenNrInReport = 606 };
                    }
                    else
                    {
                        dInfo = new BT_DruckInfoGruppen("B000C2f.2") { VariantenNrInReport = 601 };
                    }
                }
                else if (_prod.URJn(vpHV))
                {
                    // Under URJn, only a D tariff combined with a C or P tariff gives .9/608;
                    // every other URJn case gives .8/607.
                    if (_prod.IstDTarif())
                    {
                        if (_prod.IstCTarif(vpHV) || _prod.IstPTarif())
                        {
                            dInfo = new BT_DruckInfoGruppen("B000C2f.9") { VariantenNrInReport = 608 };
                        }
                        else
                        {
                            dInfo = new BT_DruckInfoGruppen("B000C2f.8") { VariantenNrInReport = 607 };
                        }
                    }
                    else
                    {
                        dInfo = new BT_DruckInfoGruppen("B000C2f.8") { VariantenNrInReport = 607 };
                    }
                }
                else
                {
                    // With neither BJn nor URJn, a D tariff combined with a C or P tariff gives
                    // .6/605; everything else falls back to .1/600, the same key as Einsteiger BU.
                    if (_prod.IstDTarif())
                    {
                        if (_prod.IstCTarif(vpHV) || _prod.IstPTarif())
                        {
                            dInfo = new BT_DruckInfoGruppen("B000C2f.6") { VariantenNrInReport = 605 };
                        }
                        else
                        {
                            dInfo = new BT_DruckInfoGruppen("B000C2f.1") { VariantenNrInReport = 600 };
                        }
                    }
                    else
                    {
                        dInfo = new BT_DruckInfoGruppen("B000C2f.1") { VariantenNrInReport = 600 };
                    }
                }

                dInfo.ElmevexName = "BT_Leben_C.elmevex";

                if (_UeberschriftLoeschen)
                {
                    BT_DruckInfoErweitert dInfoLoeschen =
                        new BT_DruckInfoErweitert("BlockUeb")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.ZusatzUnterschrLoeschen, //5
                            DeleteObj = true
                        };
                    dInfo.AddGruppeelemente(dInfoLoeschen);
                }

                // Here the variable list is built after the variant is chosen; its Z1 content is
                // the same as in the other two branches.
                lVariablen = new List<BT_DruckVarWert>
                                    {
                                        UeberschussImLeistungsbezug() != null
                                            ? new BT_DruckVarWert("BT000C2f_Z1", ueberschuss.ToString())
                                            : new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>")
                                    };
                // Z2 depends only on URJn and not on the chosen variant. An Einsteiger or Schueler
                // BU product with URJn true therefore also receives Z2.
                if (_prod.URJn(vpHV))
                {
                    lVariablen.Add(new BT_DruckVarWert("BT000C2f_Z2",
                                                       UeberschussImLeistungsbezugZVS(
                                                           BT_ZVSInfo.BT_Zusatzversicherungen.SGU_UR)
                                                           .ToString()));
                }

                dInfo.VariablenListe = lVariablen;
                _inhaltsverzeichnis.Add(dInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(dInfo);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        /// <param name="_druckerste">Hat BT_DruckInfo.GModell == true,
        /// wenn ausgewählt sonst false</param>
        public void AnhaengenBausteinC2G(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, 
            BT_DruckInfo _druckerste)
        {
            // The C2g block is added only when the main product has an Abrufphase; otherwise
            // neither list changes.
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            if (!elProd.HatAbrufphase())
            {
                return;
            }
            
            // There is one fixed variant, report number 120. It continues on the current page with
            // small spacing.
            BT_DruckInfo druckInfo =
                new BT_DruckInfo("B000C2g.1");
            druckInfo.VariantenNrInReport = 120;
            druckInfo.BausteinAufNeuerSeite = false;
            druckInfo.Abstand = BT_BausteinAbstand.Klein;
            // Like the C2f blocks, this entry is registered with EintragAnzeigen false.
            _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                               {
                                                   EintragAnzeigen = false
                                               });
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void AnhaengenBausteineC3(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            // Two guards run before any C3 block is built. The product must be fund-linked, Ibu,
            // or have an InvestBonus. A product that starts paying immediately is excluded even
            // when one of those holds.
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();

            //Abbruch bei nicht Fondsgebunden
            if (!elProd.IstFondsgebunden() && !elProd.IstIbu() && !elProd.HatInvestBonus())
            {
                return;
            }

            //Abbruch bei Sofortrente
            if (elProd.IstSofortbeginnendeRente())
            {
                return;
            }

            //wenn der Kunde eine Vermögensverwaltung gewählt hat --> kompletter Cbausteinteil anders
            if (elProd.HatVermoegensverwaltung())
            {
                // With asset management, this branch builds the whole C3 part and returns early,
                // so neither the Profi path nor AnhaengenBausteinC8 runs. sInhalt is the visible
                // table-of-contents text, extended below for pension tariffs.
                String sInhalt = "Anlage- und Investmentphilosophie";

                //hier muss wieder zwischen den unendlichen UAP unterschieden werden
                BT_DruckInfo druckInfo;
                // The type check on BT_ArbeitskraftAbsicherung comes before the pension tariff
                // test, so such a product always gets .12/810 with the unextended heading.
                if (elProd is BT_ArbeitskraftAbsicherung)
                {
                    druckInfo = new BT_DruckInfo("0_C3.12") { VariantenNrInReport = 810 };
                }
                //Wenn die EL ein Rentenprodukt plus die Vermögensverwalter sind
                else if (elProd.IstRententarif())
                {
                    // For pension tariffs the heading gains " vor Beginn der Rentenzahlung". A
                    // guarantee fund portfolio then takes precedence (.11/809) over InvestBonus
                    // (.13/811); with neither, the variant is .9/807.
                    sInhalt += " vor Beginn der Rentenzahlung";
                   if(elProd.GetGarantiefondsPortfolio() != null)
                    {
                       druckInfo = new BT_DruckInfo("0_C3.11") { VariantenNrInReport = 809 };
                    }
                    else if(elProd.HatInvestBonus())
                    {
                        druckInfo = new BT_DruckInfo("0_C3.13") { VariantenNrInReport = 811 };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("0_C3.9") { VariantenNrInReport = 807 };
                    }
                }
                else if (elProd.HatInvestBonus())
                {
                    // A non-pension product with InvestBonus uses the same key .13/811 as the
                    // pension case, but its heading has no suffix.
                    druckInfo = new BT_DruckInfo("0_C3.13") { VariantenNrInReport = 811 };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("0_C3.10") { VariantenNrInReport = 808 };
                }


                // Z1 is the first fund's Bezeichnung, or "kein Fonds ausgewählt?" for an empty
                // portfolio. Z15 is the guarantee fund print text, prefixed with "Garantiefonds "
                // unless EvradorJN is true. For example, a print text of "X" becomes
                // "Garantiefonds X". Z17 comes from TextZuVariableBT000_Z17.
                List<BT_DruckVarWert> lVariablen =
                                    new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert("BT000C3_Z1",
                                                                elProd.FondsPortfolio.Any()
                                                                ? elProd.FondsPortfolio.First().Bezeichnung
                                                                : "kein Fonds ausgewählt?"),
                                            //Z15 Garantierfonds
                                            BT_GarantiefondsInfo.EvradorJN(elProd)
                                                ? new BT_DruckVarWert("BT000_Z15", BT_GarantiefondsInfo.GetDrucktext(elProd))
                                                : new BT_DruckVarWert("BT000_Z15", "Garantiefonds " + BT_GarantiefondsInfo.GetDrucktext(elProd)),
                                            new BT_DruckVarWert("BT000_Z17",TextZuVariableBT000_Z17(elProd))
                                        };

                druckInfo.VariablenListe = lVariablen;
                // Unlike the C2 blocks, this entry is shown and carries the heading built above.
                druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                    {
                                                        Inhalt = sInhalt,
                                                        EintragAnzeigen = true
                                                    };

                _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfo);

                // LiefereVariableBT000_Z71 runs after the C3 block is added, so anything it
                // appends follows it in both lists. The return then skips the remaining C3 logic.
                LiefereVariableBT000_Z71(_prod, ref _inhaltsverzeichnis);
                return;
            }

            //die Profi Auswahl geht hier rein
            if (BT_PadInfo.ProfiAuswahlDepotVorhanden(_prod))
            {
                //hier muss wieder zwischen den unendlichen UAP unterschieden werden
                BT_DruckInfo druckInfo;

                {
                    // Profi selection: a pension tariff with Sicherungskonzept gets .7/805, any
                    // other pension tariff gets .6/804, and a non-pension product gets .8/806.
                    // Each one sets its visible heading in the initializer.
                    if (elProd.IstRententarif())
                    {
                        if (elProd.HatSicherungskonzept())
                        {
                            //Ehegattenrentenbaustein
                            druckInfo = new BT_DruckInfo("BT000C3.7") { VariantenNrInReport = 805, 
                                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                {
                                    Inhalt = "Anlage- und Investmentphilosophie vor Beginn der Rentenzahlung",
                                    EintragAnzeigen = true
                                }
                            };
                        }
                        else
                        {
                            //Merkzettelbaustein
                            druckInfo = new BT_DruckInfo("BT000C3.6") { VariantenNrInReport = 804,
                                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                {
                                   Inhalt = "Depotzusammensetzung vor Beginn der Rentenzahlung",
                                    EintragAnzeigen = true
                                }
                            };

                        }
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT000C3.8") { VariantenNrInReport = 806,
                            Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                {
                                    Inhalt = "Depotzusammensetzung",
                                    EintragAnzeigen = true
                                }
                        };
                    }
                }

                // The block is first marked as the opening member of a group that the depot
                // allocation block is expected to join.
                druckInfo.AnGruppeAnhaengen = true;
                druckInfo.ErsterBausteinInGruppe = true;

                // In the Profi path Z1 is the fixed text "Profi-Auswahl-Depot" rather than a fund
                // name; Z15 and Z17 are built as in the asset-management path.
                List<BT_DruckVarWert> lVariablen =
                                    new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert("BT000C3_Z1",
                                                                "Profi-Auswahl-Depot"),
                                            //Z15 Garantierfonds
                                            BT_GarantiefondsInfo.EvradorJN(elProd)
                                                ? new BT_DruckVarWert("BT000_Z15", BT_GarantiefondsInfo.GetDrucktext(elProd))
                                                : new BT_DruckVarWert("BT000_Z15", "Garantiefonds " + BT_GarantiefondsInfo.GetDrucktext(elProd)),
                                            new BT_DruckVarWert("BT000_Z17",TextZuVariableBT000_Z17(elProd))
                                        };

                // The entry is added before VariablenListe is set; the order does not matter
                // because both refer to the same objects.
                _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

                druckInfo.VariablenListe = lVariablen;

                m_variantenListe.Add(druckInfo);

                // When AnhaengenBausteinDepotaufteilung returns false, both group flags are
                // cleared on the block already in m_variantenListe, so it is printed on its own.
                if (!AnhaengenBausteinDepotaufteilung(_prod, true, ref _inhaltsverzeichnis, true))
                {
                    druckInfo.ErsterBausteinInGruppe = false;
                    druckInfo.AnGruppeAnhaengen = false;
                }
            }
            else
            {
                // Sicherungskonzept without Profi selection: NFV gives .4/803 and a pension tariff
                // gives .2/801. Any other Sicherungskonzept product adds no C3 block here. After
                // every branch of this else path, AnhaengenBausteinC8 is still called.
                if (elProd.HatSicherungskonzept())
                {
                    if (elProd.IstNFV())
                    {
                        //Ehegattenrentenbaustein
                        //NPV keine Anlagestrategien
                        BT_DruckInfo druckInfo = new BT_DruckInfo("BT000C3.4") { VariantenNrInReport = 803 };

                        // Z1 and Z2 take the Bezeichnung and the Depottext of the first fund, each
                        // with its own fallback text for an empty portfolio; Z15 and Z17 are built
                        // as elsewhere.
                        List<BT_DruckVarWert> lVariablen =
                            new List<BT_DruckVarWert>
                                        {
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z1", elProd.FondsPortfolio.First().Bezeichnung)
                                              : new BT_DruckVarWert("BT000C3_Z1", "kein Fonds ausgewählt?"),
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z2", elProd.FondsPortfolio.First().Depottext)
                                              : new BT_DruckVarWert("BT000C3_Z2", "kein Depottext vorhanden"),
                                            //Z15 Garantierfonds
                                            BT_GarantiefondsInfo.EvradorJN(elProd)
                                                ? new BT_DruckVarWert("BT000_Z15", BT_GarantiefondsInfo.GetDrucktext(elProd))
                                                : new BT_DruckVarWert("BT000_Z15", "Garantiefonds " + BT_GarantiefondsInfo.GetDrucktext(elProd)),
                                            new BT_DruckVarWert("BT000_Z17",TextZuVariableBT000_Z17(elProd))
                                        };

                        // The NFV block uses the heading without the pension suffix, even though
                        // the next branch adds it.
                        _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                           {
                                                               Inhalt =
                                                                   "Anlage- und Investmentphilosophie",
                                                               EintragAnzeigen = true
                                                           });

                        druckInfo.VariablenListe = lVariablen;

                        m_variantenListe.Add(druckInfo);
                    }
                    else if (elProd.IstRententarif())
                    {
                        //Ehegattenrentenbaustein
                        BT_DruckInfo druckInfo = new BT_DruckInfo("BT000C3.2") { VariantenNrInReport = 801 };

                        List<BT_DruckVarWert> lVariablen =
                            new List<BT_DruckVarWert>
                                        {
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z1", elProd.FondsPortfolio.First().Bezeichnung)
                                              : new BT_DruckVarWert("BT000C3_Z1", "kein Fonds ausgewählt?"),
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z2", elProd.FondsPortfolio.First().Depottext)
                                              : new BT_DruckVarWert("BT000C3_Z2", "kein Depottext vorhanden"),
                                            //Z15 Garantierfonds
                                            BT_GarantiefondsInfo.EvradorJN(elProd)
                                                ? new BT_DruckVarWert("BT000_Z15", BT_GarantiefondsInfo.GetDrucktext(elProd))
                                                : new BT_DruckVarWert("BT000_Z15", "Garantiefonds " + BT_GarantiefondsInfo.GetDrucktext(elProd)),
                                            new BT_DruckVarWert("BT000_Z17",TextZuVariableBT000_Z17(elProd))
                                        };

                        druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                           {
                                                               Inhalt =
                                                                   "Anlage- und Investmentphilosophie vor Beginn der Rentenzahlung",
                                                               EintragAnzeigen = true
                                                           };

                        druckInfo.VariablenListe = lVariablen;

                        _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                        m_variantenListe.Add(druckInfo);
                    }
                }
                else if (elProd.IstRententarif() && elProd.FondsPortfolio.Count() > 1)
                {
                    // Pension tariff without Sicherungskonzept and with more than one fund.
                    // Count() > 1 ensures a first fund exists, so Z1 gets that fund's Depottext
                    // rather than its Bezeichnung.
                    BT_DruckInfo druckInfo = new BT_DruckInfo("BT000C3.1") { VariantenNrInReport = 800 }; //C3RProfi
                    List<BT_DruckVarWert> lVariablen =
                        new List<BT_DruckVarWert>
                                        {
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z1", elProd.FondsPortfolio.First().Depottext)
                                              : new BT_DruckVarWert("BT000C3_Z1", "Anlagestrategie nicht vorhanden"),
                                        };

                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                       {
                                                           Inhalt =
                                                               "Anlage- und Investmentphilosophie vor Beginn der Rentenzahlung",
                                                           EintragAnzeigen = true
                                                       };

                    _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

                    druckInfo.VariablenListe = lVariablen;

                    m_variantenListe.Add(druckInfo);
                }
                else if (elProd.FondsPortfolio.Count() > 1) //T-Profi
                {
                    // The same block shape for non-pension products with more than one fund, using
                    // the unsuffixed heading. A product with at most one fund and no
                    // Sicherungskonzept gets no C3 block, only the AnhaengenBausteinC8 call.
                    BT_DruckInfo druckInfo = new BT_DruckInfo("BT000C3.3") { VariantenNrInReport = 802 }; //C3TProfi
                    List<BT_DruckVarWert> lVariablen =
                                        new List<BT_DruckVarWert>
                                        {
                                            elProd.FondsPortfolio.Any()
                                              ? new BT_DruckVarWert("BT000C3_Z1", elProd.FondsPortfolio.First().Depottext)
                                              : new BT_DruckVarWert("BT000C3_Z1", "Anlagestrategie nicht vorhanden"),
                                        };

                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                       {
                                                           Inhalt =
                                                               "Anlage- und Investmentphilosophie",
                                                           EintragAnzeigen = true
                                                       };

                    _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

                    druckInfo.VariablenListe = lVariablen;

                    m_variantenListe.Add(druckInfo);
                }

                //Unterstützer+Knappschaftsdepot
                AnhaengenBausteinC8(_prod, ref _inhaltsverzeichnis);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void AnhaengenBausteineC3a(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            // C3a applies only to DAX pensions.
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            //Abbruch bei nicht Dax
            if (!elProd.IstDaxRente())
            {
                return;
            }
            
            // A null Indexbeteiligung counts as 0. Zero participation or a missing BT_IndexInfo
            // ends the method without adding anything.
            decimal dIndexbeteiligung = elProd.IndexPortfolio.Indexbeteiligung ?? 0;
            BT_IndexInfo indexInfo = BT_IndexInfo.Create(elProd);

            if (indexInfo == null || dIndexbeteiligung == 0)
            {
                return;
            }
             BT_DruckInfo druckInfoC3a;

             // String.Contains is ordinal and case-sensitive, so only a selected entry value
             // containing exactly "Control" gives .2/821; every other value gives .1/820. Both use
             // the same heading.
             if (indexInfo.AuswahlEintrag().Wert.Contains("Control"))
            {
                druckInfoC3a = new BT_DruckInfo("0_C3a.2") { VariantenNrInReport = 821, 
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Index bei DAX®-Rente", 
                    EintragAnzeigen = true
                }
                };
            }
            else
            {
                druckInfoC3a = new BT_DruckInfo("0_C3a.1") { VariantenNrInReport = 820 ,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Index bei DAX®-Rente",
                    EintragAnzeigen = true
                }

            };
            } 

            // The variables are appended to the list already on druckInfoC3a instead of assigning
            // a new one. Index is the cap from GetCap, with null printed as 0. For example, a cap
            // of 2.5 prints "2.50" in an English culture. IndexJ1 and IndexJ2 are set to empty
            // strings.
            druckInfoC3a.VariablenListe.Add(new BT_DruckVarWert("Index",
                                                    (GetCap() ?? 0).ToString("N2")));
            druckInfoC3a.VariablenListe.Add(new BT_DruckVarWert("IndexJ1",
                                                    ""));
            druckInfoC3a.VariablenListe.Add(new BT_DruckVarWert("IndexJ2",
                                                    ""));
            
            _inhaltsverzeichnis.Add(druckInfoC3a.Inhaltsverzeichnis);

            m_variantenListe.Add(druckInfoC3a);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void AnhaengenBausteineC3b(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            // C3b uses the same DAX pension check as C3a but not its index checks. Any DAX pension
            // therefore gets the cap information block.
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            //Abbruch bei nicht Dax
            if (!elProd.IstDaxRente())
            {
                return;
            }
            
            // There is one fixed variant, .1/830, with a visible heading and no variables.
            BT_DruckInfo druckInfoC3b = new BT_DruckInfo("0_C3b.1") { VariantenNrInReport = 830, 
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {   
                    Inhalt = "Informationen zum Cap", 
                    EintragAnzeigen = true
                }
            };

            _inhaltsverzeichnis.Add(druckInfoC3b.Inhaltsverzeichnis);

            m_variantenListe.Add(druckInfoC3b);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_elProd"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void AnhaengenBausteinC4(BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {            
            //Abbruch bei Nicht-Rentensparten
            if (!_elProd.IstRententarif())
            {
                // C4 takes the elementary product directly. It continues only when the product is
                // both a pension tariff and an investment-oriented pension; either check failing
                // returns with no change.
                return;
            }
            if(!_elProd.IstInvestmentorientierteRente_R())
            {
                return;
            }
            
            BT_DruckInfo druckInfo;
            // Sicherungskonzept or InvestGarant gives C4.1/850 with the Z15 and Z17 variables.
            // Every other case gives C4.3/851 with no variables. Both use the same visible
            // heading.
            if (_elProd.HatSicherungskonzept() || _elProd.IstInvestGarant())
            {
                druckInfo = new BT_DruckInfo("BT000C4.1") { VariantenNrInReport = 850 };

                List<BT_DruckVarWert> lVariablen =
                                    new List<BT_DruckVarWert>
                                        {
                                            //Z15 Garantierfonds
                                            BT_GarantiefondsInfo.EvradorJN(_elProd)
                                                ? new BT_DruckVarWert("BT000_Z15", BT_GarantiefondsInfo.GetDrucktext(_elProd))
                                                : new BT_DruckVarWert("BT000_Z15", "Garantiefonds " + BT_GarantiefondsInfo.GetDrucktext(_elProd)),
                                            new BT_DruckVarWert("BT000_Z17",TextZuVariableBT000_Z17(_elProd))
                                        };

                _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                 {
                                                     Inhalt =
                                                         "Anlage- und Investmentphilosophie nach Beginn der Rentenzahlung",
                                                     EintragAnzeigen = true
                                                 });

                druckInfo.VariablenListe = lVariablen;

                m_variantenListe.Add(druckInfo);
            }
            else
            {
                // This variant sets no VariablenListe, so the block carries whatever list the
                // BT_DruckInfo constructor provides.
                druckInfo = new BT_DruckInfo("BT000C4.3") { VariantenNrInReport = 851 };

                _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                   {
                                                       Inhalt =
                                                           "Anlage- und Investmentphilosophie nach Beginn der Rentenzahlung",
                                                       EintragAnzeigen = true
                                                   });

                m_variantenListe.Add(druckInfo);
            }
        }
    }
}
