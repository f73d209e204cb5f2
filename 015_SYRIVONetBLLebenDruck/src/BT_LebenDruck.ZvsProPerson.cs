/*
 * Turns one person's disability, accident and premium-waiver coverages within a life-insurance
 * product into print modules, appended to the class-level m_variantenListe. AnhaengenZvsProPerson
 * first reads three tariff endings of the main insurance and picks at most one coverage per slot
 * from several getter families. It then calls SucheTerminZuBetragDateTime. If any slot is filled,
 * it builds one "AV_LeiBUZ" entry from a variable list plus AddDeleteZeile number pairs.
 * Afterwards it appends either a grouped "AV_LeiSHR" entry and returns at once, or an "AV_LeiSH"
 * entry, so each call adds at most two entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;

using SYRIVO.Net.BL.LebenBasis;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
      #region Baustein BT_006_1_P - BT027_AV_GarLeiKapLeiBuzZus gesamt

        //BT027
        public  void AnhaengenZvsProPerson(BT_Produkt _prod, BT_Person _person, bool _ohneFett, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
        {
            // The tariff endings read with 2, 1 and 4 are compared later against 54, 6 and the
            // 2700/2800 thresholds. A null ending makes each of those lifted comparisons false.
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt cHavp = _prod.GetHauptVersicherung();
            int? ZVS_Tarif = this.TarifEndung(cHavp, 2);
            int? Bu_Ui_Tarif = this.TarifEndung(cHavp, 1);
            int? Buz_Versorger = TarifEndung(cHavp, 4);

            // Each slot stays null when the product has no matching coverage for _person. The
            // sections below test these nulls to decide which values to add and which
            // AddDeleteZeile pairs to register.
            BT_ArbeitskraftAbsicherung cAK_Beit = null;
            BT_ArbeitskraftAbsicherung cAK_BUZ = null;
            BT_ArbeitskraftAbsicherung cAK_BUZ_unfall = null;
            BT_ArbeitskraftAbsicherung cAK_UR = null;

            // B is preferred over Bp. Each getter runs twice: once for the null test and once for
            // the assignment.
            if ((_prod.GetBeitragsbefreiungB(_person) != null))
            {
                cAK_Beit = _prod.GetBeitragsbefreiungB(_person);
            }
            else if ((_prod.GetBeitragsbefreiungBp(_person) != null))
            {
                cAK_Beit = _prod.GetBeitragsbefreiungBp(_person);
            }

            if ((_prod.GetUnfallbeitragsbefreiungUB(_person) != null))
            {
                cAK_BUZ_unfall = _prod.GetUnfallbeitragsbefreiungUB(_person);
            }

            // The first non-null getter wins, in the order R, Ra, Rd, RR.
            if ((_prod.GetBuzRenteR(_person) != null))
            {
                cAK_BUZ = _prod.GetBuzRenteR(_person);
            }
            else if ((_prod.GetBuzRenteRa(_person) != null))
            {
                cAK_BUZ = _prod.GetBuzRenteRa(_person);
            }
            else if ((_prod.GetBuzRenteRd(_person) != null))
            {
                cAK_BUZ = _prod.GetBuzRenteRd(_person);
            }
            else if ((_prod.GetBuzRenteRR(_person) != null))
            {
                cAK_BUZ = _prod.GetBuzRenteRR(_person);
            }

            if ((_prod.GetUnfallrenteUR(_person) != null))
            {
                cAK_UR = _prod.GetUnfallrenteUR(_person);
            }

            // The call is made as a statement, so nothing it returns is used here. The
            // fractional-year check only decides between the sum-of-payments entry and the
            // gross-premium entry.
            if (cHavp.HatGebrochenesVersJahr() == true)
            {
                SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, 0, null);
            }
            else
            {
                SucheTerminZuBetragDateTime(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null);
            }            

            // The BUZ module is built only when at least one of the four slots is filled.
            if ((cAK_Beit != null || cAK_BUZ != null || cAK_BUZ_unfall != null || cAK_UR != null))
            {                
                #region BAV_LeiBUZ
                BT_DruckInfoErweitert cL = new BT_DruckInfoErweitert("AV_LeiBUZ");                
                              
                cL.VariantenNrInReport = 161;
                cL.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle_Tabellenkopf_1;
                cL.Abstand = BT_BausteinAbstand.MehrereBausteein;

                List<BT_DruckVarWert> clvar = new List<BT_DruckVarWert>();
                             
                clvar.Add(new BT_DruckVarWert("EUR", "EUR"));

                // Only the first true flag is used, in the order Ra, Rd, R, RR. This order differs
                // from the getter order above. If no flag is true, the text stays empty.
                string clKlammerText = "";                
                if (_prod.RaJn(_person))
                {                    
                    clKlammerText = clKlammerText + "monatliche Rente (Ra)";
                }
                else if (_prod.RdJn(_person))
                {                    
                    clKlammerText = clKlammerText + "monatliche Rente (Rd)";
                }
                else if (_prod.RJn(_person))
                {
                    clKlammerText = clKlammerText + "monatliche Rente (R)";
                }
                else if (_prod.RrJn(_person))
                {
                    clKlammerText = clKlammerText + "monatliche Rente (RR)";
                }
                // "Rente2" receives the text before any suffix. "Rente" below receives it with the
                // suffix appended.
                clvar.Add(new BT_DruckVarWert("Rente2", clKlammerText));

                // HatBaz takes precedence over Rd. An Rd product ending 31.12.2050 yields
                // "monatliche Rente (Rd) versichert bis zum 31.12.2050", which expects cAK_BUZ to
                // be set with an end date.
                if (_prod.HatBaz(_person))
                {
                    clKlammerText = clKlammerText + " bei vollem Erwerbsausfall";                    
                }
                else if (_prod.RdJn(_person))
                {
                    clKlammerText = clKlammerText + " versichert bis zum " + cAK_BUZ.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
                }                
                clvar.Add(new BT_DruckVarWert("Rente", clKlammerText));

                // The branches are tested top to bottom, so RR, or R inside a Pensionskasse, wins
                // over the tariff-54 and HatBaz cases. "BU_DU" is added only in the final else.
                string txt1 = "";                
                if (_prod.RrJn(_person) || (_prod.RJn(_person) && _prod.IstPensionskasse()))
                {
                    txt1 = "Berufsunfähigkeit";
                }
                else if (ZVS_Tarif == 54 && cHavp.IstN() == true)
                {
                    txt1 = "Flugdienstuntauglichkeit";
                }
                else if (_prod.HatBaz(_person))
                {
                    txt1 = "vollem oder teilweisem Erwerbsausfall";
                }
                else if (_prod.IstBieneMaja() && Bu_Ui_Tarif == 6)
                {
                    txt1 = "Berufsunfähigkeit des versicherten Versorgers";
                }
                else
                {
                    // This checks PersonenListe rather than _person, so a school or student BU
                    // anywhere in that list switches the wording.
                    if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                    {
                        clvar.Add(new BT_DruckVarWert("BU_DU", "Schul- bzw. Erwerbs"));
                        txt1 = "Schul- bzw. Erwerbsunfähigkeit";
                    }
                    else
                    {
                        clvar.Add(new BT_DruckVarWert("BU_DU", "Berufs"));      
                        txt1 = "Berufsunfähigkeit";
                    }
                }

                // The suffix is built from txt1 before BUZKlammerText is appended. Buz_Versorger
                // 2800 gives UBUZ2015, 2750 gives UBUZ2013, and 2699 or null gives UBUZ2012.
                string clUBUZTxt2 = "";
                if (Buz_Versorger >= 2800)
                {
                    clUBUZTxt2 = txt1  + " (UBUZ2015)";
                }
                else if (Buz_Versorger >= 2700)
                {
                    clUBUZTxt2 = txt1  + " (UBUZ2013)";
                }
                else
                {
                    clUBUZTxt2 = txt1 + " (UBUZ2012)";
                }

                // "BUPR-Txt" is txt1, a space and the bracket text from BUZKlammerText. "UR-Txt"
                // carries the version-suffixed variant.
                txt1 = txt1 + " ";
                txt1 = txt1 + this.BUZKlammerText(_prod, _person);
                clvar.Add(new BT_DruckVarWert("BUPR-Txt", txt1));
                clvar.Add(new BT_DruckVarWert("UR-Txt", clUBUZTxt2));

                #region AK_UR
                if (cAK_UR != null)
                {
                    // Only a guaranteed annuity in monthly units that is also paid monthly counts.
                    // Without one, "UDatum" is still added but "RenteU" is not.
                    BT_VersicherungssummeOderLeistung cVs = cAK_UR.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vs.Werteinheit == BT_ST_Werteinheit.monatlich && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();

                    clvar.Add(new BT_DruckVarWert("UDatum", cAK_UR.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                    if (cVs != null)
                    {
                        clvar.Add(new BT_DruckVarWert("RenteU", cVs.Wert.Value.ToString("N2")));
                    }                    
                }
                else
                {
                    cL.AddDeleteZeile(12, 2);
                }
                #endregion AK_UR

                #region AK_BUZ_unfall
                if (cAK_BUZ_unfall != null)
                {
                    // "BUZDatum" is added again from cAK_Beit further down, so the list can hold
                    // two entries with this name.
                    clvar.Add(new BT_DruckVarWert("BUZDatum", cAK_BUZ_unfall.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    cL.AddDeleteZeile(11, 1);
                }
                #endregion AK_BUZ_unfall

                // When both accident coverages are absent, the pair (10, 1) is added as well as
                // the pairs from the two sections above.
                if (cAK_UR == null && cAK_BUZ_unfall == null)
                {
                    cL.AddDeleteZeile(10, 1);
                }

                #region AK_BUZ
                if (cAK_BUZ != null)
                {
                    BT_VersicherungssummeOderLeistung cVs = cAK_BUZ.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vs.Werteinheit == BT_ST_Werteinheit.monatlich).FirstOrDefault();
                    clvar.Add(new BT_DruckVarWert("VersDatum", cAK_BUZ.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                    // For Rd, the pairs (6, 4) and (3, 1) are registered. "RProz" is taken from
                    // the first guaranteed increase of the first guaranteed annuity that has one.
                    // It uses N1 in the current culture, so 2 becomes "2,0" under German culture
                    // and a null value becomes "0,0".
                    if (_prod.RdJn(_person))
                    {                        
                        cL.AddDeleteZeile(6, 4);
                        cL.AddDeleteZeile(3, 1);
                        cVs = cAK_BUZ.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vs.GarantierteErhoehung.Count > 0).FirstOrDefault();

                        if (cVs != null)
                        {                            
                            clvar.Add(new BT_DruckVarWert("RProz", cVs.GarantierteErhoehung[0].Wert.GetValueOrDefault(0).ToString("N1")));
                        }
                        else
                        {
                            clvar.Add(new BT_DruckVarWert("RProz", "<Fehler Garantierte Erhöhung>"));                            
                        }
                    }
                    else
                    {
                        // For Ra, "DatLeist" is the start date plus the deviating duration. For
                        // example, a start of 01.03.2020 with 10 years and 6 months gives
                        // 01.09.2030. Without a deviating duration or its years, cBezDatum keeps
                        // the DateTime default and prints as 01.01.0001.
                        if (_prod.RaJn(_person))
                        {                            
                            DateTime cBezDatum = new DateTime();
                            if (((SYRIVO.Net.DM.Bipro.Leben.IBT_ArbeitskraftAbsicherung)cAK_BUZ).AbweichendeLeistungsdauer != null)
                            {
                                if (((SYRIVO.Net.DM.Bipro.Leben.IBT_ArbeitskraftAbsicherung)cAK_BUZ).AbweichendeLeistungsdauer.LaufzeitJahre != null)
                                {
                                    // Months are added only after the years and only when years
                                    // are set. Null months count as 0.
                                    cBezDatum = cAK_BUZ.Beginn_DateTime.Value.AddYears(((SYRIVO.Net.DM.Bipro.Leben.IBT_ArbeitskraftAbsicherung)cAK_BUZ).AbweichendeLeistungsdauer.LaufzeitJahre.Value);
                                    cBezDatum = cBezDatum.AddMonths(((SYRIVO.Net.DM.Bipro.Leben.IBT_ArbeitskraftAbsicherung)cAK_BUZ).AbweichendeLeistungsdauer.LaufzeitMonate.GetValueOrDefault());
                                }
                            }
                            clvar.Add(new BT_DruckVarWert("DatLeist", cBezDatum.ToString("dd.MM.yyyy")));                            
                        }
                        else
                        {
                            cL.AddDeleteZeile(9, 1);                            
                        }

                        // "TeilErwer" is the guaranteed annuity for partial loss of earnings with
                        // monthly payment, formatted with two decimals.
                        if (_prod.HatBaz(_person))
                        {
                            clvar.Add(new BT_DruckVarWert("TeilErwer", cAK_BUZ.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
                        }
                        else
                        {
                            cL.AddDeleteZeile(7, 1);
                        }                        

                        // (3, 3) is registered on every non-Rd path, whether or not (9, 1) or (7,
                        // 1) was added before it.
                        cL.AddDeleteZeile(3,3);
                    }
                    
                    // cVs is looked up again for both the Rd and non-Rd paths, so "RenteGarR"
                    // always comes from a monthly guaranteed annuity paid monthly. If none exists,
                    // a visible error text is printed instead.
                    cVs = cAK_BUZ.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vs.Werteinheit == BT_ST_Werteinheit.monatlich && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();

                    if (cVs != null)
                    {
                        clvar.Add(new BT_DruckVarWert("RenteGarR", cVs.Wert.Value.ToString("N2")));
                    }
                    else
                    {
                        clvar.Add(new BT_DruckVarWert("RenteGarR", "<Fehler: GarantierteRente>"));                        
                    }
                }
                else
                {
                    // Without any BUZ annuity, the single pair (3, 7) replaces all the
                    // BUZ-specific pairs.
                    cL.AddDeleteZeile(3, 7);                    
                }
                #endregion AK_BUZ

                #region AK_Beit
                if (cAK_Beit != null)
                {
                    clvar.Add(new BT_DruckVarWert("BUZDatum", cAK_Beit.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                    string cBFreiTxt = "Beitragsfreiheit ";
                    // Bp yields "Beitragsfreiheit plus (Bp)"; anything else yields
                    // "Beitragsfreiheit (B)".
                    if (_prod.BpJn(_person))
                    {
                        cBFreiTxt += "plus (Bp)";
                    }
                    else
                    {
                        cBFreiTxt += "(B)";
                    }
                    clvar.Add(new BT_DruckVarWert("BFreiTxt", cBFreiTxt));
                }    
                else
                {
                    cL.AddDeleteZeile(2, 1);                    
                }
                #endregion AK_Beit

                #region KarenzAusgeben
                // The period source is cAK_Beit first and cAK_BUZ second. Within each, Karenzzeit
                // is preferred over Wartezeit.
                BT_Dauer cD = null;

                if (cAK_Beit != null)
                {
                    cD = cAK_Beit.Karenzzeit != null ? cAK_Beit.Karenzzeit : cAK_Beit.Wartezeit;
                }

                if (cD == null && cAK_BUZ != null)
                {
                    cD = cAK_BUZ.Karenzzeit != null ? cAK_BUZ.Karenzzeit : cAK_BUZ.Wartezeit;
                }

                if (cD != null)
                {
                    if (cD.LaufzeitJahre != null || cD.LaufzeitMonate != null)
                    {                       
                        // For RR, only an explicit 0 years gives "ohne Wartezeit". Null years with
                        // months set, or any other year count, give "Wartezeit 3 Jahre".
                        if (_prod.RrJn(_person))
                        {                           
                            if (cD.LaufzeitJahre == 0)
                            {                                
                                clvar.Add(new BT_DruckVarWert("Karenz", "ohne Wartezeit"));
                            }
                            else
                            {                                
                                clvar.Add(new BT_DruckVarWert("Karenz", "Wartezeit 3 Jahre"));
                            }
                        }
                        else
                        {
                            // Null parts count as 0, so 0 years with null months prints "ohne
                            // Karenzzeit".
                            if (cD.LaufzeitMonate.GetValueOrDefault() == 0 && cD.LaufzeitJahre.GetValueOrDefault() == 0)
                            {                               
                                clvar.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                            }
                            else
                            {
                                // The text helper always receives cAK_Beit, even when cD came from
                                // cAK_BUZ. It is called up to three times. The result "keine" is
                                // printed bare; any other result gets the "Karenzzeit " prefix.
                                if (this.LiefereTextVariableBT000_BU_Z3(cAK_Beit) == "keine")
                                {
                                    clvar.Add(new BT_DruckVarWert("Karenz", this.LiefereTextVariableBT000_BU_Z3(cAK_Beit)));
                                }
                                else
                                {
                                    clvar.Add(new BT_DruckVarWert("Karenz", "Karenzzeit " + this.LiefereTextVariableBT000_BU_Z3(cAK_Beit)));
                                }                                
                            }
                        }                        
                    }
                    else
                    {                        
                        clvar.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                    }
                }
                else
                {                    
                    clvar.Add(new BT_DruckVarWert("Karenz", "ohne Karenzzeit"));
                }                
                #endregion KarenzAusgeben                
                
                // The pair (1, 1) is registered at most once, because the Pensionskasse case is
                // only an else-if.
                if (_prod.HatBaz(_person) || (cAK_BUZ == null && cAK_Beit == null))
                {                    
                    cL.AddDeleteZeile(1, 1);
                }else if (_prod.IstPensionskasse())
                {                    
                    cL.AddDeleteZeile(1, 1);
                }
                // With neither BUZ annuity nor premium waiver, (0, 1) is added. If only the
                // accident annuity remains, the spacing switches to nach_AV_Tabelle.
                if (cAK_BUZ == null && cAK_Beit == null)
                {
                    cL.AddDeleteZeile(0, 1);
                    if (cAK_UR != null) { cL.Abstand = BT_BausteinAbstand.nach_AV_Tabelle; }
                }

                // Header and footer are set only when they are passed in. Otherwise the values set
                // by the constructor stay.
                if (_kopf != null) { cL.TabellenKopf = _kopf; }
                if (_fuss != null) { cL.FussBaustein = _fuss; }

                // When _ohneFett is true, FettsetzenJa is set to true and Fett to 0. The other two
                // modules below repeat the same pair.
                if (_ohneFett == true)
                {
                    cL.FettsetzenJa = true;
                    cL.Fett = 0;
                }

                // The list is attached only after every value is added. Entries keep insertion
                // order in m_variantenListe.
                cL.VariablenListe = clvar;
                m_variantenListe.Add(cL);

                #endregion BAV_LeiBUZ
            }                        

            #region SHR
            // SHR produces a group entry and returns, so the SH module below is skipped even when
            // SH coverage exists.
            if (_prod.SHRJn(_person))
            {                
                BT_DruckInfoGruppen cD1 = new BT_DruckInfoGruppen("AV_LeiSHR");
                cD1.VariantenNrInReport = 162;
                cD1.ZusatzInfo = BT_BausteinZusatzInfo.GesundLeistung_SO_SH_KartePapier;
                cD1.Abstand = BT_BausteinAbstand.MehrereBausteein;

                List<BT_DruckVarWert> clvar = new List<BT_DruckVarWert>();
                             
                clvar.Add(new BT_DruckVarWert("LeiTxt", "GesundLeistung®"));
                clvar.Add(new BT_DruckVarWert("EUR", "EUR"));                

                // The SHR coverage is used without a null check, which assumes it exists whenever
                // SHRJn is true.
                BT_ArbeitskraftAbsicherung cAK = _prod.GetSchnellHilfeRenteSHR(_person);

                clvar.Add(new BT_DruckVarWert("Ablauf", cAK.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                clvar.Add(new BT_DruckVarWert("RenteGarR", cAK.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

                // The "Tab" and "Block" children get only ZusatzInfo and the bold setting. All
                // variables, the header and the footer are set on the group cD1.
                BT_DruckInfoErweitert cL = new BT_DruckInfoErweitert("Tab");                
                          
                cL.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle_Tabellenkopf_1;
                if (_ohneFett == true)
                {
                    cL.FettsetzenJa = true;
                    cL.Fett = 0;
                }
                cD1.AddGruppeelemente(cL);

                cL = new BT_DruckInfoErweitert("Block");                
                          
                cL.ZusatzInfo = BT_BausteinZusatzInfo.BlockAlsPDFEingebunden;
                if (_ohneFett == true)
                {
                    cL.FettsetzenJa = true;
                    cL.Fett = 0;
                }
                cD1.AddGruppeelemente(cL);

                if (_kopf != null) { cD1.TabellenKopf = _kopf; }
                if (_fuss != null) { cD1.FussBaustein = _fuss; }
                
                cD1.VariablenListe = clvar;
                m_variantenListe.Add(cD1);
                return;
            }
            #endregion SHR
            
            // The SH getter runs twice, once here and once for cAK below.
            if (_prod.GetSchnellHilfeSH(_person) != null) 
            {
                BT_DruckInfoErweitert cL = new BT_DruckInfoErweitert("AV_LeiSH");
                            
                cL.VariantenNrInReport = 163;
                cL.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle_Tabellenkopf_1;
                cL.Abstand = BT_BausteinAbstand.MehrereBausteein;

                List<BT_DruckVarWert> clvar = new List<BT_DruckVarWert>();
                           
                
                clvar.Add(new BT_DruckVarWert("EUR", "EUR"));

                
                BT_ArbeitskraftAbsicherung cAK = _prod.GetSchnellHilfeSH(_person);

                // Only a Sofortleistung entry counts. "KapAb" is added only when one exists with a
                // value, rounded to two places, so 1234.567 becomes "1.234,57" under German
                // culture.
                BT_VersicherungssummeOderLeistung cVs = cAK.VersicherungssummeOderLeistung.Where<BT_VersicherungssummeOderLeistung>(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).FirstOrDefault();

                if (cVs != null)
                {
                    if (cVs.Wert != null)
                    {
                        clvar.Add(new BT_DruckVarWert("KapAb", Math.Round(cVs.Wert.Value, 2).ToString("N2")));
                    }                                                           
                }

                // Only _kopf is applied to this module; _fuss is not set here.
                clvar.Add(new BT_DruckVarWert("VersDat", cAK.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                if (_kopf != null) { cL.TabellenKopf = _kopf; }

                if (_ohneFett == true)
                {
                    cL.FettsetzenJa = true;
                    cL.Fett = 0;
                }

                cL.VariablenListe = clvar;
                m_variantenListe.Add(cL);
            }
        }

        #endregion Baustein BT_006_1_P - BT027_AV_GarLeiKapLeiBuzZus gesamt
    }
}
