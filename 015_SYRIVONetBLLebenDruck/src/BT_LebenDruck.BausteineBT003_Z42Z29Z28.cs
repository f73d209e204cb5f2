/*
 * Builds three report text blocks, Z42, Z29 and Z28, as BT_DruckInfo entries and appends each to
 * m_variantenListe, the variant list this partial class shares. Each method first derives a start
 * year from the main insurance unless the caller passes one. It then fills named print variables
 * with one computed value per scenario and records whether the block attaches to the preceding
 * group. Z42 picks one of four template variants from the capital and final surplus values of the
 * current scenario. Z29 and Z28 always use a single template and add nothing when the payment mode
 * is Einmalig_6. Blocks appear in the list in the order these methods are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Appends block Z42, which reports capital from valuation reserves (Rente), the total
        /// including them (GesRente) and the final surplus (RenteS) for four scenarios; _artid
        /// selects between the value sets for type 120 and type 159, and _zuzahlung switches type
        /// 120 to values taken from the additional payments.
        /// </summary>
        public void AnhaengenBausteinBT003_Z42(BT_Produkt _prod,
                                bool _anhaengen,
                                BT_EnumLeistungsArtVerlaufEintragErweitert _artid,
                                bool _zuzahlung,
                                Int32 _einstieg = 0)
        {

            // The main insurance supplies the duration and the call-off phase used to derive the
            // start year.
            BT_Elementarprodukt hauptversicherung = _prod.GetHauptVersicherung();

            // A passed value of 0 counts as unset, so the start year becomes duration minus
            // call-off phase, floored at 0; for example 30 years with a 5-year phase gives 25, and
            // a phase of 5 with no duration gives max(0 - 5, 0) = 0.
            if (_einstieg == 0)
                _einstieg = Math.Max((hauptversicherung.DauerInJahren() ?? 0) - (hauptversicherung.GetAbrufphaseJahre() ?? 0), 0);
            Decimal? decKapital = null;
            Decimal? decSchlUe = null;

            //Ermitteln des Szenarios
            BT_ST_Szenario szenario = GetSzenario();
            // For BT_ArbeitskraftAbsicherung the medium scenario replaces the configured one; this
            // affects only the template choice below, because the variable list always computes
            // every scenario explicitly.
            if (hauptversicherung is BT_ArbeitskraftAbsicherung)
            {
                szenario = BT_ST_Szenario.Mittel;
            }

            // These two values only decide which template variant is printed; any _artid other
            // than 120 and 159 leaves both null, which leads to variant 3_Z42.1.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
            {
                // With additional payments, the capital is computed directly and the final surplus
                // is read from the additional-payment history, so _einstieg plays no part in this
                // branch.
                if (_zuzahlung)
                {
                    decKapital = base.KapitalabfindungAusBwrAusZuzahlungen(_prod, szenario);
                    decSchlUe = GetWertAusZuzahlungsverlauf(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, szenario);
                }
                else
                {
                    // Without additional payments, both amounts are looked up for the derived
                    // start year under the chosen scenario.
                    decKapital = base.SucheBetragDecimal(_prod,
                                                                    _einstieg,
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                                                                    szenario);
                    decSchlUe = base.SucheBetragDecimal(_prod,
                                                                   _einstieg,
                                                                   BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150,
                                                                   szenario);
                }
            }
            else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159)
            {
                // Type 159 uses values that include additional payments and also ignores
                // _einstieg.
                decKapital = base.BwrKapitalInclZuzahlungen(_prod, szenario);
                decSchlUe = GetWertAusZuzahlungsverlauf(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAusInkl_185, szenario);
            }

            BT_DruckInfo binfo = null;
            // Null and zero are treated alike; the four cases map to 3_Z42.1 (both empty), 3_Z42.3
            // (no capital), 3_Z42.2 (no final surplus) and 3_Z42.4 (both present); for example
            // capital 0 with a final surplus of 120 selects 3_Z42.3 with report variant 9062.
            if ((decKapital == null || decKapital == 0) && (decSchlUe == null || decSchlUe == 0))
                binfo = new BT_DruckInfo("3_Z42.1") { VariantenNrInReport = 9060 };
            else if (decKapital == null || decKapital == 0)
                binfo = new BT_DruckInfo("3_Z42.3") { VariantenNrInReport = 9062 };
            else if (decSchlUe == null || decSchlUe == 0)
                binfo = new BT_DruckInfo("3_Z42.2") { VariantenNrInReport = 9061 };
            else
                binfo = new BT_DruckInfo("3_Z42.4") { VariantenNrInReport = 9063 };

            // Every template variant gets the same spacing, so the spacing does not depend on
            // which branch chose the template.
            binfo.Abstand = BT_BausteinAbstand.NeueZeilenAvAbstand;
            // Suffixes 1 to 4 stand for the pessimistic, medium, optimistic and best-case
            // scenarios in every branch, so the template can address each column by a fixed name.
            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
            {
                // In this branch and the type-159 branch, the Rente values are wrapped in
                // KonvertToString, while the GesRente and RenteS values are passed as their
                // methods return them.
                if (_zuzahlung)
                {
                    liste.Add(new BT_DruckVarWert("Rente1", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.pessimistisch))));
                    liste.Add(new BT_DruckVarWert("Rente2", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.Mittel))));
                    liste.Add(new BT_DruckVarWert("Rente3", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.optimistisch))));
                    liste.Add(new BT_DruckVarWert("Rente4", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.bestenfalls))));
                    liste.Add(new BT_DruckVarWert("GesRente1", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                    liste.Add(new BT_DruckVarWert("GesRente2", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                    liste.Add(new BT_DruckVarWert("GesRente3", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                    liste.Add(new BT_DruckVarWert("GesRente4", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.bestenfalls)));
                    liste.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                    liste.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                    liste.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                    liste.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.bestenfalls)));
                }
                else
                {
                    // Each value here is computed for the derived start year, unlike the
                    // additional-payment branch above.
                    liste.Add(new BT_DruckVarWert("Rente1", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.pessimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("Rente2", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    liste.Add(new BT_DruckVarWert("Rente3", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.optimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("Rente4", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.bestenfalls, _einstieg)));
                    liste.Add(new BT_DruckVarWert("GesRente1", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.pessimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("GesRente2", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    liste.Add(new BT_DruckVarWert("GesRente3", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.optimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("GesRente4", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.bestenfalls, _einstieg)));
                    liste.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussKapital(_prod, BT_ST_Szenario.pessimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussKapital(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    liste.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussKapital(_prod, BT_ST_Szenario.optimistisch, _einstieg)));
                    liste.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussKapital(_prod, BT_ST_Szenario.bestenfalls, _einstieg)));
                }
            }
            else
            {
                // Every _artid other than 120 lands here, including values for which no amounts
                // were computed above, so the block is filled with type-159 style figures even
                // when variant 3_Z42.1 was chosen.
                liste.Add(new BT_DruckVarWert("Rente1", BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.pessimistisch))));
                liste.Add(new BT_DruckVarWert("Rente2", BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.Mittel))));
                liste.Add(new BT_DruckVarWert("Rente3", BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.optimistisch))));
                liste.Add(new BT_DruckVarWert("Rente4", BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.bestenfalls))));
                liste.Add(new BT_DruckVarWert("GesRente1", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                liste.Add(new BT_DruckVarWert("GesRente2", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                liste.Add(new BT_DruckVarWert("GesRente3", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                liste.Add(new BT_DruckVarWert("GesRente4", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.bestenfalls)));
                liste.Add(new BT_DruckVarWert("RenteS1", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                liste.Add(new BT_DruckVarWert("RenteS2", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                liste.Add(new BT_DruckVarWert("RenteS3", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                liste.Add(new BT_DruckVarWert("RenteS4", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.bestenfalls)));
            }

            // The freshly built list is assigned as a whole, replacing whatever list the block
            // held before.
            binfo.VariablenListe = liste;
            // Records whether the report places this block with the preceding group.
            binfo.AnGruppeAnhaengen = _anhaengen;
            // The block goes to the end of the shared list, so its print position depends on when
            // this method is called relative to the others.
            m_variantenListe.Add(binfo);
        }

        /// <summary>
        /// Appends block Z29 with final surplus capital for three scenarios only; type 150 chooses
        /// between additional-payment values and start-year values, and every other _artid uses
        /// values including additional payments.
        /// </summary>
        public void AnhaengenBausteinBT003_Z29(BT_Produkt _prod,
                                bool _anhaengen,
                                BT_EnumLeistungsArtVerlaufEintragErweitert _artid,
                                bool _zuzahlung,
                                Int32 _einstieg = 0)
        {

            // For payment mode Einmalig_6 the method returns before building anything, so
            // m_variantenListe stays unchanged.
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                return;
            BT_Elementarprodukt hauptversicherung = _prod.GetHauptVersicherung();

            // The derived start year is only used in the type-150 branch without additional
            // payments.
            if (_einstieg == 0)
                _einstieg = Math.Max((hauptversicherung.DauerInJahren() ?? 0) - (hauptversicherung.GetAbrufphaseJahre() ?? 0), 0);

            //Ermitteln des Szenarios
            BT_ST_Szenario szenario = GetSzenario();
            // Unlike Z42, this block has one fixed template and report variant, whatever the
            // computed values are.
            BT_DruckInfo binfo = null;

            binfo = new BT_DruckInfo("3_Z29.2") { VariantenNrInReport = 9045 };

            // Uses the same spacing as Z42.
            binfo.Abstand = BT_BausteinAbstand.NeueZeilenAvAbstand;

            // Rente1 to Rente3 map to the pessimistic, medium and optimistic scenarios; no
            // best-case value is added here.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150)
            {
                if (_zuzahlung)
                {
                    // Values are added to the list the new block already holds rather than to a
                    // separately built list as in Z42.
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussKapitalAusZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                }
                else
                {
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussKapital(_prod, BT_ST_Szenario.pessimistisch, _einstieg)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussKapital(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussKapital(_prod, BT_ST_Szenario.optimistisch, _einstieg)));
                }
            }
            else
            {
                // Any _artid other than 150 falls through to values including additional payments,
                // with no further check of the type.
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussKapitalInklZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));

            }
            // The grouping flag is set just before the block is appended, as in Z42.
            binfo.AnGruppeAnhaengen = _anhaengen;
            // Appended after any block added earlier in the same run.
            m_variantenListe.Add(binfo);
        }

        /// <summary>
        /// Appends block Z28, the annuity counterpart of Z29: final surplus annuities for three
        /// scenarios, with type 145 choosing between additional-payment values and start-year
        /// values, and every other _artid using values including additional payments.
        /// </summary>
        public void AnhaengenBausteinBT003_Z28(BT_Produkt _prod,
                                bool _anhaengen,
                                BT_EnumLeistungsArtVerlaufEintragErweitert _artid,
                                bool _zuzahlung,
                                Int32 _einstieg = 0)
        {

            // Single-payment products get no Z28 block, matching the early return in Z29.
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                return;
            BT_Elementarprodukt hauptversicherung = _prod.GetHauptVersicherung();

            // As in Z29, only the type-145 branch without additional payments uses this start
            // year.
            if (_einstieg == 0)
                _einstieg = Math.Max((hauptversicherung.DauerInJahren() ?? 0) - (hauptversicherung.GetAbrufphaseJahre() ?? 0), 0);

            //Ermitteln des Szenarios
            BT_ST_Szenario szenario = GetSzenario();
            BT_DruckInfo binfo = null;

            // Fixed template and report variant, independent of the values computed below.
            binfo = new BT_DruckInfo("3_Z28.2") { VariantenNrInReport = 9040 };

            // Same spacing as the other two blocks.
            binfo.Abstand = BT_BausteinAbstand.NeueZeilenAvAbstand;

            // Rente1 to Rente3 again stand for the pessimistic, medium and optimistic scenarios.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145)
            {
                if (_zuzahlung)
                {
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussRenteAusZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));
                }
                else
                {
                    // These annuities are computed for the derived or passed start year.
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussRente(_prod, BT_ST_Szenario.pessimistisch, _einstieg)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussRente(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussRente(_prod, BT_ST_Szenario.optimistisch, _einstieg)));
                }
            }
            else
            {
                // Every _artid other than 145 reaches this branch.
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.pessimistisch)));
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                binfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", SchlussUeberschussRenteInklZuzahlungen(_prod, BT_ST_Szenario.optimistisch)));

            }
            // The grouping flag comes straight from the caller, as in the other two blocks.
            binfo.AnGruppeAnhaengen = _anhaengen;
            // Appended to the shared variant list in call order.
            m_variantenListe.Add(binfo);
        }
    }
}
