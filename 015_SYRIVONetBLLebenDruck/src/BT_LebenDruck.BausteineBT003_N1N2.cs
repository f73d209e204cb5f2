/*
 * Builds print-module descriptors (BT_DruckInfo) for an offer document and appends them in call
 * order to the shared list m_variantenListe. LiefereBaustein_BT000_N_Z1 picks the page-one variant
 * by whether the product has a premium deduction, fills the Brutto and Netto texts from the
 * Kranken tariffs TG6, or SG1 plus PEG, and also returns that premium through its out parameter.
 * LiefereBaustein_BT003_N1 walks a chain of product flags, split into a BAV tree and a non-BAV
 * tree, to choose at most one chapter variant. LiefereBaustein_BT003_N2 opens a module group with
 * data on the insured person, lets LiefereBaustein_BT003_N_Z2 append to it, then closes the group
 * on whatever entry is last. Every method lets the caller's optional footer module replace the
 * chosen module's footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;
using System.Data;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// BUSINESS-SCHICHT für die Funktionalitäten der SYRIVO.Net LebenDruckbausteine
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Dies ist der Formularbaustein das die Seite eins des Angebots bestimmt.
        /// Hier wird der Antragsteller angesprochen und sein Beitrag wird angezeigt. 
        /// </summary>
        /// <param name="_prod">Produkt des Angebots</param>
        public void LiefereBaustein_BT000_N_Z1(BT_Produkt _prod, out Decimal? _beitrag , BT_DruckInfo _druckFuss = null)
        {
            BT_Elementarprodukt hauptversicherung = _prod.GetHauptVersicherung();
            // Stays null when no module is produced, or when the TG6 premium amount is missing, so
            // callers must handle a null premium.
            _beitrag = null;

            // TG6
            BT_Tarif tarifEbene1_TG6 = null;
            // All three start as null, so when TAA has no Kranken product no module is added and
            // the premium stays null.
            BT_Tarif tarifEbene1_PEG = null;
            BT_Tarif tarifEbene1_SG1 = null;
            if (TAA.GetKrankenProdukt() != null)
            {
                // FirstOrDefault yields null when the tariff ID is absent; if an ID appears more
                // than once, only the first match is used.
                tarifEbene1_TG6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => (p.TarifID == "TG6")).FirstOrDefault();
                tarifEbene1_PEG = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => (p.TarifID == "PEG")).FirstOrDefault();
                tarifEbene1_SG1 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => (p.TarifID == "SG1")).FirstOrDefault();
            }

            // TG6 takes precedence: when it is present, SG1 and PEG are ignored even if they
            // exist. When neither TG6 nor both SG1 and PEG are present, nothing is added.
            if (tarifEbene1_TG6 != null)
            { 
                // Seite 1 der Broschüre
                BT_DruckInfo druckInfo_0_N_Z1_x = null;

                // A product with a premium deduction gets variant "0_N.Z1.2" with report number
                // 701; otherwise it gets "0_N.Z1.1" with 700.
                if (_prod.HatBeitragsabzug())
                {
                    druckInfo_0_N_Z1_x = new BT_DruckInfo("0_N.Z1.2")
                    {
                        VariantenNrInReport = 701,
                        Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else
                {
                    druckInfo_0_N_Z1_x = new BT_DruckInfo("0_N.Z1.1")
                    {
                        VariantenNrInReport = 700,
                        Abstand = BT_BausteinAbstand.Standard
                    };
                }

                // Ist ein Fußbaustein belegt -> auswechseln
                if (_druckFuss != null)
                {
                    // Replaces the module's footer with the caller's, so the footer that gets
                    // printed comes from the caller.
                    druckInfo_0_N_Z1_x.FussBaustein = _druckFuss;
                }

                // Uses only the premium of type GesamtbeitragGemaessInkl_01 whose payment mode
                // equals the tariff's desired payment mode; the first match wins.
                BT_Beitrag beitragZahlung = tarifEbene1_TG6.Beitrag.Where(p =>
                    (p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) &&
                    (p.Zahlungsweise == tarifEbene1_TG6.GewuenschteZahlungsweise)).FirstOrDefault();
                if (beitragZahlung != null && beitragZahlung.Betrag != null)
                {
                    // Brutto and Netto receive the same amount, formatted with two decimals and
                    // group separators in the current culture, e.g. 1234.5 becomes "1.234,50 EUR"
                    // under a German culture.
                    druckInfo_0_N_Z1_x.VariablenListe.Add(new BT_DruckVarWert("Brutto", beitragZahlung.Betrag.Value.ToString("N2") + " EUR"));
                    druckInfo_0_N_Z1_x.VariablenListe.Add(new BT_DruckVarWert("Netto", beitragZahlung.Betrag.Value.ToString("N2") + " EUR"));
                    _beitrag = beitragZahlung.Betrag.Value;
                }
                else
                {
                    // Only Brutto gets the placeholder; Netto is not set at all and the out
                    // premium stays null.
                    druckInfo_0_N_Z1_x.VariablenListe.Add(new BT_DruckVarWert("Brutto", "<nicht gefunden>"));
                }
                // Appended after any modules added earlier, so the print order follows the call
                // order.
                m_variantenListe.Add(druckInfo_0_N_Z1_x);
            }
            else if (tarifEbene1_SG1 != null && tarifEbene1_PEG != null)
            {
                // Seite 1 der Broschüre
                BT_DruckInfo druckInfo_0_N_Z1_x = null ;

                if (_prod.HatBeitragsabzug())
                {
                    druckInfo_0_N_Z1_x = new BT_DruckInfo("0_N.Z1.2")
                    {
                        VariantenNrInReport = 701,
                        Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else
                {
                    druckInfo_0_N_Z1_x = new BT_DruckInfo("0_N.Z1.1")
                    {
                        VariantenNrInReport = 700,
                        Abstand = BT_BausteinAbstand.Standard
                    };
                }

                // Ist ein Fußbaustein belegt -> auswechseln
                if (_druckFuss != null)
                {
                    druckInfo_0_N_Z1_x.FussBaustein = _druckFuss;
                }
                
                // The sum starts at zero, so a missing SG1 or PEG amount counts as 0. Unlike the
                // TG6 branch, no placeholder is ever printed and the premium becomes 0 rather than
                // null. Example: SG1 30.00 plus PEG 12.50 gives 42.50.
                Decimal beitrag = 0;

                // SG1 and PEG use the same filter as TG6: total premium type with the tariff's own
                // desired payment mode.
                BT_Beitrag beitragZahlung = tarifEbene1_SG1.Beitrag.Where(p =>
                    (p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) &&
                    (p.Zahlungsweise == tarifEbene1_SG1.GewuenschteZahlungsweise)).FirstOrDefault();
                if (beitragZahlung != null)
                {
                    if (beitragZahlung.Betrag != null)
                    {
                        beitrag += beitragZahlung.Betrag ?? 0;
                    }
                }

                beitragZahlung = tarifEbene1_PEG.Beitrag.Where(p =>
                    (p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) && 
                    (p.Zahlungsweise == tarifEbene1_PEG.GewuenschteZahlungsweise)).FirstOrDefault();
                if (beitragZahlung != null)
                {
                    if (beitragZahlung.Betrag != null)
                    {
                        beitrag += beitragZahlung.Betrag ?? 0;
                    }
                }
                // Brutto and Netto again carry the same combined amount.
                druckInfo_0_N_Z1_x.VariablenListe.Add(new BT_DruckVarWert("Brutto", beitrag.ToString("N2") + " EUR"));
                druckInfo_0_N_Z1_x.VariablenListe.Add(new BT_DruckVarWert("Netto", beitrag.ToString("N2") + " EUR"));
                // Set even when both amounts were missing, in which case the caller receives 0.
                _beitrag = beitrag;

                m_variantenListe.Add(druckInfo_0_N_Z1_x);
            }
        }

        /// <summary>
        /// Kapitel 1.5 - Rentenzahlungen im Leistungsfall 
        /// der Baustein beschreibt die Details der Rentenzahlungen 
        /// "BT003_N_Z1_Kapitel  Rentenzahlungen im Leistungsfall" 
        /// </summary>
        /// <param name="_prod"></param>
        public void LiefereBaustein_BT003_N1(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Remains null when no branch below matches, and then nothing is appended.
            BT_DruckInfo druckInfo = null;

            BT_Elementarprodukt elementarprodukt = _prod.GetHauptVersicherung();

            // BAV and non-BAV products use separate trees. In each tree the first matching flag
            // wins, so order matters: for example, a BAV InvestGarant product that also has a
            // survivor's pension gets 3_N1.28 or 3_N1.29, never 3_N1.32.
            if (_prod.IstBav())
            {
                if (_prod.IstDaxRente())
                {
                    // In the BAV tree, the care-option variant applies only to a direct insurance;
                    // otherwise 3_N1.24 is used.
                    if (elementarprodukt.HatPflegeoption() && _prod.IstDirektversicherung())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.25")
                        {
                            VariantenNrInReport = 3024,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("3_N1.24")
                        {
                            VariantenNrInReport = 3023,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstKonzeptTarif())
                {
                    // A BAV Konzept tariff yields a module only when TarifEndung with 2 returns
                    // 61. Otherwise no module is produced, because the later else-if branches are
                    // skipped.
                    if (TarifEndung(elementarprodukt, 2) == 61)
                    {
                        druckInfo = new BT_DruckInfo("3_N1.26")
                        {
                            VariantenNrInReport = 3025,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstInvestGarant())
                {
                    // The same rule as for the Dax pension applies: care option plus direct
                    // insurance gives 3_N1.29, any other case gives 3_N1.28.
                    if (elementarprodukt.HatPflegeoption() && _prod.IstDirektversicherung())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.29")
                        {
                            VariantenNrInReport = 3028,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("3_N1.28")
                        {
                            VariantenNrInReport = 3027,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstDoppelInvestRente() && !elementarprodukt.IstVorteilsRente()
                    && _prod.IstDirektversicherung())
                {
                    // Shares variant 3_N1.28 and report number 3027 with InvestGarant without a
                    // care option. A Doppel-Invest product that is a Vorteils pension, or that is
                    // not a direct insurance, falls through to the survivor's-pension checks.
                    druckInfo = new BT_DruckInfo("3_N1.28")
                    {
                        VariantenNrInReport = 3027,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (elementarprodukt.HatHinterbliebenenrente())
                {
                    druckInfo = new BT_DruckInfo("3_N1.32")
                    {
                        VariantenNrInReport = 3031,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (elementarprodukt.HatRentengarantiezeit())
                {
                    druckInfo = new BT_DruckInfo("3_N1.31")
                    {
                        VariantenNrInReport = 3030,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else
                {
                    // In the BAV tree this fallback means only a Konzept tariff can end without a
                    // module.
                    druckInfo = new BT_DruckInfo("3_N1.30")
                    {
                        VariantenNrInReport = 3029,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
            }
            else
            {
                // The non-BAV tree has no final else. A Konzept tariff without ending 61, a
                // Doppel-Invest or fund-linked product without Comfort, and a product matching no
                // condition all produce no module.
                if (_prod.IstDaxRente())
                {
                    if (elementarprodukt.HatPflegeoption())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.2")
                        {
                            VariantenNrInReport = 3001,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("3_N1.1")
                        {
                            VariantenNrInReport = 3000,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstKonzeptTarif())
                {
                    // Same ending test as in the BAV Konzept branch, but it selects variant
                    // 3_N1.3.
                    if (TarifEndung(elementarprodukt, 2) == 61)
                    {
                        druckInfo = new BT_DruckInfo("3_N1.3")
                        {
                            VariantenNrInReport = 3002,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstSofortbeginnendeRente())
                {
                    // An immediate pension whose one-digit ending from TarifEndung is 4 gets
                    // 3_N1.19; every other immediate pension gets 3_N1.10.
                    if (TarifEndung(elementarprodukt, 1) == 4)
                    {
                        druckInfo = new BT_DruckInfo("3_N1.19")
                        {
                            VariantenNrInReport = 3018,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("3_N1.10")
                        {
                            VariantenNrInReport = 3009,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstInvestGarant())
                {
                    // Outside BAV the care option alone decides; direct insurance is not checked.
                    if (elementarprodukt.HatPflegeoption())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.14")
                        {
                            VariantenNrInReport = 3013,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("3_N1.13")
                        {
                            VariantenNrInReport = 3012,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstDoppelInvestRente())
                {
                    // Doppel-Invest is tested before the general fund-linked check, so such a
                    // product never reaches the 3_N1.15 branch.
                    if (elementarprodukt.IstComfortRente())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.16")
                        {
                            VariantenNrInReport = 3015,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstFondsgebunden())
                {
                    if (elementarprodukt.IstComfortRente())
                    {
                        druckInfo = new BT_DruckInfo("3_N1.15")
                        {
                            VariantenNrInReport = 3014,
                            Abstand = BT_BausteinAbstand.NixVorher
                        };
                    }
                }
                else if (elementarprodukt.IstVorteilsRente())
                {
                    // Reached only by products that are none of Dax, Konzept, immediate,
                    // InvestGarant, Doppel-Invest or fund-linked.
                    druckInfo = new BT_DruckInfo("3_N1.20")
                    {
                        VariantenNrInReport = 3019,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (elementarprodukt.IstComfortRente())
                {
                    druckInfo = new BT_DruckInfo("3_N1.8")
                    {
                        VariantenNrInReport = 3007,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (elementarprodukt.IstSofortbeginnendeRente() && elementarprodukt.HatHinterbliebenenrente())
                {
                    druckInfo = new BT_DruckInfo("3_N1.10")
                    {
                        VariantenNrInReport = 3009,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (elementarprodukt.HatRentengarantiezeit())
                {
                    // A pension guarantee period gets 3_N1.11 only if no earlier product-type flag
                    // matched.
                    druckInfo = new BT_DruckInfo("3_N1.11")
                    {
                        VariantenNrInReport = 3010,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
                else if (TarifEndung(elementarprodukt, 2) == 3)
                {
                    // Last chance for a module: a two-digit tariff ending of 3 selects 3_N1.23.
                    druckInfo = new BT_DruckInfo("3_N1.23")
                    {
                        VariantenNrInReport = 3022,
                        Abstand = BT_BausteinAbstand.NixVorher
                    };
                }
            }

            // The footer and variables are attached only after the tree has chosen a variant, so a
            // product without a variant leaves the list unchanged.
            if (druckInfo != null)
            {
                // Ist ein Fußbaustein belegt -> auswechseln
                if (_druckFuss != null)
                {
                    druckInfo.FussBaustein = _druckFuss;
                }

                // Every chosen variant receives the Fonds text from LiefereTextVariableBT003_N_Z6,
                // whether or not the product is fund-linked.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Fonds", LiefereTextVariableBT003_N_Z6(_prod)));

                // At most one module is appended per call.
                m_variantenListe.Add(druckInfo);
            }
        }

        /// <summary>
        /// Kapitel 1.4 - Welche versicherte Person erhält die Rente im Leistungsfall? 
        /// der Baustein beschreibt wer die Rente im Leistungsfall erhält "BT003_N_Z1_Kapitel  Welche versicherte Person erhält die Rente im Leistungsfall?" 
        /// </summary>
        /// <param name="_prod"></param>
        public void LiefereBaustein_BT003_N2(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // wenn für die aktuelle Sparte kein Produkt übergeben wurden ist, so wird das Kapitel übersprungen
            if (_prod == null)
            {
                // Nothing is added, so the chapter is missing from the printout.
                return;
            }

            BT_Elementarprodukt hauptversicherung = _prod.GetHauptVersicherung();
            // This person supplies the Welcher text, the birth date and the final age below.
            BT_Person welcher = _prod.GetVersichertePersonHV(base.PartnerListe);
            // Collected separately and assigned as a whole at the end, replacing the module's
            // variable list.
            List<BT_DruckVarWert> variablenliste = new List<BT_DruckVarWert>();

            BT_DruckInfoGruppen druckInfo_0_N_Z_x = null;

            // A survivor's pension selects 3_N2.2 with report number 3201; otherwise 3_N2.1 with
            // 3200 is used. No spacing is set here, unlike the modules above.
            if (hauptversicherung.HatHinterbliebenenrente())
            {
                druckInfo_0_N_Z_x = new BT_DruckInfoGruppen("3_N2.2")
                {
                    VariantenNrInReport = 3201
                };
            }
            else
            {
                druckInfo_0_N_Z_x = new BT_DruckInfoGruppen("3_N2.1")
                {
                    VariantenNrInReport = 3200
                };
            }

            // Ist ein Fußbaustein belegt -> auswechseln
            if (_druckFuss != null)
            {
                druckInfo_0_N_Z_x.FussBaustein = _druckFuss;
            }


            // Opens a module group that later entries attach to; the group is closed after
            // LiefereBaustein_BT003_N_Z2 has run.
            druckInfo_0_N_Z_x.ErsterBausteinInGruppe = true;
            druckInfo_0_N_Z_x.AnGruppeAnhaengen = true;
            variablenliste.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(welcher)));

            if (welcher.Geburtsdatum_DateTime != null)
            {
                // Dates use the fixed pattern dd.MM.yyyy, e.g. 5 March 1980 becomes "05.03.1980".
                variablenliste.Add(new BT_DruckVarWert("Gebdat", ((DateTime)welcher.Geburtsdatum_DateTime).ToString("dd.MM.yyyy")));
            }
            else
            {
                // An unknown birth date prints as empty text rather than a placeholder.
                variablenliste.Add(new BT_DruckVarWert("Gebdat", ""));
            }

            if (hauptversicherung.HatHinterbliebenenrente())
            {
                // If there is no co-insured person, GebdatMVP is omitted entirely, while HProz is
                // still added.
                BT_Person mitPerson = _prod.GetMitVersichertePersonHV(base.PartnerListe);

                if (mitPerson != null)
                {
                    if (mitPerson.Geburtsdatum_DateTime != null)
                    {
                        variablenliste.Add(new BT_DruckVarWert("GebdatMVP", ((DateTime)mitPerson.Geburtsdatum_DateTime).ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("GebdatMVP", ""));
                    }
                }

                // The level from Stufe is printed with a percent sign, e.g. 60 becomes "60 %".
                variablenliste.Add(new BT_DruckVarWert("HProz", Stufe(_prod) + " %"));
            }



            if (hauptversicherung.Beginn_DateTime != null)
            {
                variablenliste.Add(new BT_DruckVarWert("VBeginn", ((DateTime)hauptversicherung.Beginn_DateTime).ToString("dd.MM.yyyy")));
            }
            else
            {
                // A missing start date prints a visible placeholder, unlike the empty birth date.
                variablenliste.Add(new BT_DruckVarWert("VBeginn", "<nicht vorhanden>"));
            }
            // The benefit start date comes from BeginnLeistung on the base class and uses the same
            // date format.
            variablenliste.Add(new BT_DruckVarWert("RenBeg", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.yyyy")));

            // Final age is the insured person's age at the expiry date of the main insurance, as
            // computed by Lebensalter.
            variablenliste.Add(new BT_DruckVarWert("Endalt", welcher.Lebensalter(hauptversicherung.Ablauf_DateTime).ToString()));

            // Overwrites any entries the module already held in its variable list.
            druckInfo_0_N_Z_x.VariablenListe = variablenliste;

            // The group head must be appended before the call below, so that the entries added by
            // that call follow it inside the group.
            m_variantenListe.Add(druckInfo_0_N_Z_x);

            // Passes true and the same footer on, so the follow-on module uses the caller's footer
            // as well.
            LiefereBaustein_BT003_N_Z2(_prod, true, _druckFuss);

            // Marks whatever entry is now last as the end of the group. If the call above added
            // nothing, this is the group head itself, which then both opens and closes the group.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
