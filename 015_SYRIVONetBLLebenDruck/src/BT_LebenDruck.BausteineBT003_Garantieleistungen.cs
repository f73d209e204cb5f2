/*
 * Appends the BT003 print blocks for guaranteed and surplus benefits to the shared
 * m_variantenListe of this partial BT_LebenDruck class, and supplies one fixed text for Z46. Each
 * Anhaengen method reads the product's main insurance or its supplementary insurances, picks a
 * template id and report variant number, fills named variables for the four scenarios
 * Bestleistung, DurchschnittDu, Mittel and Minimum, sets the spacing and adds the block. Z10 and
 * Z12 first test the amount for the scenario from GetSzenario and add nothing when it is null or
 * zero, while Z11 adds nothing unless the surplus usage code after the benefit start is 'I'. Z8
 * and Z9 call on into Z7, and Z8 can also fall through to Z9, so the order of the blocks in the
 * list follows the order of these calls.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        // in Liste hinzufuegen Begin

        #region AnhaengenBaustein BT003 Z12 Garantieleistungen

        public void AnhaengenBausteinBT003_Z12(BT_Produkt _prod, bool _anhaengen, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung, int _einstieg = 0)
        {
            // Adds the Z12 block (capital from valuation reserves) for art 120 or 159. _einstieg
            // is the year used to look up the amount and defaults to the start of the call-off
            // phase.
            var ep = _prod.GetHauptVersicherung();
            if (_einstieg == 0)
            {
                // A zero _einstieg is replaced by the term minus the call-off phase years, clamped
                // at zero. With a term of 30 and a call-off phase of 5 it becomes 25. A missing
                // value on either side counts as 0, so with no term the result is 0.
                _einstieg = Math.Max((ep.DauerInJahren() ?? 0) - (ep.GetAbrufphaseJahre() ?? 0), 0);
            }
            // Only the amount for the current scenario decides whether the block is printed at
            // all. The four printed values are computed again further down, one for each scenario.
            decimal? garantieleistung = null;
            var szenario = GetSzenario();
            // For art 120 the amount comes either from the top-up payments or from the year lookup
            // at _einstieg. Art 159 uses the total including top-ups. Any other art leaves the
            // amount null, so the method returns below.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
            {
                if (_zuzahlung)
                {
                    garantieleistung = KapitalabfindungAusBwrAusZuzahlungen(_prod, szenario);
                }
                else
                {
                    garantieleistung = SucheBetragDecimal(_prod, _einstieg,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, szenario);
                }
            }
            else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159)
            {
                garantieleistung = BwrKapitalInclZuzahlungen(_prod, szenario);
            }
            // Null and zero are treated alike: nothing is appended and m_variantenListe stays
            // unchanged.
            if (garantieleistung == null || garantieleistung == 0)
            {
                return;
            }
            BT_DruckInfo l_druckinfo = null;
            // Fund-linked main insurances get template 3_Z12.2 (variant 9010). All other main
            // insurances get 3_Z12.3 (variant 9011).
            if (ep.IstFondsgebunden())
            {
                l_druckinfo = new BT_DruckInfo("3_Z12.2"){VariantenNrInReport=9010};
            }
            else
            {
                l_druckinfo = new BT_DruckInfo("3_Z12.3"){VariantenNrInReport=9011};
            }
            l_druckinfo.Abstand = BT_BausteinAbstand.Abstand5;

            // Builds a new list and assigns it below, so it replaces whatever VariablenListe held
            // before. Z11 and Z7 add to the existing list instead.
            var variablenListe = new List<BT_DruckVarWert>();
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
            {
                if (_zuzahlung)
                {
                    // Rente1 to Rente4 always hold Bestleistung, DurchschnittDu, Mittel and
                    // Minimum in that order. The top-up amounts are decimals, so they are turned
                    // into strings with KonvertToString.
                    variablenListe.Add(new BT_DruckVarWert("Rente1", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Bestleistung))));
                    variablenListe.Add(new BT_DruckVarWert("Rente2", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString( KapitalabfindungAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.DurchschnittDu))));
                    variablenListe.Add(new BT_DruckVarWert("Rente3", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Mittel))));
                    variablenListe.Add(new BT_DruckVarWert("Rente4", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString( KapitalabfindungAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Minimum))));
                }
                else
                {
                    // In this branch the amount for each scenario comes from
                    // KapitalzahlungAusBewertungsreserven at the same _einstieg used for the check
                    // above. Its result is passed straight in, without KonvertToString.
                    variablenListe.Add(new BT_DruckVarWert("Rente1", KapitalzahlungAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Bestleistung, _einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente2", KapitalzahlungAusBewertungsreserven(_prod,
                            BT_ST_Szenario.DurchschnittDu, _einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente3", KapitalzahlungAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Mittel, _einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente4", KapitalzahlungAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Minimum, _einstieg)));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Rente1", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod,
                        BT_ST_Szenario.Bestleistung))));
                variablenListe.Add(new BT_DruckVarWert("Rente2", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod,
                        BT_ST_Szenario.DurchschnittDu))));
                variablenListe.Add(new BT_DruckVarWert("Rente3", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod,
                        BT_ST_Szenario.Mittel))));
                variablenListe.Add(new BT_DruckVarWert("Rente4", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrKapitalInclZuzahlungen(_prod,
                        BT_ST_Szenario.Minimum))));
            }


            l_druckinfo.VariablenListe = variablenListe;



            // Baustein eintragen
            l_druckinfo.AnGruppeAnhaengen = _anhaengen;
            // The block is added last, after AnGruppeAnhaengen is set, so it enters the list in
            // its final state.
            m_variantenListe.Add(l_druckinfo);
        }

        #endregion

        #region AnhaengenBaustein BT003 Z11 Garantieleistungen

        /// <summary>
        /// Adds the Z11 block for the part-dynamic bonus pension. Unlike Z12, the amounts are not
        /// checked for null or zero before the block is added.
        /// </summary>
        public void AnhaengenBausteinBT003_Z11(BT_Produkt _prod, bool _anhaengen, int _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung)
        {
            var epProd = _prod.GetHauptVersicherung();
            // Returns without adding anything unless the surplus usage code after the benefit
            // start is 'I'. Z8 tests the same code to choose its own branch.
            if (UeberschussVerwendungNachLeistungKurz(epProd) != 'I')
            {
                return;
            }
            // A zero _einstieg is derived exactly as in Z12, even though the caller must pass the
            // parameter here.
            if (_einstieg == 0)
            {
                _einstieg = Math.Max((epProd.DauerInJahren() ?? 0) - (epProd.GetAbrufphaseJahre() ?? 0), 0);
            }
            var szenario = GetSzenario();
            BT_DruckInfo l_druckinfo = null;
            // The DAX pension is tested before the fund-linked case, so a product that is both
            // gets 3_Z11.4.
            if (epProd.IstDaxRente())
            {
                l_druckinfo = new BT_DruckInfo("3_Z11.4"){VariantenNrInReport=9017};
            }
            else if (epProd.IstFondsgebunden())
            {
                l_druckinfo = new BT_DruckInfo("3_Z11.1"){VariantenNrInReport=9015};
            }
            else
            {
                l_druckinfo = new BT_DruckInfo("3_Z11.2"){VariantenNrInReport=9016};
            }
            l_druckinfo.Abstand = BT_BausteinAbstand.Abstand5;

            // Art 177 uses either the top-up amounts or the amounts at _einstieg. Every other art
            // prints the totals including top-ups.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177)
            {
                if (_zuzahlung)
                {
                    // Adds to the VariablenListe the block already holds rather than replacing it.
                    // Each scenario's value is computed in a separate call.
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", TeildynamischeBonusrenteAusZuzahlungen(_prod, BT_ST_Szenario.Bestleistung)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", TeildynamischeBonusrenteAusZuzahlungen(_prod, BT_ST_Szenario.DurchschnittDu)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", TeildynamischeBonusrenteAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente4", TeildynamischeBonusrenteAusZuzahlungen(_prod, BT_ST_Szenario.Minimum)));
                }
                else
                {
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", TeildynamischeBonusrente(_prod, BT_ST_Szenario.Bestleistung, _einstieg)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", TeildynamischeBonusrente(_prod, BT_ST_Szenario.DurchschnittDu, _einstieg)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", TeildynamischeBonusrente(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                    l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente4", TeildynamischeBonusrente(_prod, BT_ST_Szenario.Minimum, _einstieg)));
                }
            }
            else
            {
                l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente1", TeildynamischeBonusrenteInclZuzahlungen(_prod, BT_ST_Szenario.Bestleistung)));
                l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente2", TeildynamischeBonusrenteInclZuzahlungen(_prod, BT_ST_Szenario.DurchschnittDu)));
                l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente3", TeildynamischeBonusrenteInclZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Rente4", TeildynamischeBonusrenteInclZuzahlungen(_prod, BT_ST_Szenario.Minimum)));
            }

            // Baustein eintragen
            l_druckinfo.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(l_druckinfo);
        }

        #endregion

        #region AnhaengenBaustein BT003 Z10 Garantieleistungen

        /// <summary>
        /// Adds the Z10 block (monthly pension from valuation reserves) for art 119 or 158,
        /// following the same pattern as Z12.
        /// </summary>
        public void AnhaengenBausteinBT003_Z10(BT_Produkt _prod, bool _anhaengen, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung)
        {
            var ep = _prod.GetHauptVersicherung();
            // There is no parameter for the start year here, so it is always derived from the term
            // minus the call-off phase, clamped at zero.
            var einstieg = Math.Max((ep.DauerInJahren() ?? 0) - (ep.GetAbrufphaseJahre() ?? 0), 0);

            decimal? garantieleistung = null;
            // Any art other than 119 or 158 leaves the amount null, and nothing is printed.
            // GetSzenario is called afresh in each branch.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    garantieleistung = RenteAusBwrAusZuzahlungen(_prod, GetSzenario());
                }
                else
                {
                    garantieleistung = SucheBetragDecimal(_prod, einstieg,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario());
                }
            }
            else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenRente_158)
            {
                garantieleistung = BwrMtlRenteInclZuzahlungen(_prod, GetSzenario());
            }
            // Skips the block when the monthly pension for the current scenario is null or zero.
            if (garantieleistung == null || garantieleistung == 0)
            {
                return;
            }
            BT_DruckInfo l_druckinfo = null;
            if (ep.IstFondsgebunden())
            {
                l_druckinfo = new BT_DruckInfo("3_Z10.2"){VariantenNrInReport=9020};
            }
            else
            {
                l_druckinfo = new BT_DruckInfo("3_Z10.3"){VariantenNrInReport=9021};
            }
            l_druckinfo.Abstand = BT_BausteinAbstand.Abstand5;



            var variablenListe = new List<BT_DruckVarWert>();
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119)
            {
                if (_zuzahlung)
                {
                    // KonvertToString gets an extra argument of 2 here, which the capital amounts
                    // in Z12 do not pass.
                    variablenListe.Add(new BT_DruckVarWert("Rente1", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Bestleistung), 2)));
                    variablenListe.Add(new BT_DruckVarWert("Rente2", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.DurchschnittDu), 2)));
                    variablenListe.Add(new BT_DruckVarWert("Rente3", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Mittel), 2)));
                    variablenListe.Add(new BT_DruckVarWert("Rente4", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(RenteAusBwrAusZuzahlungen(_prod,
                            BT_ST_Szenario.Minimum), 2)));
                }
                else
                {
                    // The year lookup uses the derived einstieg, the same value checked through
                    // SucheBetragDecimal above.
                    variablenListe.Add(new BT_DruckVarWert("Rente1", RenteMtlAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Bestleistung, einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente2", RenteMtlAusBewertungsreserven(_prod,
                            BT_ST_Szenario.DurchschnittDu, einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente3", RenteMtlAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Mittel, einstieg)));
                    variablenListe.Add(new BT_DruckVarWert("Rente4", RenteMtlAusBewertungsreserven(_prod,
                            BT_ST_Szenario.Minimum, einstieg)));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Rente1", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod,
                        BT_ST_Szenario.Bestleistung), 2)));
                variablenListe.Add(new BT_DruckVarWert("Rente2", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod,
                        BT_ST_Szenario.DurchschnittDu), 2)));
                variablenListe.Add(new BT_DruckVarWert("Rente3", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod,
                        BT_ST_Szenario.Mittel), 2)));
                variablenListe.Add(new BT_DruckVarWert("Rente4", SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(BwrMtlRenteInclZuzahlungen(_prod,
                        BT_ST_Szenario.Minimum), 2)));
            }

            // Replaces the block's variable list with the four monthly pension values.
            l_druckinfo.VariablenListe = variablenListe;

            // Baustein eintragen
            l_druckinfo.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(l_druckinfo);
        }

        #endregion

        #region AnhaengenBaustein BT003 Z9 Ueberschussverwendung vor Abrufphase

        /// <summary>
        /// Adds the Z9 surplus-usage block for the phase before the call-off. Z8 also calls this
        /// method when its own code is not 'I'.
        /// </summary>
        public void AnhaengenBausteinBT003_Z9(BT_Produkt _prod)
        {
            BT_DruckInfo l_druckinfo = null;
            // Both conditions must hold: there is at least one supplementary insurance and their
            // surplus usage code before the benefit is 'E'. The same test selects the template in
            // Z7.
            if (_prod.GetZusatzVersicherungen().Count > 0 && UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
            {
                l_druckinfo = new BT_DruckInfo("3_Z9.1"){VariantenNrInReport=9025, Abstand = BT_BausteinAbstand.Abstand1};
                // Bausteintext hinzufügen
                m_variantenListe.Add(l_druckinfo);
                // The Z9.1 header is added before Z7 runs, so the Z7 block follows directly after
                // it in the list.
                AnhaengenBausteinBT003_Z7(_prod);
            }
            else
            {
                // The other case prints only 3_Z9.2, filled with the surplus date from
                // _mStandUeberschuss, and does not call Z7.
                l_druckinfo = new BT_DruckInfo("3_Z9.2"){VariantenNrInReport=9026, Abstand = BT_BausteinAbstand.Abstand1};
                l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
                m_variantenListe.Add(l_druckinfo);
            }
        }

        #endregion

        #region AnhaengenBaustein BT003 Z8 Ueberschussvervendung nach Abrufphase ohne BAV

        /// <summary>
        /// Adds the Z8 surplus-usage block for after the call-off phase. When the main insurance's
        /// code after the benefit is not 'I', the output is the same as calling Z9.
        /// </summary>
        public void AnhaengenBausteinBT003_Z8(BT_Produkt _prod)
        {
            var ep = _prod.GetHauptVersicherung();
            // For code 'I', Z8.1 is added first and then the Z7 block is appended after it.
            if (UeberschussVerwendungNachLeistungKurz(ep) == 'I')
            {
                var l_druckinfo = new BT_DruckInfo("3_Z8.1"){VariantenNrInReport=9030, Abstand = BT_BausteinAbstand.Abstand1};
                // Bausteintext hinzufügen
                m_variantenListe.Add(l_druckinfo);
                AnhaengenBausteinBT003_Z7(_prod);
            }
            else
            {
                AnhaengenBausteinBT003_Z9(_prod);
            }
        }

        #endregion

        #region AnhaengenBaustein BT003 Z7 Ueberschusvervendung nach Abrufphase mit BAV

        /// <summary>
        /// Adds the Z7 block with the fund-share percentages for all four scenarios. Z8 and Z9 call
        /// it after adding their header, and it can also be called directly.
        /// </summary>
        public void AnhaengenBausteinBT003_Z7(BT_Produkt _prod)
        {
            BT_DruckInfo l_druckinfo = null;
            // Chooses 3_Z7.1 or 3_Z7.2 using the same supplementary-insurance test as Z9, so a
            // Z9.1 header is always followed by a Z7.1 block.
            if (_prod.GetZusatzVersicherungen().Count > 0 && UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
            {
                l_druckinfo = new BT_DruckInfo("3_Z7.1"){VariantenNrInReport=9035};
            }
            else
            {
                l_druckinfo = new BT_DruckInfo("3_Z7.2"){VariantenNrInReport=9036};
            }
            l_druckinfo.Abstand = BT_BausteinAbstand.Abstand1;

            // Proz1 to Proz4 map to Bestleistung, DurchschnittDu, Mittel and Minimum, as Rente1 to
            // Rente4 do in the other blocks. They are added to the existing list, together with
            // the surplus date.
            l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel)));
            l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Proz4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Minimum)));
            l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
            l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Bestleistung)));
            l_druckinfo.VariablenListe.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.DurchschnittDu)));

            m_variantenListe.Add(l_druckinfo);
        }

        #endregion
        // in Liste hinzufuegen Ende

        public string LiefereTextBT003_Z46(BT_Produkt _prod)
        {
            // Returns the minimum total interest sentence only for a Pensionskasse product. For
            // every other product it returns an empty string.
            return _prod.IstPensionskasse()
                 ? "Die Gesamtverzinsung (Summe aus Rechnungszins und Zinsüberschusssatz) beträgt jedoch immer mindestens 1,25 %."
                 : "";
        }   
    }
}
