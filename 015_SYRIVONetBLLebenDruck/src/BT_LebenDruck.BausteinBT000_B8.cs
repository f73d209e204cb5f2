/*
 * Builds one print block group for a fund-linked main insurance and appends it to the shared
 * m_variantenListe. Products with other tariff endings are skipped. The group's template name and
 * report variant number depend on three things: a guarantee concept or G tariff, a guaranteed
 * capital series, and the _absicherungsvorschlag flag. The group is then filled with sum and
 * percentage variables, the maturity value, a line chart of surrender values for the Minus, Basis
 * and Plus scenarios, and a table whose rows are pruned by tariff features. Its table-of-contents
 * entry is registered in m_inhaltsverzeichnis before any values are computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Adds nothing to either shared list when the method returns early, so callers can call it
        /// for every product without checking the tariff first.
        /// </summary>
        public void AnhaengenBausteinBT000_B8(BT_Produkt _prod, bool _absicherungsvorschlag  = false)
        {
            
            BT_Elementarprodukt haupt_versi = _prod.GetHauptVersicherung();

            if (!haupt_versi.IstFondsgebunden())
            {
                return;
            }

            BT_DruckInfoGruppen bausteingruppe;
            #region TarifeAendern
            // Only tariff endings 10, 14 and 70 under Rentenversicherung, or ending 6 under
            // UnfallRente together with IstBieneMaja, let the method continue; the region body is
            // empty, so the else branch is the only effect.
            if (   (TarifEndung(haupt_versi,BT_EnumBuT.Rentenversicherung)==10)
                || (TarifEndung(haupt_versi, BT_EnumBuT.Rentenversicherung) == 14)
                || (TarifEndung(haupt_versi, BT_EnumBuT.UnfallRente) == 6 && haupt_versi.IstBieneMaja())
                || (TarifEndung(haupt_versi, BT_EnumBuT.Rentenversicherung) == 70))
            {
                #endregion
            }
            else
            {
                return;
            }

            // Net contribution sum is looked up on the main insurance first and falls back to the
            // product's series when the main insurance has none.
            BT_Verlauf summeNetto = haupt_versi.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195);

            if (summeNetto == null)
            {
                summeNetto = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195);
            }

            BT_Verlauf garantierte_summe = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);

            // Four outcomes: "0_B8.1b" (3501) or "0_B8.1b_S" (3506) only with a guarantee concept
            // or G tariff plus a guaranteed series; every other case gets "0_B8.1" (3500) or
            // "0_B8.1_S" (3505), the _S form when _absicherungsvorschlag is true.
            if (haupt_versi.HatSicherungskonzept() || haupt_versi.IstGTarif())
            {
                if (garantierte_summe != null)
                {
                    if (_absicherungsvorschlag)
                    {
                        bausteingruppe = new BT_DruckInfoGruppen("0_B8.1b_S");
                        bausteingruppe.VariantenNrInReport = 3506;
                        bausteingruppe.Abstand = 0;

                    }
                    else
                    {
                        bausteingruppe = new BT_DruckInfoGruppen("0_B8.1b");
                        bausteingruppe.VariantenNrInReport = 3501;
                    bausteingruppe.Abstand = 0;
                    }
                }
                else
                {
                    if (_absicherungsvorschlag)
                    {
                        bausteingruppe = new BT_DruckInfoGruppen("0_B8.1_S");
                        bausteingruppe.VariantenNrInReport = 3505;
                        bausteingruppe.Abstand = 0;
                    }
                    else
                    {
                        bausteingruppe = new BT_DruckInfoGruppen("0_B8.1");
                        bausteingruppe.VariantenNrInReport = 3500;
                        bausteingruppe.Abstand = 0;
                    }
                }
            }
            else
            {
                if (_absicherungsvorschlag)
                {
                    bausteingruppe = new BT_DruckInfoGruppen("0_B8.1_S");
                    bausteingruppe.VariantenNrInReport = 3505;
                    bausteingruppe.Abstand = 0;
                }
                else
                {
                    bausteingruppe = new BT_DruckInfoGruppen("0_B8.1");
                    bausteingruppe.VariantenNrInReport = 3500;
                    bausteingruppe.Abstand = 0;
                }
            }



            bausteingruppe.ElmevexName = "BT_Leben_B.elmevex";
            // The entry is stored on the group and in m_inhaltsverzeichnis in one step, with
            // EintragAnzeigen false so it is kept but not shown.
            m_inhaltsverzeichnis.Add(bausteingruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });


            // Plain contribution sum; used for BtrgSumme unless dynamic projection replaces it
            // below or the guaranteed branch is taken.
            decimal vers_summe = haupt_versi.GetVersicherungssummeOderLeistungWert( BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);

            if (haupt_versi.DynamikHochrechung())
            {
                BT_Verlauf faktoren_verlauf = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragssummeSteigtBei_133);

                // The index counts back two from the series length and, with a call-off phase, by
                // its years too: 30 entries and 5 call-off years give 30 - 2 - 5 = 23, so entry
                // 23's amount is used.
                int jahr_anzahl = faktoren_verlauf.Verlaufseintrag.Count();
                jahr_anzahl -= 2;

                if (AbrufphaseJn(haupt_versi))
                {
                    jahr_anzahl -= haupt_versi.GetAbrufphaseJahre() ?? 0;
                }


                // A null entry keeps the plain contribution sum; a null amount becomes 0.
                if (faktoren_verlauf.Verlaufseintrag[jahr_anzahl] != null)
                {
                    vers_summe = faktoren_verlauf.Verlaufseintrag[jahr_anzahl].Betrag ?? 0;
                }
            }

            // With a guarantee, BtrgSumme is the last entry of the guaranteed series rather than
            // the contribution sum; both are formatted with N0, so no decimals and
            // culture-specific grouping.
            if ((haupt_versi.HatSicherungskonzept() || haupt_versi.IstGTarif()) && garantierte_summe != null)
            {

                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgSummeTxt", "garantierte Kapitalabfindung"));


                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgSumme", (garantierte_summe.Verlaufseintrag[garantierte_summe.Verlaufseintrag.Count - 1].Betrag ?? 0).ToString("N0")));
            }
            else
            {
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgSummeTxt", "Beitragssumme"));
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgSumme", vers_summe.ToString("N0")));
            }

            // Proz1 to Proz3 hold the fund percentages for the three fixed scenarios, IProz the
            // one for the scenario GetSzenario currently returns.
            bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Minus)));
            bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Basis)));
            bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Plus)));
            bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzFondsanteile(_prod, GetSzenario())));


            BT_Verlauf rempte_zeitreihe1 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8) && (p.UeberschussSatzTyp == BT_ST_Szenario.Minus));
            BT_Verlauf rempte_zeitreihe2 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8) && (p.UeberschussSatzTyp == BT_ST_Szenario.Basis));
            BT_Verlauf rempte_zeitreihe3 = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8) && (p.UeberschussSatzTyp == BT_ST_Szenario.Plus));
            // Maturity value is the last entry of the surrender value series of the current
            // scenario, not of a fixed one.
            BT_VerlaufsEintrag ablauf_wert = _prod.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8) && (p.UeberschussSatzTyp == GetSzenario())).Verlaufseintrag.Last();



            if (ablauf_wert != null)
            {
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Ablauf", (ablauf_wert.Betrag ?? 0).ToString("N0")));
            }
            else
            {
                // A null last entry prints the placeholder text instead of a number.
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Ablauf", "<Fehler>"));
            }
            //Grafik-------
            BT_DruckInfoGrafik grafik_basis = new BT_DruckInfoGrafik("LinienEntwicklung") { ZusatzInfo = (BT_BausteinZusatzInfo)9, GrafikName = "LinienEntwicklung" };
            // The chart gets points only if all three scenario series have entries; the loop bound
            // comes from the Minus series and the same index i is read from the other series and
            // from summeNetto.
            if (rempte_zeitreihe1.Verlaufseintrag.Count() > 0 && rempte_zeitreihe2.Verlaufseintrag.Count() > 0 && rempte_zeitreihe3.Verlaufseintrag.Count() > 0)
            {
                for (int i = 1; i < rempte_zeitreihe1.Verlaufseintrag.Count(); i++)
                {
                    // 1. Wert auslassen
                    if (haupt_versi.HatSicherungskonzept() || haupt_versi.IstGTarif())
                    {
                        if (garantierte_summe != null)
                        {
                            // With a guarantee, each point starts with the final guaranteed
                            // amount, the same at every i, so that line stays flat across the
                            // chart.
                            grafik_basis.AddListeLinieWerte(i, new List<decimal>() { garantierte_summe.Verlaufseintrag[garantierte_summe.Verlaufseintrag.Count - 1].Betrag ?? 0, rempte_zeitreihe1.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe2.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe3.Verlaufseintrag[i].Betrag ?? 0, summeNetto.Verlaufseintrag[i].Betrag ?? 0 });
                        }
                        else
                        {
                            grafik_basis.AddListeLinieWerte(i, new List<decimal>() { rempte_zeitreihe1.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe2.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe3.Verlaufseintrag[i].Betrag ?? 0, summeNetto.Verlaufseintrag[i].Betrag ?? 0 });
                        }
                    }
                    else
                    {
                        grafik_basis.AddListeLinieWerte(i, new List<decimal>() { rempte_zeitreihe1.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe2.Verlaufseintrag[i].Betrag ?? 0, rempte_zeitreihe3.Verlaufseintrag[i].Betrag ?? 0, summeNetto.Verlaufseintrag[i].Betrag ?? 0 });
                    }
                }
            }

            // Added even when no points were set, so the template always finds the chart element.
            bausteingruppe.AddGruppeelemente(grafik_basis);  
                        
            BT_DruckInfoErweitert tabelle_grafik = new BT_DruckInfoErweitert("TabelleUnterGrafik") { ZusatzInfo = (BT_BausteinZusatzInfo)3 };

            // VersorgerDatum is the main insurance start plus the supply-phase years: start
            // 01.01.2020 and 12 years give "01.01.2032"; a null duration gives the start date
            // itself.
            if (TarifEndung(haupt_versi, BT_EnumBuT.Rentenversicherung) == 6 && haupt_versi.IstBieneMaja())
            {

                int anzverd = _prod.DauerVersorgungsphase(base.PartnerListe) ?? 0;
                DateTime bmj = ((DateTime)(haupt_versi).Beginn_DateTime).AddYears(anzverd);
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("VersorgerDatum", bmj.ToString("dd.MM.yyyy")));
            }
            else
            {
                // Without this case the table row keyed 2 is removed; rows 1 and 0 are handled
                // below by the same call.
                tabelle_grafik.AddDeleteZeile(2, 1);
            }


            if (AbrufphaseJn(haupt_versi))
            {
                if (_prod.IstTarifMitAbrufzeitraum())
                {
                    // Tariffs with a call-off period and those with a call-off phase get different
                    // wording in AbrufphaseTxt, AblaufText and KapText.
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("AbrufphaseTxt", "des flexiblen Abrufzeitraums"));
                }
                else
                {
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("AbrufphaseTxt", "der flexiblen Abrufphase"));
                }

                int beginn = ((DateTime)(haupt_versi).Beginn_DateTime).Year;
                // Call-off start year is the end of the call-off phase moved back by its years:
                // start 2020, end 2060 and 5 years give 2055 - 2020, printed as "35 Jahren.".
                int jahr_Abrufbeginn = ((DateTime)(EndeAbrufphase(haupt_versi))).AddYears(((int)haupt_versi.GetAbrufphaseJahre())*(-1)).Year;
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("DatumBegAbruf", (jahr_Abrufbeginn - beginn).ToString() + " Jahren."));
                
                if (_prod.IstTarifMitAbrufzeitraum())
                {
                    // AblaufText values end with a closing parenthesis in all three branches.
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("AblaufText","Ende des flexiblen Abrufzeitraums)"));
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("KapText", "gesamte Kapitalabfindung (zum Ende des Abrufzeitraums):"));
                }
                else
                {
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("AblaufText", "Ende der flexiblen Abrufphase)"));
                    bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("KapText", "gesamte Kapitalabfindung (zum Ende der Abrufphase):"));
                }


            }
            else
            {
                // Without a call-off phase row 1 is removed and the texts refer to the pension
                // start.
                tabelle_grafik.AddDeleteZeile(1, 1);
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("AblaufText","Rentenbeginn)"));
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("KapText","gesamte Kapitalabfindung (zum Rentenbeginn):"));
            }


            if (!haupt_versi.IstGTarif() && !haupt_versi.HatSicherungskonzept())
            {
                // Row 0 is removed only when there is neither a G tariff nor a guarantee concept,
                // the same test that picked "0_B8.1" above.
                tabelle_grafik.AddDeleteZeile(0, 1);
            }

            bausteingruppe.AddGruppeelemente(tabelle_grafik);

            if (!haupt_versi.IstGTarif() && !haupt_versi.HatSicherungskonzept())
            {
                // Under the same condition a "FarbeKapital" element flagged DeleteObj is added as
                // a second element, replacing the variable that held the table.
                tabelle_grafik = new BT_DruckInfoErweitert("FarbeKapital") { ZusatzInfo = (BT_BausteinZusatzInfo)3, DeleteObj = true };
                bausteingruppe.AddGruppeelemente(tabelle_grafik);
            }

            // Only the first Dynamik entry decides; a null or empty list gives the plain period.
            if ((haupt_versi.Dynamik != null && haupt_versi.Dynamik.Count > 0) && (haupt_versi.Dynamik.FirstOrDefault().Hochrechnung == true))
            {
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Dynamik", " - inkl. Dynamik."));
                    
            }
            else
            {
                bausteingruppe.VariablenListe.Add(new BT_DruckVarWert("Dynamik", "."));

            }
            
            // The group is appended last, after every variable and element has been attached.
            m_variantenListe.Add(bausteingruppe);
          }

    }
}
