/*
 * Appends print blocks for a life-insurance document to m_variantenListe, each built with its own
 * variable list and added at the end, so the order of calls sets the order of the blocks.
 * AnhaengenBausteinBT000_A5 first checks the main insurance element's valuation-reserve amounts
 * for one scenario and stops if there are none. It then picks one block variant from the element's
 * tariff traits and fills it with per-scenario capital amounts and totals.
 * AnhaengenBausteinBT000_A006 adds a group block on a new page with a customer text, or with a
 * TabDaten element flagged DeleteObj when that text is blank. AnhaengenBausteinBT000_A007 adds a
 * block carrying a selector value and can register a line deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// In dieser Klasse werden alle Bausteine gesammelt, die bei der Berechung eines Tarifes anfallen können.
    /// </summary>
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Anhängen des Ausspruches.
        /// </summary>
        /// <param name="_prod">Produktpaket</param>
        /// <param name="_anhaengen">An Vorgängergruppe anhängen</param>
        /// <param name="_artid">ID der Verlaufszeile</param>
        /// <param name="_zuzahlung">Anhängen einer Zuzahlung</param>
        /// <param name="_einstieg">Jahresansatz</param>
        public void AnhaengenBausteinBT000_A5(BT_Produkt _prod, bool _anhaengen, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, bool _zuzahlung = false, int _einstieg = 0)
        {
            // Every later decision, from the start year to the variant choice and the
            // tariff-ending test, is read from this main insurance element.
            BT_Elementarprodukt el = _prod.GetHauptVersicherung();
            int anzahlDerJahre;


            decimal? rente = null;
            decimal? kapital = null;
            // With no start year passed, it becomes the duration minus the payout-phase years,
            // floored at 0. For example, 30 years with a 5-year payout phase gives 25, and a
            // 35-year payout phase on 30 years gives 0. Missing values count as 0.
            if (_einstieg == 0)
            {
                anzahlDerJahre = el.DauerInJahren() ?? 0;
                _einstieg = Math.Max(anzahlDerJahre - (el.GetAbrufphaseJahre() ?? 0), 0);
            }

            // This scenario is used only to decide whether a block is printed at all. The printed
            // variables below are always computed for fixed scenarios, whatever s is.
            BT_ST_Szenario s = GetSzenario();

            // For BT_ArbeitskraftAbsicherung the check always uses the middle scenario, whatever
            // GetSzenario returns.
            if (el is BT_ArbeitskraftAbsicherung)
            {
                s = BT_ST_Szenario.Mittel;
            }

            // For 120, amounts come either from the top-up functions or from course lookups at
            // _einstieg: 119 gives the monthly pension and 120 the capital payment. Rente is
            // filled only for pension tariffs and otherwise stays null.
            if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
            {
                if (_zuzahlung)
                {
                    if (el.IstRententarif())
                    {
                        rente = RenteAusBwrAusZuzahlungen(_prod, s);
                    }
                    kapital = KapitalabfindungAusBwrAusZuzahlungen(_prod, s);
                }
                else
                {
                    if (el.IstRententarif())
                    {
                        rente = SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, s);
                    }
                    kapital = SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, s);
                }
            }
            else if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159)
            {
                // For 159 the amounts include top-ups and are not tied to _einstieg.
                if (el.IstRententarif())
                {
                    rente = BwrMtlRenteInclZuzahlungen(_prod, s);
                }
                kapital = BwrKapitalInclZuzahlungen(_prod, s);
            }
            // Any other _artid leaves both amounts null and returns here, so no block is added.
            // The same happens when every called function yields null.
            if (rente == null && kapital == null)
            {
                return;
            }

            // A comparison of a null decimal? with 0 is false, so this exit is taken only when
            // both amounts are present and zero. A non-pension tariff (rente null) with capital 0
            // still goes on to print.
            if (((_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
                 || (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159))
                && (((rente == 0) && (kapital == 0))))
            {
                return;
            }

            // The first matching branch wins, so the order of the tests sets the precedence. Care
            // insurance comes first, then fund-linked lifelong tariffs with ending 11, then the
            // savings/death/IBU group, then fund-linked tariffs, then subsidy pensions and pension
            // tariffs, then conventional tariffs with ending 10, and last the default.
            BT_DruckInfo druckBaustein = null;

            if (el.IstPflegeRente())
            {
                druckBaustein = new BT_DruckInfo("B000A5.11")
                {
                    VariantenNrInReport = 49
                };
            }
            else if (TarifEndung(el) == 11 && el.IstFondsgebunden() && el.IstLebenslangerTarif())
            {
                druckBaustein = new BT_DruckInfo("B000A5.10")
                {
                    VariantenNrInReport = 48
                };
            }
            else if (((el.IstSgu()) || (el.IstNES())) && el.HatVerzinslicheAnsammlung() || (el is BT_TodesfallAbsicherung) || el.IstIbu())
            {
                // If only the first part matched and surplus use before benefit is not
                // Ansammlung_00, druckBaustein stays null and nothing is appended.
                if (UeberschussVerwendungVorLeistung(el) == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || (el is BT_TodesfallAbsicherung) || el.IstIbu())
                {
                    druckBaustein = new BT_DruckInfo("BT000A5.6")
                    {
                        VariantenNrInReport = 44
                    };
                }
            }
            else if (el.IstFondsgebunden() && !el.IstIbu())
            {
                // Within fund-linked tariffs, a subsidy pension takes precedence over a plain
                // pension tariff, and everything else gets A5.9.
                if (el.IstZulagenRente())
                {
                    druckBaustein = new BT_DruckInfo("BT000A5.4")
                    {
                        VariantenNrInReport = 42
                    };
                }
                else if (el.IstRententarif())
                {
                    druckBaustein = new BT_DruckInfo("BT000A5.5")
                    {
                        VariantenNrInReport = 43
                    };
                }
                else
                {
                    druckBaustein = new BT_DruckInfo("BT000A5.9")
                    {
                        VariantenNrInReport = 47
                    };
                }
            }
            else if (el.IstZulagenRente())
            {
                druckBaustein = new BT_DruckInfo("BT000A5.2")
                {
                    VariantenNrInReport = 40
                };
            }
            else if (el.IstRententarif())
            {
                druckBaustein = new BT_DruckInfo("BT000A5.3")
                {
                    VariantenNrInReport = 41
                };
            }
            //Prüfung, ob Konventionelle UEV
            else if (TarifEndung(el) == 10 && el.IstKonventionell())
            {
                druckBaustein = new BT_DruckInfo("BT000A5.8")
                {
                    VariantenNrInReport = 46
                };
            }
            else
            {
                druckBaustein = new BT_DruckInfo("BT000A5.7")
                {
                    VariantenNrInReport = 45
                };
            }

            // Null is reached only through the unmatched inner test of the savings/death/IBU
            // branch.
            if (druckBaustein != null)
            {
                druckBaustein.Abstand = BT_BausteinAbstand.KeinAbstand;

                // Rente1 to Rente4 hold capital amounts for the Min, Mittel, Max and MaxMax
                // scenarios, in that order.
                List<BT_DruckVarWert> varliste = new List<BT_DruckVarWert>();
                if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
                {
                    // With top-ups the amounts are formatted through KonvertToString. Otherwise
                    // KapitalzahlungAusBewertungsreserven is given the scenario and _einstieg and
                    // passed straight in.
                    if (_zuzahlung)
                    {
                        varliste.Add(new BT_DruckVarWert("Rente1", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMin), 0)));
                        varliste.Add(new BT_DruckVarWert("Rente2", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.Mittel), 0)));
                        varliste.Add(new BT_DruckVarWert("Rente3", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMax), 0)));
                        varliste.Add(new BT_DruckVarWert("Rente4", BT_AllgemeineFunktionen.KonvertToString(KapitalabfindungAusBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMaxMax), 0)));
                    }
                    else
                    {
                        varliste.Add(new BT_DruckVarWert("Rente1", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.SzenarioMin, _einstieg)));
                        varliste.Add(new BT_DruckVarWert("Rente2", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                        varliste.Add(new BT_DruckVarWert("Rente3", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.SzenarioMax, _einstieg)));
                        varliste.Add(new BT_DruckVarWert("Rente4", KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.SzenarioMaxMax, _einstieg)));
                    }
                }
                else
                {
                    // For 159 the four values are the capital including top-ups per scenario.
                    varliste.Add(new BT_DruckVarWert("Rente1",
                             BT_AllgemeineFunktionen.KonvertToString(
                                 BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMin), 0)));

                    varliste.Add(new BT_DruckVarWert("Rente2",
                         BT_AllgemeineFunktionen.KonvertToString(
                             BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.Mittel), 0)));

                    varliste.Add(new BT_DruckVarWert("Rente3",
                         BT_AllgemeineFunktionen.KonvertToString(
                             BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMax), 0)));

                    varliste.Add(new BT_DruckVarWert("Rente4",
                         BT_AllgemeineFunktionen.KonvertToString(
                             BwrKapitalInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMaxMax), 0)));
                }

                // Ending-10 conventional tariffs get only three totals, GesRente1 to GesRente3,
                // with no MaxMax value. Each total is the sum of all GesamteTeilauszahlung_149
                // amounts for that scenario plus the 120 amount at _einstieg.
                if (TarifEndung(el) == 10 && el.IstKonventionell())
                {
                    // FirstOrDefault takes the first matching course line per scenario, so any
                    // later duplicates are ignored.
                    var ges1 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149) && (p.UeberschussSatzTyp == BT_ST_Szenario.SzenarioMin));
                    var ges2 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149) && (p.UeberschussSatzTyp == BT_ST_Szenario.Mittel));
                    var ges3 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149) && (p.UeberschussSatzTyp == BT_ST_Szenario.SzenarioMax));

                    decimal wert1, wert2, wert3 = 0;
                    wert1 = 0;
                    wert2 = 0;
                    wert3 = 0;
                    var i = 0;
                    // All three lines must exist and be non-empty. Otherwise the partial-payout
                    // sums stay 0 and only the 120 amounts are added below.
                    if ((ges1 != null) && (ges1.Verlaufseintrag.Count > 0) && (ges2 != null) &&
                        (ges2.Verlaufseintrag.Count > 0) && (ges3 != null) && (ges3.Verlaufseintrag.Count > 0))
                    {

                        // The three lists are walked in step by index, which requires ges2 and
                        // ges3 to have at least as many entries as ges1, since ElementAt throws
                        // past the end.
                        foreach (BT_VerlaufsEintrag VerlEintri1 in ges1.Verlaufseintrag)
                        {
                            BT_VerlaufsEintrag VerlEintri2 = ges2.Verlaufseintrag.ElementAt(i);
                            BT_VerlaufsEintrag VerlEintri3 = ges3.Verlaufseintrag.ElementAt(i);

                            // i advances only when all three entries are non-null. After a null
                            // entry, the next ges1 entry is paired with the same index in ges2 and
                            // ges3.
                            if (((VerlEintri1 != null) && (VerlEintri2 != null) && (VerlEintri3 != null)))
                            {
                                // A null amount adds nothing, so amounts of 100, null and 250 give
                                // 350.
                                if (VerlEintri1.Betrag != null)
                                {
                                    wert1 += VerlEintri1.Betrag ?? 0;
                                }
                                if (VerlEintri2.Betrag != null)
                                {
                                    wert2 += VerlEintri2.Betrag ?? 0;
                                }
                                if (VerlEintri3.Betrag != null)
                                {
                                    wert3 += VerlEintri3.Betrag ?? 0;
                                }
                                i++;
                            }
                        }
                    }

                    // Example: partial payouts summing to 350 plus a 120 lookup of 1,000 give
                    // 1,350. A missing lookup adds 0.
                    wert1 = wert1 +
                            (SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                                                BT_ST_Szenario.SzenarioMin) ?? decimal.Zero);
                    wert2 = wert2 +
                            (SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                                                BT_ST_Szenario.Mittel) ?? decimal.Zero);
                    wert3 = wert3 +
                            (SucheBetragDecimal(_prod, _einstieg, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                                                BT_ST_Szenario.SzenarioMax) ?? decimal.Zero);



                    varliste.Add(new BT_DruckVarWert("GesRente1",
                                         BT_AllgemeineFunktionen.KonvertToString(
                                             wert1, 0)));
                    varliste.Add(new BT_DruckVarWert("GesRente2",
                                 BT_AllgemeineFunktionen.KonvertToString(
                                     wert2, 0)));
                    varliste.Add(new BT_DruckVarWert("GesRente3",
                                 BT_AllgemeineFunktionen.KonvertToString(
                                     wert3, 0)));

                }
                else
                    if (_artid == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120)
                    {
                        if (_zuzahlung)
                        {
                            varliste.Add(new BT_DruckVarWert("GesRente1",
                                                             KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMin)));
                            varliste.Add(new BT_DruckVarWert("GesRente2",
                                                             KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.Mittel)));
                            varliste.Add(new BT_DruckVarWert("GesRente3",
                                                             KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMax)));
                            varliste.Add(new BT_DruckVarWert("GesRente4",
                                                             KapitalabfindungGesamtInklBwrAusZuzahlungen(_prod, BT_ST_Szenario.SzenarioMaxMax)));
                        }
                        else
                        {
                            varliste.Add(new BT_DruckVarWert("GesRente1",
                                                             GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.SzenarioMin, _einstieg)));
                            varliste.Add(new BT_DruckVarWert("GesRente2",
                                                             GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.Mittel, _einstieg)));
                            varliste.Add(new BT_DruckVarWert("GesRente3",
                                                             GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.SzenarioMax, _einstieg)));
                            varliste.Add(new BT_DruckVarWert("GesRente4",
                                                             GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.SzenarioMaxMax, _einstieg)));
                        }
                    }
                    else
                    {
                        // For 159 the four totals are the whole capital including reserves and
                        // top-ups per scenario.
                        varliste.Add(new BT_DruckVarWert("GesRente1",
                                GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMin)));

                        varliste.Add(new BT_DruckVarWert("GesRente2",
                                GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.Mittel)));

                        varliste.Add(new BT_DruckVarWert("GesRente3",
                                GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMax)));

                        varliste.Add(new BT_DruckVarWert("GesRente4",
                                GesamtesKapitalInclBWRInclZuzahlungen(_prod, BT_ST_Szenario.SzenarioMaxMax)));
                    }
                // The variables are attached only after every branch has filled the list.
                // _anhaengen decides whether the block joins the preceding group.
                druckBaustein.VariablenListe = varliste;
                druckBaustein.AnGruppeAnhaengen = _anhaengen;
                m_variantenListe.Add(druckBaustein);
            }
        }

        /// <summary>
        /// Anhängen eines Bausteins mit dem Teil vor dem Block Klauseln
        /// </summary>
        /// <param name="_kunde">der Kunde</param>
        /// <param name="_anrede">ob eine Anrede</param>
        /// <param name="_arbeitgeber">falls vorhanden, der Arbeitgeber</param>
        public void AnhaengenBausteinBT000_A006(BT_Partner _kunde, bool _anrede, bool _arbeitgeber = false)
        {
            // A group block that always starts on a new page.
            BT_DruckInfoGruppen druckBaustein = new BT_DruckInfoGruppen("BT000A006")
            {
                VariantenNrInReport = 6,
                BausteinAufNeuerSeite = true
            };

            List<BT_DruckVarWert> varliste = new List<BT_DruckVarWert>();
            druckBaustein.VariablenListe = varliste;


            // A non-blank text is passed on as variable BT000_Z68. A blank or whitespace-only text
            // instead adds a TabDaten element with DeleteObj set to the group.
            string _inhaltRepText = LiefereTextBT000_Z68(_kunde, _anrede, _arbeitgeber);
            if (!string.IsNullOrWhiteSpace(_inhaltRepText))
            {
                varliste.Add(new BT_DruckVarWert("BT000_Z68", _inhaltRepText));
            }
            else
            {
                BT_DruckInfoErweitert Zeile = new BT_DruckInfoErweitert("TabDaten")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.NachFusszeileUnbedingtOhneAbstand,
                    DeleteObj = true
                };

                druckBaustein.AddGruppeelemente(Zeile);
            }

            // Ergaenzung is always present as an empty value and comes after BT000_Z68 when that
            // variable exists.
            varliste.Add(new BT_DruckVarWert("Ergaenzung", ""));
            m_variantenListe.Add(druckBaustein);


        }

        /// <summary>
        /// Anhängen des Bausteines B000A007NAU für einen Standardtarif Kunde in dem alles eingetragen werden soll
        /// </summary>
        /// <param name="_welcher">NI, NIU, NINU, NISU, NIGU</param>
        /// <param name="_gruppebilden">einen eigene Gruppe bilden</param>
        /// <param name="_ersterBaustein">Der Baustein ist der erste in einer Gruppe</param>
        /// <param name="_loescheZeileHV">die HV soll gelöscht werden</param>
        public void AnhaengenBausteinBT000_A007(string _welcher, bool _gruppebilden, bool _ersterBaustein, bool _loescheZeileHV = false)
        {
            // The layout comes from BT_Leben_A.elmevex. _gruppebilden is passed to AnGruppeAnhaengen,
            // and _ersterBaustein marks the block as the first in its group.
            BT_DruckInfoErweitert druckBaustein = new BT_DruckInfoErweitert("BT000A007")
            {
                VariantenNrInReport = 7,
                ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.NachFusszeileUnbedingtOhneAbstand,
                ErsterBausteinInGruppe = _ersterBaustein,
                AnGruppeAnhaengen = _gruppebilden,
                ElmevexName = "BT_Leben_A.elmevex"
            };

            // Welcher carries _welcher unchanged. The block reads no other variable.
            List<BT_DruckVarWert> varliste = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("Welcher",_welcher)
            };

            // Only when _loescheZeileHV is set is a delete-line entry with the arguments 2 and 2
            // registered on the block.
            if (_loescheZeileHV)
            {
                druckBaustein.AddDeleteZeile(2, 2);
            }

            druckBaustein.VariablenListe = varliste;

            // The block is appended after its variables are attached, at the end of the shared
            // list.
            m_variantenListe.Add(druckBaustein);
        }
    }
}
