/*
 * Builds the print variants for a results page on net effect after tax, and appends them in order
 * to the shared m_variantenListe. A BT_BavAnalyseHelper built from Daten supplies the net
 * comparison results, contribution parts and the supply entries after conclusion. From those
 * entries, the bAV product's monthly and quarterly ones feed later contribution figures. Ergeb_001
 * carries the savings, net cost and subsidy rate, and Ergeb_002 carries age, benefits and returns
 * from BT_Renditerechnung. The method then adds either Erg_003b or Erg_003a, never both, depending
 * on how the first pension benefit and the total capital compare with the GeringfuegigkeitsGrenze
 * values.
 */
#region Using-Direktiven
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BavBasis;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;


#endregion

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
    {
        private void SeiteAnalyseErgebnisseNachSteuer()
        {
            var gv = Daten;
            // Every amount below comes from this one helper, so all figures on the page share the
            // same snapshot of Daten.
            var analyseHelper = new BT_BavAnalyseHelper(gv);
            
            var ergIst = analyseHelper.NettoIst;
            var ergNeu = analyseHelper.NettoNeueBav;

            var gewBav = analyseHelper.NeueBav;
            // When the chosen bAV has VorgabeArt BruttoMehr, NettoGehaltPlus replaces NettoIst as
            // the baseline, so the tax and social savings measure against that result instead.
            if (gewBav != null && gewBav.VorgabeArt == BT_ST_VorgabeAnalyse.BruttoMehr)
            {
                ergIst = analyseHelper.NettoGehaltPlus;
            }

            var _produkt = BavProdukt();                        
            // Keeps only entries whose ProduktID list holds exactly this product's ID and nothing
            // else, with ArtID AnwartschaftDG or AnwartschaftDN. The query is deferred and is
            // evaluated again by each FirstOrDefault below.
            var vs = analyseHelper.AnalysePartnerDaten.VersorgungNachAbschluss.Where(vers =>
                {
                    if (vers.ProduktID.Contains(_produkt.ID) && vers.ProduktID.Count == 1 && (vers.ArtID == BT_ST_Versorgungsart.AnwartschaftDG || vers.ArtID == BT_ST_Versorgungsart.AnwartschaftDN))
                    {
                        return true;
                    }

                    return false;
                });

            // The first monthly entry supplies the figures for KVBeitrag, and the first quarterly
            // entry supplies those for KVBeitragKapital. Either is null when no match exists.
            var vsNeu = vs.FirstOrDefault(vers => vers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);

            var vsNeuQuartalsweise = vs.FirstOrDefault(vers => vers.Auszahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4);

            BT_Sozialversicherung ergZalrorixPtv = null;
            BT_Sozialversicherung ergGrvArv = null;

            // With no monthly entry both results stay null, and Erg_003a then prints empty rates
            // and a fixed "0,00" contribution.
            if (vsNeu != null)
            {
                ergZalrorixPtv = vsNeu.NettoBerechnungsDaten.GetSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX);
                ergGrvArv = vsNeu.NettoBerechnungsDaten.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            }

            BT_Sozialversicherung ergZalrorixPtvQ = null;
            BT_Sozialversicherung ergGrvArvQ = null;

            if (vsNeuQuartalsweise != null)
            {
                ergZalrorixPtvQ = vsNeuQuartalsweise.NettoBerechnungsDaten.GetSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX);
                ergGrvArvQ = vsNeuQuartalsweise.NettoBerechnungsDaten.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            }

            //**********************************************
            var variante001 = new BT_DruckInfo("Ergeb_001") { VariantenNrInReport = 500,BausteinAufNeuerSeite = true };
            // Savings are baseline minus new result. For example, baseline tax 300 and new tax 280
            // print SparLstAN as 20,00 EUR.
            var varListe = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("AN_VB0001", LiefereVariableVb0001()), 

                new BT_DruckVarWert("Betrag", analyseHelper.GetBavNeu().ToString("N2") + " EUR"),
                new BT_DruckVarWert("SparLstAN", (ergIst.GesamteSteuer() - ergNeu.GesamteSteuer()).ToString("N2") + " EUR"), 
                new BT_DruckVarWert("SparSozAN", (ergIst.SozialVersicherungAN() - ergNeu.SozialVersicherungAN()).ToString("N2") + " EUR"), 

                new BT_DruckVarWert("AGZuschussVWL", (analyseHelper.GetVwlAgUmgewandelt() + analyseHelper.GetAvwl()).ToString("N2") + " EUR"), 
                new BT_DruckVarWert("AGZuschussFest", analyseHelper.GetBavAgOhneVwl().ToString("N2") + " EUR"), 
            };

            // Net cost is the contribution minus both savings and all employer parts. Example: 100
            // - 20 - 15 - 10 - 0 - 5 = 50. The value can go negative when the subsidies exceed the
            // contribution.
            var nettoaufwand = analyseHelper.GetBavNeu() - (ergIst.GesamteSteuer() - ergNeu.GesamteSteuer()) - (ergIst.SozialVersicherungAN() - ergNeu.SozialVersicherungAN()) - analyseHelper.GetVwlAgUmgewandelt() - analyseHelper.GetAvwl() - analyseHelper.GetBavAgOhneVwl();
            varListe.Add(new BT_DruckVarWert("Nettoaufwand", nettoaufwand.ToString("N2") + " EUR"));

            // If GetBavNeu() is zero, the rate is printed as zero; the
            // subsidy rate is the share of the contribution not borne as net cost. Example:
            // contribution 100, net cost 40 gives (100 - 40) / 100 * 100 = 60.
            var foerderquote = analyseHelper.GetBavNeu() == decimal.Zero ? decimal.Zero : ((analyseHelper.GetBavNeu() - nettoaufwand) / analyseHelper.GetBavNeu()) * 100;
            varListe.Add(new BT_DruckVarWert("Foerderquote", foerderquote.ToString("N2")));

            variante001.VariablenListe = varListe;

            // Ergeb_001 is added before the other variants, so it comes first in the list.
            m_variantenListe.Add(variante001);

            //**********************************************
            var variante002 = new BT_DruckInfo("Ergeb_002") { VariantenNrInReport = 501 };

            // A fresh list is needed here, because the previous one is now owned by variante001.
            varListe = new List<BT_DruckVarWert>();

            // When any of IstIbu, IstSbu or IstSgu is true, Endalter is printed with "bis Alter";
            // otherwise it is printed with "ab Alter".
            if (BavProdukt().IstIbu() || BavProdukt().IstSbu() || BavProdukt().IstSgu())
            {
                varListe.Add(new BT_DruckVarWert("RenBegAlter", "bis Alter " + BavElementarProdukt().Endalter));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("RenBegAlter", "ab Alter " + BavElementarProdukt().Endalter));
            }

            var renditeRechner = new BT_Renditerechnung(TAA);

            var ergebnisseRente = renditeRechner.ErgebnisseRenteBerechnen();
            // Pension rows are filled only for a pension tariff or for an ArbeitskraftAbsicherung
            // element of Art Rente. Index 0 becomes GesRente and indexes 1 to 4 become the LeiNSt
            // rows, and a missing index prints empty.
            if (BavElementarProdukt().IstRententarif() || _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(bu => bu.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
            {
                varListe.Add(new BT_DruckVarWert("GesRente", ergebnisseRente.Count > 0 ? ergebnisseRente[0].BetragMitSteuern.ToString("N2") + " EUR" : ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt1Rente", ergebnisseRente.Count > 1 ? ergebnisseRente[1].BetragMitSteuern.ToString("N2") + " EUR" : ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt2Rente", ergebnisseRente.Count > 2 ? ergebnisseRente[2].BetragMitSteuern.ToString("N2") + " EUR" : ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt3Rente", ergebnisseRente.Count > 3 ? ergebnisseRente[3].BetragMitSteuern.ToString("N2") + " EUR" : ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt4Rente", ergebnisseRente.Count > 4 ? ergebnisseRente[4].BetragMitSteuern.ToString("N2") + " EUR" : ""));
            }
            else
            {                
                // Without a pension, GesRente still shows a literal "0,00" while the step rows
                // stay blank.
                varListe.Add(new BT_DruckVarWert("GesRente", "0,00"));
                varListe.Add(new BT_DruckVarWert("LeiNSt1Rente", ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt2Rente", ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt3Rente", ""));
                varListe.Add(new BT_DruckVarWert("LeiNSt4Rente", ""));
            }

            // Capital values use N0, so they print without decimals, unlike the two-decimal
            // pension values.
            varListe.Add(new BT_DruckVarWert("GesKapital", BavElementarProdukt().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung).ToString("N0") + " EUR"));

            var ergebnisseKapital = renditeRechner.ErgebnisseKapitalBerechnen();
            // Capital index 0 has no amount row here. It appears only as the return NRendite0
            // below.
            varListe.Add(new BT_DruckVarWert("LeiNSt1Kap", ergebnisseKapital.Count > 1 ? ergebnisseKapital[1].BetragMitSteuern.ToString("N0") + " EUR" : ""));
            varListe.Add(new BT_DruckVarWert("LeiNSt2Kap", ergebnisseKapital.Count > 2 ? ergebnisseKapital[2].BetragMitSteuern.ToString("N0") + " EUR" : ""));
            varListe.Add(new BT_DruckVarWert("LeiNSt3Kap", ergebnisseKapital.Count > 3 ? ergebnisseKapital[3].BetragMitSteuern.ToString("N0") + " EUR" : ""));
            varListe.Add(new BT_DruckVarWert("LeiNSt4Kap", ergebnisseKapital.Count > 4 ? ergebnisseKapital[4].BetragMitSteuern.ToString("N0") + " EUR" : ""));
            varListe.Add(new BT_DruckVarWert("NRendite0", ergebnisseKapital.Count > 0 ? ergebnisseKapital[0].Rendite.ToString("N2") + " %" : ""));

            varListe.Add(new BT_DruckVarWert("NRendite1", ergebnisseKapital.Count > 1 ? ergebnisseKapital[1].Rendite.ToString("N2") + " %" : ""));
            varListe.Add(new BT_DruckVarWert("NRendite2", ergebnisseKapital.Count > 2 ? ergebnisseKapital[2].Rendite.ToString("N2") + " %" : ""));
            varListe.Add(new BT_DruckVarWert("NRendite3", ergebnisseKapital.Count > 3 ? ergebnisseKapital[3].Rendite.ToString("N2") + " %" : ""));
            varListe.Add(new BT_DruckVarWert("NRendite4", ergebnisseKapital.Count > 4 ? ergebnisseKapital[4].Rendite.ToString("N2") + " %" : ""));

            variante002.VariablenListe = varListe;

            m_variantenListe.Add(variante002);
            
            //**********************************************
            if (ergebnisseRente.Count > 0 && ergebnisseRente[0].BetragMitSteuern < BT_SozVers.GeringfuegigkeitsGrenze(BT_LebenBasis.BeginnLeistung(BavProdukt()), BT_ST_Zahlungsweise.Monatlich_8) && BavElementarProdukt().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung) <= BT_SozVers.GeringfuegigkeitsGrenze(BT_LebenBasis.BeginnLeistung(BavProdukt()), BT_ST_Zahlungsweise.Jaehrlich_1) * 10)
            {
                var variante003b = new BT_DruckInfo("Erg_003b") {   VariantenNrInReport = 503, Abstand =  BT_BausteinAbstand.Doppelt};
                m_variantenListe.Add(variante003b);
                // Returning early keeps Erg_003a out of the list, so only one of the two third
                // variants is printed.
                return;
            }

            //**********************************************
            var variante003a = new BT_DruckInfo("Erg_003a") { VariantenNrInReport = 502, Abstand = BT_BausteinAbstand.Doppelt };
            
            // Erg_003a reuses ergebnisseRente and the social insurance results found from the
            // monthly and quarterly entries.
            varListe = new List<BT_DruckVarWert>();

            // Each rate is the AN plus AG rate, with a missing part counting as zero. For example,
            // 7.3 and 7.3 print as 14,60. ProzKVPflege takes its rates from the ZALRORIX entry,
            // and PflegeProz takes them from the Rente entry.
            varListe.Add(new BT_DruckVarWert("ProzKVPflege", ergZalrorixPtv == null ? "" : (((ergZalrorixPtv.ANBeitragssatz ?? decimal.Zero) + (ergZalrorixPtv.AGBeitragssatz ?? decimal.Zero)).ToString("N2"))));
            varListe.Add(new BT_DruckVarWert("PflegeProz", ergGrvArv == null ? "" : (((ergGrvArv.ANBeitragssatz ?? decimal.Zero) + (ergGrvArv.AGBeitragssatz ?? decimal.Zero)).ToString("N2"))));                                        
            
            if (ergZalrorixPtv != null && ergGrvArv != null)
            {
                // The deduction is the sum of the employee contributions from the ZALRORIX and GRV
                // entries. Unless both entries exist, a fixed "0,00" is printed.
                varListe.Add(new BT_DruckVarWert("KVBeitrag", ((ergZalrorixPtv.ANBeitrag ?? decimal.Zero) + (ergGrvArv.ANBeitrag ?? decimal.Zero)).ToString("N2")));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("KVBeitrag", "0,00"));
            }

            varListe.Add(new BT_DruckVarWert("GesRente", ergebnisseRente.Count > 0 ? ergebnisseRente[0].BetragMitSteuern.ToString("N2") + " EUR" : ""));
            varListe.Add(new BT_DruckVarWert("GesKapital", BavElementarProdukt().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung).ToString("N0") + " EUR"));

            // Same rule as KVBeitrag, but the amounts come from the quarterly entry's ZALRORIX and
            // Rente results.
            if (ergZalrorixPtvQ != null && ergGrvArvQ != null)
            {
                varListe.Add(new BT_DruckVarWert("KVBeitragKapital", ((ergZalrorixPtvQ.ANBeitrag ?? decimal.Zero) + (ergGrvArvQ.ANBeitrag ?? decimal.Zero)).ToString("N2")));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("KVBeitragKapital", "0,00"));
            }
            variante003a.VariablenListe = varListe;

            // Erg_003a is the last variant added on this path.
            m_variantenListe.Add(variante003a);
        }
    }
}
