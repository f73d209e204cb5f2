/*
 * Assembles the print pages of a company pension printout by appending block descriptions
 * (BT_DruckInfo, BT_DruckInfoGruppen) with their template variables to the shared
 * m_variantenListe, so the order of the Add calls sets the order of the entries.
 * SeiteBavAbsicherungsvorschlag appends logos and then one of three block sequences, chosen by
 * whether the product is a pension tariff, an SGU product, or neither. Each of these sequences
 * calls LiefereBaustein_BT003_N5_BAV_E. That method either adds a salary comparison graphic and a
 * block with net cost and savings figures from BT_BavAnalyseHelper, or adds a fallback block.
 * SeiteWertkontoAngebot builds the value account offer from logos, a header, insured person data,
 * contract data and a closing block.
 */
using System.Linq;



using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BavBasis;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenDruck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

# region BT_BavDruck
namespace SYRIVO.Net.BL.BavDruck
{
  public partial class BT_BavDruck: BT_BavBasis
    {

        #region SeiteBavAbsicherungsvorschlag
        /// <summary>
        /// Druck: Absicherung BAV
        /// </summary>
        public void  SeiteBavAbsicherungsvorschlag()
        {

            BavProdukt().GetBuzRenteROderRaOderRd(_vp);


            // Footer group that is shared by reference: it is passed as footer to several blocks
            // in the pension branch and to LiefereBaustein_BT003_N5_BAV_E in every branch.
            BT_DruckInfoGruppen ob = new BT_DruckInfoGruppen("0_Fuss") { VariantenNrInReport = 1, ZusatzInfo = BT_BausteinZusatzInfo.BT0161_Info, FussAusgabe = BT_BausteinFussAusgeben.Immer, ElmevexName = "Absicherung.elmevex" };

            // Logos are appended before any content block; the only difference from the call in
            // SeiteWertkontoAngebot is the first boolean, true here.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, true, false, false, false);

            // IstRententarif is tested before IstSgu, so a product for which both are true takes
            // the pension path; any other product falls through to the BU/EU sequence.
            if (BavProdukt().IstRententarif())
            {
                m_lebenDruck.LiefereBaustein_BT000_N1_Rente(BavProdukt());
                m_lebenDruck.LiefereBaustein_BT003_N1(BavProdukt(), null);
                m_lebenDruck.LiefereBaustein_BT000_N1_BUZ(BavProdukt(), null);

                m_lebenDruck.LiefereBaustein_BT000_N1_UBUZ(BavProdukt(), null);

                m_lebenDruck.LiefereBaustein_BT000_N2(BavProdukt(), null);
                m_lebenDruck.LiefereBaustein_BT000_N3();
                m_lebenDruck.LiefereBaustein_BT003_N2(BavProdukt(), null);
                m_lebenDruck.LiefereBaustein_BT000_N5(BavProdukt());
                // From this block on, the pension branch passes the shared footer group ob to each
                // block.
                m_lebenDruck.LiefereBaustein_BT003_N3(BavProdukt(), ob);
                m_lebenDruck.LiefereBaustein_BT000_N6(BavProdukt(), null, ob);
                m_lebenDruck.LiefereBaustein_BT003_N4(BavProdukt(), ob);
                m_lebenDruck.LiefereBaustein_BT003_N5(BavProdukt(), ob);
                // The local graph block sits between the shared N5 and N7 blocks, so it is printed
                // inside the standard pension sequence.
                LiefereBaustein_BT003_N5_BAV_E(BavProdukt(), ob);
                m_lebenDruck.LiefereBaustein_BT003_N7(BavProdukt(), ob);
                m_lebenDruck.LiefereBaustein_BT003_N8(BavProdukt(), ob);
            }
            else if (BavProdukt().IstSgu())
            {
                //SGU
                m_lebenDruck.LiefereBaustein_BT000_N1_Arbeitskraft(_hvProd);
                m_lebenDruck.LiefereBaustein_BT105_N000();
                m_lebenDruck.LiefereBaustein_BT000_N1_UBUZ(BavProdukt(), null);
                m_lebenDruck.LiefereBaustein_BT000_N4();
                m_lebenDruck.LiefereBaustein_BT105_N001(BavProdukt());

                m_lebenDruck.LiefereBaustein_BT105_N002(BavProdukt());
                m_lebenDruck.AnhaengenBausteinBT000_A29(BavProdukt(), null, 12);
                m_lebenDruck.LiefereBaustein_BT105_N2(BavProdukt(), null, null, null);
                LiefereBaustein_BT003_N5_BAV_E(BavProdukt(), ob);

            }
            else
            {
                //BU/EU
                m_lebenDruck.LiefereBaustein_BT000_N1_Arbeitskraft(BavProdukt());
                m_lebenDruck.LiefereBaustein_BT005_N1(BavProdukt());
                m_lebenDruck.LiefereBaustein_BT005_N001(BavProdukt());
                m_lebenDruck.LiefereBaustein_BT005_N2(BavProdukt());
                m_lebenDruck.AnhaengenBausteinBT000_A29(BavProdukt(), null, 12);
                m_lebenDruck.LiefereBaustein_BT005_N4(BavProdukt(), null, null, null, ob);
                LiefereBaustein_BT003_N5_BAV_E(BavProdukt(), ob);


            }
        }


        /// <summary>
        /// Die Grafik entsprechend der Art aufrufen
        /// </summary>
        public void LiefereBaustein_BT003_N5_BAV_E(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // When analysis pages are not allowed, the else branch adds at most the fallback block
            // 3_N5.9 and no figures are computed.
            if (SindBavAnalyseseitenErlaubt(_prod, false))
            {

                // The graphic is appended before the null checks below, so it stays in the list
                // even when the method returns early without adding dp8 or dp9.
                LiefereBausteinGrafikGehaltsvergleich(true);

                BT_DruckInfoGruppen dp8 = new BT_DruckInfoGruppen("3_N5.8") { VariantenNrInReport = 3407, Abstand = BT_BausteinAbstand.Zurueck10, ElmevexName = "Absicherung.elmevex" };

                dp8.FussBaustein = _fuss;
                // The helper is built from Daten and supplies three net salary entries: current,
                // plus, and with the new bAV.
                BT_BavAnalyseHelper anHelp = new BT_BavAnalyseHelper(Daten);
                BT_Verlaufseintrag ieNetIst = anHelp.NettoIst;

                BT_Verlaufseintrag ieNetoPlus = anHelp.NettoGehaltPlus;


                BT_Verlaufseintrag ieNetoNeu = anHelp.NettoNeueBav;


                // With no plus entry, the current entry stands in, so the savings below compare
                // the current net against the new bAV net.
                if (ieNetoPlus == null)
                {
                    ieNetoPlus = ieNetIst;
                }



                // Without a current or new entry there is nothing to compare, so no savings block
                // is added.
                if (ieNetIst == null)
                {
                    return;
                }
                if (ieNetoNeu == null)
                {
                    return;
                }



                // Employee share of the contribution, used below for both Aufwand (EuroUndVwlAn)
                // and Quote (Prozent).
                BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anNebtoBeitrag = anHelp.GetAnAnteil();

                // Employee social security saving, for example 850.00 minus 780.00 gives 70.00.
                decimal ersparnisSv = ieNetoPlus.SozialVersicherungAN() - ieNetoNeu.SozialVersicherungAN();

                // Each tax component is added only when both entries carry a value; a missing
                // value leaves that component at 0 instead of failing.
                decimal ersparis = 0;
                decimal ersparnisSteuer;

                // The null check and the subtraction both read the "plus" entry, which is the
                // current net entry when the fallback above was taken.
                if (ieNetoPlus.Steuer != null && ieNetoNeu.Steuer != null)
                {
                    ersparis += ieNetoPlus.Steuer.Value - ieNetoNeu.Steuer.Value;
                }

                if (ieNetoPlus.Solidaritaetszuschlag != null && ieNetoNeu.Solidaritaetszuschlag != null)
                {
                    ersparis += ieNetoPlus.Solidaritaetszuschlag.Value - ieNetoNeu.Solidaritaetszuschlag.Value;
                }

                // Church tax savings count only when IstKiSt() is true for the insured person; any
                // other result skips them.
                if (_vp.IstKiSt() == true)
                {

                    if (ieNetoPlus.Kirchensteuer != null && ieNetoNeu.Kirchensteuer != null)
                    {

                        ersparis += ieNetoPlus.Kirchensteuer.Value - ieNetoNeu.Kirchensteuer.Value;

                    }

                }

                ersparnisSteuer = ersparis;

                decimal bavNeu = anHelp.GetBavNeu(BT_BavAnalyseHelper.BT_VorNach.Bav);


                // N2 follows the current culture, so a total of 70.00 + 55.30 prints as 125.30 (or
                // 125,30) with EUR appended.
                dp8.VariablenListe.Add(new BT_DruckVarWert("Aufwand", anNebtoBeitrag.EuroUndVwlAn.ToString("N2") + " EUR"));
                dp8.VariablenListe.Add(new BT_DruckVarWert("bAVGes", bavNeu.ToString("N2") + " EUR"));
                dp8.VariablenListe.Add(new BT_DruckVarWert("Ersparnis", (ersparnisSv + ersparnisSteuer).ToString("N2") + " EUR"));
                // Quote is the part not paid by the employee, for example Prozent 40 gives "60 %".
                dp8.VariablenListe.Add(new BT_DruckVarWert("Quote", (100 - anNebtoBeitrag.Prozent).ToString("N0") + " %"));

                // zw appends the suffix "er" to the payment mode text, while zw2 keeps the plain
                // text; the template picks whichever form it needs.
                dp8.VariablenListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(BavElementarProdukt().GetZahlweise()) + "er"));
                dp8.VariablenListe.Add(new BT_DruckVarWert("zw2", BT_EnumToString.Zahlweise(BavElementarProdukt().GetZahlweise())));

                m_variantenListe.Add(dp8);
            }
            else
            {

                // This check reads BavProdukt(), not the _prod argument; for an employer-financed
                // bAV nothing is added at all.
                if (!BavProdukt().IstArbeitgeberfinanzierteBav())
                {
                    BT_DruckInfoGruppen dp9 = new BT_DruckInfoGruppen("3_N5.9") { VariantenNrInReport = 3408, Abstand = BT_BausteinAbstand.Zurueck10, ElmevexName = "Absicherung.elmevex" };
                    dp9.FussBaustein = _fuss;
                    m_variantenListe.Add(dp9);
                }

            }
        }  

        #endregion


        #region SeiteWertkontoAngebot
        /// <summary>
        /// Druck: Angebot Wertkonto
        /// </summary>
        private void SeiteWertkontoAngebot()
        {
            BT_Partner ieArbgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();


            // Unlike the protection page, the first boolean passed to AnhaengenLogos is false
            // here.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // Only this header block sets ElmevexName; the blocks that follow set only their
            // variant numbers.
            BT_DruckInfo ob = new BT_DruckInfo("W_Ang001") { VariantenNrInReport = 300, Abstand = BT_BausteinAbstand.Zurueck10, ElmevexName = "BT_BavWertkonto.elmevex" };
            m_variantenListe.Add(ob);


            //Versicherte Person

            ob = new BT_DruckInfo("W_Ang002") { VariantenNrInReport = 310 };

            // Without an insured person, all four variables are still added as empty strings, so
            // the block gets the same variable names either way.
            if (_vp != null)
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Name", _vp.NamensString(true)));
                ob.VariablenListe.Add(new BT_DruckVarWert("Geschlecht", BT_EnumToString.Geschlecht(_vp.Geschlecht)));
                // With a person but no birth date, Gebdat carries null rather than the empty
                // string used in the else branch.
                ob.VariablenListe.Add(_vp.Geburtsdatum_DateTime == null ? new BT_DruckVarWert("Gebdat", null) : new BT_DruckVarWert("Gebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

                string Beruf = "";

                // Beruf stays empty when either Berufstaetigkeit or its Beruf is null.
                if (_vp.Berufstaetigkeit != null)
                {
                    if (_vp.Berufstaetigkeit.Beruf != null)
                    {
                        Beruf = _vp.Berufstaetigkeit.Beruf;

                    }
                }

                ob.VariablenListe.Add(new BT_DruckVarWert("Beruf", Beruf));

            }
            else
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Name", ""));
                ob.VariablenListe.Add(new BT_DruckVarWert("Geschlecht", ""));
                ob.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                ob.VariablenListe.Add(new BT_DruckVarWert("Beruf", ""));
            }

            m_variantenListe.Add(ob);

            //Angebot Wertkonto

            ob = new BT_DruckInfo("W_Ang003") { VariantenNrInReport = 320 };

            ob.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(BavProdukt())));
            // Entry age at the contract start; it falls back to 0 when there is no insured person.
            ob.VariablenListe.Add(new BT_DruckVarWert("EinAlter", (_vp?.Lebensalter(BavElementarProdukt().Beginn_DateTime) ?? 0).ToString()));

            // Beitrag
            ob.VariablenListe.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(BavProdukt(), 0)));


            // A missing start or end date prints a visible error marker in place of a date, so the
            // page is still produced.
            if (BavElementarProdukt().Beginn_DateTime != null)
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Beginn", BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

            }
            else
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Beginn", "<Fehler: Beginn>"));
            }
            if (BavElementarProdukt().Ablauf_DateTime != null)
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Ablauf", BavElementarProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

            }
            else
            {
                ob.VariablenListe.Add(new BT_DruckVarWert("Ablauf", "<Fehler: Ablauf>"));
            }
            ob.VariablenListe.Add(new BT_DruckVarWert("Dauer", DauerUndMonateAlsString(BavElementarProdukt().Dauer)));

            int gesMonate = 0;

            if (TarifEndung(BavElementarProdukt(), 2) == 5)
            {
                gesMonate = BavElementarProdukt().DauerInJahren() ?? 0;
            }
            else
            {
                // Total term in months, for example 20 years and 6 months gives 20 * 12 + 6 = 246;
                // null parts count as 0.
                gesMonate = (BavElementarProdukt().Dauer.LaufzeitJahre ?? 0) * 12;
                gesMonate += (BavElementarProdukt().Dauer.LaufzeitMonate ?? 0);
            }

            // Guaranteed capital payment looked up at month gesMonate, so the end value depends on
            // the term worked out above.
            ob.VariablenListe.Add(new BT_DruckVarWert("Endwert", SucheBetragDecimalMonatsweise(
                BavProdukt(),
                gesMonate,
                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5).KonvertToString(0)));

            // Takes the first contribution entry that has a duration with years set and is neither
            // Folgebeitrag nor Anfangsbeitrag; with none found, BZDauer and BZDauerBis stay empty.
            BT_Beitrag ieBZ = (BavProdukt().Beitrag).FirstOrDefault(_btrg => _btrg.Dauer != null && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre != null);
            string besD = ieBZ != null ? DauerUndMonateAlsString(ieBZ.Dauer) : "";
            ob.VariablenListe.Add(new BT_DruckVarWert("BZDauer", besD));

            // BZDauerBis is empty when there is no such entry or the entry has no end date.
            ob.VariablenListe.Add(new BT_DruckVarWert("BZDauerBis", ieBZ != null && ieBZ.Ablauf_DateTime != null ? ieBZ.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") : ""));

            m_variantenListe.Add(ob);


            // The closing block is appended last, after the offer block.
            m_lebenDruck.LiefereBausteinBT010_A4(BavProdukt(), 12);          
        }

        #endregion
    }
}
#endregion
