/*
 * Builds the print blocks A20, A22 and A23 for a life-insurance document: each method checks
 * whether its block applies to the product, creates a BT_DruckInfo with a fixed variant name,
 * report number and spacing, fills its VariablenListe with formatted values, and appends it to the
 * shared m_variantenListe. Because every block is appended, the order in which callers invoke
 * these methods sets the order of the blocks in that list. A20 picks between a detailed variant
 * for balance-sheet Taldaza products and a simpler variant listing yearly amounts, while A22 and
 * A23 are printed only for particular main-insurance types.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        //################################## Dokumentendefinition BT_H0.012SK ######################################################
        #region "Dokumentendefinition BT_H0.012SK (RVFB-P)"

        //********************************************************
        //Bausteindefinition BT000_100.A20
        #region "Bausteindefinition BT000_100.A20"
        public void AnhaengenBausteinBT000_100_A20(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _raldator = false)
        {
            
                // Factor applied to each amount in the 0_A20.3 branch, e.g. 150.50 becomes 1806.00
                // before N0 formatting.
                int awh = 12;

                BT_TaldazaBilanzfoermig wKoll = null; 

                BT_DruckInfo wBausteinA20;

                // The block needs the BAV, its Zusage and the Auslagerung; if any is missing
                // nothing is appended.
                if (_prod.BAV == null)
                    return;
                if (_prod.BAV.Zusage == null)
                    return;
                if (_prod.BAV.Zusage.Auslagerung == null)
                    return;

                // When _raldator is set and the product has Bolz, no A20 block is printed at all.
                if (_raldator && _prod.HatBolz())
                    return;
                // Only a balance-sheet Taldaza product fills wKoll, and that alone selects the
                // detailed 0_A20.1 variant; every other product falls through to 0_A20.3.
                if (_prod.IstTaldazaBilanzfoermig())
                {
                    wKoll = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig;
                }
                if (wKoll != null)
                {
                    wBausteinA20 = new BT_DruckInfo("0_A20.1")
                    {
                        VariantenNrInReport = 290,
                        Abstand = BT_BausteinAbstand.immer
                    };

                    BT_Zusage wZus = _hvProd.BAV.Zusage;

                    // Zusagedatum_DateTime must hold a value here, since Nullable.Value throws
                    // InvalidOperationException when it is empty.
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("ZusageDat", _hvProd.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));

                    BT_AltersVersorgung wAlt = wZus.GetVersorgung<BT_AltersVersorgung>();
                    // The monthly old-age pension is printed with two decimals plus " EUR", using
                    // the current culture's separators.
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("Alter", (GetMtlAltersrenteTaldaza(_prod)).ToString("N2") + " EUR"));

                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z69", ""));

                    // wBeginn becomes the text for Z70B: a "lebenslang " or "abgekürzt " prefix,
                    // only when an invalidity Versorgung exists, followed by the amount, e.g. a
                    // Lebenslang value of true and 500 give "lebenslang " plus "500.00 EUR" in N2
                    // form.
                    string wBeginn = "";
                    BT_InvalidenVersorgung wBuRente = wZus.GetVersorgung<BT_InvalidenVersorgung>();
                    if (wBuRente != null)
                    {
                        if (wBuRente.Lebenslang == true)
                            wBeginn += "lebenslang ";
                        else
                            wBeginn += "abgekürzt ";
                    }
                    wBeginn += GetMtlBuRenteTaldaza(_prod).ToString("N2") + " EUR";

                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z70B", wBeginn));
                    // The same Z71 helper serves both rows; true selects the invalidity row, false
                    // the survivor row.
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z71B", LiefereVariableBT000_100_Z71(_prod, true)));

                    // wBeginn is reused for the survivor text, so it must be cleared first.
                    wBeginn = "";
                    BT_WitwenVersorgung wWR = wZus.GetVersorgung<BT_WitwenVersorgung>();
                    if (wWR != null)
                    {
                        // Survivor benefits only ever get the "lebenslang " prefix; without a
                        // widow Versorgung just the amount is printed.
                        wBeginn += "lebenslang ";
                    }
                    wBeginn += GetMtlHinterbliebenenrenteTaldaza(_prod).ToString("N2") + " EUR";
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z70T", wBeginn));
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z71T", LiefereVariableBT000_100_Z71(_prod, false)));


                    if (wZus.AltersleistungsBeginn != null && wZus.AltersleistungsBeginn.Termin_DateTime.HasValue)
                    {
                        // RentenAlter is the insured person's age at the start date of the old-age
                        // benefit, with no decimals; a null age from Lebensalter is printed as
                        // "0".
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("RentenAlter", insuredPerson.Lebensalter(wZus.AltersleistungsBeginn.Termin_DateTime).GetValueOrDefault().ToString("N0")));

                    }
                    else
                    {
                        // Without a start date the variable is still added, empty, so the template
                        // always finds it.
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("RentenAlter", ""));
                    }

                    // Leistungssteigerung is printed with two decimals, or as an empty string when
                    // it has no value.
                    wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("Steigerung", wZus.Leistungssteigerung.HasValue ? ((decimal)wZus.Leistungssteigerung).ToString("N2") : ""));
                    m_variantenListe.Add(wBausteinA20);
                        
                }
                else
                {
                    if (_prod.BAV.Zusage != null)
                    {
                        decimal? wAltersRente = null;
                        decimal? wBuRente = null;
                        decimal? wWitwenRente = null;

                        wBausteinA20 = new BT_DruckInfo("0_A20.3")
                        {
                            VariantenNrInReport = 291,
                            Abstand = BT_BausteinAbstand.immer
                        };

                        // For a series offer the amounts are read as the Betrag of the first
                        // Versorgung of each type in the Zusage; a type that is absent leaves its
                        // amount null.
                        if (IstSerienangebotBAV)
                        {
                            BT_Versorgung wVers = null;

                            wVers = _prod.BAV.Zusage.Versorgung.OfType<BT_AltersVersorgung>().FirstOrDefault();
                            if (wVers != null)
                                wAltersRente = wVers.Betrag;

                            wVers = _prod.BAV.Zusage.Versorgung.OfType<BT_InvalidenVersorgung>().FirstOrDefault();
                            if (wVers != null)
                                wBuRente = wVers.Betrag;

                            wVers = _prod.BAV.Zusage.Versorgung.OfType<BT_WitwenVersorgung>().FirstOrDefault();
                            if (wVers != null)
                                wWitwenRente = wVers.Betrag;
                        }
                        else
                        {
                            // Otherwise each amount comes from GetUebertrageneZusage for the
                            // matching Versorgung type.
                            wAltersRente = GetUebertrageneZusage<BT_AltersVersorgung>(_prod);
                            wBuRente = GetUebertrageneZusage<BT_InvalidenVersorgung>(_prod);
                            wWitwenRente = GetUebertrageneZusage<BT_WitwenVersorgung>(_prod);

                        }
                        // Each amount is multiplied by awh and printed without decimals, e.g. 100
                        // gives 1200 plus " EUR"; a null amount gives an empty string, which
                        // blanks that row.
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragA2", wAltersRente.HasValue ? ((decimal)(wAltersRente * awh)).ToString("N0") + " EUR" : "")); // Rentenzahlung Alter
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragI2", wBuRente.HasValue ? ((decimal)(wBuRente * awh)).ToString("N0") + " EUR" : "")); // Invalidenrente
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragT2", wWitwenRente.HasValue ? ((decimal)(wWitwenRente * awh)).ToString("N0") + " EUR" : "")); // Witwenrente

                        // The old-age row always shows the benefit start as month and year, while
                        // the invalidity row shows "Bis Rentenbeginn" with that date only when an
                        // invalidity amount exists.
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragA1", "Ab Rentenbeginn " + BT_LebenBasis.BeginnLeistung(_prod).ToString("MM.yyyy"))); // Rentenzahlung Alter
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragI1", wBuRente.HasValue ? ("Bis Rentenbeginn " + BT_LebenBasis.BeginnLeistung(_prod).ToString("MM.yyyy")) : "")); // Invalidenrente
                        // The second survivor line is always empty in this variant.
                        wBausteinA20.VariablenListe.Add(new BT_DruckVarWert("JBetragT1", "")); // Witwenrente 2. Zeile
                        m_variantenListe.Add(wBausteinA20);
                    }


                }
           

        }
        #endregion

        //********************************************************
        //Bausteindefinition BT000_100.A22
        #region "Bausteindefinition BT000_100.A22"
        public void AnhaengenBausteinBT000_100_A22(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _anGruppeAnhaengen)
        {
            BT_Elementarprodukt wHV = _prod.GetHauptVersicherung();
            BT_DruckInfo wBausteinA22;

            // A22 is only printed when the main insurance is an InvestGarant;
            // GetHauptVersicherung's result is used without a null check.
            if (!wHV.IstInvestGarant())
                return;
            wBausteinA22 = new BT_DruckInfo("0_A22.2")
            {
                VariantenNrInReport = 310,
                Abstand = BT_BausteinAbstand.GetrennteSeite
            };

            // FussBaustein is set only for a non-null footer, so a null _fuss leaves whatever the
            // constructor set.
            if (_fuss != null)
            {
                wBausteinA22.FussBaustein = _fuss;
            }

            // Passed through unchanged; the caller decides whether the block joins the preceding
            // group.
            wBausteinA22.AnGruppeAnhaengen = _anGruppeAnhaengen;

            wBausteinA22.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z100", LiefereVariableBT000_100_Z100(_prod)));
            m_variantenListe.Add(wBausteinA22);
            
        }
        #endregion

        //********************************************************
        //Bausteindefinition BT000_100.A23
        #region "Bausteindefinition BT000_100.A23"
        public void AnhaengenBausteinBT000_100_A23(BT_Produkt _prod, BT_DruckInfo _fuss, Boolean _anGruppeAnhaengen)
        {
            BT_Elementarprodukt wHV = _prod.GetHauptVersicherung();
            BT_DruckInfo wBausteinA23;

            // A23 applies only when the main insurance is a ZulagenRente or a BasisRente; any
            // other type returns without appending.
            if (!wHV.IstZulagenRente() && !wHV.IstBasisRente())
                return;

            wBausteinA23 = new BT_DruckInfo("0_A23.2")
            {
                VariantenNrInReport = 315,
                Abstand = BT_BausteinAbstand.unveraendert
            };
            if (_fuss != null)
                wBausteinA23.FussBaustein = _fuss;

            wBausteinA23.AnGruppeAnhaengen = _anGruppeAnhaengen;

            // PIB-Stand is the date text returned by LiefereDatumStandAltZertPib for this product.
            wBausteinA23.VariablenListe.Add(new BT_DruckVarWert("PIB-Stand", BT_LebenBasis.LiefereDatumStandAltZertPib(_prod)));
            // Stays 0 when there is no BT_RenteErweiterung, no ChanceRisikoKlasse, or a value not
            // handled by the switch.
            int wRisikoKl = 0;

            // The risk class is read from the _elProdHv field rather than from wHV.
            if (_elProdHv.Erweiterung != null && _elProdHv.Erweiterung is BT_RenteErweiterung)
            {
                BT_ST_ChanceRisikoKlasse? wRiskoKlasse = (_elProdHv.Erweiterung as BT_RenteErweiterung).ChanceRisikoKlasse;
                if (wRiskoKlasse != null)
                {
                    // RisikoA to RisikoE map to 1 to 5, e.g. RisikoC prints "3".
                    switch (wRiskoKlasse)
                    {
                        case BT_ST_ChanceRisikoKlasse.RisikoA: wRisikoKl = 1; break;
                        case BT_ST_ChanceRisikoKlasse.RisikoB: wRisikoKl = 2; break;
                        case BT_ST_ChanceRisikoKlasse.RisikoC: wRisikoKl = 3; break;
                        case BT_ST_ChanceRisikoKlasse.RisikoD: wRisikoKl = 4; break;
                        case BT_ST_ChanceRisikoKlasse.RisikoE: wRisikoKl = 5; break;
                    }
                }
            }

            // The class is printed as a plain integer, so 0 appears when no class was mapped.
            wBausteinA23.VariablenListe.Add(new BT_DruckVarWert("Risikoklasse", wRisikoKl.ToString()));

            m_variantenListe.Add(wBausteinA23);
            
            }

        #endregion
        #endregion
    }
}
