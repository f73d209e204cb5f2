/*
 * Builds one print block of the "0_A4b" family for a life-insurance product and appends it to the
 * shared m_variantenListe. Two monthly amounts are first computed for the current scenario from
 * GetSzenario(). Whether each one is zero picks one of four text variants. The block's variables
 * are then filled with pension figures for four fixed scenarios, and the sources of those figures
 * depend on _artid and _zuzahlung.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio;
using static SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Adds the block; _anhaengen is copied to AnGruppeAnhaengen, and _zuzahlung matters only
        /// when _artid is RenteMonatlichAusBewertungsreserven_119.
        /// </summary>
        public void AnhaengenBausteinBT000_A4b(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung)
        {
            var p = _prod.GetHauptVersicherung();
            // The pension start is the term minus the payout-phase years, clamped at zero; for
            // example 30 years with 5 payout years gives 25, and a null term with 5 payout years
            // gives max(-5, 0) = 0.
            int rentenZeitPunkt = Math.Max((p.DauerInJahren() ?? 0) - (p.GetAbrufphaseJahre() ?? 0), 0);

            // SRR stays null for any _artid other than 119 or 158, and the variant check below
            // treats null as zero.
            decimal? SRR = null;
            if(_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                // With additional payments the value comes from the additional-payment
                // calculation; otherwise it is looked up for entry 119 at the pension start under
                // the current scenario.
                if(_zuzahlung)
                    SRR = RenteAusBwrAusZuzahlungen(_prod, GetSzenario());
                else
                    SRR = SucheBetragDecimal(_prod,
                        rentenZeitPunkt,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119,
                        GetSzenario());



            }
            else  if(_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158 )
            {
            // For entry 158 the value always includes additional payments, whatever _zuzahlung
            // says.
            SRR = BwrMtlRenteInclZuzahlungen(_prod, GetSzenario());
            }

            // The second amount uses entry 145 for 119, either from the additional-payment history
            // or at the pension start, and entry 183 from the additional-payment history for 158.
            decimal? SRR_BWR = null;
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                    SRR_BWR = GetWertAusZuzahlungsverlauf(_prod,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145, GetSzenario());

                else
                    SRR_BWR = SucheBetragDecimal(_prod,
                        rentenZeitPunkt,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145,
                        GetSzenario());
            }
            else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158)
            {
                SRR_BWR = GetWertAusZuzahlungsverlauf(_prod,
                       BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteAusInkl_183, GetSzenario());
            }

            BT_DruckInfo baust = null;
            // Null counts as zero: both zero gives "0_A4b.1"/300, only SRR zero gives ".3"/302,
            // only SRR_BWR zero gives ".2"/301, and both nonzero gives ".4"/303; for example SRR =
            // 12.5 and SRR_BWR = null selects "0_A4b.2" with 301.
            if ((SRR ?? 0) == 0 && (SRR_BWR ?? 0) == 0)
            {
                baust = new BT_DruckInfo("0_A4b.1") { VariantenNrInReport = 300 };
            }
            else if ((SRR ?? 0) == 0)
            {
                baust = new BT_DruckInfo("0_A4b.3") { VariantenNrInReport = 302 };
            }
            else if ((SRR_BWR ?? 0) == 0)
            {
                baust = new BT_DruckInfo("0_A4b.2") { VariantenNrInReport = 301 };
            }
            else
            {
                baust = new BT_DruckInfo("0_A4b.4") { VariantenNrInReport = 303 };
            }
            // Every variant gets the same spacing.
            baust.Abstand = BT_BausteinAbstand.balkon;
            // Variable suffixes 1 to 4 always map to Gesamtzins00, Garantiezins06,
            // ReduzierterGesamtzins and Ausfallbonus in that order, unlike the variant choice
            // above, which used only GetSzenario().
            var vl = new List<BT_DruckVarWert>();

            // Any _artid other than 119 falls into the else branch, so an unexpected value still
            // gets the 158 figures but, with both amounts null, the "0_A4b.1" variant.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                // SRR
                if (_zuzahlung)
                {
                    // The Rente values in this branch and in the else branch are formatted with
                    // KonvertToString(…, 2), while the other values are passed as returned.
                    vl.Add(new BT_DruckVarWert("Rente1", KonvertToString(RenteAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.Gesamtzins00), 2)));
                    vl.Add(new BT_DruckVarWert("Rente2", KonvertToString(RenteAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.Garantiezins06), 2)));
                    vl.Add(new BT_DruckVarWert("Rente3", KonvertToString(RenteAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.ReduzierterGesamtzins), 2)));
                    vl.Add(new BT_DruckVarWert("Rente4", KonvertToString(RenteAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.Ausfallbonus), 2)));


                    vl.Add(new BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.Gesamtzins00)));
                    vl.Add(new BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.Garantiezins06)));
                    vl.Add(new BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.ReduzierterGesamtzins)));
                    vl.Add(new BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwrAusZuzahlungen(_prod, BT_ST_Szenario.Ausfallbonus)));

                    vl.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.Gesamtzins00)));
                    vl.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.Garantiezins06)));
                    vl.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.ReduzierterGesamtzins)));
                    vl.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.Ausfallbonus)));
                }
                else
                {
                    // Without additional payments every figure is taken at the pension start
                    // computed above.
                    vl.Add(new BT_DruckVarWert("Rente1", RenteMtlAusBewertungsreserven(_prod, BT_ST_Szenario.Gesamtzins00, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("Rente2", RenteMtlAusBewertungsreserven(_prod, BT_ST_Szenario.Garantiezins06, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("Rente3", RenteMtlAusBewertungsreserven(_prod, BT_ST_Szenario.ReduzierterGesamtzins, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("Rente4", RenteMtlAusBewertungsreserven(_prod, BT_ST_Szenario.Ausfallbonus, rentenZeitPunkt)));


                    // Only GesamteRenteMtlMitBwr takes the extra argument 2, placed after the
                    // scenario.
                    vl.Add(new BT_DruckVarWert("GesRente1", GesamteRenteMtlMitBwr(_prod, rentenZeitPunkt, BT_ST_Szenario.Gesamtzins00, 2)));
                    vl.Add(new BT_DruckVarWert("GesRente2", GesamteRenteMtlMitBwr(_prod, rentenZeitPunkt, BT_ST_Szenario.Garantiezins06, 2)));
                    vl.Add(new BT_DruckVarWert("GesRente3", GesamteRenteMtlMitBwr(_prod, rentenZeitPunkt, BT_ST_Szenario.ReduzierterGesamtzins, 2)));
                    vl.Add(new BT_DruckVarWert("GesRente4", GesamteRenteMtlMitBwr(_prod, rentenZeitPunkt, BT_ST_Szenario.Ausfallbonus, 2)));

                    vl.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussRente(_prod, BT_ST_Szenario.Gesamtzins00, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussRente(_prod, BT_ST_Szenario.Garantiezins06, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussRente(_prod, BT_ST_Szenario.ReduzierterGesamtzins, rentenZeitPunkt)));
                    vl.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussRente(_prod, BT_ST_Szenario.Ausfallbonus, rentenZeitPunkt)));
                }


            }
            else 
            {

                // BWR
                vl.Add(new BT_DruckVarWert("Rente1", KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, BT_ST_Szenario.Gesamtzins00), 2)));
                // The else branch uses the variants that include additional payments and does not
                // read _zuzahlung.
                vl.Add(new BT_DruckVarWert("Rente2", KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, BT_ST_Szenario.Garantiezins06), 2)));
                vl.Add(new BT_DruckVarWert("Rente3", KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, BT_ST_Szenario.ReduzierterGesamtzins), 2)));
                vl.Add(new BT_DruckVarWert("Rente4", KonvertToString(BwrMtlRenteInclZuzahlungen(_prod, BT_ST_Szenario.Ausfallbonus), 2)));

                // GesRente values here come from the total including valuation reserves and
                // additional payments.
                vl.Add(new BT_DruckVarWert("GesRente1", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.Gesamtzins00)));
                vl.Add(new BT_DruckVarWert("GesRente2", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.Garantiezins06)));
                vl.Add(new BT_DruckVarWert("GesRente3", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.ReduzierterGesamtzins)));
                vl.Add(new BT_DruckVarWert("GesRente4", GesamteRenteInclBWRInclZuzahlung(_prod, BT_ST_Szenario.Ausfallbonus)));

                // RenteS values here are the terminal-surplus pensions including additional
                // payments.
                vl.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.Gesamtzins00)));
                vl.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.Garantiezins06)));
                vl.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.ReduzierterGesamtzins)));
                vl.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.Ausfallbonus)));
            }
            // The list is attached only after all twelve entries are added, so the block always
            // carries Rente1-4, GesRente1-4 and RenteS1-4.
            baust.VariablenListe = vl;
            baust.AnGruppeAnhaengen = _anhaengen;

            // The finished block is added at the end of m_variantenListe, the list this class
            // shares across its block methods.
            m_variantenListe.Add(baust);
        }


    }
}
