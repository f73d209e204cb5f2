/*
 * Builds the print variants for a monthly gross-to-net comparison between the current state (Ist)
 * and the state with the new bAV (NE), and appends them to m_variantenListe in print order. The
 * order is 0_V6a (gross income and VWL), then one or more 0_V6b rows (conversion, plus optional
 * employer and existing-bAV rows), then 0_V6c (taxes and social insurance with their sums), 0_V6d
 * (transferred VL) and 0_V6e (payout and total savings). All figures come from a
 * BT_BavAnalyseHelper built over Daten, and from the insured person of the bAV elementary product.
 * Tax totals accumulated while filling 0_V6c are reused in 0_V6e, so those two blocks must stay in
 * this order.
 */
using System.Collections.Generic;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// definiert die Bausteine, die für das Druckelement 0 - bAV Indiv erzeugt werden sollen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Brutto / Netto
        /// </summary>
        private void LiefereBausteinBT000_V6(BT_Produkt _prod)
        {
            // Divisor that turns the annual tax base into a monthly value for the NE column; for
            // example, 42.000,00 / 12 gives 3.500,00.
            int anzMonate = 12;

            // If the analysis pages are not allowed for this product, the method returns before
            // any variant is added.
            if (!SindBavAnalyseseitenErlaubt(_prod, true))
                return;

            // The helper supplies the income, both net entries (Ist and NE), the new bAV contract
            // and every derived amount used below.
            BT_BavAnalyseHelper helper = new BT_BavAnalyseHelper(Daten, null);

            BT_Einkommen ek = helper.Einkommen;
            BT_Verlaufseintrag nettoIstV = helper.NettoIst;
            BT_Verlaufseintrag nettoNEV = helper.NettoNeueBav;
            BT_GewuenschterBavVertrag bav = helper.NeueBav;

            // Both net entries are needed because nearly every row compares Ist with NE. These
            // checks return before the first Add, so no partial page is produced.
            if (nettoNEV == null)
                return;

            if (nettoIstV == null)
                return;

            // The insured person found here drives the existing bAV contributions, the church-tax
            // check, the social-insurance exemption and the statutory health-insurance check.
            BT_Elementarprodukt bavElem = BavElementarProdukt();

            BT_Person vp1 = VP1(bavElem);

            // Pension-insurance entry for Ist, read up front. Its Bemessungsgroesse is printed
            // only when the person is not exempt from social insurance.
            BT_Sozialversicherung svIst = nettoIstV.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);

            decimal bestBavAn;
            decimal bestBavAg;
            // Returns the existing bAV contributions, employee and employer, summed for monthly
            // payment. Each amount above zero adds its own 0_V6b row further down.
            vp1.GetAnalysePartnerDaten().GetBestehendeBavBeitragGes(BT_ST_Zahlungsweise.Monatlich_8, out bestBavAn, out bestBavAg);

            // Employer VWL today, the employer VWL that is converted, and the employee VWL. The
            // last two together decide the VWLNE value.
            decimal vwlAgist = helper.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
            decimal vwlAgNE = helper.GetVwlAgUmgewandelt();
            decimal vwlAn = helper.GetAvwl();

            // Header block 720 with standard spacing; every later block uses large spacing.
            // BruttoIst and BruttoNE show the same gross monthly income, and show "0,00 EUR" if it
            // is missing. VWLNE shows zero as soon as any VWL is converted or paid by the
            // employee. For example, 26,59 converted plus 0 employee VWL gives "0,00 EUR", while 0
            // plus 0 repeats the Ist value.
            BT_DruckInfo each = new BT_DruckInfo("0_V6a") { VariantenNrInReport = 720, Abstand =BT_BausteinAbstand.Standard};
            List<BT_DruckVarWert> varwertliste = new List<BT_DruckVarWert>() 
            {
                new BT_DruckVarWert("AN_VB0001",LiefereVariableVb0001()),
                new BT_DruckVarWert("BruttoIst",    ek.Bruttomonatseinkommen == null? "0,00 EUR" :  ek.Bruttomonatseinkommen.Value.ToString("N2") + " EUR" ),
                new BT_DruckVarWert("BruttoNE",     ek.Bruttomonatseinkommen == null? "0,00 EUR" :  ek.Bruttomonatseinkommen.Value.ToString("N2") + " EUR" ),
                new BT_DruckVarWert("VWLIst",       vwlAgist.ToString("N2") + " EUR"),
                new BT_DruckVarWert("VWLNE",        (vwlAgNE + vwlAn > 0 ?  "0,00 EUR" :  vwlAgist.ToString("N2") + " EUR")), 
            };

            each.VariablenListe = varwertliste;
            // The order of the Add calls is the order in which the blocks are printed.
            m_variantenListe.Add(each);

            // Block 721 is a reusable row template with Text, Wert1 (Ist column) and Wert2 (NE
            // column). This first row always appears: it shows the future conversion as 0 today,
            // and the employee amount with VWL after the new bAV.
            each = new BT_DruckInfo("0_V6b") { VariantenNrInReport = 721, Abstand = BT_BausteinAbstand.Gross };
            varwertliste = new List<BT_DruckVarWert>() 
            {
                new BT_DruckVarWert("Text",         "künftige Umwandlung zugunsten NWK") ,
                new BT_DruckVarWert("Wert1",        "0,00 EUR") , 
                new BT_DruckVarWert("Wert2",        helper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav,BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),      
            };
            each.VariablenListe = varwertliste;
            m_variantenListe.Add(each);

            // The employer-contribution row is added only when a new bAV exists and is
            // mixed-financed. With no contract, or another financing form, the row is skipped.
            if (bav != null && (bav.GetFinanzierungsform() == BT_ST_Finanzierungsform.Mischfinanziert))
            {
                each = new BT_DruckInfo("0_V6b") { VariantenNrInReport = 721, Abstand = BT_BausteinAbstand.Gross };
                varwertliste = new List<BT_DruckVarWert>() 
                {
                    new BT_DruckVarWert("Text",         "künftige bAV - Arbeitgeberbeitrag") ,
                    new BT_DruckVarWert("Wert1",        "0,00 EUR") , 
                    new BT_DruckVarWert("Wert2",        helper.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav,BT_BavAnalyseHelper.BT_VorNach.Bav) .ToString("N2") + " EUR"),      
                };
                each.VariablenListe = varwertliste;
                m_variantenListe.Add(each);   
            }

            // The existing employee contribution is the same before and after, so the amount fills
            // both columns. The row appears only for a positive amount.
            if (bestBavAn > 0)
            {
                each = new BT_DruckInfo("0_V6b") { VariantenNrInReport = 721, Abstand = BT_BausteinAbstand.Gross };
                varwertliste = new List<BT_DruckVarWert>() 
                {
                    new BT_DruckVarWert("Text",         "bestehende bAV - Arbeitnehmerbeitrag") ,
                     bestBavAn > 0? new BT_DruckVarWert("Wert1",       bestBavAn.ToString("N2")+ " EUR") : new BT_DruckVarWert("Wert1",    "0,00 EUR"),                                             
                     bestBavAn > 0? new BT_DruckVarWert("Wert2",       bestBavAn.ToString("N2")+ " EUR") : new BT_DruckVarWert("Wert2",    "0,00 EUR"),                                             
                };
                each.VariablenListe = varwertliste;
                m_variantenListe.Add(each);
            }

            // Same pattern for the existing employer part: the row is added only when it is
            // positive, with the amount in both columns.
            if (bestBavAg > 0)
            {
                each = new BT_DruckInfo("0_V6b") { VariantenNrInReport = 721, Abstand = BT_BausteinAbstand.Gross };
                varwertliste = new List<BT_DruckVarWert>() 
                {
                    new BT_DruckVarWert("Text",         "bestehende bAV (Arbeitgeberanteil)") ,
                     bestBavAg > 0? new BT_DruckVarWert("Wert1",       bestBavAg.ToString("N2")+ " EUR") : new BT_DruckVarWert("Wert1",    "0,00 EUR"),                                             
                     bestBavAg > 0? new BT_DruckVarWert("Wert2",       bestBavAg.ToString("N2")+ " EUR") : new BT_DruckVarWert("Wert2",    "0,00 EUR"),                                             
                };
                each.VariablenListe = varwertliste;
                m_variantenListe.Add(each);
            }

            // Block 722 holds the tax and social-insurance table. Each component has Ist, NE and
            // Spar variables, and the Spar value is always Ist minus NE.
            each = new BT_DruckInfo("0_V6c") { VariantenNrInReport = 722, Abstand =BT_BausteinAbstand.Gross };

            // Monatlicher Abzug von Steuer 
            varwertliste = new List<BT_DruckVarWert>() 
            {
                new BT_DruckVarWert("BruttoSteuerIst",  nettoIstV.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.BemessungsgroesseSteuer) == null ? "0,00 EUR" :  (nettoIstV.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.BemessungsgroesseSteuer).Value / 12).ToString("N2") + " EUR"),
                new BT_DruckVarWert("BruttoSteuerNE",   nettoNEV.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.BemessungsgroesseSteuer) == null ? "0,00 EUR" :  (nettoNEV.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.BemessungsgroesseSteuer) / anzMonate).Value.ToString("N2") + " EUR"),
            };

            // Running totals for the tax rows. The Ist and NE totals add only the components that
            // are present. The savings total adds a difference only when both sides of that
            // component exist.
            decimal summeSteuerIst = 0;
            decimal summeSteuerNE = 0;
            decimal summeSteuerSpar = 0;

            // A missing Lohnsteuer prints as "0,00 EUR" and does not add to the Ist total.
            if (nettoIstV.Steuer != null)
            {
                varwertliste.Add(new BT_DruckVarWert("LstIst", nettoIstV.Steuer.Value.ToString("N2") + " EUR"));
                summeSteuerIst = summeSteuerIst + nettoIstV.Steuer.Value;
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("LstIst", "0,00 EUR"));
            }

            if (nettoNEV.Steuer != null)
            {
                varwertliste.Add(new BT_DruckVarWert("LstNE", nettoNEV.Steuer.Value.ToString("N2") + " EUR"));
                summeSteuerNE = summeSteuerNE + nettoNEV.Steuer.Value;
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("LstNE", "0,00 EUR"));
            }

            // The savings value is positive when the tax with bAV is lower; for example, 400,00
            // Ist and 350,00 NE give 50,00. If either side is missing, "0,00 EUR" is printed and
            // nothing is added to summeSteuerSpar, although the side that is present still counts
            // in its own total.
            if (nettoIstV.Steuer != null && nettoNEV.Steuer != null)
            {
                varwertliste.Add(new BT_DruckVarWert("LstSpar", (nettoIstV.Steuer.Value - nettoNEV.Steuer.Value).ToString("N2") + " EUR"));
                summeSteuerSpar = summeSteuerSpar + (nettoIstV.Steuer.Value - nettoNEV.Steuer.Value);
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("LstSpar", "0,00 EUR"));
            }

            

            // Solidaritätszuschlag follows the same null handling and accumulation as Lohnsteuer.
            if (nettoIstV.Solidaritaetszuschlag != null)
            {
                varwertliste.Add(new BT_DruckVarWert("SoliIst", nettoIstV.Solidaritaetszuschlag.Value.ToString("N2")  + " EUR"));
                summeSteuerIst = summeSteuerIst + nettoIstV.Solidaritaetszuschlag.Value;
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("SoliIst", "0,00 EUR"));
            }
            if (nettoNEV.Solidaritaetszuschlag != null)
            {
                varwertliste.Add(new BT_DruckVarWert("SoliNE", nettoNEV.Solidaritaetszuschlag.Value.ToString("N2") + " EUR"));
                summeSteuerNE = summeSteuerNE + nettoNEV.Solidaritaetszuschlag.Value;
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("SoliNE", "0,00 EUR"));
            }

            if (nettoIstV.Solidaritaetszuschlag != null && nettoNEV.Solidaritaetszuschlag != null)
            {
                varwertliste.Add(new BT_DruckVarWert("SoliSpar", (nettoIstV.Solidaritaetszuschlag.Value - nettoNEV.Solidaritaetszuschlag.Value).ToString("N2") + " EUR"));
                summeSteuerSpar = summeSteuerSpar + (nettoIstV.Solidaritaetszuschlag.Value - nettoNEV.Solidaritaetszuschlag.Value);
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("SoliSpar", "0,00 EUR"));
            }

            // Church tax is shown and summed only when the person is marked as liable. Otherwise
            // all three values print as zero and stay out of every total, even if the net entries
            // hold church-tax amounts.
            if(vp1.IstKiSt() == true)
            {
                if (nettoIstV.Kirchensteuer != null)
                {
                    varwertliste.Add(new BT_DruckVarWert("KistIst", nettoIstV.Kirchensteuer.Value.ToString("N2") + " EUR"));
                    summeSteuerIst = summeSteuerIst + nettoIstV.Kirchensteuer.Value;
                }
                else
                {
                    varwertliste.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
                }

                if (nettoNEV.Kirchensteuer != null)
                {
                    varwertliste.Add(new BT_DruckVarWert("KistNE", nettoNEV.Kirchensteuer.Value.ToString("N2") + " EUR"));
                    summeSteuerNE = summeSteuerNE + nettoNEV.Kirchensteuer.Value;
                }
                else
                {
                    varwertliste.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
                }

                if (nettoIstV.Kirchensteuer != null && nettoNEV.Kirchensteuer != null)
                {
                    varwertliste.Add(new BT_DruckVarWert("KistSpar", (nettoIstV.Kirchensteuer.Value - nettoNEV.Kirchensteuer.Value).ToString("N2") + " EUR"));
                    summeSteuerSpar = summeSteuerSpar + (nettoIstV.Kirchensteuer.Value - nettoNEV.Kirchensteuer.Value);
                }
                else
                {
                    varwertliste.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
                }
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("KistIst", "0,00 EUR"));
                varwertliste.Add(new BT_DruckVarWert("KistNE", "0,00 EUR"));
                varwertliste.Add(new BT_DruckVarWert("KistSpar", "0,00 EUR"));
            }

            // For example, Lohnsteuer 400,00 plus Soli 0,00 plus church tax 36,00 gives a
            // SummeSteuerIst of 436,00.
            varwertliste.Add(new BT_DruckVarWert("SummeSteuerIst", summeSteuerIst.ToString("N2") + " EUR"));
            varwertliste.Add(new BT_DruckVarWert("SummeSteuerNE", summeSteuerNE.ToString("N2") + " EUR"));
            varwertliste.Add(new BT_DruckVarWert("SummeSteuerSpar", summeSteuerSpar.ToString("N2") + " EUR"));

            // A null SozVersBefreit counts as not exempt, because only an explicit true leads to
            // the "-" branch. The base shown is the pension-insurance Bemessungsgroesse of each
            // net entry, and a missing value also prints "-".
            if (vp1.Berufstaetigkeit.SozVersBefreit != true)
            {
                varwertliste.Add(new BT_DruckVarWert("SVPflichtBruttoIst", svIst.Bemessungsgroesse == null ? "-" : svIst.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
                BT_Sozialversicherung svNE = nettoNEV.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
                varwertliste.Add(new BT_DruckVarWert("SVPflichtBruttoNE", svNE.Bemessungsgroesse == null ? "-" : svNE.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("SVPflichtBruttoIst", "-"));
                varwertliste.Add(new BT_DruckVarWert("SVPflichtBruttoNE", "-"));
            }

            // Employee pension-insurance contributions, hidden with "-" under the same exemption
            // check as the row above.
            if (vp1.Berufstaetigkeit.SozVersBefreit != true)
            {
                varwertliste.Add(new BT_DruckVarWert("ProzRVIst", nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzRVNE", nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzRVSpar", (nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) - nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente)).ToString("N2") + " EUR"));
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("ProzRVIst", "-")); 
                varwertliste.Add(new BT_DruckVarWert("ProzRVNE", "-")); 
                varwertliste.Add(new BT_DruckVarWert("ProzRVSpar", "-")); 
            }

            // Employee unemployment-insurance contributions, using the same exemption check and
            // the same Ist-minus-NE savings.
            if (vp1.Berufstaetigkeit.SozVersBefreit != true)
            {
                varwertliste.Add(new BT_DruckVarWert("ProzAVIst", nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzAVNE", nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzAVSpar", (nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos) - nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos)).ToString("N2") + " EUR"));
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("ProzAVIst", "-")); 
                varwertliste.Add(new BT_DruckVarWert("ProzAVNE", "-")); 
                varwertliste.Add(new BT_DruckVarWert("ProzAVSpar", "-")); 
            }

            // Health-insurance rows depend on statutory health insurance rather than on the
            // social-insurance exemption, so a person can show pension values but "-" here.
            if (vp1.IstGesetzlichKrankenVersichert() == true)
            {
                varwertliste.Add(new BT_DruckVarWert("ProzKVIst", nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzKVNE", nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzKVSpar", (nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit) - nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit)).ToString("N2") + " EUR"));
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("ProzKVIst", "-"));
                varwertliste.Add(new BT_DruckVarWert("ProzKVNE", "-"));
                varwertliste.Add(new BT_DruckVarWert("ProzKVSpar", "-"));
            }

            // Care insurance uses the same statutory health-insurance check as the health rows.
            if (vp1.IstGesetzlichKrankenVersichert() == true)
            {
                varwertliste.Add(new BT_DruckVarWert("ProzPVIst", nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzPVNE", nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
                varwertliste.Add(new BT_DruckVarWert("ProzPVSpar", (nettoIstV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege) - nettoNEV.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege)).ToString("N2") + " EUR"));
            }
            else
            {
                varwertliste.Add(new BT_DruckVarWert("ProzPVIst", "-"));
                varwertliste.Add(new BT_DruckVarWert("ProzPVNE", "-"));
                varwertliste.Add(new BT_DruckVarWert("ProzPVSpar", "-"));
            }
            // The social-insurance totals come straight from SozialVersicherungAN() and are always
            // printed as numbers, even when the single rows above show "-".
            varwertliste.Add(new BT_DruckVarWert("SummeSozIst", nettoIstV.SozialVersicherungAN().ToString("N2") + " EUR"));
            varwertliste.Add(new BT_DruckVarWert("SummeSozNE", nettoNEV.SozialVersicherungAN().ToString("N2") + " EUR"));
            varwertliste.Add(new BT_DruckVarWert("SummeSozSpar", (nettoIstV.SozialVersicherungAN() - nettoNEV.SozialVersicherungAN()).ToString("N2") + " EUR"));

            // The net amounts come from the helper for each state, not from the totals computed in
            // this method.
            varwertliste.Add(new BT_DruckVarWert("NettoIst", helper.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));
            varwertliste.Add(new BT_DruckVarWert("NettoNE", helper.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"));

            each.VariablenListe = varwertliste;
            m_variantenListe.Add(each);

            // Block 723 lists the VL amount transferred in each state.
            each = new BT_DruckInfo("0_V6d") { VariantenNrInReport = 723, Abstand = BT_BausteinAbstand.Gross };
            varwertliste = new List<BT_DruckVarWert>() 
            {
                new BT_DruckVarWert("UeberwVLIst",      helper.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"),
                new BT_DruckVarWert("UeberwVLNE",      helper.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR"),
            };

            each.VariablenListe = varwertliste;
            m_variantenListe.Add(each);

            // Block 724 shows the payout in each state. Its SummeSteuerSpar combines the tax
            // savings from block 722 with the social-insurance difference. For example, tax
            // savings of 60,00 plus Ist 800,00 minus NE 760,00 give 100,00. It shares a variable
            // name with the 0_V6c total but carries a different value in its own list.
            each = new BT_DruckInfo("0_V6e") { VariantenNrInReport = 724, Abstand =BT_BausteinAbstand.Gross };
            varwertliste = new List<BT_DruckVarWert>() 
            {
                new BT_DruckVarWert("AuszahlungIst",    helper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR" ),
                new BT_DruckVarWert("AuszahlungNE",    helper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2") + " EUR" ),
                new BT_DruckVarWert("SummeSteuerSpar", (summeSteuerSpar + nettoIstV.SozialVersicherungAN() - nettoNEV.SozialVersicherungAN()).ToString("N2") + " EUR"),
            };

            each.VariablenListe = varwertliste;
            m_variantenListe.Add(each);
        }
    }

}
