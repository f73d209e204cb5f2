/*
 * Builds print blocks N3 to N8 and N_Z2 for a life insurance product by appending configured
 * BT_DruckInfo or BT_DruckInfoGruppen entries to the shared m_variantenListe, so the order in
 * which these methods run is the order of the blocks. Each method reads the product and its main
 * insurance element from GetHauptVersicherung. It picks one block key and report variant number
 * through a chain of tariff checks, fills named print variables with formatted amounts, and sets
 * the given footer block if one is passed. N3 and N4 can emit an "a" and a "b" block with helper
 * blocks (N_Z3, N_Z4, N_Z5, BT000_N_Z1) called in between, and N3 then flags the entry that ends
 * the list as the last block of the group. N6, N7 and N8 add something only for IstBav products,
 * N5 only for products that are not immediately starting pensions, and N_Z2 only when premium
 * payment ends before the contract ends.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>liefert Baustein N3 [Berechnung]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N3(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {

            // Every tariff decision below reads this main insurance element, and the checks call
            // it without a null test, so the product must have one.
            BT_Elementarprodukt prodElem = _prod.GetHauptVersicherung();

            // Variablen
            BT_DruckInfoGruppen druckInfoGrp = null;
            // Duration in whole years, clamped to zero or more: a null duration gives 0, a
            // negative one such as -2 gives 0, and 25 stays 25. This value is the term passed to
            // every guaranteed and total pension or lump sum calculation below.
            int iLaufzeit = Math.Max(prodElem.DauerInJahren() ?? 0, 0);
            // Remains empty when the main element has no end date, and is only used for the
            // WerteZum variable of the b block.
            string sZeitpunkt = "";
            if (prodElem.Ablauf_DateTime != null)
            {
                // The nullable value is cast only after the null check; the format gives a
                // two-digit day, a two-digit month and a four-digit year, separated by dots.
                sZeitpunkt = ((DateTime)prodElem.Ablauf_DateTime).ToString("dd.MM.yyyy");
            }

            // Immediately starting pensions get the single group N3.7 followed by N_Z5; every
            // other product gets an a block, N_Z4, a b block and N_Z3.
            if (prodElem.IstSofortbeginnendeRente())
            {
                // N3.7 => InvestRente Sofortbeginnend
                // ---------------------------------

                druckInfoGrp = new BT_DruckInfoGruppen("3_N3.7");
                // Each block key in this file is paired with its own VariantenNrInReport value,
                // set right after the object is created.
                druckInfoGrp.VariantenNrInReport = 3260;           
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;           
                // N3.7 is marked both as first block of a group and as attached to it, so the
                // entries N_Z5 appends afterwards continue this group until the end flag is set.
                druckInfoGrp.ErsterBausteinInGruppe = true;
                druckInfoGrp.AnGruppeAnhaengen = true;
                // The footer is only assigned when one is given, so a null argument leaves the
                // object's own value in place.
                if (_druckFuss!=null)
                {
                    druckInfoGrp.FussBaustein = _druckFuss;
                }

                // Variablenbelegung

                //- Garrente =.BT_ST_Versicherung_W, .BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,2,"", "EUR"
                if (prodElem.IstFondsgebunden() && prodElem.IstSofortbeginnendeRente() 
                    && prodElem.IstInvestmentorientierteRente_R())
                {
                    // Inside this branch IstSofortbeginnendeRente has already been true, so the
                    // test reduces to fund-linked and investment-oriented. Such products print the
                    // stored guaranteed pension with N2, two decimals with separators from the
                    // current culture, e.g. 1234.5 as 1,234.50 in an English culture.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarRente",
                        prodElem.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).ToString("N2") + " EUR"));
                }
                else
                {
                    // The result of GarantierteRenteMtl is concatenated as it is, so that method's
                    // own formatting decides how the amount looks.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarRente",
                        GarantierteRenteMtl(_prod, iLaufzeit) + " EUR"));
                }

                //- GesRente = .BT_ST_Versicherung_W, .BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente,2,"", "EUR"
                if (prodElem.IstFondsgebunden() && prodElem.IstSofortbeginnendeRente()
                   && prodElem.IstInvestmentorientierteRente_R())
                {
                    // Same split as for GarRente, but reading the stored total pension instead of
                    // the guaranteed one.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesRente",
                        prodElem.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente).ToString("N2") + " EUR"));
                }
                else
                {
                    // Called with the current scenario from GetSzenario and the argument 2, the
                    // same arguments the b block uses further down.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesRente",
                        GesamteRenteMtlMitBwr(_prod, iLaufzeit, GetSzenario(), 2) + " EUR"));
                }

                // The group is appended before N_Z5 is called so the N_Z5 entries follow it;
                // afterwards the last list entry, which may be one added by N_Z5, is flagged as
                // LetzterBausteinInGruppe.
                m_variantenListe.Add(druckInfoGrp);

                //	Anhaengen Baustein N_3_Z5 => InvestRente Sofortbeginnend
                LiefereBaustein_BT003_N_Z5(_prod, iLaufzeit, true, _druckFuss);

                //Block des letzten Bausteins wegnehmen
                m_variantenListe.Last().LetzterBausteinInGruppe = true;

               
                // Ende N3.7 *********************
            }
            else
            {
                // N3.1a N3.2a N3.3a N3.4a N3.5a
                // ============================
                // "_3_N3_1_InvestFlexibel"
                // "_3_N3_2_KonzeptPlus"
                // "_3_N3_3_ProtectPlus"
                // "_3_N3_4_SicherPlus"
                // "_3_N3_5_Privat"
                // ----------------------------

                druckInfoGrp = null;

                // Fall1:
                if (_prod.IstDaxRente())
                {
                    // First match wins: a product that is both a Dax pension and a concept tariff
                    // gets N3.1a, because the Dax test comes first.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.1a");
                    druckInfoGrp.VariantenNrInReport = 3250;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else if (prodElem.IstKonzeptTarif())
                {
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.2a");
                    druckInfoGrp.VariantenNrInReport = 3252;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else if (prodElem.HatInvestBonus() || prodElem.HatSicherungskonzept() || prodElem.IstGTarif())
                {
                    // HatInvestBonus, HatSicherungskonzept and IstGTarif all lead to N3.3a.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.3a");
                    druckInfoGrp.VariantenNrInReport = 3254;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else if ((prodElem.IstFondsgebunden() && !_prod.IstBav()) || (prodElem.IstFondsgebunden() && _prod.IstDirektversicherung()))
                {
                    // The condition equals fund-linked and (not BAV or Direktversicherung): a
                    // fund-linked non-BAV product or a fund-linked Direktversicherung gets N3.5a.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.5a");
                    druckInfoGrp.VariantenNrInReport = 3258;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else if(!prodElem.IstFondsgebunden() && !prodElem.IstKonzeptTarif() && !prodElem.IstDaxRente())
                {
                    // This Dax test reads the main element, while the first test of the chain read
                    // the product.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.4a");
                    druckInfoGrp.VariantenNrInReport = 3256;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }

                // Stays null when no test matched, e.g. a fund-linked BAV product that is not a
                // Direktversicherung and has none of the earlier features; then no a block is
                // added, but N_Z4 is still called.
                if (druckInfoGrp != null)
                {
                    // The a block opens the group: it is both attached and first, unlike the b
                    // block, which is only attached.
                    druckInfoGrp.AnGruppeAnhaengen = true;
                    druckInfoGrp.ErsterBausteinInGruppe = true;
                    if (_druckFuss!=null)
                    {
                        druckInfoGrp.FussBaustein = _druckFuss;
                    }

                    // GesZins and IProz, both computed for the current scenario, are the only
                    // variables of the a block.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesZins", GesamtzinssatzVorRB(_prod, GetSzenario())));
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));

                    // Appended before N_Z4 is called, giving the order a block, N_Z4 entries, b
                    // block, N_Z3 entries; after N_Z3 the method flags the last list entry, which
                    // may be one added by N_Z3 rather than the b block.
                    m_variantenListe.Add(druckInfoGrp);
                }


                //		Anhaengen Baustein BT003 N_3_Z4

                LiefereBaustein_BT003_N_Z4(_prod, true, _druckFuss);

                // Fall2:
                // ============================
                // "_3_N3_1_InvestFlexibel"
                // "_3_N3_2_KonzeptPlus"
                // "_3_N3_3_ProtectPlus"
                // "_3_N3_4_SicherPlus"
                // "_3_N3_5_Privat"
                // ----------------------------
            
                druckInfoGrp = null;

                // Fall1:
                if (_prod.IstDaxRente())
                {
                    // The b block repeats the same test chain, so it picks the same tariff branch
                    // as the a block, but with standard list spacing.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.1b");
                    druckInfoGrp.VariantenNrInReport = 3251;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                }
                else if (prodElem.IstKonzeptTarif())
                {
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.2b");
                    druckInfoGrp.VariantenNrInReport = 3253;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                }
                else if (prodElem.HatInvestBonus() || prodElem.HatSicherungskonzept() || prodElem.IstGTarif())
                {
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.3b");
                    druckInfoGrp.VariantenNrInReport = 3255;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                }
                else if ((prodElem.IstFondsgebunden() && !_prod.IstBav()) || (prodElem.IstFondsgebunden() && _prod.IstDirektversicherung()))
                {
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.5b");
                    druckInfoGrp.VariantenNrInReport = 3259;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                }
                else if (!prodElem.IstFondsgebunden() && !prodElem.IstKonzeptTarif() && !prodElem.IstDaxRente())
                {
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N3.4b");
                    druckInfoGrp.VariantenNrInReport = 3257;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                }


                // Without a matching test the b block is skipped as well, and N_Z3 is still
                // called.
                if (druckInfoGrp != null)
                {
                    // Not marked as first block, so it continues the group opened by the a block.
                    druckInfoGrp.AnGruppeAnhaengen = true;
                    if (_druckFuss!=null)
                    {
                        druckInfoGrp.FussBaustein = _druckFuss;
                    }

                    // WerteZum carries the end date text computed at the start of the method.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("WerteZum", sZeitpunkt));

                    // Fall 1:
                    // FondsgebundeneRente...
                    if (prodElem.IstFondsgebunden() && prodElem.IstSofortbeginnendeRente()
                        && prodElem.IstInvestmentorientierteRente_R())
                    {
                        // Same stored-versus-computed split as in N3.7.
                        druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarRente",
                            prodElem.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarRente",
                            GarantierteRenteMtl(_prod, iLaufzeit) + " EUR"));
                    }
                    // The guaranteed lump sum uses the same term iLaufzeit as the guaranteed
                    // pension.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarKapital",
                            GarantierteKapitalabfindung(_prod, iLaufzeit) + " EUR"));
                    // IProz is added again for the b block, computed with the same scenario as in
                    // the a block.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));

                    if (prodElem.IstFondsgebunden() && prodElem.IstSofortbeginnendeRente()
                        && prodElem.IstInvestmentorientierteRente_R())
                    {
                        druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesRente",
                            prodElem.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesRente",
                            GesamteRenteMtlMitBwr(_prod, iLaufzeit, GetSzenario(), 2) + " EUR"));
                    }

                    // Argument order differs from GesamteRenteMtlMitBwr: here the scenario comes
                    // before the term.
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GesKapital",
                            GesamteKapitalabfindungMitBwr(_prod, GetSzenario(), iLaufzeit) + " EUR"));
                
                    // VariablenName #Rentenfaktor GarRentenfaktor => *.IstProzent .BT_ST_Versicherung_W, .BT_EnumVersicherungssummeOderLeistungBasis.Rentengarantiefaktor,6,""
                    druckInfoGrp.VariablenListe.Add(new BT_DruckVarWert("GarRentenfaktor",
                        prodElem.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));
            
                    // The guarantee factor added above is printed with six decimals (N6) and
                    // without currency; the complete b block is then appended before N_Z3 is
                    // called.
                    m_variantenListe.Add(druckInfoGrp);

                }


                //Anhaengen Baustein BT003 N_3_Z3

                LiefereBaustein_BT003_N_Z3(_prod, true, _druckFuss);

                // Block des letzten Bausteins wegnehmen
                m_variantenListe.Last().LetzterBausteinInGruppe = true;

            }
        
        }

        /// <summary>liefert Baustein N4 [Jahresbeitrag FR], [Monatsbeitrag FR]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N4(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {

            BT_Elementarprodukt prodElem = _prod.GetHauptVersicherung();


            // BAV products get no N4 blocks; AnhaengenBausteinBT000_A29 is called with a null
            // second argument and 12, and the method returns right after.
            if (_prod.IstBav())
            {
                //N4.3-N4.7	// => Baustein BT000_A2.9
                AnhaengenBausteinBT000_A29(_prod, null, 12);

                return;
            }
            else
            {
                // N4.1a N4.2a
                // ============================
                // "_3_N4_2_mtl"
                // "_3_N4_1_Jahres"
                // ----------------------------

                BT_DruckInfo druckInfoGrp = null;

                // Fall1:
                if (_prod.HatBeitragsabzug())
                {
                    // HatBeitragsabzug selects N4.2a, otherwise N4.1a; both variants start without
                    // spacing.
                    druckInfoGrp = new BT_DruckInfo("3_N4.2a");
                    druckInfoGrp.VariantenNrInReport = 3305;
                    druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                else
                {
                    druckInfoGrp = new BT_DruckInfo("3_N4.1a");
                    druckInfoGrp.VariantenNrInReport = 3300;
			        druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                }
                if (_druckFuss!=null)
                {
                    druckInfoGrp.FussBaustein = _druckFuss;
                }

                // belegung variablen:
                List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();


                // Brutto and Netto come from the premium helpers with 0 as last argument, Netto
                // under scenario MitFondsguenstiger; BT000_Z8 carries the payment frequency as
                // text from BT_EnumToString.
                variablenListe.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_prod, 0) + " EUR"));
                variablenListe.Add(new BT_DruckVarWert("Netto", BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.MitFondsguenstiger, 0) + " EUR"));
                variablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
                // The new list replaces the block's variable list rather than adding to it.
                druckInfoGrp.VariablenListe = variablenListe;

                m_variantenListe.Add(druckInfoGrp);


                // Fall 2:
                // ============================
                // "_3_N4_2_mtl"
                // "_3_N4_1_Jahres"
                // ----------------------------

        
                BT_Beitrag prodBeitrag = 
                    _prod.Beitrag.FirstOrDefault(_beitr => 
                    _beitr.Zahlungsweise == _prod.GetZahlweise() 
                    && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                // The first premium entry with the product's payment frequency and type
                // GesamtbeitragGemaessInkl_01 gives the gross amount; no such entry or a null
                // Betrag leaves it null.
                decimal? iBetragBrutto = null;
                if (prodBeitrag!=null && prodBeitrag.Betrag!=null)
                {
                    iBetragBrutto = prodBeitrag.Betrag;
                }

                // prodBeitrag is reused for the net lookup, now matching type
                // Nettobeitrag_ZuZahlender_02 with the same payment frequency.
                prodBeitrag =
                    _prod.Beitrag.FirstOrDefault(_beitr =>
                    _beitr.Zahlungsweise == _prod.GetZahlweise()
                    && _beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);

                decimal? iBetragNetto = null;
                if (prodBeitrag!=null && prodBeitrag.Betrag!=null)
                {
                    iBetragNetto = prodBeitrag.Betrag;
                }

                decimal? iBetragExtra;

                // BT000_N_Z1 is called at this point and returns an extra amount through the out
                // parameter; without a value the method ends with only the a block added.
                LiefereBaustein_BT000_N_Z1(_prod, out iBetragExtra, null);

                if (iBetragExtra.HasValue)
                {
                    // Lifted addition on nullable decimals: gross 100.00 plus extra 12.50 gives
                    // 112.50, but a null gross plus 12.50 stays null and prints as 0.00 below.
                    iBetragBrutto = iBetragBrutto + iBetragExtra;
                    iBetragNetto = iBetragNetto + iBetragExtra;

                    druckInfoGrp = null;

                    // Fall1:
                    if (_prod.HatBeitragsabzug())
                    {
                        // The b block follows the same HatBeitragsabzug split as the a block, uses
                        // standard list spacing and gets no footer.
                        druckInfoGrp = new BT_DruckInfo("3_N4.2b");
                        druckInfoGrp.VariantenNrInReport = 3306;
                        druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                    }
                    else
                    {
                        druckInfoGrp = new BT_DruckInfo("3_N4.1b");
                        druckInfoGrp.VariantenNrInReport = 3301;
                        druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
                    }

                    // belegung variablen:
                    variablenListe = new List<BT_DruckVarWert>();

                    // Each amount falls back to 0 through ?? and is printed with N2, so a missing
                    // amount shows as zero.
                    variablenListe.Add(new BT_DruckVarWert("Brutto", (iBetragBrutto ?? 0).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("Netto", (iBetragNetto ?? 0).ToString("N2") + " EUR"));
                    druckInfoGrp.VariablenListe = variablenListe;

                    m_variantenListe.Add(druckInfoGrp);

                }
                              
            }

        }

        /// <summary>liefert Baustein N5 [Baustein Absicherung]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N5(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            BT_DruckInfoGruppen druckInfoGrp = null;
            BT_Elementarprodukt prodElem = _prod.GetHauptVersicherung();

            // Immediately starting pensions get no N5 block; for them the method adds nothing.
            if (!(prodElem.IstSofortbeginnendeRente())) 
            {
                // 5 _N3.1 _bis _N3.10 => Baustein BT003_N5_N3.1 - N3.10
                //          ============
                // "_3_N5_1_InvestFlexibel"
                // "_3_N5_2_KonzeptPlus_1"
                // "_3_N5_3_KonzeptPlus_4"
                // "_3_N5_4_VorteilsRente_7"
                // "_3_N5_5_VorteilsRente_13"
                // "_3_N5_6_InvestFlexibelDoppRente"
                // "_3_N5_7_ProtectPlusPrivat"
                // "_3_N5_10_InvestGarant"
                // -------------------------

                druckInfoGrp = null;

                // Fall 1:
                if (_prod.IstDaxRente())
                {
                    // First match wins, and IstInvestGarant and IstDoppelInvestRente are tested
                    // before the general fund-linked test so they keep their own blocks N5.10 and
                    // N5.6.
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.1");
                    druckInfoGrp.VariantenNrInReport = 3400;
                }
                else if (prodElem.IstKonzeptTarif())
                {
                    // Fall 2:
                    BT_ST_Zahlungsweise? iZahlweise = prodElem.GetZahlweise();
                    // The concept tariff splits on the main element's payment frequency: only
                    // Halbjaehrlich_2 gives N5.3, any other value including null gives N5.2.
                    if (iZahlweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                    {
                        druckInfoGrp = new BT_DruckInfoGruppen("3_N5.3");
                        druckInfoGrp.VariantenNrInReport = 3402;
                    }
                    else
                    {
                        druckInfoGrp = new BT_DruckInfoGruppen("3_N5.2");
                        druckInfoGrp.VariantenNrInReport = 3401;
                    }
                }
                else if (prodElem.IstInvestGarant())
                {
                    // Fall 3:
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.10");
                    druckInfoGrp.VariantenNrInReport = 3409;
                }
                else if (prodElem.IstDoppelInvestRente())
                {
                    // Fall 4:
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.6");
                    druckInfoGrp.VariantenNrInReport = 3405;
                }
                else if (prodElem.IstFondsgebunden() || prodElem.HatInvestBonus()) // nicht InvestGarant oder Doppel
                {
                    // Fall 5:
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.7");
                    // Fund-linked or InvestBonus products that reach this test get N5.7.
                    druckInfoGrp.VariantenNrInReport = 3406;
                }
                else if (prodElem.IstVorteilsRente())
                {
                    // Fall 6:
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.4");
                    druckInfoGrp.VariantenNrInReport = 3403;
                }
                else
                {
                    // Fall 7:
                    druckInfoGrp = new BT_DruckInfoGruppen("3_N5.5");
                    // Whatever is left and not a VorteilsRente falls to N5.5, so every path
                    // assigns a group before the shared settings below.
                    druckInfoGrp.VariantenNrInReport = 3404;
                }

                // All N5 variants share KeinAbstand and the ElmevexName Absicherung.elmevex.
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfoGrp.ElmevexName = "Absicherung.elmevex";

                if (_druckFuss!=null)
                {
                    druckInfoGrp.FussBaustein = _druckFuss;
                }

                // BAV products get an extra group element BlockFuss with ZusatzInfo
                // ReferenzkommaBlockFuss and DeleteObj set.
                if (_prod.IstBav())
                {
                    //8	Dataset C-BlockFuss
                    druckInfoGrp.AddGruppeelemente(new BT_DruckInfoErweitert("BlockFuss") { ZusatzInfo = BT_BausteinZusatzInfo.ReferenzkommaBlockFuss, DeleteObj = true });
                }

                m_variantenListe.Add(druckInfoGrp);

            }

        }

        /// <summary>liefert Baustein N6 [Baustein Absicherung]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N6(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Only BAV products get an N6 block; all others return without adding anything.
            if (!_prod.IstBav())
            {
                return;
            }

            BT_Elementarprodukt prodElem = _prod.GetHauptVersicherung();
            BT_DruckInfoGruppen druckInfoGrp = null;

            // Here the Dax test reads the main element, not the product as in N3 and N5.
            if (prodElem.IstDaxRente())
            {
                druckInfoGrp = new BT_DruckInfoGruppen("3_N6.3");
                druckInfoGrp.VariantenNrInReport = 3502;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            else if (prodElem.IstInvestGarant() && _prod.IstDirektversicherung())
            {
                // IstInvestGarant and HatSicherungskonzept only count for a Direktversicherung;
                // otherwise such products fall through to the concept test or to N6.1.
                druckInfoGrp = new BT_DruckInfoGruppen("3_N6.4");
                druckInfoGrp.VariantenNrInReport = 3503;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            else if (prodElem.HatSicherungskonzept() && _prod.IstDirektversicherung())
            {
                druckInfoGrp = new BT_DruckInfoGruppen("3_N6.5");
                druckInfoGrp.VariantenNrInReport = 3504;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            else if (prodElem.IstKonzeptTarif())
            {
                druckInfoGrp = new BT_DruckInfoGruppen("3_N6.2");
                druckInfoGrp.VariantenNrInReport = 3501;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            else
            {
                // N6.1 is the default for every remaining BAV product, so a block is added
                // whenever the BAV check passed.
                druckInfoGrp = new BT_DruckInfoGruppen("3_N6.1");
                druckInfoGrp.VariantenNrInReport = 3500;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }

            druckInfoGrp.ElmevexName = "Absicherung.elmevex";
            if (_druckFuss!=null)
            {
                druckInfoGrp.FussBaustein = _druckFuss;
            }

            m_variantenListe.Add(druckInfoGrp);
        }

        /// <summary>liefert Baustein N7 [Hinweise]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N7(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Only BAV products can get N7, and among them only an Unterstuetzungskasse or a
            // Direktversicherung.
            if (!_prod.IstBav())
            {
                return;
            }

            BT_DruckInfoGruppen druckInfoGrp = null;

            // Unterstuetzungskasse is tested first, so a product for which both checks are true
            // gets N7.2.
            if (_prod.IstUnterstuetzungskasse())
            {
                druckInfoGrp = new BT_DruckInfoGruppen("3_N7.2");
                druckInfoGrp.VariantenNrInReport = 3601; 
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }
            else if (_prod.IstDirektversicherung())
            {
                druckInfoGrp = new BT_DruckInfoGruppen("3_N7.1");
                druckInfoGrp.VariantenNrInReport = 3600;
                druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;
            }

            // BAV products matching neither test add nothing.
            if (druckInfoGrp!=null)
            {
                druckInfoGrp.ElmevexName = "Absicherung.elmevex";

                if (_druckFuss!=null)
                {
                    druckInfoGrp.FussBaustein = _druckFuss;
                }

                m_variantenListe.Add(druckInfoGrp);
            }
        }

        /// <summary>liefert Baustein N8 [Ergänzende Informationen]</summary>
        /// <param name="_prod"></param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N8(BT_Produkt _prod, BT_DruckInfo _druckFuss = null)
        {
            // Only BAV products get the fixed block N8.1, which carries no variables.
            if (!_prod.IstBav())
            {
                return;
            }

            BT_DruckInfoGruppen druckInfoGrp = new BT_DruckInfoGruppen("3_N8.1");
            druckInfoGrp.VariantenNrInReport = 3700;
            druckInfoGrp.Abstand = BT_BausteinAbstand.KeinAbstand;

            if (_druckFuss!=null)
	        {
		       druckInfoGrp.FussBaustein = _druckFuss;
	        }

            m_variantenListe.Add(druckInfoGrp);
        }

        /// <summary>liefert Baustein N_Z2 [BZ-Referenzkomma]</summary>
        /// <param name="_prod"></param>
        /// <param name="_anhaengen">Wenn angehängt soll auch an Gruppe angehängt werden</param>
        /// <param name="_druckFuss"></param>
        public void LiefereBaustein_BT003_N_Z2(BT_Produkt _prod, bool _anhaengen, BT_DruckInfo _druckFuss = null)
        {
            BT_Elementarprodukt prodElem = _prod.GetHauptVersicherung();
            // The insured person of the main insurance is looked up in PartnerListe and used for
            // the age at the end of premium payment.
            BT_Person person = _prod.GetVersichertePersonHV(PartnerListe);

            BT_DruckInfo druckInfoGrp;
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();

            // Stays false unless the premium duration ends before the contract end; while false,
            // the method adds nothing.
            bool isZahldauerKuerzerAlsBDauer = false;

            // Only the first premium entry is checked, whatever its type or payment frequency.
            if (_prod.Beitrag.Count > 0)
            {
                BT_Beitrag prodBeitrag = _prod.Beitrag[0];

                if (prodBeitrag.Dauer != null)
                {
                    // Months are only added when a year count is set; a null month count adds 0
                    // months.
                    if (prodBeitrag.Dauer.LaufzeitJahre != null)
                    {
                        // Example: LaufzeitJahre 20 and LaufzeitMonate 6 give a date twenty years
                        // and six months after the begin date. The cast needs Beginn_DateTime to
                        // be set, since casting a null nullable DateTime throws
                        // InvalidOperationException.
                        DateTime? ldtEnddatum = ((DateTime)prodElem.Beginn_DateTime).AddYears(prodBeitrag.Dauer.LaufzeitJahre ?? 0).AddMonths(prodBeitrag.Dauer.LaufzeitMonate ?? 0);

                        // EndalterBZD is the person's age at that end date as returned by
                        // Lebensalter; these variables are collected before the decision and
                        // dropped if no block follows.
                        variablenListe.Add(new BT_DruckVarWert("EndalterBZD", person.Lebensalter(ldtEnddatum).ToString()));
                        variablenListe.Add(new BT_DruckVarWert("BZDEnde", ldtEnddatum?.ToString("dd.MM.yyyy")));

                        // Lifted comparison: a null Ablauf_DateTime makes it false, so no block is
                        // added.
                        if (ldtEnddatum < prodElem.Ablauf_DateTime)
                        {
                            isZahldauerKuerzerAlsBDauer = true;
                        }
                    }
                }
            }

            if (!isZahldauerKuerzerAlsBDauer)
            {
                return;
            }

            // N3 => Baustein BT003_N.Z2_N_2.1
            //         ==================

            // "_3_N_2_1_Referenzkomma"


            druckInfoGrp = new BT_DruckInfo("3_N.Z2.1");
            // _anhaengen decides whether the block attaches to the current group, and spacing is
            // the standard list spacing.
            druckInfoGrp.VariantenNrInReport = 3820;
            druckInfoGrp.Abstand = BT_BausteinAbstand.Abstand_VS_Liste_Standard;
            druckInfoGrp.AnGruppeAnhaengen = _anhaengen;

            // The variables collected above become the block's variable list, replacing any
            // existing one.
            druckInfoGrp.VariablenListe = variablenListe;
            m_variantenListe.Add(druckInfoGrp);

            return;
        }

    }
}
