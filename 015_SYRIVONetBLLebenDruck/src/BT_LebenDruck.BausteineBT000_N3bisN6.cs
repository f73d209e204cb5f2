/*
 * Appends print-variant entries for the text blocks N3 to N6 of a life-insurance print to the
 * shared m_variantenListe. Each method looks at the health product (tariffs TG6, PEG, SG1) and the
 * accident supplement from TAA, or at the disability coverages of a given product. From that it
 * picks a variant ID and report number, fills any print variables, and adds the entry. Nothing is
 * returned, so the order in which callers invoke these methods is the order in which the blocks
 * land in the list. A method adds nothing when none of its conditions match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;






using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using BT_Versicherung = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;





namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        
        #region Eigenschaften

     

        #endregion

        /// <summary>
        /// Looks up the TG6, PEG and SG1 tariffs and can add two entries: 260 when TG6 exists, then
        /// 261 when both PEG and SG1 exist. When both conditions hold, TG6's entry comes first.
        /// </summary>
        public void LiefereBaustein_BT000_N3()
        {

            #region locale Variablen 

            BT_Tarif _tg6 = null; 
            BT_Tarif _peg = null;
            BT_Tarif _sg1 = null;
      

            #endregion

            // Without a health product all three tariffs stay null and the method adds nothing.
            if (TAA.GetKrankenProdukt() != null)
            {
                // OfType skips elementary products that are not BT_Tarif. FirstOrDefault keeps
                // only the first tariff with a matching ID, or null when none matches.
                _tg6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
                _peg = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault();
                _sg1 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault();
            }
            
            if (_tg6 != null)
            {            
                BT_DruckInfo di = new BT_DruckInfo("0_N3.1");
                di.VariantenNrInReport = 260;
                di.Abstand = BT_BausteinAbstand.KeinAbstand;
                m_variantenListe.Add(di);
                
            }
            // PEG alone or SG1 alone is not enough; both tariffs must be present for variant 261.
            if (_peg != null && _sg1 != null)
            {
                BT_DruckInfo di = new BT_DruckInfo("0_N3.2");
                di.VariantenNrInReport = 261;
                di.Abstand = BT_BausteinAbstand.KeinAbstand;
                m_variantenListe.Add(di);
            }
          
        }

        /// <summary>
        /// Adds variant 270 when the accident supplement product holds at least one elementary
        /// product. Only the first one is looked at, and its kind is not checked.
        /// </summary>
        public void LiefereBaustein_BT000_N4()
        {
            #region locale Variablen 
         

            BT_Elementarprodukt _zeGes = null;
           
            #endregion


            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                BT_SUHVersicherung _produkt = TAA.GetUnfallZusatzProdukt();
                if (_produkt != null)
                {
                    _zeGes = _produkt.Elementarprodukt.FirstOrDefault();
                }
            }
            if (_zeGes != null)
            {

                BT_DruckInfo di = new BT_DruckInfo("0_N4.1");
                di.VariantenNrInReport = 270;
                di.Abstand = BT_BausteinAbstand.KeinAbstand;
                m_variantenListe.Add(di);
            }
        }

        /// <summary>
        /// Builds the explanation block for the insured person of the main insurance. It covers
        /// premium waiver (B, falling back to Bp) and disability rent (R, Ra or Rd). The block
        /// carries variables for person, occupation, end ages and waiting period, plus the
        /// TabelleBUZ table element.
        /// </summary>
        public void LiefereBaustein_BT000_N5(BT_Produkt _prod)
        {

            #region locale Variablen
            
            BT_Versicherung _vHv = _prod.GetHauptVersicherung();
            BT_Person _vPHv = _prod.GetVersichertePersonHV(PartnerListe);           
            bool _hvIstMitBoderR = _prod.HatBoderR(_vPHv);
            // Bp is only queried when no B coverage exists, so B takes precedence when a person
            // has both.
            BT_ArbeitskraftAbsicherung _bb = _prod.GetBeitragsbefreiungB(_vPHv);
            if (_bb == null)
            {
                _bb = _prod.GetBeitragsbefreiungBp(_vPHv);
            }
            BT_ArbeitskraftAbsicherung _bur = _prod.GetBuzRenteROderRaOderRd(_vPHv);
            BT_DruckInfoGruppen _info = null;

            #endregion

            // Both coverages give 0_N5.2 (301), waiver only gives 0_N5.1 (300), and rent only
            // gives 0_N5.3 (302). With neither, _info stays null and nothing is added.
            if (_bb != null && _bur != null)
            {
                _info = new BT_DruckInfoGruppen("0_N5.2");
                _info.VariantenNrInReport = 301;
            }
            else if (_bb != null)
            {
                _info = new BT_DruckInfoGruppen("0_N5.1");
                _info.VariantenNrInReport = 300;
            }
            else if (_bur != null)
            {
                _info = new BT_DruckInfoGruppen("0_N5.3");
                _info.VariantenNrInReport = 302;
            }

            
            if (_info != null)
            {
                _info.Abstand = BT_BausteinAbstand.Erklaerung;

                List<BT_DruckVarWert> listWerte = new List<BT_DruckVarWert>();
                listWerte.Add(new BT_DruckVarWert("Welcher",LiefereTextFuerWenDaten(_vPHv)));

                // Builds the occupation text from the person's job plus the occupation group in
                // brackets. The waiver's group is preferred over the rent's. For example, job
                // "Schreiner" and group 2 give "Schreiner (Berufsgruppe 2)", and without a job
                // only "(Berufsgruppe 2)".
                string beruf = "";
                if (_vPHv.Berufstaetigkeit != null && _vPHv.Berufstaetigkeit.Beruf != null)
                {
                    beruf = _vPHv.Berufstaetigkeit.Beruf;
                }
                if (_bb != null && _bb.GetBerufsgruppe() != null)
                {
                    // The separating space is only inserted when a job text already exists, so
                    // there is no leading blank.
                    if (!String.IsNullOrWhiteSpace(beruf))
                    {
                        beruf += " ";
                    }
                    beruf += "(Berufsgruppe ";
                    beruf += _bb.GetBerufsgruppe();
                    beruf += ")";
                }
                else if (_bur != null && _bur.GetBerufsgruppe() != null)
                {
                    if (!String.IsNullOrWhiteSpace(beruf))
                    {
                        beruf += " ";
                    }
                    beruf += "(Berufsgruppe ";
                    beruf += _bur.GetBerufsgruppe();
                    beruf += ")";
                }
                listWerte.Add(new BT_DruckVarWert("Beruf", beruf));


                // EndalterB and EndalterR are added in every case, empty when the coverage is
                // missing, so each of the three variants receives the same variable set.
                if (_bb != null)
                {
                    listWerte.Add(new BT_DruckVarWert("EndalterB", _bb.Endalter.ToString()));                
                     
                }
                else
                {
                    listWerte.Add(new BT_DruckVarWert("EndalterB", ""));
                }


                if (_bur != null)
                {
                    listWerte.Add(new BT_DruckVarWert("EndalterR", _bur.Endalter.ToString()));
                }
                else
                {
                    listWerte.Add(new BT_DruckVarWert("EndalterR", ""));
                }


                // The table element is created with manual deletion, so rows are only removed
                // through the AddDeleteZeile calls made below.
                BT_DruckInfoErweitert der = new BT_DruckInfoErweitert("TabelleBUZ");
                der.ZusatzInfo = BT_BausteinZusatzInfo.LöschungManuell;


                // A waiting period counts when its years or months exceed zero, with null treated
                // as 0. For example, 0 years and 6 months qualifies. The waiver's waiting period
                // wins over the rent's.
                if (_bb != null && _bb.Karenzzeit != null && ((_bb.Karenzzeit.LaufzeitJahre ?? 0) > 0 || (_bb.Karenzzeit.LaufzeitMonate ?? 0) > 0))
                {          
                    listWerte.Add(new BT_DruckVarWert("Karenz", LiefereTextVariableBT000_BU_Z3(_bb)));
                    listWerte.Add(new BT_DruckVarWert("Karenztext", "Karenzzeit BU"));                    
                }
                else  if (_bur != null && _bur.Karenzzeit != null && ((_bur.Karenzzeit.LaufzeitJahre ?? 0) > 0 || (_bur.Karenzzeit.LaufzeitMonate ?? 0) > 0))
                {
                    listWerte.Add(new BT_DruckVarWert("Karenz", LiefereTextVariableBT000_BU_Z3(_bur)));
                    listWerte.Add(new BT_DruckVarWert("Karenztext", "Karenzzeit BU"));
                }
                else
                {
                    // When neither coverage has a waiting period, Karenz and Karenztext are set
                    // empty and a row deletion (1, 1) is registered on the table element.
                    listWerte.Add(new BT_DruckVarWert("Karenz", ""));
                    listWerte.Add(new BT_DruckVarWert("Karenztext", ""));
                    der.AddDeleteZeile(1, 1);
                }
                
                
                _info.AddGruppeelemente(der);
                // The finished list is assigned to the variant, replacing whatever VariablenListe
                // held before.
                _info.VariablenListe = listWerte;
                m_variantenListe.Add(_info);
            }

        }

        /// <summary>
        /// Picks at most one variant of the N6 block for the given person, defaulting to the
        /// insured person of the main insurance. The choice depends on disability rent, quick help
        /// SH, accident supplement and the TG6/PEG tariffs. It then appends the matching amounts as
        /// print variables. An optional footer block is attached when given.
        /// </summary>
        public void LiefereBaustein_BT000_N6(BT_Produkt _prod, BT_Person _person = null, BT_DruckInfo _druckFuss = null)
        {

            #region locale Variablen

            BT_DruckInfoGruppen _info = null;
            if (_person == null)
            {
                _person = _prod.GetVersichertePersonHV(PartnerListe);
            }
            
            BT_ArbeitskraftAbsicherung _bur = _prod.GetBuzRenteROderRaOderRd(_person);
            

            BT_ArbeitskraftAbsicherung _sh = null;
            // SH stays null when the product has no quick help for this person.
            if(_prod.GetSchnellHilfeSH(_person) != null)
                {
                     _sh = _prod.GetSchnellHilfeSH(_person);
                }
            
            BT_Elementarprodukt _elDu = null;
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                BT_SUHVersicherung _produkt = TAA.GetUnfallZusatzProdukt();
                if (_produkt != null)
                {
                    // As in N4, only the first elementary product of the accident supplement is
                    // used.
                    _elDu = _produkt.Elementarprodukt.FirstOrDefault();
                }
            }

            BT_Tarif _tg6 = null;
                       
            BT_Tarif _sg1 = null;
            BT_Tarif _peg = null;
            
            if (TAA.GetKrankenProdukt() != null)
            {
                _tg6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
                _sg1 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault();
                _peg = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault();
            }
            #endregion
            
            // The else-if chain is ordered, and the first matching condition wins. An NBL product
            // with a BUZ-C rent therefore gets 0_N6.2 even if it is also a premium variant. A
            // premium rent is next, giving 0_N6.8 with SH or 0_N6.7 without.
            if (_prod.IstNbl() && _bur != null && _bur.IstBuzC() )
            {
                
                _info = new BT_DruckInfoGruppen("0_N6.2");
                _info.VariantenNrInReport = 501;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }
            else if (_bur != null && _bur.IstPremiumvariante())
            {

                if(_sh != null)
                    {
                        _info = new BT_DruckInfoGruppen("0_N6.8");
                        _info.VariantenNrInReport = 507;
                        _info.Abstand = BT_BausteinAbstand.Alternative;
                    }
                    else
                    {
                        _info = new BT_DruckInfoGruppen("0_N6.7");
                        _info.VariantenNrInReport = 506;
                        _info.Abstand = BT_BausteinAbstand.Alternative;
                    }
            }
            else if (_prod.IstBieneMaja())
            {
                if (_bur != null && _peg != null && _elDu != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.14");
                    _info.VariantenNrInReport = 513;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_bur != null && _peg != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.13");
                    _info.VariantenNrInReport = 512;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_bur != null && _elDu != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.12");
                    _info.VariantenNrInReport = 511;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_peg != null && _elDu != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.17");
                    _info.VariantenNrInReport = 516;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_peg != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.16");
                    _info.VariantenNrInReport = 515;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_elDu != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.15");
                    _info.VariantenNrInReport = 514;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else if (_bur != null)
                {
                    _info = new BT_DruckInfoGruppen("0_N6.11");
                    _info.VariantenNrInReport = 510;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
            }
            else if (_bur != null && _bur.IstSchuelerOderStudentBU(_person))
            {
                _info = new BT_DruckInfoGruppen("0_N6.11");
                _info.VariantenNrInReport = 510;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }
            else if (_bur != null && _sh != null && _tg6 != null)
            {                 
                _info = new BT_DruckInfoGruppen("0_N6.6");
                _info.VariantenNrInReport = 505;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }
           
            else if (_bur != null && _sh != null)
            {
                _info = new BT_DruckInfoGruppen("0_N6.4");
                _info.VariantenNrInReport = 503;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }
            else if (_bur != null && _tg6 != null)
            {
                _info = new BT_DruckInfoGruppen("0_N6.5");
                _info.VariantenNrInReport = 504;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }
            else if (_bur != null)
            {
                if (_prod.IstBav())
                {
                    _info = new BT_DruckInfoGruppen("0_N6.3");
                    _info.VariantenNrInReport = 502;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }
                else
                {
                    _info = new BT_DruckInfoGruppen("0_N6.1");
                    _info.VariantenNrInReport = 500;
                    _info.Abstand = BT_BausteinAbstand.Alternative;
                }                
            }
            else if (_tg6 != null)
            {
                _info = new BT_DruckInfoGruppen("0_N6.18");
                _info.VariantenNrInReport = 517;
                _info.Abstand = BT_BausteinAbstand.Alternative;
            }

            if (_info != null)
            {
                // The footer block is only set when a caller passes one; otherwise FussBaustein is
                // left unchanged.
                if (_druckFuss != null)
                {
                    _info.FussBaustein = _druckFuss;
                }

                if (_bur != null)
                {
                    // BUZ is the guaranteed monthly rent with two decimals, and BUZ2 is half of
                    // it. For example, 1,000.00 gives BUZ2 500.00. Absicherung and Absicherung2
                    // format the coverage value and its half without decimals. Number formatting
                    // follows the current culture.
                    _info.VariablenListe.Add(new BT_DruckVarWert("BUZ", _bur.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));                                        
                    _info.VariablenListe.Add(new BT_DruckVarWert("Absicherung", WertDerAbsicherungFuerEp(_bur).ToString("N0") + " EUR"));
                    _info.VariablenListe.Add(new BT_DruckVarWert("BUZ2", ((_bur.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8)/2)).ToString("N2") + " EUR"));                                        
                    _info.VariablenListe.Add(new BT_DruckVarWert("Absicherung2", (WertDerAbsicherungFuerEp(_bur)/2).ToString("N0") + " EUR"));
                }

                if (_sh != null)
                {
                    // The quick-help payment mode is printed as the fixed text "einmalig".
                    _info.VariablenListe.Add(new BT_DruckVarWert("zwSH", "einmalig"));

                    // The first Sofortleistung entry supplies the SH amount. When it is missing or
                    // has no value, the text "<nicht vorhanden>" is printed instead of an amount.
                    BT_VersicherungssummeOderLeistung _vsZS = _sh.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).FirstOrDefault();

                    if (_vsZS != null && _vsZS.Wert.HasValue)
                    {
                        // Rounding to two places is followed by N0 formatting, which prints a
                        // whole number. For example, 2500.4 prints as 2,500 EUR.
                        _info.VariablenListe.Add(new BT_DruckVarWert("SH", Math.Round(_vsZS.Wert.Value, 2).ToString("N0") + " EUR"));                        
                    }
                    else
                    {
                        _info.VariablenListe.Add(new BT_DruckVarWert("SH", "<nicht vorhanden>"));
                    }
                }

                if (_tg6 != null)
                {
                    // TG6 prints the tariff's daily sickness benefit without decimals.
                    _info.VariablenListe.Add(new BT_DruckVarWert("TG6", _tg6.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld).ToString("N0") + " EUR"));
                }

                if (_elDu != null)
                {
                    // Unfall prints the personal-injury cover sum of the accident elementary
                    // product without decimals.
                    _info.VariablenListe.Add(new BT_DruckVarWert("Unfall", _elDu.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden).ToString("N0") + " EUR"));
                }

                // The variant is appended once, after all variables for the coverages present have
                // been added.
                m_variantenListe.Add(_info);

            }


        }

      

    }
}
