/*
 * Builds text snippets and counts for printed life-insurance documents from a product, its insured
 * persons and the AnalyseDaten held by the instance. Most allowance methods follow the same path:
 * AnalyseDaten, then the net history for the product ID, then the first history entry, then its
 * Zulage or ZulageJanuar block. The string versions return an angle-bracketed placeholder at the
 * first missing step, while the numeric and boolean versions return null or false instead.
 * Scenario rate texts are passed to gesamtverzinsungAllg or prozentsatzAllg with a fixed history
 * kind per method. The count methods size tables from a person's age or from the length of a
 * matching history.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Versicherung = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenDruck {
  public partial class BT_LebenDruck : BT_LebenBasis {



    

      /// <summary>
      /// Takes the first matching branch in a fixed order: BAZ, pupil/student BU, accident BUZ
      /// without a BUZ pension, NBL with BUZ-C, then HatBoderR. If no branch matches, the result is
      /// the empty string. A suffix from LiefereTextVariableBt000_ZvsZ2 is joined with a space only
      /// after a blank check. _zweiteVP switches that suffix to the co-insured person when that
      /// person qualifies.
      /// </summary>
      public string liefereTextVariableBT000_BUZ14(BT_Produkt _prod, bool _zweiteVP = false)
      {
          BT_Person vpAltJ = _prod.GetVersichertePersonHV(base.PartnerListe);
          // Can be null when there is no co-insured person, so every use below checks it first.
          BT_Person vpMitS = _prod.GetMitVersichertePersonHV(base.PartnerListe);
          
          #region DeklVariablen

          string buzUmwandlung = "";

          #endregion

          var buzen = _prod.GetBUZen();
          // Null when the product has no BUZ; only the NBL branch reads it, and that branch checks
          // for null.
          BT_ArbeitskraftAbsicherung buz = buzen.FirstOrDefault();
          

          if (_prod.HatBaz())
          {
              //  BAZ
              buzUmwandlung = "vollem Erwerbsausfall";

              if (!String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ)))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ);
              }
          }
          else if (_prod.HatSchuelerBU(base.PersonenListe) || _prod.HatStudentBU(base.PersonenListe))
          {
              // Schüler/Student-BU

              buzUmwandlung = "Schul- bzw. Erwerbsunfähigkeit";

              if (!String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ)))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ);
              }
          }
          else if ((_prod.HatUnfallBUZvsUR(vpAltJ) || (vpMitS != null && _prod.HatUnfallBUZvsUR(vpMitS))) && !_prod.HatBuzRente())
          {
              // BUZ vs UR

              buzUmwandlung = "Berufsunfähigkeit bzw. Pflegebedürftigkeit durch Unfall";

              // The co-insured suffix is used only if that person exists and qualifies, _zweiteVP
              // is set and the suffix is not blank; in every other case the main insured's suffix
              // is tried.
              if ((vpMitS != null && _prod.HatUnfallBUZvsUR(vpMitS)) && _zweiteVP && !String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpMitS)))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpMitS);
              }
              else if (!String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ)))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ);
              }
          }
          else if (_prod.IstNbl() && buz != null && buz.IstBuzC())
          {
              buzUmwandlung = "Berufsunfähigkeit/Dienstunfähigkeit";
              // The ZvsZ4 text is appended directly with no separator, unlike the ZvsZ2 suffixes.
              buzUmwandlung += LiefereTextVariableBt000_ZvsZ4(_prod);

              // Here the co-insured person is chosen by having a BUZ pension, and that suffix is
              // appended without the blank check used in the fallback.
              if ((vpMitS != null) && _zweiteVP && (_prod.GetBuzRente(vpMitS) != null))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpMitS);
              }
              else if (!String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ)))
              {
                  buzUmwandlung += " ";
                  buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ);
              }
          }
          else if (_prod.HatBoderR())
          {


            buzUmwandlung = "Berufsunfähigkeit";
            // Same pattern as the NBL branch, with the base wording "Berufsunfähigkeit".
            buzUmwandlung += LiefereTextVariableBt000_ZvsZ4(_prod);

            if ((vpMitS != null) && _zweiteVP && (_prod.GetBuzRente(vpMitS) != null))
            {
              buzUmwandlung += " ";
              buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpMitS);
            }
            else if (!String.IsNullOrWhiteSpace(LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ)))
            {
              buzUmwandlung += " ";
              buzUmwandlung += LiefereTextVariableBt000_ZvsZ2(_prod, vpAltJ);
            }
            
          }


          return buzUmwandlung;
      }
      /// <summary>
      /// Maps only two enum values, both to 2013; every other value gives 0.
      /// </summary>
      public int LiefereJJJJ(BT_Vers_Jahr _v)
      {
          switch (_v)
          {
              case BT_Vers_Jahr.Vers_Jahr_BBG: return 2013;
              case BT_Vers_Jahr.Vers_Jahr_UEB: return 2013;
              default: return 0;

          }
      }
      /// <summary>
      /// A broken insurance year overrides the payment mode. _trennung selects the hyphenated
      /// variants, but the quarterly and half-yearly texts have none. The half-yearly text starts
      /// lowercase.
      /// </summary>
      public string Beitragstext(BT_Elementarprodukt _elProd, bool _trennung = false)
      {
          string sret = "Beitrag";

          if (_elProd.HatGebrochenesVersJahr())
          {
              if (_trennung)
              {
                  sret = "Beitrags-summe jährlich";
              }
              else { sret = "Beitragssumme jährlich"; }
          }
          else
          {
            // With no payment mode, or a mode not listed in the switch, the default "Beitrag" is
            // kept.
            if (_elProd.GewuenschteZahlungsweise.HasValue)
            {
            switch (_elProd.GewuenschteZahlungsweise.Value)
            {
              case BT_ST_Zahlungsweise.Monatlich_8:
                if (_trennung)
                {
                  sret = "Vereinbarter Monats-beitrag";
                }
                else { sret = "Vereinbarter Monatsbeitrag"; }
                break;
              case BT_ST_Zahlungsweise.V_4_Jahrlich:
                sret = "Vereinbarter Beitrag 1/4-jährlich";
                break;
              case BT_ST_Zahlungsweise.V_2_Jahrlich:
                sret = "vereinbarter Beitrag 1/2-jährlich";
                break;
              case BT_ST_Zahlungsweise.Jaehrlich_1:
                if (_trennung)
                {
                  sret = "Vereinbarter Jahres-beitrag";
                }
                else { sret = "Vereinbarter Jahresbeitrag"; }
                break;
              case BT_ST_Zahlungsweise.Einmalig_6:
                if (_trennung)
                {
                  sret = "Vereinbarter Einmal-beitrag";
                }
                else { sret = "Vereinbarter Einmalbeitrag"; }
                break;
            }
          }
          }
          
          
          return sret;

        
      }
      /// <summary>
      /// When no bonus is set, the result is the empty string, not a placeholder, so nothing is
      /// printed.
      /// </summary>
      public string Berufseinsteigerbonus(BT_Produkt _prod)
      {

          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return "<AnalyseDaten nicht vorhanden>"; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return "<Verlaufsliste nicht vorhanden>"; }

          // Only the first entry in the list's current order is read. GrundzulageMitSteigerung
          // sorts this same list, which can change which entry comes first.
          BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
          if (eint == null) { return "<Verlaufseintrag nicht vorhanden>"; }

          if (eint.Zulage == null) { return "<Zulage nicht berechnet?>"; }

          if (!eint.Zulage.BerufseinsteigerBonus.HasValue) { return ""; }

          // N2 gives two decimals with the current culture's separators, e.g. 1234.5 becomes
          // "1.234,50" under German culture or "1,234.50" under English.
          return eint.Zulage.BerufseinsteigerBonus.Value.ToString("N2");
      }
      /// <summary>
      /// Same path as Berufseinsteigerbonus, but a missing basic allowance gives a placeholder
      /// instead of an empty string.
      /// </summary>
      public string Grundzulage(BT_Produkt _prod)
      {


          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return "<AnalyseDaten nicht vorhanden>"; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return "<Verlaufsliste nicht vorhanden>"; }

          BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
          if (eint == null) { return "<Verlaufseintrag nicht vorhanden>"; }

          if (eint.Zulage == null) { return "<Zulage nicht berechnet?>"; }

          if (!eint.Zulage.Grundzulage.HasValue) { return "<Grundzulage nicht berechnet>"; }

          return eint.Zulage.Grundzulage.Value.ToString("N2");
      }
      /// <summary>
      /// Same path as Grundzulage, but reads the ZulageJanuar block instead of Zulage.
      /// </summary>
      public string GrundzulageFiktiv(BT_Produkt _prod)
      {
          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return "<AnalyseDaten nicht vorhanden>"; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return "<Verlaufsliste nicht vorhanden>"; }

          BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
          if (eint == null) { return "<Verlaufseintrag nicht vorhanden>"; }

          if (eint.ZulageJanuar == null) { return "<Zulage nicht berechnet?>"; }

          if (!eint.ZulageJanuar.Grundzulage.HasValue) { return "<Grundzulage nicht berechnet>"; }

          return eint.ZulageJanuar.Grundzulage.Value.ToString("N2");
      }
      /// <summary>
      /// Only entries without ZulageJanuar are checked. The first positive Grundzulage becomes the
      /// baseline, and the result is true once a later value exceeds it and the main insurance
      /// passes both checks. Example: 0, 175, 175, 180 sets the baseline at 175, and 180 returns
      /// true. Missing data gives false.
      /// </summary>
      public bool GrundzulageMitSteigerung(BT_Produkt _prod)
      {
          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return false; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return false; }

          decimal? erste = null;
          // Sorts the entry list held by the history itself, so the FirstOrDefault reads in the
          // other methods see this order afterwards.
          nettoVerl.Verlaufseintrag.Sort();
          foreach (var eint in nettoVerl.Verlaufseintrag)
          {
              if (eint.ZulageJanuar == null)
              {
                  // A missing allowance counts as 0, so it can never become the baseline or rise
                  // above it.
                  decimal gz = 0m;
                  if ((eint.Zulage != null) && (eint.Zulage.Grundzulage != null))
                  {
                      gz = eint.Zulage.Grundzulage.Value;
                  }

                  if (!erste.HasValue)
                  {
                      if (gz > 0m)
                      {
                          erste = gz;
                      }
                  }
                  else
                  {
                      // The product checks run only after an increase is found; a rise without
                      // both flags does not end the loop.
                      if ((erste < gz) && _prod.GetHauptVersicherung().EvradorPlus() && _prod.GetHauptVersicherung().DynamikHochrechung())
                      {
                          return true;
                      }
                  }
              }
          }

          return false;
      }
      /// <summary>
      /// Looks up the child's allowance in the first entry by PartnerID. A child with no entry gets
      /// the literal "0,00", which keeps its comma in every culture, while found amounts use N2 in
      /// the current culture.
      /// </summary>
      public string ZulageProKind(string _id, BT_Produkt _prod)
      {
          

          
              BT_AnalyseDaten anaDat = this.AnalyseDaten;
              if (anaDat == null) { return "<AnalyseDaten nicht vorhanden>"; }

              BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
              if (nettoVerl == null) { return "<Verlaufsliste nicht vorhanden>"; }

              BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
              if (eint == null) { return "<Verlaufseintrag nicht vorhanden>"; }

              if (eint.Zulage == null) { return "<Zulage nicht berechnet?>"; }

              if (eint.Zulage.ZulageProKind == null) { return "<Zulage pro Kind nicht berechnet>"; }

              BT_KinderZulage zul = eint.Zulage.ZulageProKind.FirstOrDefault(_kindZul => _kindZul.PartnerID == _id);
              if (zul == null) { return "0,00"; }

              if (!zul.Betrag.HasValue) { return "<Zulagenbetrag nicht vorhanden>"; }

              return zul.Betrag.Value.ToString("N2");
          
      }
      /// <summary>
      /// Numeric version of ZulageProKind: null at any missing step or amount, and 0 when the child
      /// is not listed.
      /// </summary>
      public decimal? ZulageProKindWert(string _id, BT_Produkt _prod)
      {



          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return null; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return null; }

          BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
          if (eint == null) { return null; }

          if (eint.Zulage == null) { return null; }

          if (eint.Zulage.ZulageProKind == null) { return null; }

          BT_KinderZulage zul = eint.Zulage.ZulageProKind.FirstOrDefault(_kindZul => _kindZul.PartnerID == _id);
          if (zul == null) { return 0m; }

          if (!zul.Betrag.HasValue) { return null; }

          return zul.Betrag.Value;
          
      }
      /// <summary>
      /// Same as ZulageProKind, but reads the ZulageJanuar block.
      /// </summary>
      public string ZulageProKindFiktiv(string _id, BT_Produkt _prod)
      {
          BT_AnalyseDaten anaDat = this.AnalyseDaten;
          if (anaDat == null) { return "<AnalyseDaten nicht vorhanden>"; }

          BT_NettoVerlauf nettoVerl = anaDat.GetNettoVerlauf(_prod.ID);
          if (nettoVerl == null) { return "<Verlaufsliste nicht vorhanden>"; }

          BT_Verlaufseintrag eint = nettoVerl.Verlaufseintrag.FirstOrDefault();
          if (eint == null) { return "<Verlaufseintrag nicht vorhanden>"; }

          if (eint.ZulageJanuar == null) { return "<Zulage nicht berechnet?>"; }

          if (eint.ZulageJanuar.ZulageProKind == null) { return "<Zulage pro Kind nicht berechnet>"; }

          BT_KinderZulage zul = eint.ZulageJanuar.ZulageProKind.FirstOrDefault(_kindZul => _kindZul.PartnerID == _id);
          if (zul == null) { return "0,00"; }

          if (!zul.Betrag.HasValue) { return "<Zulagenbetrag nicht vorhanden>"; }

          return zul.Betrag.Value.ToString("N2");
      }
      public string GesamtzinssatzIBU(BT_Produkt _prod, BT_ST_Szenario _szen)
    {
      // Each of these methods passes only a fixed history kind to gesamtverzinsungAllg, together
      // with the caller's scenario.
      return gesamtverzinsungAllg(_prod, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, _szen);
    }
    public string GesamtzinssatzVorRB(BT_Produkt _prod, BT_ST_Szenario _szen)
    {
      return gesamtverzinsungAllg(_prod, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, _szen);
    }

    /// <summary>
    /// Takes the first additional-payment history of kind GesamteKapitalabfindung_137 for the given
    /// scenario. If nothing is found or no rate is set, the result is the empty string.
    /// </summary>
    public string GesamtzinssatzVorRBFuerZuzahlung(BT_Produkt _produkt, BT_ST_Szenario _szen)
    {
      BT_Versicherung hv = _produkt.GetHauptVersicherung();
      if(_produkt != null && _produkt.VerlaufZuzahlung != null && _produkt.VerlaufZuzahlung.Count > 0)
      {
          BT_Verlauf v = _produkt.VerlaufZuzahlung.FirstOrDefault(
              x=>x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137 && x.UeberschussSatzTyp == _szen);
          if(v != null)
          {
              if(v.Gesamtverzinsung.HasValue)
              {
                  // The value is converted with its default ToString, not N2, so 2.5 prints as
                  // "2.5 %" or "2,5 %" depending on culture.
                  return v.Gesamtverzinsung + " %";
              }
          }
      }
      return "";
    }
    public string GesamtzinssatzNachRB(BT_Produkt _prod, BT_ST_Szenario _szen)
    {
      return gesamtverzinsungAllg(_prod,BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110 , _szen);
    }
    /// <summary>
    /// Row count from the person's age at the main insurance's Ablauf date, with a missing age
    /// taken as 0. Basis or Zulagen pensions use min(20, 86 − age), all others min(36, 101 − age).
    /// Example for age 67: 19 rows or 34 rows.
    /// </summary>
    public int VerlaufswerteNachRB(BT_Produkt _prod, BT_Person _person)
    {
      int wert = 0;
      
      int schnorz = _person.Lebensalter(_prod.GetHauptVersicherung().Ablauf_DateTime) ?? 0;

      if (_prod.IstBasisRente() || _prod.IstZulagenRente())
      {
        wert = Math.Min(20, (85 - schnorz + 1));
      }
      else
      {
        wert = Math.Min(36, (100 - schnorz + 1));
      }

      return wert;
    }
    public int VerlaufswerteTodesfall(BT_Produkt _prod)
    {
      // Counts the entries of the first history of this kind, or 0 if there is none.
      BT_Verlauf ver = _prod.Verlauf.FirstOrDefault(ver1 => ver1.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12);
      if (ver != null)
      {
        return ver.Verlaufseintrag.Count();
      }
      return 0;

    }
    public int VerlaufswerteVorgezogen(BT_Produkt _prod, BT_Person _person)
    {
      // Same counting as VerlaufswerteTodesfall, for the history kind
      // GesamteRenteBeiVerlegung_104.
      BT_Verlauf ver = _prod.Verlauf.FirstOrDefault(ver1 => ver1.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104);
      if (ver != null)
      {
        return ver.Verlaufseintrag.Count();
      }
      return 0;


    }

    public string ProzentsatzFondsanteileIBU(BT_Produkt _prod, BT_ST_Szenario _welcher)
    {
      // Both fund-share methods pass only a fixed history kind to prozentsatzAllg.
      return prozentsatzAllg(_prod, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, _welcher);
    }
    public string ProzentsatzFondsanteile(BT_Produkt _prod, BT_ST_Szenario _welcher)
    {
      return prozentsatzAllg(_prod, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, _welcher);
    }

    /// <summary>
    /// Uses the product's Wertsteigerung value. The pessimistic scenario gives "3,00 %" for 6 and
    /// "5,00 %" otherwise. Mittel prints the value itself. The optimistic scenario has fixed texts
    /// only for 6, 8, 9 and 10. Other scenarios, other values and a missing value give "". Example
    /// for 8: "5,00 %", the N2 value, then "11,00 %".
    /// </summary>
    public string ProzentsatzInvestBonus(BT_Elementarprodukt _elProd, BT_ST_Szenario _welcher)
    {
      if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).HasValue)
      {
        switch (_welcher)
        {
          case BT_ST_Szenario.Szenario_Pessimistisch:
            if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value == 6) { return "3,00 %"; }
            return "5,00 %";
          case BT_ST_Szenario.Mittel:
            // Unlike the fixed texts, N2 follows the current culture, so under English culture 8
            // prints as "8.00 %".
            return BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value.ToString("N2") + " %";
          case BT_ST_Szenario.Szenario_Optimistisch:

            if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value == 6) { return "9,00 %"; }
            if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value == 8) { return "11,00 %"; }
            if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value == 9) { return "13,00 %"; }
            if (BT_WertsteigerungInfo.Wertsteigerung(_elProd).Value == 10) { return "15,00 %"; }

            return "";
            
        }
        
      }

      return "";
    }

    }
}
