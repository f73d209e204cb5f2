/*
 * Builds print-block descriptors (BT_DruckInfo) for two text blocks of a life-insurance printout
 * and appends them to the shared m_variantenListe, whose order is the order the blocks are
 * attached. Each descriptor carries a block key, a variant number for the report, a spacing and
 * named variable values. The Z8 method reads only the main insurance and adds at most one block.
 * The Z9 method either emits a two-part group with the blocks from AnhaengenBausteinBT003_Z12
 * between its parts, or a single block, filling amounts for four scenarios chosen by the
 * _zuzahlung and _gesamt flags.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {

        #region Es gibt neue Bausteine für berechneteVarianten

        /// <summary>
        /// Fügt den Baustein BT002_Z8 zur Liste der anzuhängenden Bausteine
        /// </summary>
        public void AnhaengenBausteinBT002_Z8(BT_Produkt _prod)
        {
            // Every check and value in this method comes from the main insurance alone; riders are
            // not consulted.
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            // All three conditions must hold, or the method returns and nothing is appended; for
            // example, a fund-linked contract without dynamic projection gets no Z8 block.
            if (!hv.IstFondsgebunden()) return;
            if (!hv.DynamikHochrechung()) return;
            if (!hv.IstVorteilsRente()) return;

            BT_DruckInfo dInfo = null;
            // The two variants differ only in block key and report variant number (9101 versus
            // 9100); the spacing and the percentage variable are identical.
            if (hv.HatDynamikAngestelltenversicherung())
            {
                dInfo = new BT_DruckInfo("2_Z88.2");
                dInfo.VariantenNrInReport = 9101;
                dInfo.Abstand = BT_BausteinAbstand.Halb;                
            }
            else
            {
                dInfo = new BT_DruckInfo("2_Z.1");
                dInfo.VariantenNrInReport = 9100;
                dInfo.Abstand = BT_BausteinAbstand.Halb;                
            }

            // A missing dynamic percentage is printed as 0; "N1" formats with one decimal place
            // and the current culture's separators, so 3 becomes "3.0" or "3,0".
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Proz", (hv.DynamikProzentWert() ?? 0).ToString("N1")));
            m_variantenListe.Add(dInfo);
        }

        /// <summary>
        /// Fügt den Baustein BT002_Z9 zur Liste der anzuhängenden Bausteine
        /// </summary>
        public void AnhaengenBausteinBT002_Z9(BT_Produkt _prod, int _einstieg, bool _zuzahlung, bool _gesamt)
        {
            BT_DruckInfo dInfo = null;

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            // True if at least one rider has a surplus-use-before-benefit value whose Wert equals
            // VerzinslicheAnsammlungAbrufbar, or whose value matches ModellKRI_104; both null
            // checks short-circuit, so riders with no setting simply count as false.
            bool hatZVSmitUmw = _prod.GetZusatzVersicherungen().Any(_zvs => _zvs.UeberschussverwendungVorLeistung != null && _zvs.UeberschussverwendungVorLeistung.Wert != null && (_zvs.UeberschussverwendungVorLeistung.Wert.Equals(BT_STE_UeberschussverwendungBasis.VerzinslicheAnsammlungAbrufbar) || _zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104));

            // Either kind of rider selects the two-part group (2_Z9.1a, the BT003_Z12 blocks, then
            // 2_Z9.1b); without one only 2_Z9.2 is printed.
            if (_prod.HatZvsMitVerzinslicherAnsammlung() || hatZVSmitUmw)
            {
                dInfo = new BT_DruckInfo("2_Z9.1a");
                dInfo.VariantenNrInReport = 3900;
                dInfo.Abstand = BT_BausteinAbstand.dreiViertelZeile;
                // The first part of the group is attached to the group; the group is closed later
                // by the final descriptor.
                dInfo.AnGruppeAnhaengen = true;                
                // _zuzahlung is checked before _gesamt, so if both are true the
                // supplementary-payment amounts win and _gesamt is ignored; the same precedence is
                // used for the BT003_Z12 call and for the final amounts.
                if (_zuzahlung)
                {
                    // Variables Z7 to Z10 and MKapital1 to 4 each map, in order, to the scenarios
                    // Unterer, Mittel, Oberer and OHNEZins.
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", KapitalabfindungAusUeberschuessenGesamtAusZuzahlung(_prod, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", KapitalabfindungAusUeberschuessenGesamtAusZuzahlung(_prod, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", KapitalabfindungAusUeberschuessenGesamtAusZuzahlung(_prod, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", KapitalabfindungAusUeberschuessenGesamtAusZuzahlung(_prod, BT_ST_Szenario.OHNEZins)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital1", KapitalabfindungAusFondsguthabenAusZuzahlung(_prod, _einstieg, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital2", KapitalabfindungAusFondsguthabenAusZuzahlung(_prod, _einstieg, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital3", KapitalabfindungAusFondsguthabenAusZuzahlung(_prod, _einstieg, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital4", KapitalabfindungAusFondsguthabenAusZuzahlung(_prod, _einstieg, BT_ST_Szenario.OHNEZins)));
                }
                else if (_gesamt)
                {
                    // In the total branch none of the amount calls receive _einstieg, unlike the
                    // other two branches.
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", KapitalabfindungAusUeberschuessenGesamtInklZuzahlung(_prod, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", KapitalabfindungAusUeberschuessenGesamtInklZuzahlung(_prod, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", KapitalabfindungAusUeberschuessenGesamtInklZuzahlung(_prod, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", KapitalabfindungAusUeberschuessenGesamtInklZuzahlung(_prod, BT_ST_Szenario.OHNEZins)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital1", GesamtesKapitalInclZuzahlungenOhneBwrOhneUeberschuesse(_prod, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital2", GesamtesKapitalInclZuzahlungenOhneBwrOhneUeberschuesse(_prod, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital3", GesamtesKapitalInclZuzahlungenOhneBwrOhneUeberschuesse(_prod, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital4", GesamtesKapitalInclZuzahlungenOhneBwrOhneUeberschuesse(_prod, BT_ST_Szenario.OHNEZins)));
                }
                else
                {
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z7", KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z8", KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z9", KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_Z10", KapitalabfindungAusUeberschuessenZvs(_prod, _einstieg, BT_ST_Szenario.OHNEZins)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital1", KapitalabfindungAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.Unterer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital2", KapitalabfindungAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.Mittel)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital3", KapitalabfindungAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.Oberer)));
                    dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_MKapital4", KapitalabfindungAusFondsguthaben(_prod, _einstieg, BT_ST_Szenario.OHNEZins)));
                }
                // Z9.1a must be appended before the BT003_Z12 call so that the blocks it adds land
                // between the two parts of the group.
                m_variantenListe.Add(dInfo);

                // The second argument is always true here; the fourth is true for the
                // supplementary-payment and total cases and false otherwise, and the total case
                // alone uses BewertungsreservenInkl_159.
                if (_zuzahlung) AnhaengenBausteinBT003_Z12(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, true);
                else if (_gesamt) AnhaengenBausteinBT003_Z12(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159, true);
                else AnhaengenBausteinBT003_Z12(_prod, true, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false);
                
                // dInfo is reused for the second part, which receives its amount variables below;
                // the first part was already added and is not changed by this reassignment.
                dInfo = new BT_DruckInfo("2_Z9.1b");
                dInfo.VariantenNrInReport = 3901;
                dInfo.Abstand = BT_BausteinAbstand.dreiViertelZeile;
            }
            else
            {
                // Single-block variant 3905 when no rider qualifies; it still gets the same four
                // total amounts and group flags as 2_Z9.1b.
                dInfo = new BT_DruckInfo("2_Z9.2");
                dInfo.VariantenNrInReport = 3905;
                dInfo.Abstand = BT_BausteinAbstand.dreiViertelZeile;

            }
            // The same precedence of _zuzahlung over _gesamt chooses the total-capital variables
            // for whichever descriptor dInfo now holds.
            if (_zuzahlung)
            {
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital1", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.Unterer)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital2", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital3", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.Oberer)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital4", KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.OHNEZins)));
            }
            else if (_gesamt)
            {
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital1", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.Unterer)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital2", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital3", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.Oberer)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital4", GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.OHNEZins)));
            }
            else
            {
                // Only this default branch passes _einstieg to the total calculation, here as the
                // last argument.
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.Unterer, _einstieg)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital2", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital3", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.Oberer, _einstieg)));
                dInfo.VariablenListe.Add(new BT_DruckVarWert("A3_GesKapital4", GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.OHNEZins, _einstieg)));
            }
            // Both flags are set on whichever descriptor is last (2_Z9.1b or 2_Z9.2), so it closes
            // the group; 2_Z9.2 has no Z9.1a in front of it.
            dInfo.AnGruppeAnhaengen = true;
            dInfo.LetzterBausteinInGruppe = true;
            m_variantenListe.Add(dInfo);
        }
        #endregion (Es gibt neue Bausteine für berechneteVarianten)
    }
}
