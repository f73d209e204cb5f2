/*
 * Assembles the print fragments for one section of a life insurance document from the product's
 * main insurance, appending them in print order to the shared m_variantenListe. It first adds one
 * introductory fragment chosen by lifelong, death-cover or other tariff. It then derives a payout
 * year count and a date text, and follows at most one of four tariff branches; a main insurance
 * that matches none of them gets only the introduction. Most branches add an opening fragment
 * filled with per-scenario figures, call some of the BT000_A5, BT000_Y2 and BT000_A3 helpers, and
 * end with a closing fragment. The class state m_inhaltsverzeichnis and _mStandUeberschuss is
 * passed on or printed along the way.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// The order of the Add calls below is the print order, so moving a block or a helper call
        /// moves that text in the document. The main insurance and its tariff ending are computed
        /// once and drive every choice; _prod is handed on to the amount helpers.
        /// </summary>
        public void AnhaengenBausteinBT004A4(BT_Produkt _prod)
        {
            // bb, bbiG and bbiE are reused for each fragment; reassigning a local after an Add
            // leaves the object already in the list unchanged.
            BT_DruckInfo bb;

            BT_DruckInfoGruppen bbiG;

            BT_DruckInfoErweitert bbiE;

            List<BT_DruckVarWert> vl;

            var hv = _prod.GetHauptVersicherung();
            // The result is compared as a number against fixed endings in every branch below, so
            // it is computed only once.
            var hvTarifEndung = TarifEndung(hv, 2);

            // The lifelong test comes first, so a lifelong tariff gets 4_A4a.3 even when it is
            // also a BT_TodesfallAbsicherung.
            if (hv.IstLebenslangerTarif())
            {
                bb = new BT_DruckInfo("4_A4a.3") { VariantenNrInReport = 1363, Abstand = BT_BausteinAbstand.Mittel };

                m_variantenListe.Add(bb);

            }
            else if (hv is BT_TodesfallAbsicherung)
            {
                // Reached only by death-cover insurances that are not lifelong.
                bb = new BT_DruckInfo("4_A4a.2") { VariantenNrInReport = 1362, Abstand = BT_BausteinAbstand.Mittel };

                m_variantenListe.Add(bb);
            }
            else
            {
                // Every other main insurance gets the general introduction.
                bb = new BT_DruckInfo("4_A4a.1") { VariantenNrInReport = 1361, Abstand = BT_BausteinAbstand.Mittel };

                m_variantenListe.Add(bb);
            }

            // a is the payout year count and e the date text for A3_Z0 in the conventional, 15/16
            // and 17c fragments. A missing duration gives a = 0, and a missing expiry leaves e
            // empty.
            var a = hv.DauerInJahren() ?? 0;
            var e = "";
            if (hv.Ablauf_DateTime != null)
            {
                // The custom format prints day, month and four-digit year separated by dots.
                e = ((DateTime)hv.Ablauf_DateTime).ToString("dd.MM.yyyy");
            }

            // A null call phase never compares greater than 0, so a and e keep the values set
            // above. With a call phase the payout year moves back: a 25-year duration with a
            // 5-year call phase gives a = 20.
            if (hv.GetAbrufphaseJahre() > 0)
            {
                // Math.Max keeps a from going negative: a 30-year call phase on a 25-year contract
                // would give -5, which becomes 0.
                a = Math.Max((hv.DauerInJahren() ?? 0) - (hv.GetAbrufphaseJahre() ?? 0), 0);
                // e then holds the start-of-call-phase text instead of the expiry date.
                e = BeginnAbrufphaseText(hv);
            }

            // Conventional branch. It excludes endings 5, 10, 22 and 23, concept tariffs and
            // death-cover insurances; death-cover insurances reach only the two later
            // BT_TodesfallAbsicherung branches.
            if (hv.IstKonventionell() && (hvTarifEndung != 5) && (hvTarifEndung != 10) && !(hv is BT_TodesfallAbsicherung) && !hv.IstKonzeptTarif() &&
             (hvTarifEndung != 22) && (hvTarifEndung != 23))
            {
                // false picks the variant without invest bonus and default (true) the one with it.
                // The closing fragment below uses the same switch, so the two stay paired.
                switch (hv.HatInvestBonus())
                {
                    case false: bb = new BT_DruckInfo("004A4b.1a") { VariantenNrInReport = 1365, Abstand = BT_BausteinAbstand.Mittel }; break;
                    default: bb = new BT_DruckInfo("004A4b.2a") { VariantenNrInReport = 1367, Abstand = BT_BausteinAbstand.Mittel }; break;
                }

                // A3_Z1 to Z3 and A3_GesKapital1 to 3 each run pessimistic, neutral, optimistic.
                // Only the guaranteed capital gets " EUR" appended here; the scenario capitals are
                // passed on as returned. All capitals are taken at year a.
                vl = new List<BT_DruckVarWert>() {
                  new BT_DruckVarWert("A3_Z0", e),
                  new BT_DruckVarWert("A3_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                  new BT_DruckVarWert("A3_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.NeutralesSzenario)),
                  new BT_DruckVarWert("A3_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.OptimistischesSzenario)),

                  new BT_DruckVarWert("A3_GarKapital", GarantierteKapitalabfindung(_prod, a) + " EUR"),
                  new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.PessimistischesSzenario, a)),
                  new BT_DruckVarWert("A3_GesKapital2",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.NeutralesSzenario, a)),
                  new BT_DruckVarWert("A3_GesKapital3",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.OptimistischesSzenario, a)),
                };
                // Fund-share percentages are added only for the invest-bonus variant, matching the
                // template chosen above.
                if (hv.HatInvestBonus())
                {
                    vl.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.PessimistischesSzenario)));
                    vl.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.NeutralesSzenario)));
                    vl.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.OptimistischesSzenario)));
                }
                // The variables are attached before the fragment is added, so the list entry
                // carries them.
                bb.VariablenListe = vl;
                m_variantenListe.Add(bb);

                // The helpers run after the opening fragment and before the closing one. A5 gets 0
                // as its last argument. Y2 receives the table of contents by ref, so it may
                // replace the field's value.
                AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);
                AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                AnhaengenBausteinBT000_A3(_prod);

                switch (hv.HatInvestBonus())
                {
                    // Closing fragment with small spacing, paired with the opening variant by the
                    // same invest-bonus test.
                    case false: bb = new BT_DruckInfo("004A4b.1b") { VariantenNrInReport = 1366, Abstand = BT_BausteinAbstand.Klein }; break;
                    default: bb = new BT_DruckInfo("004A4b.2b") { VariantenNrInReport = 1368, Abstand = BT_BausteinAbstand.Klein }; break;
                }
                // A null Rechnungszins prints "<nicht gegeben>"; otherwise N2 gives two decimals
                // in the current culture's number format.
                bb.VariablenListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("RechZins",(hv.Rechnungszins == null) ? "<nicht gegeben>" : ((decimal)hv.Rechnungszins).ToString("N2")), };
                m_variantenListe.Add(bb);



            }
            else if (hv.IstFondsgebunden() && !hv.IstGTarif() && (hvTarifEndung == 11))
            {
                // This template is reused below for the second table, with the same report variant
                // number.
                bb = new BT_DruckInfo("04A4b.10a") { VariantenNrInReport = 1379, Abstand = BT_BausteinAbstand.Mittel };

                vl = new List<BT_DruckVarWert>() {
                  new BT_DruckVarWert("A3_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                  new BT_DruckVarWert("A3_Z2",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.NeutralesSzenario)),
                  new BT_DruckVarWert("A3_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.OptimistischesSzenario)),
                  new BT_DruckVarWert("A3_Z4",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus)),
                  new BT_DruckVarWert("A3_Z5",GarantierteTodesfallleistung(_prod,0)),
                  new BT_DruckVarWert("Datum10",(hv.Beginn_DateTime.Value).AddYears(10).ToString("dd.MM.yyyy")+"\n(nach 10 Jahren)"),
                  new BT_DruckVarWert("A3_GesKapital1",GesamteTodLeistungVorher(_prod, BT_ST_Szenario.PessimistischesSzenario, 10)),
                  new BT_DruckVarWert("A3_GesKapital2",GesamteTodLeistungVorher(_prod, BT_ST_Szenario.NeutralesSzenario, 10)),
                  new BT_DruckVarWert("A3_GesKapital3",GesamteTodLeistungVorher(_prod, BT_ST_Szenario.OptimistischesSzenario, 10)),
                  new BT_DruckVarWert("A3_GesKapital4",GesamteTodLeistungVorher(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, 10)),
                  new BT_DruckVarWert("A3_Kapital1",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.PessimistischesSzenario, 10)),
                  new BT_DruckVarWert("A3_Kapital2",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.NeutralesSzenario, 10)),
                  new BT_DruckVarWert("A3_Kapital3",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.OptimistischesSzenario, 10)),
                  new BT_DruckVarWert("A3_Kapital4",GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, 10)),
                };
                bb.VariablenListe = vl;
                m_variantenListe.Add(bb);

                // The last argument 10 matches the year of the table just added.
                AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 10);

                // A contract of 20 years or more gets a second table at year 20; a shorter one
                // gets it at expiry. With a missing duration, ?? 0 sends it to the shorter case.
                if (((hv.DauerInJahren() ?? 0) >= 20))
                {
                    // Repeats the 10a template as a group with a page break before it. The
                    // BlockUeb element is flagged DeleteObj and the Tabelle element is set up with
                    // AddDeleteZeile(0, 2), so this copy differs from the first only in these
                    // element settings and its new values.
                    bbiG = new BT_DruckInfoGruppen("04A4b.10a") { VariantenNrInReport = 1379, Abstand = BT_BausteinAbstand.Sehrgross, ZusatzInfo = BT_BausteinZusatzInfo.SeitenumbruchVor_Erhalt_Version_und_Datum };

                    bbiE = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.Erhalt_Version_und_Datum, DeleteObj = true };
                    bbiG.AddGruppeelemente(bbiE);

                    bbiE = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.SeitenumbruchVor };
                    bbiE.AddDeleteZeile(0, 2);
                    bbiG.AddGruppeelemente(bbiE);

                    // A fresh list, so the first table's variables are not changed by the group.
                    vl = new List<BT_DruckVarWert>();
                    // The field names match the first table, so the same template fields are
                    // refilled with year-20 values: the start plus 20 years with "(nach 20
                    // Jahren)".
                    vl.Add(new BT_DruckVarWert("Datum10", (hv.Beginn_DateTime.Value).AddYears(20).ToString("dd.MM.yyyy") + "\n(nach 20 Jahren)"));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.PessimistischesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.NeutralesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.OptimistischesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital4", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, 20)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.PessimistischesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.NeutralesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.OptimistischesSzenario, 20)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital4", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, 20)));
                    bbiG.VariablenListe = vl;
                    m_variantenListe.Add(bbiG);

                    // 20 is passed to A5 to match the year of this second table.
                    AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 20);
                }
                else
                {
                    // Built the same way as the group above; only the variable values and the A5
                    // argument differ.
                    bbiG = new BT_DruckInfoGruppen("04A4b.10a") { VariantenNrInReport = 1379, Abstand = BT_BausteinAbstand.Sehrgross, ZusatzInfo = BT_BausteinZusatzInfo.SeitenumbruchVor_Erhalt_Version_und_Datum };

                    bbiE = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.Erhalt_Version_und_Datum, DeleteObj = true };
                    bbiG.AddGruppeelemente(bbiE);

                    bbiE = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.SeitenumbruchVor };
                    bbiE.AddDeleteZeile(0, 2);
                    bbiG.AddGruppeelemente(bbiE);



                    vl = new List<BT_DruckVarWert>();

                    // Requires Ablauf_DateTime to be set (.Value). The field keeps the name
                    // Datum10 but holds the expiry date; a 15-year contract prints "(nach 15
                    // Jahren)".
                    vl.Add(new BT_DruckVarWert("Datum10", (hv.Ablauf_DateTime).Value.ToString("dd.MM.yyyy") + "\n(nach " + (hv.DauerInJahren() ?? 0) + " Jahren)"));
                    // In this shorter case the Kapital rows come from KapitalTodNF2x11 at the full
                    // duration instead of GesamteKapitalabfindungOhneBwr.
                    vl.Add(new BT_DruckVarWert("A3_Kapital1", KapitalTodNF2x11(_prod, BT_ST_Szenario.PessimistischesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital2", KapitalTodNF2x11(_prod, BT_ST_Szenario.NeutralesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital3", KapitalTodNF2x11(_prod, BT_ST_Szenario.OptimistischesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_Kapital4", KapitalTodNF2x11(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital1",
                               GesamteTodLeistungVorher(_prod, BT_ST_Szenario.PessimistischesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital2",
                               GesamteTodLeistungVorher(_prod, BT_ST_Szenario.NeutralesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital3",
                               GesamteTodLeistungVorher(_prod, BT_ST_Szenario.OptimistischesSzenario, hv.DauerInJahren() ?? 0)));
                    vl.Add(new BT_DruckVarWert("A3_GesKapital4",
                               GesamteTodLeistungVorher(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus, hv.DauerInJahren() ?? 0)));

                    bbiG.VariablenListe = vl;
                    m_variantenListe.Add(bbiG);

                    // A5 gets 0 here, not the duration used for the table.
                    AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);
                }
                // A3 follows directly; this branch does not call Y2.
                AnhaengenBausteinBT000_A3(_prod);

                // Closing group 10b with small spacing.
                bbiG = new BT_DruckInfoGruppen("04A4b.10b") { VariantenNrInReport = 1380, Abstand = BT_BausteinAbstand.Klein };


                // Z1 to Z4 list the scenarios as optimistic, employer-change bonus, pessimistic,
                // neutral, unlike the 10a fragment; the template's fields decide which value
                // prints where.
                vl = new List<BT_DruckVarWert>() {
                  new BT_DruckVarWert("A3_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.OptimistischesSzenario)) ,
                  new BT_DruckVarWert("A3_Z2",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.VerbleibenderArbeitgeberWechselbonus)),
                  new BT_DruckVarWert("A3_Z3",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                  new BT_DruckVarWert("A3_Z4",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.NeutralesSzenario)),
                  new BT_DruckVarWert("A3_Z15",_mStandUeberschuss),
                };

                // The one-letter code picks which element is added with DeleteObj. Exactly one of
                // Block10 and Block10b is added.
                if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                {
                    bbiE = new BT_DruckInfoErweitert("Block10") { ZusatzInfo = BT_BausteinZusatzInfo.Erhalt_Version_und_Datum, DeleteObj = true };
                    bbiG.AddGruppeelemente(bbiE);
                }
                else
                {
                    bbiE = new BT_DruckInfoErweitert("Block10b") { ZusatzInfo = BT_BausteinZusatzInfo.Erhalt_Version_und_Datum, DeleteObj = true };
                    bbiG.AddGruppeelemente(bbiE);
                }
                bbiG.VariablenListe = vl;
                m_variantenListe.Add(bbiG);
            }

            else if ((hv is BT_TodesfallAbsicherung) && (hvTarifEndung == 1 || hvTarifEndung == 11 || (hvTarifEndung == 22 && hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)))
            {
                // Ending 22 always takes 11a whatever the surplus use. Otherwise the checks run
                // Ansammlung_00, invest bonus, BonusTodesfall_05, then 14a as fallback, and the
                // first match wins.
                if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00) || (hvTarifEndung == 22))
                {
                    bb = new BT_DruckInfo("04A4b.11a") { VariantenNrInReport = 1381, Abstand = BT_BausteinAbstand.Mittel };
                }
                else if (hv.HatInvestBonus())
                {
                    bb = new BT_DruckInfo("04A4b.12a") { VariantenNrInReport = 1383, Abstand = BT_BausteinAbstand.Mittel };
                }
                else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05)
                {
                    bb = new BT_DruckInfo("04A4b.13a") { VariantenNrInReport = 1385, Abstand = BT_BausteinAbstand.Mittel };
                }
                else
                {
                    bb = new BT_DruckInfo("04A4b.14a") { VariantenNrInReport = 1387, Abstand = BT_BausteinAbstand.Mittel };
                }
                // A3_GesTod is the neutral-scenario death benefit at year 1.
                vl = new List<BT_DruckVarWert>() {
                  new BT_DruckVarWert("A3_GesTod", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.NeutralesSzenario, 1) + " EUR"),
                  new BT_DruckVarWert("A3_GarTod", (SucheBetragDecimal(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11) != null) ? GarantierteTodesfallleistung(_prod,1) + " EUR" 
                      : hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,BT_ST_Zahlungsweise.Einmalig_6).ToString("N2")+" EUR" ),
                  new BT_DruckVarWert("BT004_Z9",LiefereTextVariableBT004_Z9(_prod)),
                };
                bb.VariablenListe = vl;
                m_variantenListe.Add(bb);

                // B004A4c.1 is inserted between the opening and the b fragment.
                if ((hvTarifEndung == 11) || (hvTarifEndung == 12))
                {
                    bb = new BT_DruckInfo("B004A4c.1") { VariantenNrInReport = 1410, Abstand = BT_BausteinAbstand.Klein };
                    m_variantenListe.Add(bb);
                }

                // Same test order as the opening choice, so each b fragment matches its opening
                // fragment; for the 12 and 13 cases the 'E' code splits further.
                if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00) || (hvTarifEndung == 22))
                {
                    bb = new BT_DruckInfo("04A4b.11b") { VariantenNrInReport = 1382, Abstand = BT_BausteinAbstand.Mittel };
                }
                else if (hv.HatInvestBonus())
                {
                    // Without 'E' the d variant replaces 12b.
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                    {
                        bb = new BT_DruckInfo("04A4b.12b") { VariantenNrInReport = 1384, Abstand = BT_BausteinAbstand.Mittel };
                    }
                    else
                    {
                        bb = new BT_DruckInfo("04A4b.12d") { VariantenNrInReport = 1397, Abstand = BT_BausteinAbstand.Mittel };
                    }
                }
                else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05)
                {
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                    {
                        // With 'E', 13b is added at once carrying only A3_Z14, and bb then becomes
                        // 13c, which receives the scenario list below. Without 'E', 13b itself
                        // gets that list.
                        bb = new BT_DruckInfo("04A4b.13b") { VariantenNrInReport = 1386, Abstand = BT_BausteinAbstand.Mittel };

                        bb.VariablenListe.Add(new BT_DruckVarWert("A3_Z14", _mStandUeberschuss));
                        m_variantenListe.Add(bb);

                        bb = new BT_DruckInfo("04A4b.13c") { VariantenNrInReport = 1398, Abstand = BT_BausteinAbstand.Mittel };
                    }
                    else
                    {
                        bb = new BT_DruckInfo("04A4b.13b") { VariantenNrInReport = 1386, Abstand = BT_BausteinAbstand.Mittel };
                    }
                }
                else
                {
                    // The 14a case has no b fragment; the null makes the block below skip it.
                    bb = null;
                }

                if (bb != null)
                {
                    // Here A3_Z0 always uses the expiry date, or "<nicht vorhanden>" when it is
                    // missing. The capital rows use GesamterRueckkaufswert at the full duration
                    // rather than a, so a call phase shifts neither.
                    vl = new List<BT_DruckVarWert>() {
                   new BT_DruckVarWert("A3_Z0",(hv.Ablauf_DateTime == null) ? "<nicht vorhanden>" : ((DateTime)hv.Ablauf_DateTime).ToString("dd.MM.yyyy")),
                   new BT_DruckVarWert("A3_Z1",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                   new BT_DruckVarWert("A3_Z2",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.NeutralesSzenario)),
                   new BT_DruckVarWert("A3_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.OptimistischesSzenario)),
                   new BT_DruckVarWert("A3_GesKapital1", GesamterRueckkaufswert(_prod, BT_ST_Szenario.PessimistischesSzenario, hv.DauerInJahren() ?? 0)),
                   new BT_DruckVarWert("A3_GesKapital2",GesamterRueckkaufswert(_prod, BT_ST_Szenario.NeutralesSzenario, hv.DauerInJahren() ?? 0)),
                   new BT_DruckVarWert("A3_GesKapital3",GesamterRueckkaufswert(_prod, BT_ST_Szenario.OptimistischesSzenario, hv.DauerInJahren() ?? 0)),
                   new BT_DruckVarWert("A3_Z14",_mStandUeberschuss),
                    };
                    // Percentages are added only for the invest-bonus case (12b or 12d).
                    if (hv.HatInvestBonus())
                    {
                        vl.Add(new BT_DruckVarWert("A3_Z11",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.PessimistischesSzenario)));
                        vl.Add(new BT_DruckVarWert("A3_Z12",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.NeutralesSzenario)));
                        vl.Add(new BT_DruckVarWert("A3_Z13",ProzentsatzFondsanteile(_prod, BT_ST_Szenario.OptimistischesSzenario)));
                    }
                    bb.VariablenListe = vl;
                    m_variantenListe.Add(bb);
                }

                // && binds tighter than ||, so the third test is BonusTodesfall_05 together with
                // 'E'. The helpers run for Ansammlung_00, invest bonus, or bonus with 'E'. Ending
                // 22 alone does not trigger them, and neither does the 14a case.
                if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00) ||
                    hv.HatInvestBonus() ||
                    hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05 && UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                {
                    AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);
                    AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                    AnhaengenBausteinBT000_A3(_prod);
                }

                // Closing fragment, chosen by the same three cases as the helper call; 13d follows
                // 13c. Ending 22 is not tested here, so it gets 11c only with Ansammlung_00.
                if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    bb = new BT_DruckInfo("04A4b.11c") { VariantenNrInReport = 1457, Abstand = BT_BausteinAbstand.Klein };
                }
                else if (hv.HatInvestBonus())
                {
                    bb = new BT_DruckInfo("04A4b.12c") { VariantenNrInReport = 1458, Abstand = BT_BausteinAbstand.Klein };
                }
                else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05 && UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                {
                    bb = new BT_DruckInfo("04A4b.13d") { VariantenNrInReport = 1399, Abstand = BT_BausteinAbstand.Mittel };
                }
                else
                {
                    bb = null;
                }
                // In the 14a case and in the bonus case without 'E' no closing fragment is added.
                if (bb != null)
                {
                    m_variantenListe.Add(bb);
                }
            }
            else if ((hv is BT_TodesfallAbsicherung) && (hvTarifEndung == 2 || hvTarifEndung == 12))
            {
                // This test comes before the BonusTodesfall_05 check, so an invest bonus leads to
                // the 15/16 series even under bonus surplus use.
                if (hv.HatVerzinslicheAnsammlung() || hv.HatInvestBonus())
                {
                    if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                    {
                        bb = new BT_DruckInfo("04A4b.15a") { VariantenNrInReport = 1388, Abstand = BT_BausteinAbstand.Mittel };
                    }
                    else
                    {
                        bb = new BT_DruckInfo("04A4b.16a") { VariantenNrInReport = 1390, Abstand = BT_BausteinAbstand.Mittel };
                    }

                    vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("A3_GarTod", GarantierteTodesfallleistung(_prod,0,((DateTime)hv.Beginn_DateTime).AddMonths(1)) + " EUR"),
                    new BT_DruckVarWert("BT004_Z9",LiefereTextVariableBT004_Z9(_prod)),
                    };
                    bb.VariablenListe = vl;
                    m_variantenListe.Add(bb);

                    if ((hvTarifEndung == 11) || (hvTarifEndung == 12))
                    {
                        bb = new BT_DruckInfo("B004A4c.1") { VariantenNrInReport = 1410, Abstand = BT_BausteinAbstand.Klein };
                        m_variantenListe.Add(bb);
                    }

                    // Chosen by the same Ansammlung_00 test as the opening fragment, so 15a pairs
                    // with 15b and 16a with 16b.
                    if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                    {
                        bb = new BT_DruckInfo("04A4b.15b") { VariantenNrInReport = 1389, Abstand = BT_BausteinAbstand.Mittel };
                    }
                    else
                    {
                        bb = new BT_DruckInfo("04A4b.16b") { VariantenNrInReport = 1391, Abstand = BT_BausteinAbstand.Mittel };
                    }
                    // Uses a and e from the top, so a call phase moves both A3_Z0 and the payout
                    // year of the capital rows.
                    vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("A3_Z0",e),
                    new BT_DruckVarWert("A3_Z1",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                    new BT_DruckVarWert("A3_Z2",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.NeutralesSzenario)),
                    new BT_DruckVarWert("A3_Z3",GesamtzinssatzVorRB(_prod, BT_ST_Szenario.OptimistischesSzenario)),

                    new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.PessimistischesSzenario, a)),
                    new BT_DruckVarWert("A3_GesKapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.NeutralesSzenario, a)),
                    new BT_DruckVarWert("A3_GesKapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.OptimistischesSzenario, a)),
                    new BT_DruckVarWert("A3_Z14",_mStandUeberschuss),
                    };
                    if (hv.HatInvestBonus())
                    {
                        vl.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.PessimistischesSzenario)));
                        vl.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.NeutralesSzenario)));
                        vl.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.OptimistischesSzenario)));
                    }
                    bb.VariablenListe = vl;
                    m_variantenListe.Add(bb);

                    AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);
                    AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                    AnhaengenBausteinBT000_A3(_prod);

                    // Closing fragment 15c or 16c with small spacing, added after the helpers.
                    if ((hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                    {
                        bb = new BT_DruckInfo("04A4b.15c") { VariantenNrInReport = 1459, Abstand = BT_BausteinAbstand.Klein };
                    }
                    else
                    {
                        bb = new BT_DruckInfo("04A4b.16c") { VariantenNrInReport = 1460, Abstand = BT_BausteinAbstand.Klein };
                    }
                    m_variantenListe.Add(bb);
                }
                else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05)
                {
                    // Bonus surplus use without accumulation or invest bonus.
                    bb = new BT_DruckInfo("04A4b.17a") { VariantenNrInReport = 1392, Abstand = BT_BausteinAbstand.Mittel };

                    vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("A3_GarTod", GarantierteTodesfallleistung(_prod,0,((DateTime)hv.Beginn_DateTime).AddMonths(1)) + " EUR"),
                    new BT_DruckVarWert("BT004_Z9",LiefereTextVariableBT004_Z9(_prod)),
                    new BT_DruckVarWert("A3_GesTod",
                                        BT_AllgemeineFunktionen.KonvertToString(
                                        SucheBetragDecimal(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungAus_146, GetSzenario(),
                                         ((DateTime)hv.Beginn_DateTime).AddYears(1)) +
                                         SucheBetragDecimal(_prod, 0,
                                                            BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11,
                                                            null,
                                                            ((DateTime)hv.Beginn_DateTime).AddMonths(1)), 0) +
                                        " EUR"),
                    };
                    bb.VariablenListe = vl;
                    m_variantenListe.Add(bb);


                    if ((hvTarifEndung == 11) || (hvTarifEndung == 12))
                    {
                        bb = new BT_DruckInfo("B004A4c.1") { VariantenNrInReport = 1410, Abstand = BT_BausteinAbstand.Klein };
                        m_variantenListe.Add(bb);
                    }

                    // With 'E' the flow mirrors 15/16: scenario list, helpers, then a closing
                    // fragment. Without 'E' only 17b with A3_Z14 is added and no helpers run.
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E')
                    {
                        bb = new BT_DruckInfo("04A4b.17c") { VariantenNrInReport = 1400, Abstand = BT_BausteinAbstand.Mittel };

                        // Same fields and years as the 15/16 list, including a and e.
                        vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("A3_Z0", e),
                    new BT_DruckVarWert("A3_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.PessimistischesSzenario)),
                    new BT_DruckVarWert("A3_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.NeutralesSzenario)),
                    new BT_DruckVarWert("A3_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.OptimistischesSzenario)),

                    new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.PessimistischesSzenario,a)),
                    new BT_DruckVarWert("A3_GesKapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.NeutralesSzenario,a)),
                    new BT_DruckVarWert("A3_GesKapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.OptimistischesSzenario,a)),
                    new BT_DruckVarWert("A3_Z14",_mStandUeberschuss),
                    };
                        bb.VariablenListe = vl;
                        m_variantenListe.Add(bb);

                        AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);
                        AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                        AnhaengenBausteinBT000_A3(_prod);

                        // The closing fragment is the same 16c used by the 15/16 series.
                        bb = new BT_DruckInfo("04A4b.16c") { VariantenNrInReport = 1460, Abstand = BT_BausteinAbstand.Klein };
                        m_variantenListe.Add(bb);

                    }
                    else
                    {
                        // 17b has small spacing and no further fragment follows it in this branch.
                        bb = new BT_DruckInfo("04A4b.17b") { VariantenNrInReport = 1393, Abstand = BT_BausteinAbstand.Klein };
                        vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("A3_Z14",_mStandUeberschuss),
                    };
                        bb.VariablenListe = vl;
                        m_variantenListe.Add(bb);
                    }
                }
                else
                {
                    // Fallback for endings 2 and 12 without accumulation, invest bonus or death
                    // bonus: 18a with the guaranteed death benefit and the Z9 text, optionally
                    // B004A4c.1, then 18b. No scenario figures and no helper calls are added.
                    bb = new BT_DruckInfo("04A4b.18a") { VariantenNrInReport = 1394, Abstand = BT_BausteinAbstand.Mittel };
                    vl = new List<BT_DruckVarWert>() {
                   new BT_DruckVarWert("A3_GarTod", GarantierteTodesfallleistung(_prod,0,((DateTime)hv.Beginn_DateTime).AddMonths(1))),
                   new BT_DruckVarWert("BT004_Z9",
                                       LiefereTextVariableBT004_Z9(_prod)),
     };
                    bb.VariablenListe = vl;
                    m_variantenListe.Add(bb);

                    if ((hvTarifEndung == 11) || (hvTarifEndung == 12))
                    {
                        bb = new BT_DruckInfo("B004A4c.1") { VariantenNrInReport = 1410, Abstand = BT_BausteinAbstand.Klein };
                        m_variantenListe.Add(bb);
                    }

                    // 18b carries no variables.
                    bb = new BT_DruckInfo("04A4b.18b") { VariantenNrInReport = 1395, Abstand = BT_BausteinAbstand.Klein };
                    m_variantenListe.Add(bb);
                }
            }
        }

       


    }
}
