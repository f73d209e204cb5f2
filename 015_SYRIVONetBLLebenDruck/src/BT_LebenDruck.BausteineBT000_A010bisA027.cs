/*
 * Builds print blocks for the A010, A14, A16, A17, A27 and A28 sections and appends them to the
 * shared m_variantenListe, so the order of calls decides their order in the output. Each
 * AnhaengenBaustein method reads the product's main insurance from GetHauptVersicherung, the
 * person or the BAV data. It chooses a block id and VariantenNrInReport, fills its BT_DruckVarWert
 * variables and appends it, or appends nothing when a guard applies. The two LiefereTextVariable
 * methods only return text. The A28 append method uses its text method to fill its one variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    #region A010

    /// <summary>
    /// anhängen des bausteins phsik_A010
    /// </summary>
    /// <param name="_mVp">Hauptversicherte Person</param>
    /// <param name="_vpText">Pers.Vorsorgeprüfung=VP, Gesundheitsftagen=AV, Finanzielle Verhältnisse=FV</param>
    public void AnhaengenBausteinBT000_A010(BT_Person _mVp, string _vpText)
    {
      // Appends one A010 block (variant 10) in every case. When the person is null, the four row
      // variables are still added, empty.
      var ueberschrift = new BT_DruckInfoGruppen("BT000A010") { VariantenNrInReport = 10 };

      var variablen = new List<BT_DruckVarWert>();
      ueberschrift.VariablenListe = variablen;

      // VPText is added before any other variable, whether or not a person is given.
      variablen.Add(new BT_DruckVarWert("VPText", _vpText));

      if (_mVp != null)
      {
        // The salutation prefix is used only when Anrede is set, _vpText does not contain "Kind",
        // and BT_EnumToString.Anrede returns a non-empty text. Otherwise Z1 holds only
        // NamensString(true).
        var nameMr = new StringBuilder();

        //Anrede und Name
        if (_mVp.Anrede != null && !_vpText.Contains("Kind") && !string.IsNullOrEmpty(BT_EnumToString.Anrede(_mVp.Anrede.Value)))
        {
          nameMr.Append(BT_EnumToString.Anrede(_mVp.Anrede.Value));
          nameMr.Append(" ");
        }

        nameMr.Append(_mVp.NamensString(true));
        // Example: Anrede text "Herr" and name "Max Muster" give "Herr Max Muster". For a _vpText
        // containing "Kind" it gives "Max Muster".
        variablen.Add(new BT_DruckVarWert("BT000A010_Z1", nameMr.ToString()));

        //Geb.-Datum
        variablen.Add(new BT_DruckVarWert("BT000A010_Z2", _mVp.Geburtsdatum_Datum));

        //Geschlecht
        if (_mVp.Geschlecht != null)
        {
          // Z3 is added exactly once on every path. An explicit Geschlecht wins, and values other
          // than the two mapped ones give an empty string.
          switch (_mVp.Geschlecht)
          {
            case BT_ST_Geschlecht.Maennlich_1:
              variablen.Add(new BT_DruckVarWert("BT000A010_Z3", "männlich"));
              break;
            case BT_ST_Geschlecht.Weiblich_2:
              variablen.Add(new BT_DruckVarWert("BT000A010_Z3", "weiblich"));
              break;
            default:
              variablen.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
              break;
          }
        }
        else
        {
          // Without Geschlecht, Z3 is taken from the Anrede key. Herr_1 gives "männlich", Frau_2
          // and Doktor give "weiblich", and a missing or other Anrede gives "".
          if (_mVp.Anrede == null)
            variablen.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
          else
          {
            switch (_mVp.Anrede)
            {
              case BT_ST_Anredeschluessel.Herr_1:
                variablen.Add(new BT_DruckVarWert("BT000A010_Z3", "männlich"));
                break;
              case BT_ST_Anredeschluessel.Frau_2:
              case BT_ST_Anredeschluessel.Doktor:
                variablen.Add(new BT_DruckVarWert("BT000A010_Z3", "weiblich"));
                break;
              default:
                variablen.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                break;
            }
          }
        }

        //Beruf
        string beruf = "";

        if (_mVp.Berufstaetigkeit != null)
          beruf = _mVp.Berufstaetigkeit.Beruf;

        // A blank or missing Beruf adds no Z4 variable. Instead the TabBeruf element is attached
        // to the block with DeleteObj set.
        if (string.IsNullOrWhiteSpace(beruf))
        {
          var gruppen = new BT_DruckInfoErweitert("TabBeruf") { ZusatzInfo = BT_BausteinZusatzInfo.ElementZuRotieren, DeleteObj = true };
          ueberschrift.AddGruppeelemente(gruppen);
        }
        else
          variablen.Add(_mVp.Berufstaetigkeit != null ? new BT_DruckVarWert("BT000A010_Z4", beruf) : new BT_DruckVarWert("BT000A010_Z4", ""));
      }
      else
      {
        // Without a person, Z1 to Z4 are still defined so the report finds all its variables,
        // though all are empty.
        variablen.Add(new BT_DruckVarWert("BT000A010_Z1", ""));
        variablen.Add(new BT_DruckVarWert("BT000A010_Z2", ""));
        variablen.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
        variablen.Add(new BT_DruckVarWert("BT000A010_Z4", ""));
      }

      m_variantenListe.Add(ueberschrift);
    }
    #endregion

    #region A14

    /// <summary>
    /// Appends at most one A14 block, chosen from the main insurance. _elmevexOeffnen only sets
    /// ElmevexName on the chosen block.
    /// </summary>
    public void AnhaengenBausteinBT000_A14(BT_Produkt _prod, bool _elmevexOeffnen = false)
    {
      BT_DruckInfo bbDruck = null;

      // A missing main insurance, and each of the product kinds tested below, append nothing.
      BT_Elementarprodukt prod1 = _prod.GetHauptVersicherung();
      if (prod1 == null)
        return;

      // From here on, any product for which IstVorteilsRente is true also has IstZulagenRente
      // true.
      if (prod1.IstVorteilsRente() && !prod1.IstZulagenRente())
        return;

      if (prod1.IstRisikoversicherung() && prod1.HatBeitragsabzug())
        return;

      if (prod1.IstNES() && prod1.HatBeitragsabzug())
        return;

      if (prod1.IstSofortbeginnendeRente())
        return;

      #region Plus
      // EvradorPlus products choose between dynamic and guarantee tariffs by DynamikHochrechung.
      // All other products go through the tariff-ending check in the else branch.
      if (prod1.EvradorPlus())
      {
        if (prod1.DynamikHochrechung())
        {
          #region Dynamiktarife
          // With HatDynamikAngestelltenversicherung, a Zulagenrente gets A14.2 (51). Any other
          // product that is not a VorteilsRente gets A14.5 (54).
          if (prod1.HatDynamikAngestelltenversicherung())
          {
            if (prod1.IstZulagenRente())
              bbDruck = new BT_DruckInfo("B000A14.2") { VariantenNrInReport = 51, Abstand = BT_BausteinAbstand.random1 };
            else
              if (!prod1.IstVorteilsRente())
                bbDruck = new BT_DruckInfo("B000A14.5") { VariantenNrInReport = 54, Abstand = BT_BausteinAbstand.random1 };
          }
          else
            if (prod1.IstZulagenRente())
              bbDruck = new BT_DruckInfo("B000A14.1") { VariantenNrInReport = 50, Abstand = BT_BausteinAbstand.random1 };
            else if (prod1.IstEinsteigerBU())
              bbDruck = new BT_DruckInfo("B000A14.6") { VariantenNrInReport = 55, Abstand = BT_BausteinAbstand.random1 };
            else if (prod1.IstSbu() || prod1.IstSgu() && (prod1.HatBeitragsabzug() || prod1.HatBonusRente()))
              bbDruck = new BT_DruckInfo("B000A14.7") { VariantenNrInReport = 65, Abstand = BT_BausteinAbstand.random1 };
            else
              if (!prod1.IstVorteilsRente())
                bbDruck = new BT_DruckInfo("B000A14.4") { VariantenNrInReport = 53, Abstand = BT_BausteinAbstand.random1 };
          #endregion
        }
        else
        {
          #region Garantietarife
          // && binds tighter than ||, so SGU counts only with Beitragsabzug or BonusRente, while
          // SBU and EinsteigerBU always qualify. The same block id is variant 65 in the dynamic
          // branch but 56 here.
          if (prod1.IstSbu() || prod1.IstEinsteigerBU() || prod1.IstSgu() && (prod1.HatBeitragsabzug() || prod1.HatBonusRente()))
            bbDruck = new BT_DruckInfo("B000A14.7") { VariantenNrInReport = 56, Abstand = BT_BausteinAbstand.random1 };
          else
            if (!prod1.IstSgu())
              if (!prod1.IstVorteilsRente() || prod1.IstZulagenRente())
              {
                // This is only reached for non-SGU products. The inner condition is false only
                // for an advantage pension that is not an allowance pension.
                bbDruck = new BT_DruckInfo("B000A14.3") { VariantenNrInReport = 52, Abstand = BT_BausteinAbstand.random1 };
              }
          #endregion
        }

        // If no branch chose a block, bbDruck stays null and nothing is appended.
        if (bbDruck != null)
        {
          if (_elmevexOeffnen)
            bbDruck.ElmevexName = "BT_Leben_A.elmevex";

          m_variantenListe.Add(bbDruck);
        }
      }
      #endregion
      #region Andere Gesellschaft
      else
      {
        //BOZP im Bestand
        int? intTaEnd;
        // TarifEndung is called with 2. A result of 22 together with IstN() skips the block
        // entirely. A null result never equals 22, so those products continue.
        intTaEnd = TarifEndung(prod1, 2);
        if (intTaEnd != 22 || !prod1.IstN())
        {
          // SBU gets A14.7 (56). Otherwise A14.3 (52) is used unless the product is a
          // VorteilsRente without Zulagen.
          if (prod1.IstSbu())
            bbDruck = new BT_DruckInfo("B000A14.7") { VariantenNrInReport = 56, Abstand = BT_BausteinAbstand.random1 };
          else
            if (!prod1.IstVorteilsRente() || prod1.IstZulagenRente())
            {
              bbDruck = new BT_DruckInfo("B000A14.3") { VariantenNrInReport = 52, Abstand = BT_BausteinAbstand.random1 };
            }

          if (bbDruck != null)
          {
            if (_elmevexOeffnen)
              bbDruck.ElmevexName = "BT_Leben_A.elmevex";

            m_variantenListe.Add(bbDruck);
          }
        }
      }
      #endregion
    }
    #endregion

    #region A16

    /// <summary>
    /// Baustein Dynamik-Baustein
    /// </summary>
    public void AnhaengenBausteinBT000_A16(BT_Produkt _prod, BT_Person _person)
    {
      // Appends one A16 block unless the main insurance is an immediately starting pension or is
      // paid with a single premium (Einmalig_6).
      BT_Elementarprodukt prod1 = _prod.GetHauptVersicherung();

      if (prod1.IstSofortbeginnendeRente())
        return;

      if (prod1.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
        return;

      BT_DruckInfoErweitert abschnitt;
      string strBez;
      // Only the first Dynamik entry is read. An empty list gives null and leads to the A16.1
      // path.
      var dynamik = prod1.Dynamik.FirstOrDefault();
      if (dynamik != null && dynamik.Ablauf_DateTime != null && dynamik.Beginn_DateTime != null && dynamik.Ablauf_DateTime <= dynamik.Beginn_DateTime && dynamik.ArtID == BT_EnumDynamikErweitert.BUplus_52)
      {
        // A BUplus_52 dynamic whose Ablauf is on or before its Beginn gets A16.3 (variant 71) with
        // no variables, and the method ends here.
        strBez = "B000A16.3";
        abschnitt = new BT_DruckInfoErweitert(strBez) { VariantenNrInReport = 71, Abstand = BT_BausteinAbstand.random2 };
        m_variantenListe.Add(abschnitt);
        return;
      }
      else
      {
        // A16.1 (variant 70) is marked ElementZuRotieren and receives Z4a, Z4b and Z26 below.
        strBez = "B000A16.1";
        abschnitt = new BT_DruckInfoErweitert(strBez) { VariantenNrInReport = 70, Abstand = BT_BausteinAbstand.random2, ZusatzInfo = BT_BausteinZusatzInfo.ElementZuRotieren };
      }

      var variablen = new List<BT_DruckVarWert>();
      abschnitt.VariablenListe = variablen;

      //jaehrlich dynamisch steigende BU-Rente (Dynamik-Garantie):
      var strDynamik = new StringBuilder();
      // Only EvradorPlus products get a dynamic description. Others get the fixed "Nein" values in
      // the else branch.
      if (prod1.EvradorPlus())
      {
        #region dynamiktexte
        // "(BU-step)" appears only when the user has the L_WelsazaTarifbezeichnung right and the
        // dynamic is BUplus_52.
        if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) && dynamik.ArtID == BT_EnumDynamikErweitert.BUplus_52)
          variablen.Add(new BT_DruckVarWert("BT000_Z26", "(BU-step)"));
        else
          variablen.Add(new BT_DruckVarWert("BT000_Z26", ""));

        if (dynamik.ArtID == BT_EnumDynamikErweitert.BUplus_52)
        {
          // For BUplus_52 the text starts five years after Beginn. Example: Beginn 01.03.2020 and
          // Ablauf 2040 give "ab 01.03.2025 (Alter x Jahre) bis 2040 (Alter y Jahre)", with the
          // ages from Lebensalter at those dates. A missing date leaves its gap empty.
          strDynamik.Append("ab ");
          if (dynamik.Beginn_DateTime != null)
            strDynamik.Append(dynamik.Beginn_DateTime.Value.AddYears(5).ToString("dd.MM.yyyy"));

          strDynamik.Append(" (Alter ");
          
          if (_person.Geburtsdatum_DateTime != null)
            if (dynamik.Beginn_DateTime != null)
              strDynamik.Append(_person.Lebensalter(dynamik.Beginn_DateTime.Value.AddYears(5)));

          strDynamik.Append(" Jahre) bis ");
          
          if (dynamik.Ablauf_DateTime != null)
            if (dynamik.Ablauf_DateTime != null)
            {
              string strJahr = dynamik.Ablauf_DateTime.Value.Year.ToString();
              strDynamik.Append(strJahr);
            }

          strDynamik.Append(" (Alter ");
          if (_person.Geburtsdatum_DateTime != null)
            if (dynamik.Ablauf_DateTime != null)
              strDynamik.Append(_person.Lebensalter(dynamik.Ablauf_DateTime.Value));
          strDynamik.Append(" Jahre)");
        }
        else
        {
          // For other dynamic kinds the end year comes from BT_DynamikHV.DynamikAblauf and the end
          // age from BT_DynamikEndalterHV.DynamikEndalter, e.g. "bis 2045 (Alter 67 Jahre)".
          strDynamik.Append("bis ");
          DateTime? dtmAblauf = BT_DynamikHV.DynamikAblauf(prod1);
          if (dtmAblauf != null)
            strDynamik.Append(dtmAblauf.Value.Year.ToString());
          strDynamik.Append(" (Alter ");
          var dtmEnde = BT_DynamikEndalterHV.DynamikEndalter(_person, prod1);
          if (dtmEnde != null)
            strDynamik.Append(dtmEnde);
          strDynamik.Append(" Jahre)");
        }

        // With HatDynamikAngestelltenversicherung, Z4b is a fixed text with 5,00 % and the
        // percentage from the product is not used.
        if (prod1.HatDynamikAngestelltenversicherung())
        {
          variablen.Add(new BT_DruckVarWert("BT000_Z4a", strDynamik.ToString()));
          variablen.Add(new BT_DruckVarWert("BT000_Z4b", "5,00 %, mind. jedoch im gleichen Verhältnis wie der Höchstbeitrag in der Gesetzlichen Rentenversicherung der Angestellten erhöht wird"));
        }
        else
        {
          variablen.Add(new BT_DruckVarWert("BT000_Z4a", strDynamik.ToString()));

          // The builder is replaced so that Z4b holds only the percentage text. It always contains
          // " Prozent", so the column check below does not fire on this path.
          strDynamik = new StringBuilder();
          //immer gegen Aufpreis

          if (prod1.DynamikProzentWert() != null)
            strDynamik.Append(prod1.DynamikProzentWert().ToString());

          strDynamik.Append(" Prozent");

          // For EinsteigerBU the percentage applies from year 11, and the sentence on years 6 to
          // 10 is appended.
          if (prod1.IstEinsteigerBU())
            strDynamik.Append(" ab dem 11. Versicherungsjahr. Zwischen dem 6. und 10. Versicherungsjahr wird das Fallen der versicherten Rente jährlich ausgeglichen.");

          variablen.Add(new BT_DruckVarWert("BT000_Z4b", strDynamik.ToString()));
        }
        #endregion
      }
      else
      {
        // Without EvradorPlus the section still gets all three variables, with Z4b set to "Nein".
        variablen.Add(new BT_DruckVarWert("BT000_Z4a", ""));
        variablen.Add(new BT_DruckVarWert("BT000_Z4b", "Nein"));
        variablen.Add(new BT_DruckVarWert("BT000_Z26", ""));
      }

      // When there is no Evrador-Plus, strDynamik is still empty here. Column 1 is then deleted
      // and the width is set to 850.
      if (string.IsNullOrWhiteSpace(strDynamik.ToString()))
      {
        abschnitt.SpaltenSetzen = true;
        abschnitt.AddDeleteSpalte(1, 1);
        abschnitt.SpaltenBreiteSetzen(1, 850);
      }

      if (!prod1.IstSofortbeginnendeRente() && prod1.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
        m_variantenListe.Add(abschnitt);
    }
    #endregion

    #region A17
    /// <summary>
    /// anhängen des bausteins B000A017
    /// </summary>
    public void AnhaengenBausteinBT000_A17(BT_Produkt _prod)
    {
      // Appends a group of two to three A17 blocks. The first is flagged ErsterBausteinInGruppe
      // and the last gets LetzterBausteinInGruppe at the end.
      BT_Elementarprodukt prod1 = _prod.GetHauptVersicherung();

      //Überschussverwendung

      //Überschussverwendung vor Leistungsbeginn
      string strUeVLeist = UeberschussVerwendungVorLeistungAsString(_prod, prod1, null);

      //Indexpartizipation
      if (prod1.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106)
      {
        // For Indexpartizipation_106 the text from UeberschussVerwendungVorLeistungAsString is
        // replaced. A missing or zero Indexbeteiligung (null counts as 0), or no BT_IndexInfo,
        // gives "Zunächst keine Indexpartizipation."
        decimal dcmIndexBeteiligung = prod1.IndexPortfolio.Indexbeteiligung ?? 0;
        var indexInfo = BT_IndexInfo.Create(prod1);
        if (indexInfo == null || dcmIndexBeteiligung == 0)
          strUeVLeist = "Zunächst keine Indexpartizipation.";
        else
        {
          var strBez = indexInfo.AuswahlEintrag().Wert;
          // Example: index entry "X" with Indexbeteiligung 30 gives "Indexpartizipation am X zu 30
          // %". The decimal uses its default ToString.
          strUeVLeist = "Indexpartizipation am " + strBez + " zu " + dcmIndexBeteiligung + " %";
        }
      }

      //Beim neuen Fondsbaustein wird die Zuteilung beschrieben, bei den anderen bleibt es beim Überschussverwendungstext
      if (prod1.IstFondsgebunden() || prod1.HatInvestBonus())
      {
        // Fund-linked or InvestBonus products get A17.a2 (84), all others A17.a1 (83). Both open
        // the group.
        var abschnitt = new BT_DruckInfo("000A17.a2") { VariantenNrInReport = 84, Abstand = BT_BausteinAbstand.random2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
        m_variantenListe.Add(abschnitt);
      }
      else
      {
        var abschnitt = new BT_DruckInfo("000A17.a1") { VariantenNrInReport = 83, Abstand = BT_BausteinAbstand.random2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
        m_variantenListe.Add(abschnitt);
      }

      //Überschussverwendung nach Leistungsbeginn

      //Rente Einmalbeitrag
      if (prod1.IstSofortbeginnendeRente())
      {
        // The immediate-pension check comes first, so such a product gets A17.2 with only Z6, even
        // if IstRententarif is also true.
        var abschnitt = new BT_DruckInfo("B000A17.2") { VariantenNrInReport = 81, Abstand = BT_BausteinAbstand.echt2, AnGruppeAnhaengen = true };
        var variablen = new List<BT_DruckVarWert>
        {
          new BT_DruckVarWert("BT000_Z6", UeberschussVerwendungNachLeistungAsString(prod1))
        };
        abschnitt.VariablenListe = variablen;
        m_variantenListe.Add(abschnitt);
      }
      else if (prod1.IstRententarif())
      {
        var abschnitt = new BT_DruckInfo("B000A17.1") { VariantenNrInReport = 80, Abstand = BT_BausteinAbstand.echt2, AnGruppeAnhaengen = true };
        var variablen = new List<BT_DruckVarWert>
        {
          new BT_DruckVarWert("BT000_Z5", strUeVLeist),
          new BT_DruckVarWert("BT000_Z6", UeberschussVerwendungNachLeistungAsString(prod1))
        };
        abschnitt.VariablenListe = variablen;
        m_variantenListe.Add(abschnitt);
      }
      else
      {
        // Non-pension tariffs get A17.3 with only the before-benefit text Z5.
        var abschnitt = new BT_DruckInfo("B000A17.3") { VariantenNrInReport = 82, Abstand = BT_BausteinAbstand.echt2, AnGruppeAnhaengen = true };
        var variablen = new List<BT_DruckVarWert>
        {
          new BT_DruckVarWert("BT000_Z5", strUeVLeist)
        };
        abschnitt.VariablenListe = variablen;
        m_variantenListe.Add(abschnitt);
      }

      // The extra A17b block is appended for fund-linked, InvestBonus or IBU products, after the
      // after-benefit block.
      if (prod1.IstFondsgebunden() || prod1.HatInvestBonus() || prod1.IstIbu())
      {
        var abschnitt = new BT_DruckInfo("0_A17b.1") { VariantenNrInReport = 85, Abstand = BT_BausteinAbstand.echt2, AnGruppeAnhaengen = true };
        m_variantenListe.Add(abschnitt);
      }

      // At least two blocks were appended above, so Last() is the A17.1/2/3 block or the A17b
      // block, and it closes the group.
      m_variantenListe.Last().LetzterBausteinInGruppe = true;
    }
    #endregion

    #region A027 BAV	
    public string LiefereTextVariableBt000_A27(BT_Produkt _prod)
    {
      // Without BAV data the text is empty.
      if (_prod.BAV == null)
        return "";
      if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
        return "Entgeltumwandlung";
      if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
        return "Arbeitgeberfinanzierung";
      // Any other Finanzierungsform, including none set, falls through to "Mischfinanzierung".
      return "Mischfinanzierung";
    }

    /// <summary>
    /// Ab 2006 gelten für die betriebliche Altersvorsorge 3 Säulen
    /// </summary>
    public void AnhaengenBausteinBT000_A27(BT_Produkt _prod, int? _schriftgroesse = null)
    {
      // Non-BAV products and Wertkonto products get no A27 block.
      if (!_prod.IstBav())
        return;

      if (_prod.IstWertkonto())
        return;

      BT_DruckInfo bbDruck;

      // The choice mirrors LiefereTextVariableBt000_A27: Entgeldumwandlung gives 0_A27.2 (210),
      // Arbeitgeberfinanziert gives 0_A27.3 (211), and anything else gives 0_A27.4 (212).
      if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
        bbDruck = new BT_DruckInfo("0_A27.2") { VariantenNrInReport = 210, Abstand = BT_BausteinAbstand.random1 };
      else
        if (_prod.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
          bbDruck = new BT_DruckInfo("0_A27.3") { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.random1 };
        else
          bbDruck = new BT_DruckInfo("0_A27.4") { VariantenNrInReport = 212, Abstand = BT_BausteinAbstand.random1 };

      bbDruck.ElmevexName = "BT_Leben_A.elmevex";

      // A given font size also switches on line compression and SchriftsetzenJa.
      if (_schriftgroesse != null)
      {
        bbDruck.ZusatzInfo = BT_BausteinZusatzInfo.ZeilenKomprimieren;
        bbDruck.SchriftsetzenJa = true;
        bbDruck.Schriftgroesse = _schriftgroesse ?? 8;
      }

      m_variantenListe.Add(bbDruck);
    }
    #endregion A27

    #region A028 BAV

    /// <summary>
    /// Returns the Zusageform text for the A28 variable, or "" without BAV data.
    /// </summary>
    public string LiefereTextVariableBt000_A28(BT_Produkt _prod)
    {
      if (_prod.BAV == null)
        return "";
      // The two contribution-based forms map to their text without checking the product type.
      if (_prod.BAV.Zusageform == BT_ST_Zusageform.Beitragsorientiert)
      {
        return "Beitragsorientierte Leistungszusage";
      }
      if (_prod.BAV.Zusageform == BT_ST_Zusageform.Beitragszusage)
      {
        return "Beitragszusage mit Mindestleistung";
      }
      // "Leistungszusage" is returned only for a Leistungszusage with Unterstützungskasse,
      // Pensionszusage or Pensionsfonds.
      if (_prod.HatLeistungszusage())
      {
        if (_prod.IstUnterstuetzungskasse() || _prod.IstPensionszusage() || _prod.IstPensionsfonds())
        {
          return "Leistungszusage";
        }
      }
      // Every other case returns "", and the A28 block is still printed with that empty variable.
      return "";
    }

    /// <summary>
    /// BAV Wenn es ein bav Produkt ist, wird hiermit der BAV-Text A00.28 geholt welche der Finanzierungsformen zuteffen.
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_inhaltsverzeichnis">true=Spezial für das US-Inhaltsverzeichnis</param>
    public void AnhaengenBausteinBT000_A28(BT_Produkt _prod, bool _inhaltsverzeichnis = false)
    {
      if (!_prod.IstBav())
        return;

      if (_prod.IstWertkonto())
        return;

      //BAV-Berater: Bei Summenversicherungen (Liquidationsversicherung, Kapitalversicherung, Sparversicherung, Plus-Versicherungen) nicht die „Arbeitnehmerfinanzierung“ drucken
      if (_prod.IstLiquidationsversicherung())
        return;

      // Besides the BAV and Wertkonto guards, Liquidationsversicherung products are skipped before
      // the text is fetched.
      string strZusageform = LiefereTextVariableBt000_A28(_prod);
      // The "(BonusVorsorge flex)" suffix is added only for the table of contents, and only for a
      // contribution-based text on a Pensionszusage.
      if (strZusageform.Contains("Beitragsorientierte") && _prod.IstPensionszusage() && _inhaltsverzeichnis)
        strZusageform = strZusageform + " (BonusVorsorge flex)";
      var abschnitt = new BT_DruckInfo("0_A28") { VariantenNrInReport = 220, Abstand = BT_BausteinAbstand.random1 };
      abschnitt.VariablenListe.Add(new BT_DruckVarWert("BT000_A28", strZusageform));
      m_variantenListe.Add(abschnitt);
    }
    #endregion A28 BAV
  }
}
