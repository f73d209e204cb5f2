/*
 * Builds the payment section of a life-insurance print by appending print modules (BT_DruckInfo
 * and subclasses), each filled with placeholder/value pairs, to the shared m_variantenListe. A
 * header module opens the group. A main contract line follows, its module and contract text chosen
 * by product type, with its payment mode, net flag and premium. Optional lines can follow for a
 * special follow-up or single premium, a premium deposit, death cover (from _todProd), health and
 * accident add-ons, bAV financing, and top-ups. A closing module with payment-method checkboxes
 * and an optional reinvestment or deposit module come last, and the final module is flagged as the
 * end of the group. The list order is the print order, so the sequence of appends must be kept;
 * the method also reads the shared fields _todProd, _aktion202, _aktion206 and _antragCloud.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Ausgeben eines Baustein mit Informationen zur Beitragszahlung
        /// </summary>
        /// <param name="_prod">Lebenversicherung Hauptprodukt</param>
        /// <param name="_fuss">Ggf. Fußbaustein</param>
        private void AusgebenBeitragszahlungsBlock(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // Reused for every module built below. It stays null only if none of the product
            // checks in the if/else chain matches, which suppresses the main contract line.
            BT_DruckInfo variante = null;
            // Collects the placeholder values for the main contract line. Later modules get their
            // own new lists, so a value added here never reaches them.
            List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();

            // Hauptversicherung aus Produkt ermitteln
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            // Nullable result. In C#, comparing null with < or >= yields false, so with no ending
            // both the "< 2900" and ">= 2900" tests below fail and the chain falls through to the
            // next check.
            int? endung = TarifEndung(hv, 4);

            BT_BestandsaktionDaten aktion = base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

            // Header module that opens the group; it is the only module here flagged as
            // ErsterBausteinInGruppe, and the last line of the method closes the same group.
            BT_DruckInfoErweitert blockLeben = new BT_DruckInfoErweitert("0_100B001")
            {
                VariantenNrInReport = 20,
                Abstand = BT_BausteinAbstand.Anfangseinzug,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true,
                ZusatzInfo = BT_BausteinZusatzInfo.NachLastschriftMandat,
            };
            // The two AddDeleteZeile calls differ only in their first argument. It is 2 when there
            // is neither a health nor an accident add-on, and 3 when at least one of them exists.
            if (base.TAA.GetKrankenProdukt() == null && base.TAA.GetUnfallZusatzProdukt() == null)
            {
                blockLeben.AddDeleteZeile(2, 1);
            }
            else
            {
                blockLeben.AddDeleteZeile(3, 1);
            }
            // Appended before any other module of this method, so it is always printed first in
            // the block.
            m_variantenListe.Add(blockLeben);

            // Only the first matching product check runs, so a product meeting several checks gets
            // the text of the earliest one. Some checks test the product (_prod) and others the
            // main insurance (hv).
            if (_prod.IstBestattungsvorsorge())
            {
                variante = new BT_DruckInfo("9_100B1")
                {
                    VariantenNrInReport = 6050,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe.Add(new BT_DruckVarWert("Vertrag", "Bestattungsvorsorge"));
            }
            else if (_prod.IstHauptversicherungBieneMaja())
            {
                // Main-insurance variant whose contract text is assembled piece by piece in
                // mfGesamt2 rather than picked from a fixed list.
                variante = new BT_DruckInfo("7_100B1")
                {
                    VariantenNrInReport = 5760,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };

                // Example: a fund-linked pension tariff (not matching IstDaxRente or
                // IstInvestGarant) with Einmalig_6 gives "Fondsgebundene " + "Rentenversicherung "
                // + "gegen Einmalbeitrag".
                string mfGesamt2 = "";
                if (hv.IstDaxRente())
                {
                    mfGesamt2 += "DAX®-";
                }
                // The prefix from IstDaxRente stays in front of whichever text is added here. With
                // endung null or below 2900, an IstInvestGarant tariff is handled by the
                // IstRententarif test instead.
                if (hv.IstInvestGarant() && endung >= 2900)
                {
                    mfGesamt2 += "Rentenversicherung InvestGarant";
                }
                else if (hv.IstRententarif())
                {
                    if (hv.IstFondsgebunden())
                        mfGesamt2 += "Fondsgebundene ";
                    mfGesamt2 += "Rentenversicherung ";
                }
                else
                {
                    mfGesamt2 += "Schulunfähigkeits-Versicherung ";
                }
                // The suffix is appended only for the single-premium mode; for any other mode the
                // text keeps the trailing space from the branch above.
                if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    mfGesamt2 += "gegen Einmalbeitrag";
                }
                // Danach Text printen.
                varListe.Add(new BT_DruckVarWert("Vertrag", mfGesamt2));
            }
            else if (_prod.IstNES())
            {
                variante = new BT_DruckInfo("304_B1")
                {
                    VariantenNrInReport = 17020,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe.Add(new BT_DruckVarWert("Vertrag", "Risikoversicherung"));
            }
            else if (_prod.IstIbu() || _prod.IstSbu() || hv.IstSgu())
            {
                variante = new BT_DruckInfo("5_100B1")
                {
                    VariantenNrInReport = 5030,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (hv.IstSgu())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Grundfähigkeits-Versicherung"));
                }
                else if (_prod.HatSchuelerBU(base.PersonenListe))
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Schulunfähigkeits-Versicherung"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Berufsunfähigkeits-Versicherung"));
                }
            }
            else if (_prod.IstZulagenRente())
            {
                variante = new BT_DruckInfo("1_100B1")
                {
                    VariantenNrInReport = 3030,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                // Checked in this order, so an IstInvestGarant tariff always gets its own text
                // even when it also meets IstVorteilsRente or IstFondsgebunden.
                if (hv.IstInvestGarant())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "ZulagenRente InvestGarant"));
                }
                else if (hv.IstVorteilsRente())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Vorteils-ZulagenRente Doppel-Invest"));
                }
                else if (hv.HatSicherungskonzept())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene ZulagenRente Doppel-Invest"));
                }
                else if (hv.IstFondsgebunden())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene ZulagenRente"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "ZulagenRente"));
                }
            }
            else if (_prod.IstBasisRente())
            {
                variante = new BT_DruckInfo("2_100B1")
                {
                    VariantenNrInReport = 3580,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                // IstDaxRente wins over every other check. Within IstInvestGarant,
                // IstVorteilsRente only selects between two texts, while outside it
                // IstVorteilsRente has its own branch.
                if (hv.IstDaxRente())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "DAX®-BasisRente"));
                }
                else if (hv.IstInvestGarant())
                {
                    if (hv.IstVorteilsRente())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Vorteils-BasisRente InvestGarant"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "BasisRente InvestGarant"));
                    }
                }
                else if (hv.IstVorteilsRente())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Vorteils-BasisRente Doppel-Invest"));
                }
                else if (hv.IstSofortbeginnendeRente())
                {
                    if (hv.IstFondsgebunden())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Sofort beginnende Fondsgebundene BasisRente Doppel-Invest"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Sofort beginnende BasisRente"));
                    }
                }
                else if (hv.IstKonzeptTarif())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Konzept-BasisRente"));
                }
                else if (hv.IstFondsgebunden())
                {
                    if (hv.IstDoppelInvestRente())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene BasisRente Doppel-Invest"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene BasisRente "));
                    }
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "BasisRente"));
                }
            }
            else if (_prod.IstPflegeRente())
            {
                variante = new BT_DruckInfo("6_100B1")
                {
                    VariantenNrInReport = 5310,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe.Add(new BT_DruckVarWert("Vertrag", "Pflegerenten-Versicherung"));
            }
            else if (hv.IstPrivateRente())
            {
                variante = new BT_DruckInfo("3_100B1")
                {
                    VariantenNrInReport = 4010,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_prod.IstBav())
                {
                    // Order matters here: IstVorteilsRente together with IstFondsgebunden is
                    // tested before HatSicherungskonzept and IstKonzeptTarif, while
                    // IstVorteilsRente alone is tested only after IstFondsgebunden.
                    if (hv.IstInvestGarant())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "BetriebsRente InvestGarant"));
                    }
                    else if (hv.IstVorteilsRente() && hv.IstFondsgebunden())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene VorteilsRente"));
                    }
                    else if (hv.HatSicherungskonzept())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene BetriebsRente Doppel-Invest"));
                    }
                    else if (hv.IstKonzeptTarif())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Konzept-BetriebsRente"));
                    }
                    else if (hv.IstFondsgebunden())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene BetriebsRente"));
                    }
                    else if (hv.IstVorteilsRente())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "VorteilsRente"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "BetriebsRente"));
                    }
                }
                else if (hv.IstDaxRente())
                {
                    if (hv.IstVorteilsRente())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "DAX®-VorteilsRente"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "DAX®-Rente"));
                    }
                }
                else if (hv.IstVorteilsRente())
                {
                    // Example: endung 2800 selects the first text and endung 2950 the second. With
                    // endung null neither matches, and HatSicherungskonzept decides next.
                    if (hv.IstInvestGarant() && endung < 2900)
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "VorteilsRente OptimumGarant"));
                    }
                    else if (hv.IstInvestGarant() && endung >= 2900)
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "VorteilsRente InvestGarant"));
                    }
                    else if (hv.HatSicherungskonzept())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "VorteilsRente Doppel-Invest"));
                    }
                    else if (hv.IstFondsgebunden())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene VorteilsRente"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "VorteilsRente"));
                    }
                }
                else if (hv.IstSofortbeginnendeRente())
                {
                    if (hv.IstFondsgebunden())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Sofort beginnende Fondsgebundene PrivatRente Doppel-Invest"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Sofort beginnende PrivatRente"));
                    }
                }
                else if (hv.IstKonzeptTarif())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Konzept-PrivatRente"));
                }
                else if (hv.IstFondsgebunden())
                {
                    // Same ending split as in the IstVorteilsRente sub-chain above, applied to the
                    // fund-linked private pension.
                    if (hv.IstInvestGarant() && endung < 2900)
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "PrivatRente OptimumGarant"));
                    }
                    else if (hv.IstInvestGarant() && endung >= 2900)
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "PrivatRente InvestGarant"));
                    }
                    else if (hv.HatSicherungskonzept())
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene PrivatRente Doppel-Invest"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene PrivatRente "));
                    }
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "PrivatRente"));
                }
            }
            else if (_prod.IstVWL())
            {
                variante = new BT_DruckInfo("8_100B1")
                {
                    VariantenNrInReport = 5820,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe.Add(new BT_DruckVarWert("Vertrag", "VWL-Lebensversicherung"));
            }
            else if (_prod.IstKapitalisierungsTarif())
            {
                variante = new BT_DruckInfo("10_B001")
                {
                    VariantenNrInReport = 7550,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe.Add(new BT_DruckVarWert("Vertrag", "Kapitalisierungstarif"));
            }
            else if (_prod.IstKapitalLebensversicherung() || _prod.IstRisikoLebensversicherung())
            {
                variante = new BT_DruckInfo("4_100B1")
                {
                    VariantenNrInReport = 4550,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };


                // The two-digit ending 23 is tested before everything else. Ending 11 with a
                // fund-linked tariff yields the same text as the later IstFondsgebunden branch.
                if (TarifEndung(hv, 2) == 23)
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Lebenslange Todesfallversicherung"));
                else if (TarifEndung(hv, 2) == 11 && hv.IstFondsgebunden())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene Lebensversicherung"));
                }
                else if (hv.IstKonzeptTarif())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Konzept-Lebensversicherung"));
                }
                else if (hv.IstFondsgebunden())
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Fondsgebundene Lebensversicherung"));
                }
                else if (hv is BT_TodesfallAbsicherung)
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Risiko-Lebensversicherung"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Kapital-Lebensversicherung"));
                }
            }

            // Skipped when no product branch matched. The modules below are still considered, so
            // the block can exist without a main contract line.
            if (variante != null)
            {
                if (_fuss != null)
                    variante.FussBaustein = _fuss;

                varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

                // Set to true if any rider uses Beitragsverrechnung_08 for its surplus. The loop
                // does not stop early, but extra matches do not change the result.
                bool beitragsVerrechnung = false;
                foreach (BT_Elementarprodukt zusatz in _prod.GetZusatzVersicherungen())
                {
                    if (zusatz.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        beitragsVerrechnung = true;
                }
                // The "netto" placeholder gets the word "netto" when the main insurance has a
                // premium deduction or a rider offsets premiums, and an empty string otherwise.
                if (hv.HatBeitragsabzug() || beitragsVerrechnung)
                {
                    varListe.Add(new BT_DruckVarWert("netto", "netto"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("netto", ""));
                }

                // Pension-care products with two-digit ending 11 or 12 print hv's Anfangsbeitrag
                // directly, bypassing the net premium helper used for all other products.
                if (_prod.IstPflegeRente() && (TarifEndung(hv, 2) == 11 || TarifEndung(hv, 2) == 12))
                {
                    // Takes the first Anfangsbeitrag entry. A missing entry or amount prints the
                    // visible marker "<Fehler>" instead of failing.
                    BT_Beitrag beitrag = hv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
                    if (beitrag != null && beitrag.Betrag.HasValue)
                    {
                        varListe.Add(new BT_DruckVarWert("btrg", beitrag.Betrag.Value.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("btrg", "<Fehler>"));
                    }
                }
                else
                {
                    // The helper returns a formatted string. Null, "0,00" and "NULL" all count as
                    // no premium and trigger the fallback below.
                    string betrag = BeitragNettoGemaessZahlweise(_prod);
                    if (betrag != null && betrag != "0,00" && betrag != "NULL")
                    {
                        varListe.Add(new BT_DruckVarWert("btrg", betrag + " EUR"));
                    }
                    else
                    {
                        // Fallback to GetBruttoNettoBeitragWert. The ?? never applies because null
                        // is excluded just before; only a null value prints "<Fehler>".
                        if (_prod.GetBruttoNettoBeitragWert() != null)
                        {
                            varListe.Add(new BT_DruckVarWert("btrg", (_prod.GetBruttoNettoBeitragWert() ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                        else
                        {
                            varListe.Add(new BT_DruckVarWert("btrg", "<Fehler>"));
                        }
                    }
                }

                // The list is attached only after all four placeholders (Vertrag, zw, netto, btrg)
                // are filled.
                variante.VariablenListe = varListe;

                m_variantenListe.Add(variante);
            }

            // Einmalbeitraege
            BT_Beitrag einmalbeitrag = hv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();

            // Prüfung auf Gr. 4 wegen Sonderregelung
            if (_prod.IstPflegeRente() && (TarifEndung(hv, 2) == 11 || TarifEndung(hv, 2) == 12))
            {
                // All four values must be present, because the date and the amount are
                // dereferenced through .Value below. Note that einmalbeitrag holds hv's first
                // Folgebeitrag entry.
                if (einmalbeitrag != null && einmalbeitrag.Erhebung != null && einmalbeitrag.Erhebung.Von_DateTime != null && einmalbeitrag.Betrag != null)
                {
                    // Uses the same module id and report number as the pension-care main line, so
                    // it prints as a second line of the same kind.
                    variante = new BT_DruckInfo("6_100B1")
                    {
                        VariantenNrInReport = 5310,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        AnGruppeAnhaengen = true
                    };

                    // A new list, so the main line's values set above are not changed.
                    varListe = new List<BT_DruckVarWert>();
                    // Ending 11 prints a follow-up premium from the start date with hv's desired
                    // payment mode. Ending 12 prints an extra single premium on that date with the
                    // mode text "einmalig".
                    if (TarifEndung(hv, 2) == 11)
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Folgebeitrag ab " + einmalbeitrag.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                        varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(hv.GewuenschteZahlungsweise)));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("Vertrag", "Zusätzlicher Einmalbeitrag am " + einmalbeitrag.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                        varListe.Add(new BT_DruckVarWert("zw", "einmalig"));
                    }
                    // The net flag is always empty for this line, regardless of premium deduction
                    // or offsetting.
                    varListe.Add(new BT_DruckVarWert("netto", ""));
                    varListe.Add(new BT_DruckVarWert("btrg", einmalbeitrag.Betrag.Value.ToString("N2") + " EUR"));

                    variante.VariablenListe = varListe;
                    m_variantenListe.Add(variante);
                }
            }

            // Prüfung auf vorhandenes Beitragsdepot
            if (_prod.HatBeitragsdepot())
            {
                // Module for an existing premium deposit. A null deposit value is printed as zero
                // through the ?? fallback.
                BT_Beitragsdepot depot = _prod.Beitragsdepot;
                variante = new BT_DruckInfo("0_100B5.2")
                {
                    VariantenNrInReport = 365,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                // Adds to the module's own VariablenListe instead of replacing it as the other
                // modules do.
                variante.VariablenListe.Add(new BT_DruckVarWert("DepotBetrag", (depot.Wert ?? decimal.Zero).ToString("N2") + " EUR"));

                if (_fuss != null)
                {
                    variante.FussBaustein = _fuss;
                }
                m_variantenListe.Add(variante);
            }

            //Todesfallprodukt
            if (_todProd != null && _prod.IstBasisRente())
            {
                // Death-cover line, printed only when a separate death-cover product (_todProd)
                // exists and the main product is IstBasisRente. It reuses the IstBasisRente module
                // id and report number with a fixed contract text.
                variante = new BT_DruckInfo("2_100B1")
                {
                    VariantenNrInReport = 3580,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                varListe = new List<BT_DruckVarWert>();
                varListe.Add(new BT_DruckVarWert("Vertrag", "Risiko-Lebensversicherung"));
                if (_fuss != null)
                {
                    variante.FussBaustein = _fuss;
                }
                varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(_todProd.GetZahlweise())));

                bool beitragsVerrechnung = false;
                foreach (BT_Elementarprodukt zusatz in _todProd.GetZusatzVersicherungen())
                {
                    if (zusatz.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        beitragsVerrechnung = true;
                }
                // Same net-flag rule as the main line, but applied to _todProd's own main
                // insurance and riders.
                if (_todProd.GetHauptVersicherung().HatBeitragsabzug() || beitragsVerrechnung)
                {
                    varListe.Add(new BT_DruckVarWert("netto", "netto"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("netto", ""));
                }

                // Unlike the main line, only null and "0,00" count as missing here. The helper is
                // called up to three times with the same argument.
                if (BeitragNettoGemaessZahlweise(_todProd) != null && BeitragNettoGemaessZahlweise(_todProd) != "0,00")
                {
                    varListe.Add(new BT_DruckVarWert("btrg", BeitragNettoGemaessZahlweise(_todProd) + " EUR"));
                }
                else
                {
                    if (_todProd.GetBruttoNettoBeitragWert() != null)
                    {
                        varListe.Add(new BT_DruckVarWert("btrg", (_todProd.GetBruttoNettoBeitragWert() ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("btrg", "<Fehler>"));
                    }
                }

                variante.VariablenListe = varListe;
                m_variantenListe.Add(variante);
            }

            // Krankenzusatz anhängen
            if ((base.TAA.GetKrankenProdukt() != null) && (!_prod.IstHauptversicherungBieneMaja()))
            {
                // Separator group for the health add-on when the main insurance does not meet
                // IstHauptversicherungBieneMaja; the IstHauptversicherungBieneMaja case is handled
                // in the else branch below.
                BT_DruckInfoGruppen trennerVariante = new BT_DruckInfoGruppen("5_100B1a")
                {
                    VariantenNrInReport = 5031,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    trennerVariante.FussBaustein = _fuss;

                // Picks the first tariff whose TarifID is TG6, TA6 or TS6 from the health product.
                BT_Tarif tariff = base.TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>().Where(p => (p.TarifID == "TG6" || p.TarifID == "TA6" || p.TarifID == "TS6")).FirstOrDefault();

                varListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Vertrag", "Krankentagegeld-Versicherung") };
                // The premium shown is the first total-premium entry whose payment mode equals the
                // tariff's desired mode, and that same entry's mode fills "zw".
                BT_Beitrag beitrgWertSummeItem =
                    (from BT_Beitrag _btrg
                    in tariff.Beitrag
                    where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                    && _btrg.Zahlungsweise == tariff.GewuenschteZahlungsweise
                    select _btrg).FirstOrDefault();
                if (beitrgWertSummeItem != null && beitrgWertSummeItem.Betrag != null)
                {
                    varListe.Add(new BT_DruckVarWert("btrg", beitrgWertSummeItem.Betrag.Value.ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(beitrgWertSummeItem.Zahlungsweise)));
                }
                else
                {
                    // If no matching entry or amount is found, both placeholders print a visible
                    // "<nicht gefunden>" marker.
                    varListe.Add(new BT_DruckVarWert("btrg", "<nicht gefunden>"));
                    varListe.Add(new BT_DruckVarWert("zw", "<nicht gefunden>"));
                }

                // Leistungsdaten der Krankenversicherung abhängig von der Zahlweise ausgeben
                BT_ST_Zahlungsweise paymentMode = BT_ST_Zahlungsweise.Monatlich_8;
                BT_DruckInfoErweitert leistungsKrankenvers;

                // Tries monthly, quarterly, half-yearly and yearly in that order, and stops at the
                // first mode whose total premium is above 10. Example: monthly 8.50 and quarterly
                // 25.50 stop at i = 1. The btrg and zw values were already added above, so this
                // search does not change them.
                const int cntZw = 4;
                for (int i = 0; i < cntZw; i++)
                {
                    switch (i)
                    {
                        case 0:
                            // monatlich
                            paymentMode = BT_ST_Zahlungsweise.Monatlich_8;
                            break;
                        case 1:
                            // vierteljährlich
                            paymentMode = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
                            break;
                        case 2:
                            // halbjährlich
                            paymentMode = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                            break;
                        case 3:
                            // jährlich
                            paymentMode = BT_ST_Zahlungsweise.Jaehrlich_1;
                            break;
                    }
                    beitrgWertSummeItem = (from BT_Beitrag _btrg in tariff.Beitrag
                                           where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                              && _btrg.Zahlungsweise == paymentMode
                                           select _btrg).FirstOrDefault();
                    if (beitrgWertSummeItem != null
                        && beitrgWertSummeItem.Betrag != null
                        && beitrgWertSummeItem.Betrag > 10)
                    {
                        break;
                    }
                }
                // Table module attached inside the separator group with DeleteObj set. It is built
                // without values from the loop above.
                leistungsKrankenvers = new BT_DruckInfoErweitert("Tab2")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.NachLastschriftMandat,
                    DeleteObj = true
                };

                // Attached as a group element, so it belongs to the separator and is not a
                // separate entry in m_variantenListe.
                trennerVariante.AddGruppeelemente(leistungsKrankenvers);

                trennerVariante.VariablenListe = varListe;

                // Krankenzusatz anhängen
                m_variantenListe.Add(trennerVariante);

            }
            // Krankenzusatz anhängen
            else if ((base.TAA.GetKrankenProdukt() != null) && (_prod.IstHauptversicherungBieneMaja()))
            {
                // Separator group for the health add-on when the main insurance meets
                // IstHauptversicherungBieneMaja; here two tariffs are summed.
                BT_DruckInfoGruppen trennerVariante = new BT_DruckInfoGruppen("5_100B1a")
                {
                    VariantenNrInReport = 5031,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    trennerVariante.FussBaustein = _fuss;

                // The premium sums the SG1 and PEG tariffs, each taken from the first
                // total-premium entry for its own desired payment mode.
                BT_Tarif secondTariff = base.TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>().Where(p => (p.TarifID == "SG1")).FirstOrDefault();
                BT_Tarif thirdTariff = base.TAA.GetKrankenProdukt().Elementarprodukt
                    .OfType<BT_Tarif>().Where(p => (p.TarifID == "PEG")).FirstOrDefault();

                varListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Vertrag", "Krankenzusatzversicherung") };


                // Abhängig von der Zahlweise ausgeben
                decimal GesamtBetrag = decimal.Zero;
                // Example: SG1 at 12.40 and PEG at 7.60 give GesamtBetrag 20.00. A tariff without
                // a matching entry adds nothing, so an all-zero sum can still be printed.
                BT_Beitrag _beitrgWertSummeItem =
                    (from BT_Beitrag _btrg
                     in secondTariff.Beitrag
                     where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                     && _btrg.Zahlungsweise == secondTariff.GewuenschteZahlungsweise
                     select _btrg).FirstOrDefault();
                if (_beitrgWertSummeItem != null && _beitrgWertSummeItem.Betrag != null)
                    GesamtBetrag += _beitrgWertSummeItem.Betrag ?? decimal.Zero;
                _beitrgWertSummeItem = (from BT_Beitrag _btrg
                                            in thirdTariff.Beitrag
                                        where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                           && _btrg.Zahlungsweise == thirdTariff.GewuenschteZahlungsweise
                                        select _btrg).FirstOrDefault();
                if (_beitrgWertSummeItem != null && _beitrgWertSummeItem.Betrag != null)
                    GesamtBetrag += _beitrgWertSummeItem.Betrag ?? decimal.Zero;

                // Always printed, even when neither tariff had a premium, in which case it shows
                // zero.
                varListe.Add(new BT_DruckVarWert("btrg", GesamtBetrag.ToString("N2") + " EUR"));

                // _beitrgWertSummeItem now holds the PEG entry, so "zw" comes from PEG alone. It
                // shows "<nicht gefunden>" if PEG has no amount, even when SG1 had one.
                if (_beitrgWertSummeItem != null && _beitrgWertSummeItem.Betrag != null)
                    varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(_beitrgWertSummeItem.Zahlungsweise)));
                else
                    varListe.Add(new BT_DruckVarWert("zw", "<nicht gefunden>"));

                // Leistungsdaten der Krankenversicherung
                BT_DruckInfoErweitert leistungsKrankenvers = new BT_DruckInfoErweitert("Tab2")
                {
                    DeleteObj = true,
                    ZusatzInfo = BT_BausteinZusatzInfo.NachLastschriftMandat
                };

                trennerVariante.AddGruppeelemente(leistungsKrankenvers);

                trennerVariante.VariablenListe = varListe;

                // Krankenzusatz anhängen
                m_variantenListe.Add(trennerVariante);

            }
            // UnfallZusatz anhängen
            if (base.TAA.GetUnfallZusatzProdukt() != null)
            {
                // Separator group for the accident add-on, built independently of the health
                // branches, so both can appear one after the other.
                BT_DruckInfoGruppen trennerVariante = new BT_DruckInfoGruppen("5_100B1a")
                {
                    VariantenNrInReport = 5031,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    trennerVariante.FussBaustein = _fuss;

                // The list starts with the add-on product's own payment mode; the contract text
                // follows.
                varListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(base.TAA.GetUnfallZusatzProdukt().GetZahlweise())) };

                // IstSgu is tested before IstBieneMaja, both on the main insurance; any other main
                // insurance gets the generic accident text.
                if (hv.IstSgu())
                {
                    // SGU
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Grundfähigkeit-UnfallSchutz"));
                }
                else if (hv.IstBieneMaja())
                {
                    // Biene Maja
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Biene Maja UnfallSchutz Kompakt"));
                }
                else
                {
                    // Alle anderen Unfall-Policen
                    varListe.Add(new BT_DruckVarWert("Vertrag", "Unfallversicherung"));
                }
                // Zusatzversicherungsbeitrag bestimmen
                BT_Beitrag beitrgWertSummeItem =
                    (from BT_Beitrag _btrg
                           in base.TAA.GetUnfallZusatzProdukt().Elementarprodukt.FirstOrDefault().Beitrag
                     where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                     && _btrg.Zahlungsweise == base.TAA.GetUnfallZusatzProdukt().GetZahlweise()
                     select _btrg).FirstOrDefault();
                // The premium comes from the add-on's first elementary product: the first
                // total-premium entry whose mode equals the add-on product's payment mode.
                if (beitrgWertSummeItem != null && beitrgWertSummeItem.Betrag != null)
                {
                    varListe.Add(new BT_DruckVarWert("btrg", beitrgWertSummeItem.Betrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("btrg", "<nicht gefunden>"));
                }


                // Leistungsdaten anhängen
                BT_DruckInfoErweitert leistungsUnfall = new BT_DruckInfoErweitert("Tab2")
                {
                    DeleteObj = true,
                    ZusatzInfo = BT_BausteinZusatzInfo.NachLastschriftMandat
                };
                trennerVariante.AddGruppeelemente(leistungsUnfall);

                trennerVariante.VariablenListe = varListe;

                // UnfallZusatz anhängen
                m_variantenListe.Add(trennerVariante);

            }


            // The bAV financing line picks its module by Finanzierungsform: Gummi gives 0_100B6.2,
            // Entgeldumwandlung gives 0_100B6.1, and any other value gives 0_100B6.3.
            if (_prod.IstBav())
            {
                BT_Beitrag beitragSumme;
                if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Gummi)
                    variante = new BT_DruckInfo("0_100B6.2")
                    {
                        VariantenNrInReport = 371,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        AnGruppeAnhaengen = true
                    };
                else if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                    variante = new BT_DruckInfo("0_100B6.1")
                    {
                        VariantenNrInReport = 370,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        AnGruppeAnhaengen = true
                    };
                else
                    variante = new BT_DruckInfo("0_100B6.3")
                    {
                        VariantenNrInReport = 372,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        AnGruppeAnhaengen = true
                    };

                if (_fuss != null)
                    variante.FussBaustein = _fuss;

                varListe = new List<BT_DruckVarWert>();
                // The employee label mentions the AVWL/VWL conversion when either the AVWL premium
                // or the VWL share of the gross premium is above zero.
                if (_prod.GetAvwlBeitrag() > decimal.Zero || _prod.GetBeitragWert(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL) > decimal.Zero)
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z77", "Arbeitnehmerbeitrag (inkl. AVWL/VWL-Umwandlung)"));
                else
                    varListe.Add(new BT_DruckVarWert("BT000_100_Z77", "Arbeitnehmerbeitrag "));

                // Takes the product's first total-premium entry regardless of payment mode, unlike
                // the add-on lines above, which match the mode.
                beitragSumme = (from BT_Beitrag _btrg
                                         in _prod.Beitrag
                                where _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                select _btrg).FirstOrDefault();
                varListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
                // Each of the employee, employer and total placeholders prints an empty string
                // when its amount is missing or not positive. A null employer premium makes the >
                // test false.
                if (_prod.GetAnVwlAvwlBeitrag() > decimal.Zero)
                    varListe.Add(new BT_DruckVarWert("btrgAN", _prod.GetAnVwlAvwlBeitrag().ToString("N2") + " EUR"));
                else
                    varListe.Add(new BT_DruckVarWert("btrgAN", ""));

                if (_prod.GetAgBeitrag() > decimal.Zero)
                    varListe.Add(new BT_DruckVarWert("btrgAG", (_prod.GetAgBeitrag() ?? decimal.Zero).ToString("N2") + " EUR"));
                else
                    varListe.Add(new BT_DruckVarWert("btrgAG", ""));

                if (beitragSumme != null && beitragSumme.Betrag != null)
                    varListe.Add(new BT_DruckVarWert("btrgGes", (beitragSumme.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                else
                    varListe.Add(new BT_DruckVarWert("btrgGes", ""));

                variante.VariablenListe = varListe;
                m_variantenListe.Add(variante);
            }
            // Appended after all premium lines and before the top-up modules, so its position in
            // the print follows this call order.
            AnhaengenBausteinBT000_100_A23(_prod, _fuss, true);

            // wenn ZulagenRente, PrivateRente oder BasisRente dann Anzeige, ob Zuzahlung einer Person (Drucken in LebenDruck)
            // wenn Biene Maja dann Abfrage bei einer Rentenversicherung
            if (_prod.IstBasisRente() || _prod.IstZulagenRente() || hv.IstPrivateRente() || (_prod.IstBieneMaja() && _prod.IstRententarif()))
            {
                // Top-ups are handled only for the product types in the condition above. If
                // HatZuzahlungen is true but the returned list is empty, neither the top-up
                // modules nor the no-top-up module is printed.
                if (_prod.HatZuzahlungen())
                {
                    List<BT_Beitrag> zuzahlungen = BT_Zuzahlungen.GetSortierteUndSaldierteZuzahlungen(_prod);

                    if (zuzahlungen.Count() > 0)
                    {
                        // Andere Zuzahlungen, Regelung
                        variante = new BT_DruckInfo("0_B7.1a")
                        {
                            VariantenNrInReport = 930,
                            Abstand = BT_BausteinAbstand.Anfangseinzug,
                            AnGruppeAnhaengen = true
                        };
                        if (_fuss != null)
                            variante.FussBaustein = _fuss;

                        // The top-up output is an intro module, one detail module per entry in
                        // list order, then a closing module.
                        m_variantenListe.Add(variante);

                        int i = 0;
                        foreach (BT_Beitrag zuzahlung in zuzahlungen)
                        {
                            i++;
                            variante = new BT_DruckInfo("0_B7.1b")
                            {
                                VariantenNrInReport = 931,
                                Abstand = BT_BausteinAbstand.EineZeile,
                                AnGruppeAnhaengen = true
                            };
                            if (_fuss != null)
                                variante.FussBaustein = _fuss;

                            varListe = new List<BT_DruckVarWert>();
                            // Each entry prints its start date as dd.MM.yyyy and its amount, and
                            // prints fixed German fallback texts when either value is missing.
                            if ((zuzahlung.Erhebung != null) && (zuzahlung.Erhebung.Von_DateTime != null))
                            {
                                varListe.Add(new BT_DruckVarWert("VBeginn", zuzahlung.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                            }
                            else
                            {
                                varListe.Add(new BT_DruckVarWert("VBeginn", "kein Termin vorhanden"));
                            }
                            if (zuzahlung.Betrag != null)
                            {
                                varListe.Add(new BT_DruckVarWert("Betrag", zuzahlung.Betrag.Value.ToString("N2") + " EUR"));
                            }
                            else
                            {
                                varListe.Add(new BT_DruckVarWert("Betrag", "keine Zuzahlung vorhanden"));
                            }
                            variante.VariablenListe = varListe;
                            m_variantenListe.Add(variante);
                        }
                        // The closing top-up module carries a direct-debit mandate checkbox that
                        // is always set to 1. FormularfeldBleiben follows _antragCloud.
                        variante = new BT_DruckInfo("0_B7.1c")
                        {
                            VariantenNrInReport = 932,
                            Abstand = BT_BausteinAbstand.EineZeile,
                            AnGruppeAnhaengen = true
                        };
                        variante.VariablenListe.Add(new BT_DruckVarWert("KLastschriftmandat", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        m_variantenListe.Add(variante);
                    }
                }
                else
                {
                    // Used when the product has no top-ups at all, in place of the three-part
                    // top-up output.
                    variante = new BT_DruckInfo("0_B7.2")
                    {
                        VariantenNrInReport = 935,
                        Abstand = BT_BausteinAbstand.Anfangseinzug,
                        AnGruppeAnhaengen = true
                    };
                    if (_fuss != null)
                        variante.FussBaustein = _fuss;

                    m_variantenListe.Add(variante);
                }
            }

            // The closing module is chosen from the main insurance. IstZulagenRente uses 1_100B2.4
            // when _aktion202 or _aktion206 is set. Anything not matched gets the default
            // 0_100B002.
            if (hv.IstBestattungsvorsorge())
            {
                variante = new BT_DruckInfo("9_100B2")
                {
                    VariantenNrInReport = 6055
                };
            }
            else if (hv.IstZulagenRente())
            {
                if (_aktion202 || _aktion206)
                {
                    variante = new BT_DruckInfo("1_100B2.4")
                    {
                        VariantenNrInReport = 3041
                    };
                }
                else
                {
                    variante = new BT_DruckInfo("1_100B2")
                    {
                        VariantenNrInReport = 3040
                    };
                }
            }
            else if (hv.IstVWL())
            {
                variante = new BT_DruckInfo("8_100B2")
                {
                    VariantenNrInReport = 5830
                };
            }
            else
                variante = new BT_DruckInfo("0_100B002")
                {
                    VariantenNrInReport = 21
                };

            varListe = new List<BT_DruckVarWert>();
            // Spacing, group membership and footer are set here once for whichever closing module
            // was chosen above.
            variante.AnGruppeAnhaengen = true;
            variante.Abstand = BT_BausteinAbstand.EineZeile;
            if (_fuss != null)
                variante.FussBaustein = _fuss;

            //Block Antrags-Baustein 
            BT_Antrag antrag = (base.TAA as BT_Antrag);
            // The "as" cast yields null when the object is not a BT_Antrag. vorNebenVers is then
            // false, and the payment checkboxes fall to the both-unchecked default.
            bool vorNebenVers = false;
            if (antrag != null && antrag.VorNebenVersicherung != null)
            {
                // True when any earlier or other insurance is a life insurance whose exit reason
                // is Nicht_wiederangelegt. This later selects the reinvestment module.
                if (antrag.VorNebenVersicherung.Any(p => p.ArtID == BT_ST_Fremdversicherungsart.Lebensversicherung && p.Abgangsgrund == BT_ST_Abgangsgrund.Nicht_wiederangelegt))
                {
                    vorNebenVers = true;
                }
            }

            // Zahlungsart EE checks KEEV, Lastschrift_1 leaves both unchecked, and any other value
            // checks KUeberweisung. Without an application or a payment type, both are unchecked
            // and kept as form fields.
            if (antrag != null && antrag.Zahlungsart != null)
            {
                if (antrag.Zahlungsart == BT_ST_Zahlungsart.EE)
                {
                    varListe.Add(new BT_DruckVarWert("KEEV", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    varListe.Add(new BT_DruckVarWert("KUeberweisung", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                else if (antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    varListe.Add(new BT_DruckVarWert("KEEV", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    varListe.Add(new BT_DruckVarWert("KUeberweisung", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("KEEV", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    varListe.Add(new BT_DruckVarWert("KUeberweisung", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("KEEV", 0) { Checkbox = true, FormularfeldBleiben = true });
                varListe.Add(new BT_DruckVarWert("KUeberweisung", 0) { Checkbox = true, FormularfeldBleiben = true });
            }
            // The employer-payment checkbox is 1 only when AvwlGewuenscht is true; false and null
            // both give 0.
            if (base.AvwlGewuenscht.HasValue)
            {
                if (base.AvwlGewuenscht.Value)
                {
                    varListe.Add(new BT_DruckVarWert("KZahlungArbeitgeber", 1) { Checkbox = true });
                }
                else
                {
                    varListe.Add(new BT_DruckVarWert("KZahlungArbeitgeber", 0) { Checkbox = true });
                }
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("KZahlungArbeitgeber", 0) { Checkbox = true });
            }

            variante.VariablenListe = varListe;
            // Appended before the X2 module call, which receives variante by reference.
            m_variantenListe.Add(variante);

            // Block Aufzahlung
            AusgebenBausteinBT000_100_X2(ref variante, _prod, _fuss, true);

            // The reinvestment module takes precedence: the premium-deposit checkbox module below
            // is used only when there is no such life insurance.
            if (vorNebenVers)
            {
                // Same filter as the one that set vorNebenVers, so when this branch runs it yields
                // at least one entry and the Count test below is met.
                IEnumerable<BT_VorNebenVersicherung> nebenVerlaengern = antrag.VorNebenVersicherung.Where(
                      p => p.ArtID == BT_ST_Fremdversicherungsart.Lebensversicherung && p.Abgangsgrund == BT_ST_Abgangsgrund.Nicht_wiederangelegt);

                variante = new BT_DruckInfo("0_100B1.2")
                {
                    VariantenNrInReport = 330,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    variante.FussBaustein = _fuss;

                varListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("KWiederanlage", 1) { Checkbox = true } };

                if (nebenVerlaengern.Count() > 0)
                {
                    // Uses the first contract number of the first matching insurance.
                    BT_Vertragsnummer vorVertragsnummer = nebenVerlaengern.First().Vertragsnummer.First();

                    // Without a policy number, an empty field 1070 wide is printed, kept as a form
                    // field only when _antragCloud is false; otherwise the number is filled in.
                    if (String.IsNullOrEmpty(vorVertragsnummer.Versicherungsscheinnummer))
                    {
                        varListe.Add(new BT_DruckVarWert("NummerWiederanlage", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 1070 });
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("NummerWiederanlage", vorVertragsnummer.Versicherungsscheinnummer));
                    }

                }
                variante.VariablenListe = varListe;
                m_variantenListe.Add(variante);
            }
            else if (_prod.HatBeitragsdepot())
            {
                // Premium-deposit checkbox module, always checked, printed when a deposit exists
                // and no reinvestment module was chosen.
                variante = new BT_DruckInfo("0_100B1.3")
                {
                    VariantenNrInReport = 331,
                    Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    variante.FussBaustein = _fuss;

                varListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("KBeitragsdepot", 1) { Checkbox = true } };
                variante.VariablenListe = varListe;
                m_variantenListe.Add(variante);
            }

            // Closes the group opened by the header module. The list already holds the modules
            // this method appended, so Last() cannot fail on an empty list.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
