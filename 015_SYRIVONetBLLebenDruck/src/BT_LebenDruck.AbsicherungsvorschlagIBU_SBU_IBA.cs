/*
 * Builds the ordered list of print modules (m_variantenListe) for a protection proposal on a life
 * product. Each method creates BT_DruckInfo entries, each with a module name and report variant
 * number, fills their variable lists with formatted text, and appends them, so the order of calls
 * sets the order of the printed modules. AbsicherungsvorschlagIBU_SBU_IBA is the entry point: it
 * gathers optional supplementary products, appends logos and a header module, then one of two
 * module sequences depending on IstSgu, and ends with a footer that closes a group. The other
 * methods pick a variant from product flags and compute the shown values: dates, occupation text,
 * benefit amounts and premiums. They share m_variantenListe and the fields _hvProd and
 * insuredPerson.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
  using System.Collections.Generic;
  using System.Linq;
  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.BL.BasisDruck;
  using SYRIVO.Net.BL.LebenBasis;
  using SYRIVO.Net.DM;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Bipro.Allgemein;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Kranken;
  using SYRIVO.Net.DM.Bipro.Komposit;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using SYRIVO.Net.DM.Druck;
  using SYRIVO.Net.DM.Zendelio.Allgemein;
  using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
  using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// Module order here is the print order: logos, the BT000_N1 header, the SGU or normal
    /// sequence, then the footer.
    /// </summary>
    public void AbsicherungsvorschlagIBU_SBU_IBA()
    {
      // Stays null when there is no health product or no BT_Tarif with TarifID "TG6" among its
      // elementary products; only the normal variant passes it on (to BT005_N4).
      BT_Tarif krankenProdukt = null;
      if (TAA.GetKrankenProdukt() != null)
      {
        krankenProdukt = (from p in TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>()
                          where p.TarifID == "TG6"
                          select p).FirstOrDefault();
      }

      BT_ArbeitskraftAbsicherung UnfallrenteUR = null;
      // The getter is called twice, once to test and once to assign, so the result is whatever the
      // second call returns, which may be null.
      if (_hvProd.GetUnfallrenteUR(insuredPerson) != null)
      {
        UnfallrenteUR = _hvProd.GetUnfallrenteUR(insuredPerson);
      }

      SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt unfallVersicherung = null;
      if (TAA.GetUnfallZusatzProdukt() != null)
      {
        BT_SUHVersicherung prod = TAA.GetUnfallZusatzProdukt();
        // Takes the first elementary product of the accident supplement, or null when that list is
        // empty.
        if (prod != null) 
        {
          unfallVersicherung = (from p in prod.Elementarprodukt
                                select p).FirstOrDefault();
        }
      }

      // Runs before any module is added, so the logos come first in m_variantenListe.
      AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true, false, false, false);

      BT_DruckInfo druckinfo;

      druckinfo = null;

      // Added in both variants, ahead of the branch, so the proposal always starts with this
      // module after the logos.
      LiefereBaustein_BT000_N1_Arbeitskraft(_hvProd);
      
      // SGU main products get the BT105 module chain; all others get the BT005 chain. Both end
      // with A29 and a final N2/N4 module that receives the accident data.
      if (_elProdHv.IstSgu())
      {
        LiefereBaustein_BT105_N000();

        LiefereBaustein_BT000_N2(_hvProd, null);

        LiefereBaustein_BT000_N1_UBUZ(_hvProd, null);

        LiefereBaustein_BT000_N4();

        LiefereBaustein_BT105_N001(_hvProd);

        LiefereBaustein_BT105_N002(_hvProd);
        
        AnhaengenBausteinBT000_A29(_hvProd, null, 12);

        LiefereBaustein_BT105_N2(_hvProd, UnfallrenteUR, unfallVersicherung, null);
      }
      else
      {
        // Normale Variante.
        LiefereBaustein_BT000_N2(_hvProd, null);

        LiefereBaustein_BT000_N3();

        LiefereBaustein_BT000_N1_UBUZ(_hvProd, null);

        LiefereBaustein_BT005_N1(_hvProd);

        LiefereBaustein_BT005_N001(_hvProd);

        LiefereBaustein_BT005_N2(_hvProd);

        AnhaengenBausteinBT000_A29(_hvProd, null, 12);

        LiefereBaustein_BT005_N4(_hvProd, UnfallrenteUR, unfallVersicherung, krankenProdukt, null);
      }

      BT_DruckInfo lastVariante = m_variantenListe.Last<BT_DruckInfo>();
      lastVariante.ErsterBausteinInGruppe = true;
      lastVariante.AnGruppeAnhaengen = true;

      // The footer carries LetzterBausteinInGruppe, so it must be the final entry added after the
      // flags set above.
      druckinfo = new BT_DruckInfo("0_Fuss")
      {
        VariantenNrInReport = 1,
        Abstand = BT_BausteinAbstand.Kapitellose,
        LetzterBausteinInGruppe = true,
        AnGruppeAnhaengen = true,
      };
      m_variantenListe.Add(druckinfo);
    }

    /// <summary>
    /// Returns "für " plus salutation and name, e.g. Anrede Herr with name N gives "für Herrn N".
    /// It returns "" when the partner is null or has a blank name.
    /// </summary>
    public string LiefereTextFuerWenDaten(BT_Partner _person)
    {
      string anrede = "";

      string targetPerson = "";

      if (_person != null)
      {
        if (_person.Anrede != null)
        {
          // The enum is turned into text twice; an empty result leaves anrede as "", so only the
          // name is used.
          if (!string.IsNullOrEmpty(BT_EnumToString.Anrede(_person.Anrede.Value)))
          {
            anrede = BT_EnumToString.Anrede(_person.Anrede.Value);
          }

          // "Herr" is changed to the accusative form "Herrn" to fit after "für"; other salutations
          // stay as they are.
          if (anrede == "Herr")
          {
            anrede = "Herrn";
          }
        }

        // Every partner that is not a BT_JuristischePerson is expected to be a BT_Person, since
        // the cast result is used directly.
        if (_person is BT_JuristischePerson)
        {
          targetPerson = _person.NamensString(true);
        }
        else
        {
          targetPerson = (_person as BT_Person).NamensString(true);
        }
      }

      // Without a usable name, the salutation is dropped as well and the whole text is empty.
      if (string.IsNullOrWhiteSpace(targetPerson))
      {
        return "";
      }

      if (string.IsNullOrWhiteSpace(anrede))
      {
        return "für " + targetPerson;
      }

      return "für " + anrede + " " + targetPerson;
    }

    /// <summary>
    /// NBL products get variant 51, all others 50; both use Absicherung.elmevex and fill the
    /// policyholder name and BT005_A1 text.
    /// </summary>
    public void LiefereBaustein_BT000_N1_Arbeitskraft(BT_Produkt _prod)
    {
      BT_DruckInfoGruppen druckinfo;
      if (_prod.IstNbl())
      {
        druckinfo = new BT_DruckInfoGruppen("0_N1_05.2")
        {
          VariantenNrInReport = 51,
          ElmevexName = "Absicherung.elmevex"
        };
      }
      else
      {
        druckinfo = new BT_DruckInfoGruppen("0_N1_05.1")
        {
          VariantenNrInReport = 50,
          ElmevexName = "Absicherung.elmevex"
        };
      }
  
      // Name uses the policyholder, not the insured person; both variables are set before the
      // module is appended.
      List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
      druckinfo.VariablenListe = variablenListe;
      variablenListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
      variablenListe.Add(new BT_DruckVarWert("BT005_A1", LiefereTextVariableBT005_A1(_prod)));
      m_variantenListe.Add(druckinfo);
    }

    /// <summary>
    /// Appends 5_N001.a (person and term data), then the Z2 and Z3 modules, then 5_N001.b
    /// (occupation), in that order.
    /// </summary>
    public void LiefereBaustein_BT005_N001(BT_Produkt _prod)
    {
      BT_Elementarprodukt hvProd = _prod.GetHauptVersicherung();
      BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);

      BT_DruckInfo druckinfo = new BT_DruckInfo("5_N001.a")
      {
        VariantenNrInReport = 5600
      };

      List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
      variablenListe.Add(new BT_DruckVarWert("Welcher", LiefereTextFuerWenDaten(vp)));
      variablenListe.Add(new BT_DruckVarWert("VP", vp.NamensString(true)));
      // Dates use dd.MM.yyyy. A missing birth date prints empty, while a missing start or end
      // prints "<nicht vorhanden>".
      if (vp.Geburtsdatum_DateTime != null)
      {
        variablenListe.Add(new BT_DruckVarWert("Gebdat", vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
      }
      else
      {
        variablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
      }

      if (hvProd.Beginn_DateTime != null)
      {
        variablenListe.Add(new BT_DruckVarWert("VBeginn", hvProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
      }
      else
      {
        variablenListe.Add(new BT_DruckVarWert("VBeginn", "<nicht vorhanden>"));
      }

      if (hvProd.Ablauf_DateTime != null)
      {
        variablenListe.Add(new BT_DruckVarWert("VEnde", hvProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
      }
      else
      {
        variablenListe.Add(new BT_DruckVarWert("VEnde", "<nicht vorhanden>"));
      }

      // The final age is computed from the end date, which may be null here.
      variablenListe.Add(new BT_DruckVarWert("Endalt", vp.Lebensalter(hvProd.Ablauf_DateTime).ToString()));
      druckinfo.VariablenListe = variablenListe;

      m_variantenListe.Add(druckinfo);

      LiefereBaustein_BT005_N_Z2(_prod);

      LiefereBaustein_BT005_N_Z3(_prod);

      // This module has no list assigned; variables are added straight to the VariablenListe the
      // new object already has.
      druckinfo = new BT_DruckInfo("5_N001.b")
      {
        VariantenNrInReport = 5601,
        Abstand = BT_BausteinAbstand.Kapitellose
      };
      string beruf = "";
      if (vp.Berufstaetigkeit != null && vp.Berufstaetigkeit.Beruf != null)
      {
        beruf = vp.Berufstaetigkeit.Beruf;
      }

      // Builds e.g. "Tischler (Berufsgruppe 2)". With no occupation it is "(Berufsgruppe 2)", and
      // with no group only the occupation is shown.
      if (hvProd.GetBerufsgruppe() != null)
      {
        if (!string.IsNullOrWhiteSpace(beruf))
        {
          beruf += " ";
        }

        beruf += "(Berufsgruppe ";
        beruf += hvProd.GetBerufsgruppe();
        beruf += ")";
      }

      druckinfo.VariablenListe.Add(new BT_DruckVarWert("Beruf", beruf));

      m_variantenListe.Add(druckinfo);
    }

    /// <summary>
    /// At most one module is added: the first matching condition wins, so the order of the checks
    /// matters (e.g. IstSbuS before SBU plus Comfort). In every case the variant number is 5499
    /// plus the module suffix, e.g. 5_N1.17 gives 5516.
    /// </summary>
    public void LiefereBaustein_BT005_N1(BT_Produkt _prod)
    {
      BT_DruckInfo druckinfo = null;
      BT_Elementarprodukt hvProd = _prod.GetHauptVersicherung();
      // bAV products never reach the later branches; a bAV product that is neither Comfort SBU nor
      // Comfort IBU gets no module.
      if (_prod.IstBav())
      {
        if (_prod.IstSbu() && hvProd.IstComfortBU())
        {
          if (hvProd.HatGarantierteRentensteigerung())
          {
            druckinfo = new BT_DruckInfo("5_N1.17")
            {
              VariantenNrInReport = 5516
            };
          }
          else
          {
            druckinfo = new BT_DruckInfo("5_N1.16")
            {
              VariantenNrInReport = 5515
            };
          }
        }
        else if (_prod.IstIbu() && hvProd.IstComfortBU())
        {
          if (hvProd.HatGarantierteRentensteigerung())
          {
            druckinfo = new BT_DruckInfo("5_N1.20")
            {
              VariantenNrInReport = 5519
            };
          }
          else
          {
            druckinfo = new BT_DruckInfo("5_N1.19")
            {
              VariantenNrInReport = 5518
            };
          }
        }
      }
      else if (_prod.IstEinsteigerBU())
      {
        if (_prod.IstNbl())
        {
          if (hvProd.HatDynamik())
          {
            druckinfo = new BT_DruckInfo("5_N1.22")
            {
              VariantenNrInReport = 5521
            };
          }
          else
          {
            druckinfo = new BT_DruckInfo("5_N1.21")
            {
              VariantenNrInReport = 5520
            };
          }
        }
        else
        {
          if (hvProd.HatDynamik())
          {
            druckinfo = new BT_DruckInfo("5_N1.13")
            {
              VariantenNrInReport = 5512
            };
          }
          else
          {
            druckinfo = new BT_DruckInfo("5_N1.12")
            {
              VariantenNrInReport = 5511
            };
          }
        }
      }
      else if (_prod.IstSbu() && hvProd.IstPremiumBU())
      {
        druckinfo = new BT_DruckInfo("5_N1.14")
        {
          VariantenNrInReport = 5513
        };
      }
      else if (hvProd.IstSbuS())
      {
        druckinfo = new BT_DruckInfo("5_N1.5")
        {
          VariantenNrInReport = 5504
        };
      }
      else if (_prod.IstSbu() && hvProd.IstComfortBU())
      {
        if (hvProd.HatGarantierteRentensteigerung())
        {
          druckinfo = new BT_DruckInfo("5_N1.4")
          {
            VariantenNrInReport = 5503
          };
        }
        else if (_prod.IstBSBU())
        {
          druckinfo = new BT_DruckInfo("5_N1.3")
          {
            VariantenNrInReport = 5502
          };
        }
        else
        {
          druckinfo = new BT_DruckInfo("5_N1.2")
          {
            VariantenNrInReport = 5501
          };
        }
      }
      else if (hvProd.IstIbuS())
      {
        druckinfo = new BT_DruckInfo("5_N1.9")
        {
          VariantenNrInReport = 5508
        };
      }
      else if (_prod.IstIbu() && hvProd.HatGarantierteRentensteigerung())
      {
        druckinfo = new BT_DruckInfo("5_N1.8")
        {
          VariantenNrInReport = 5507
        };
      }
      else if (_prod.IstIbu() && hvProd.IstComfortBU())
      {
        druckinfo = new BT_DruckInfo("5_N1.7")
        {
          VariantenNrInReport = 5506
        };
      }

      // When no branch matched, nothing is appended and the spacing is not set.
      if (druckinfo != null)
      {
        druckinfo.Abstand = BT_BausteinAbstand.ohneVorabstand;
        m_variantenListe.Add(druckinfo);
      }
    }

    /// <summary>
    /// Appends the 5_N2.Ueb heading, then Z4, Z7 and Z5 (fed from the _hvProd and insuredPerson
    /// fields, not from _prod), then one chosen text module with its values, then Z8.
    /// </summary>
    public void LiefereBaustein_BT005_N2(BT_Produkt _prod)
    {
      BT_Elementarprodukt hvProd = _prod.GetHauptVersicherung();
      BT_DruckInfo druckinfo = null;

      druckinfo = new BT_DruckInfo("5_N2.Ueb")
      {
        VariantenNrInReport = 5590,
        Abstand = BT_BausteinAbstand.GemischterVorabstand
      };
      m_variantenListe.Add(druckinfo);

      LiefereBaustein_BT005_N_Z4(_hvProd, insuredPerson);

      LiefereBaustein_BT005_N_Z7();

      LiefereBaustein_BT005_N_Z5(_hvProd, insuredPerson);

      // bAV with Bonusrente surplus use picks 5_N2.9 for IBU and 5_N2.8 otherwise. In the other
      // chain the first matching check wins, and the default is 5_N2.2. Every variant number is
      // 5599 plus the suffix.
      if (_prod.IstBav() && UeberschussVerwendungVorLeistung(hvProd) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
      {
        if (_prod.IstIbu())
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.9")
          {
            VariantenNrInReport = 5608,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
        else
        {
          // SBU
          druckinfo = new BT_DruckInfoGruppen("5_N2.8")
          {
            VariantenNrInReport = 5607,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
      }
      else
      {
        if (_prod.IstEinsteigerBU())
        {
          if (_prod.IstNbl())
          {
            druckinfo = new BT_DruckInfoGruppen("5_N2.10")
            {
              VariantenNrInReport = 5609,
              Abstand = BT_BausteinAbstand.Kapitellose
            };
          }
          else
          {
            druckinfo = new BT_DruckInfoGruppen("5_N2.6")
            {
              VariantenNrInReport = 5605,
              Abstand = BT_BausteinAbstand.Kapitellose
            };
          }
        }
        else if (_prod.IstSgu())
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.1")
          {
            VariantenNrInReport = 5600,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
        else if (hvProd.IstPremiumBU())
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.7")
          {
            VariantenNrInReport = 5606,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
        else if (hvProd.IstSbuS() || hvProd.IstIbuS())
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.5")
          {
            VariantenNrInReport = 5604,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
        else if ((_prod.IstBSBU()) && (hvProd.IstComfortBU()))
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.3")
          {
            VariantenNrInReport = 5602,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
        else
        {
          druckinfo = new BT_DruckInfoGruppen("5_N2.2")
          {
            VariantenNrInReport = 5601,
            Abstand = BT_BausteinAbstand.Kapitellose
          };
        }
      }

      // Nur ArbeitskraftAbsicherung haben diese Eigenschaft
      BT_ArbeitskraftAbsicherung arbeitskraft = hvProd as BT_ArbeitskraftAbsicherung;
      // Every branch above assigns druckinfo, so it is never null here. The waiting period is
      // converted to months with missing parts taken as 0: 1 year and 6 months gives "nach 18
      // Monaten Karenzzeit". With no waiting period the variable is empty.
      if (arbeitskraft != null && arbeitskraft.Karenzzeit != null && ((arbeitskraft.Karenzzeit.LaufzeitJahre > 0) || (arbeitskraft.Karenzzeit.LaufzeitMonate > 0)))
      {
        druckinfo.VariablenListe.Add(new BT_DruckVarWert("BT005_N.Z10 ", "nach " + ((arbeitskraft.Karenzzeit.LaufzeitJahre ?? 0) * 12 + (arbeitskraft.Karenzzeit.LaufzeitMonate ?? 0)).ToString() + " Monaten Karenzzeit"));
      }
      else
      {
        druckinfo.VariablenListe.Add(new BT_DruckVarWert("BT005_N.Z10 ", ""));
      }

      // The guaranteed yearly pension uses N2 in the current culture; 12000 prints "12.000,00 EUR"
      // under German culture, and BUZ2 prints half of it, "6.000,00 EUR".
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("BUZ", hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1).ToString("N2") + " EUR"));
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("BUZ2", (hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1) / 2).ToString("N2") + " EUR"));

      // N0 rounds to whole euros. The halving is done before formatting, so Absicherung2 is the
      // rounded half of the unrounded value.
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("Absicherung", WertDerAbsicherungFuerEp(hvProd).ToString("N0") + " EUR"));
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("Absicherung2", (WertDerAbsicherungFuerEp(hvProd) / 2).ToString("N0") + " EUR"));

      // Formatted with plain ToString, so it has no N2 grouping or fixed decimals, unlike the
      // amounts above.
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("BUZ10", MonatlicheBURentenanwartschaft(_prod, 10).ToString() + " EUR"));

      // The bonus pension variable is set for any product with Bonusrente surplus use, not only
      // for bAV.
      if (UeberschussVerwendungVorLeistung(hvProd) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
      {
        druckinfo.VariablenListe.Add(new BT_DruckVarWert("BonRente", hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Jaehrlich_1).ToString("N2") + " EUR"));
      }

      m_variantenListe.Add(druckinfo);

      // Z8 is appended after the main text module, so it follows it in print.
      LiefereBaustein_BT005_N_Z8(_hvProd);
    }

    /// <summary>
    /// bAV products get only the A29 module and return. All others get 5_N3 part a (premiums from
    /// the helpers plus the payment mode) and part b (the main product's premiums plus tax relief).
    /// </summary>
    public void LiefereBaustein_BT005_N3(BT_Produkt _prod)
    {
      if (_prod.IstBav())
      {
        AnhaengenBausteinBT000_A29(_prod);
        return;
      }

      BT_DruckInfo druckinfo;
      // The same HatBeitragsabzug test picks between .2 and .1 for both part a and part b, so the
      // two parts always match.
      if (_prod.HatBeitragsabzug())
      {
        druckinfo = new BT_DruckInfo("5_N3.2a")
        {
          VariantenNrInReport = 5652,
          Abstand = BT_BausteinAbstand.GemischterVorabstand
        };
      }
      else
      {
        druckinfo = new BT_DruckInfo("5_N3.1a")
        {
          VariantenNrInReport = 5650,
          Abstand = BT_BausteinAbstand.GemischterVorabstand
        };
      }

      druckinfo.ElmevexName = "Absicherung.elmevex";

      List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
      variablenListe.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_prod) + " EUR"));
      variablenListe.Add(new BT_DruckVarWert("Netto", BeitragNettoGemaessZahlweise(_prod) + " EUR"));
      variablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
      druckinfo.VariablenListe = variablenListe;

      m_variantenListe.Add(druckinfo);

      decimal hauptversichterungsBeitragBrutto = 0;
      // Takes the first premium whose payment mode is the product's and whose type is the gross
      // total; a missing entry or a null amount leaves 0.
      BT_Beitrag beitrag = (from _beitr in _prod.Beitrag
                            where _beitr.Zahlungsweise == _prod.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                            select _beitr).FirstOrDefault();
      if (beitrag != null)
      {
        if (beitrag.Betrag != null)
        {
          hauptversichterungsBeitragBrutto = beitrag.Betrag ?? 0;
        }
      }

      decimal hauptversichterungsBeitragNetto = 0;
      // Same lookup for the net premium to be paid, again falling back to 0.
      beitrag = (from _beitr in _prod.Beitrag
                 where _beitr.Zahlungsweise == _prod.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02
                 select _beitr).FirstOrDefault();
      if (beitrag != null)
      {
        if (beitrag.Betrag != null)
        {
          hauptversichterungsBeitragNetto = beitrag.Betrag ?? 0;
        }
      }

      decimal? decSteuererleichterung;
      // Called after part a is appended, so anything it adds lands between part a and part b. Its
      // tax relief output, taken as 0 when null, is added to both amounts: gross 100, net 80 and
      // relief 20 give 120 and 100.
      LiefereBaustein_BT000_N_Z1(_prod, out decSteuererleichterung);
      hauptversichterungsBeitragBrutto = hauptversichterungsBeitragBrutto + (decSteuererleichterung ?? 0);
      hauptversichterungsBeitragNetto = hauptversichterungsBeitragNetto + (decSteuererleichterung ?? 0);

      if (_prod.HatBeitragsabzug())
      {
        druckinfo = new BT_DruckInfo("5_N3.2b")
        {
          VariantenNrInReport = 5653,
          Abstand = BT_BausteinAbstand.Kapitellose
        };
      }
      else
      {
        druckinfo = new BT_DruckInfo("5_N3.1b")
        {
          VariantenNrInReport = 5651,
          Abstand = BT_BausteinAbstand.Kapitellose
        };
      }

      // These amounts are formatted here with N2, whereas part a uses the helpers' strings as they
      // are.
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", hauptversichterungsBeitragBrutto.ToString("N2") + " EUR"));
      druckinfo.VariablenListe.Add(new BT_DruckVarWert("Netto", hauptversichterungsBeitragNetto.ToString("N2") + " EUR"));
      m_variantenListe.Add(druckinfo);
    }
  }
}
