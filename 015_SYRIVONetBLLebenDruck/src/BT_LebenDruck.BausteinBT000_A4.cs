/*
 * Builds print-block entries (BT_DruckInfo) for a life-insurance document and appends them to the
 * shared m_variantenListe; one block is also registered in m_inhaltsverzeichnis. Each method reads
 * the product's main insurance (GetHauptVersicherung) and looks up amounts for the leistungsart
 * values 119, 120 or 158. It then picks a template key with a VariantenNrInReport and fills named
 * variables such as Rente1 or GesRente1. AnhaengenBausteinBT000_A3 and AnhaengenBausteinBT000_A4
 * first check amounts for the current GetSzenario() and may append nothing. The values they print
 * are recomputed for fixed scenarios. Blocks land in the list in the order the methods are called,
 * so callers control the sequence.
 */
using System;
using SYRIVO.Net.BL.LebenBasis;
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Adds the hidden block 2_B1a.3 only for products whose main insurance reports
        /// IstInvestGarant or whose product reports IstDaxRente. The comparisons with true let any
        /// result other than true count as a non-match, so every other product returns without
        /// adding anything.
        /// </summary>
        private void AnhaengenBausteinBT002_B1a(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            #region A4
            if (!(_prod.GetHauptVersicherung().IstInvestGarant() == true) &&
               !(_prod.IstDaxRente() == true))
            {
                return;
            }

            // Variant 265 is printed inline rather than on a fresh page. It carries no variables,
            // so the template text is used as it stands.
            SYRIVO.Net.DM.Druck.BT_DruckInfo lDruckInfo1 = new SYRIVO.Net.DM.Druck.BT_DruckInfo("2_B1a.3")
            {
                VariantenNrInReport = 265,
                BausteinAufNeuerSeite = false,
            };

            // The assignment expression attaches one BT_Inhaltsverzeichnis object to the print
            // info and adds that same object to m_inhaltsverzeichnis. With EintragAnzeigen false,
            // the entry is registered but flagged not to be shown.
            m_inhaltsverzeichnis.Add(lDruckInfo1.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis
            {
                EintragAnzeigen = false
            });
            m_variantenListe.Add(lDruckInfo1);
            #endregion
        }

        /// <summary>
        /// Appends block BT000A3.2 when the current scenario gives a non-zero amount for
        /// leistungsart 119 or 120 at the end of the term. The block prints only the dates from
        /// Ueberschuesse, not the amounts themselves. It uses the full term, with no Abrufphase
        /// deduction.
        /// </summary>
        public void AnhaengenBausteinBT000_A3(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt Versicherung = _prod.GetHauptVersicherung();
            var szenario = GetSzenario();
            decimal? Rente1 = null;
            decimal? Rente2 = null;

            // For a Kapitalisierungstarif whose TarifEndung is 4, the lookup runs by month. Every
            // other case, including non-Kapitalisierungstarif products, looks up by whole years of
            // DauerInJahren, and a missing duration counts as 0.
            if(_prod.IstKapitalisierungsTarif())
            {
                if (TarifEndung(Versicherung) == 4)
                {
                    int monate = 0;
                    // Total months are years times 12 plus the extra months, with a missing part
                    // counting as 0. For example, 10 years and 6 months gives 120 + 6 = 126.
                    monate = Versicherung.Dauer.LaufzeitJahre.GetValueOrDefault() * 12;
                    monate += Versicherung.Dauer.LaufzeitMonate.GetValueOrDefault();

                    Rente1 = SucheBetragDecimalMonatsweise(_prod, monate, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario(), null);
                    Rente2 = SucheBetragDecimalMonatsweise(_prod, monate, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario(), null);
                }
                else
                {
                    Rente1 = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario(), null);
                    Rente2 = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario(), null);
                }
            }
            else
            {
                Rente1 = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario(), null);
                Rente2 = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario(), null);
            }


            // The block is skipped when both lookups found nothing.
            if (!Rente1.HasValue && !Rente2.HasValue)
            {
                return;
            }

            // A null compared with 0 is false, so a pair like null and 0 passes both checks and
            // still produces the block. Only two values that are both exactly zero suppress it.
            if (Rente1 == 0 && Rente2 == 0)
            {
                return;
            }

            SYRIVO.Net.DM.Druck.BT_DruckInfo lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000A3.2")
            {
                VariantenNrInReport = 30,
                Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Mittel,
            };

            System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> lDruckVarWertList = new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            // BWR_Jahr is passed unchanged, while a period is appended to BWR_Datum, so Datum2
            // always ends with ".".
            lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
            lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));

            lDruckInfo.VariablenListe = lDruckVarWertList;

            m_variantenListe.Add(lDruckInfo);

        }

        /// <summary>
        /// Appends one of four BT000A4 templates showing monthly amounts (Rente1..Rente4) and
        /// totals (GesRente1..GesRente4) for four fixed scenarios. _artid selects the amount
        /// family, and _zuzahlung selects the variant computed from additional payments for artid
        /// 119. _anhaengen is copied to AnGruppeAnhaengen.
        /// </summary>
        public void AnhaengenBausteinBT000_A4(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt Versicherung = _prod.GetHauptVersicherung();
            // The term used for the lookups is the contract duration minus the Abrufphase, floored
            // at zero, with missing values counting as 0. For example, 30 years with a 5-year
            // Abrufphase gives 25, and a 35-year Abrufphase on a 30-year term gives 0 rather than
            // -5.
            int laufzeit = Math.Max(Versicherung.DauerInJahren().GetValueOrDefault() - Versicherung.GetAbrufphaseJahre().GetValueOrDefault(), 0);

            decimal? Rente1 = null;
            decimal? Rente2 = null;

            // Only artid 119 and 158 fill the two amounts. Any other artid leaves both null, so
            // the method returns at the first check and appends nothing.
            if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    Rente1 = RenteAusBwrAusZuzahlungen(_prod, GetSzenario());
                    Rente2 = KapitalabfindungAusBwrAusZuzahlungen(_prod, GetSzenario());
                }
                else
                {
                    Rente1 = SucheBetragDecimal(_prod, laufzeit, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario(), null);
                    Rente2 = SucheBetragDecimal(_prod, laufzeit, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario(), null);
                }
            }
            else if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158)
            {
                // For artid 158 the check uses the amounts that include additional payments,
                // regardless of _zuzahlung.
                Rente1 = BwrMtlRenteInclZuzahlungen(_prod,GetSzenario());
                Rente2 = BwrKapitalInclZuzahlungen(_prod, GetSzenario());
            }

            // These checks use the current GetSzenario() only to decide whether to print at all.
            // The printed values below are recalculated for the fixed scenarios.
            if (!Rente1.HasValue && !Rente2.HasValue)
            {
                return;
            }

            // As in A3, a null paired with a zero is not caught here, so that combination still
            // produces a block.
            if (Rente1 == 0 && Rente2 == 0)
            {
                return;
            }

            SYRIVO.Net.DM.Druck.BT_DruckInfo lDruckInfo = null;

            // Template choice: fondsgebunden with IstInvestmentorientierteRente_R gives BT000A4.4
            // (33), and fondsgebunden otherwise gives BT000A4.5 (34). Not fondsgebunden but
            // IstInvestmentorientierteRente_R gives BT000A4.2 (31), and neither gives BT000A4.3
            // (32). Each path assigns lDruckInfo, so it is never null below.
            if (Versicherung.IstFondsgebunden())
            {
                if(Versicherung.IstInvestmentorientierteRente_R())
                {
                    lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000A4.4")
                    {
                        VariantenNrInReport = 33,
                    };
                }
                else
                {
                    lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000A4.5")
                    {
                        VariantenNrInReport = 34,
                    };
                }
            }
            else if (Versicherung.IstInvestmentorientierteRente_R())
            {
                lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000A4.2")
                {
                    VariantenNrInReport = 31,
                };
            }
            else
            {
                lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000A4.3")
                {
                    VariantenNrInReport = 32,
                };
            }

            // Every A4 variant uses the large spacing, set once after the template choice instead
            // of in each initializer.
            lDruckInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Gross;

            System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> lDruckVarWertList =
                new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

            // The variable branches mirror the amount branches above. Because any artid other than
            // 119 and 158 already returned, the else branch is reached only for 158.
            if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    // In this branch the Rente values go through KonvertToString before being
                    // stored, while the GesRente values are passed to BT_DruckVarWert as returned.
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1))));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3))));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz))));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente4", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp))));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp)));
                }
                else
                {
                    // Without additional payments, both the per-scenario amounts and the totals
                    // are computed with the shortened laufzeit from above, so they match the term
                    // used in the presence check.
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", RenteMtlAusBewertungsreserven(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1, laufzeit)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", RenteMtlAusBewertungsreserven(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3, laufzeit)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", RenteMtlAusBewertungsreserven(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz, laufzeit)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente4", RenteMtlAusBewertungsreserven(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp, laufzeit)));

                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp)));
                }
            }
            else
            {
                // The artid 158 variables always include additional payments. As in the Zuzahlung
                // branch, only the Rente values are converted with KonvertToString.
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1))));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3))));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz))));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente4", BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp))));

                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente4", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelGp)));
            }


            lDruckInfo.VariablenListe = lDruckVarWertList;
            // Passes the caller's grouping choice through, so this block can be attached to the
            // group of the preceding block.
            lDruckInfo.AnGruppeAnhaengen = _anhaengen;

            m_variantenListe.Add(lDruckInfo);
        }

        /// <summary>
        /// Always appends exactly one block, unlike A3 and A4. It chooses 0_A4a.1 (36) when the
        /// current-scenario amount is missing or zero, and 0_A4a.2 (37) otherwise. Its variables
        /// cover only three scenarios (Szenario1_1, Szenario3_3, MittelDz) and leave out MittelGp.
        /// </summary>
        public void AnhaengenBausteinBT000_A4a(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt Versicherung = _prod.GetHauptVersicherung();
            // This is the same floored term as in A4. For example, a 20-year duration with a
            // 3-year Abrufphase gives 17.
            int laufzeit = Math.Max(Versicherung.DauerInJahren().GetValueOrDefault() - Versicherung.GetAbrufphaseJahre().GetValueOrDefault(), 0);

            decimal? Rente1 = null;

            // Only artid 119 and 158 set Rente1. For any other artid it stays null, which selects
            // variant 36 below.
            if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    Rente1 = RenteAusBwrAusZuzahlungen(_prod, GetSzenario());
                }
                else
                {
                    Rente1 = SucheBetragDecimal(_prod, laufzeit, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario(), null);
                }
            }
            else if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158)
            {
                Rente1 = BwrMtlRenteInclZuzahlungen(_prod, GetSzenario());
            }

            SYRIVO.Net.DM.Druck.BT_DruckInfo lDruckInfo = null;

            // Null and zero are treated alike here, so a product without a 119 or 158 amount still
            // gets the 0_A4a.1 text instead of being skipped.
            if (!Rente1.HasValue || Rente1 == 0)
            {
                lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_A4a.1")
                                 {
                                     VariantenNrInReport = 36,
                                 };
            }
            else
            {
                lDruckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_A4a.2")
                                 {
                                     VariantenNrInReport = 37,
                                 };
            }

            lDruckInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Gross;

            System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> lDruckVarWertList =
                new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

            // Rente values come from the "without" calculations (OhneBwr, or the amounts from
            // additional payments alone), and GesRente values from the matching totals. The else
            // branch serves 158 and also any other artid, since nothing returned earlier in this
            // method.
            if (_artid == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    // With additional payments, the amounts are passed to BT_DruckVarWert as
                    // returned, with no KonvertToString step.
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", GesamteRenteAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", GesamteRenteAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", GesamteRenteAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                }
                else
                {
                    // Rente and GesRente both use the shortened laufzeit, so changing its
                    // calculation shifts both columns together.
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", GesamteRenteMtlOhneBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", GesamteRenteMtlOhneBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", GesamteRenteMtlOhneBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                    lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwr(_prod, laufzeit, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                }
            }
            else
            {
                // For 158 and any other artid, the values include additional payments: without the
                // extra amount for Rente and with it for GesRente.
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente1", GesamteRenteMtlInclZuzahlungenOhneBwr(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente2", GesamteRenteMtlInclZuzahlungenOhneBwr(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Rente3", GesamteRenteMtlInclZuzahlungenOhneBwr(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente1", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario1_1)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente2", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Szenario3_3)));
                lDruckVarWertList.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GesRente3", GesamteRenteInclBWRInclZuzahlung(_prod, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.MittelDz)));
            }

            lDruckInfo.VariablenListe = lDruckVarWertList;
            lDruckInfo.AnGruppeAnhaengen = _anhaengen;

            // The block is flagged as the last of its group only when it joins a group. A
            // standalone block keeps whatever LetzterBausteinInGruppe value BT_DruckInfo starts
            // with.
            if (_anhaengen)
            {
                lDruckInfo.LetzterBausteinInGruppe = true;
            }

            m_variantenListe.Add(lDruckInfo);

        }
    }
}
