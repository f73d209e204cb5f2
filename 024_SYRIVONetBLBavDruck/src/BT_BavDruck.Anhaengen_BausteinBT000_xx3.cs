/*
 * Builds print building-block groups for a life-insurance product and appends them, in call order,
 * to the class's shared m_variantenListe. Anhaengen_BausteinBT000_xx3 may first add a left-side
 * group describing the previous reinsurance cover (old-age, disability, survivor benefits). It
 * then always adds a right-side group with the figures supplied by BT_PzuDruckHelper, and finally
 * calls xx4 unless a protection proposal is being printed. xx4 adds one group only when
 * TarifUeberOptimierung() is true and an AusfinanzierungArt is set. xx5 adds a single group
 * carrying the surplus text.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.BavBasis;

namespace SYRIVO.Net.BL.BavDruck
{
public partial class BT_BavDruck : BT_BavBasis
{

  /// <summary>
  /// Anfügen eines SYRIVO-Bausteins für ein BT_Produkt
  /// </summary>
  private void Anhaengen_BausteinBT000_xx3(DM.Bipro.Leben.BT_Produkt _prod, bool _absicherungsvorschlag, int? _schriftgroesse = null, bool _anhaengen = false)
  {
    // The helper, built from TAA, supplies every right-side figure and the fallback old-age label
    // and amount used on the left side.
    BT_PzuDruckHelper wPzuHelper = new BT_PzuDruckHelper(TAA);

    //--------------------------
    // linkeSeite: Text1
    //--------------------------
    BT_DruckInfoGruppen wBausteinGruppe;

    // The left side is built only when tariff over-optimisation is off and no protection proposal
    // is requested; otherwise the method goes straight to the right side.
    if (!TarifUeberOptimierung() && !_absicherungsvorschlag) // nur wenn Absicherung nicht erreicht ist
    {
      // Group xx3.2a carries no variables and inherits the caller's append flag.
      wBausteinGruppe = new BT_DruckInfoGruppen("xx3.2a") { VariantenNrInReport = 85};
      wBausteinGruppe.AnGruppeAnhaengen = _anhaengen;
      m_variantenListe.Add(wBausteinGruppe);

      //--------------------------
      // bestehender Vertrag vorhanden?
      //--------------------------
      if (_prod.BAV.Zusage.BisherigeRueckdeckung.Count >= 1)
      {
        // Built only when at least one previous reinsurance exists, and closes the group. Clearing
        // _anhaengen means the right-side group later gets AnGruppeAnhaengen false and is not
        // marked last. Example: caller passes true with a previous contract present, so xx3.2a and
        // xx3.2b get true and xx3.2c gets false.
        wBausteinGruppe = new BT_DruckInfoGruppen("xx3.2b") { VariantenNrInReport = 86 };
        wBausteinGruppe.AnGruppeAnhaengen = _anhaengen;
        wBausteinGruppe.LetzterBausteinInGruppe = true;
        _anhaengen = false;
        // The lookup may yield null; each of the three cover kinds is checked separately so a
        // missing one only blanks its own variables.
        DM.Zendelio.Leben.BT_AltersVersorgung wAltersVersorgung = _prod.BAV.Zusage.GetBisherigeRueckdeckung<DM.Zendelio.Leben.BT_AltersVersorgung>(false);
        if (wAltersVersorgung != null)
        {
          // A one-off payout (Einmalig_6) is described as capital, any other payment mode as a
          // pension.
          if (wAltersVersorgung.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter1", "voraussichtliches Ablaufkapital"));
          else
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter1", "voraussichtliche Ablaufrente"));

          // A missing amount prints as 0; N2 gives two decimals with the current culture's
          // separators, e.g. 1234.5 becomes 1,234.50 or 1.234,50.
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter", (wAltersVersorgung.Betrag ?? 0).ToString("N2") + " EUR"));
          // When a pension converted from capital exists, the first entry's amount is shown on a
          // new line (leading "\n") with an estimate note; the Count check guarantees
          // FirstOrDefault finds an entry.
          if (wAltersVersorgung.RenteAusKapital.Count() > 0)
          {
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter2", "monatliche Rente:"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter2", "\n" + (wAltersVersorgung.RenteAusKapital.FirstOrDefault().Betrag ?? 0).ToString("N2") + " EUR"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter3", "\nBitte beachten Sie: Die Umrechnung wurde mittels aktueller Tarife geschätzt."));
          }
          else
          {
            // Without a converted pension, the label and amount come from the helper's previous
            // old-age data and the note stays empty.
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter2", LiefereVariableBT000_Z34(wPzuHelper.BisherigeAltersversorgung)));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter2", wPzuHelper.AlteLeistungAlter.ToString("N2") + " EUR"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter3", ""));
          }
        }
        else
        {
          // All five old-age keys are still filled, amounts with "-" and texts empty, so the
          // template receives every variable.
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter1", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter", "-"));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter2", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Alter2", "-"));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextAlter3", ""));
        }

        DM.Zendelio.Leben.BT_InvalidenVersorgung wInvaliden = _prod.BAV.Zusage.GetBisherigeRueckdeckung<DM.Zendelio.Leben.BT_InvalidenVersorgung>(false);
        if (wInvaliden != null)
        {
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextBU1", "monatliche Berufsunfähigkeitsrente"));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU", (wInvaliden.Betrag ?? 0).ToString("N2") + " EUR"));
        }
        else
        {
          // Unlike the old-age case, missing disability cover leaves both fields empty instead of
          // showing "-".
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextBU1", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_BU", ""));
        }

        DM.Zendelio.Leben.BT_WitwenVersorgung wTod = _prod.BAV.Zusage.GetBisherigeRueckdeckung<DM.Zendelio.Leben.BT_WitwenVersorgung>(false);
        if (wTod != null)
        {
          // Same capital-or-pension wording rule as for the old-age benefit.
          if (wTod.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod1", "aktuelles Hinterbliebenenkapital"));
          else
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod1", "aktuelle Hinterbliebenenrente"));

          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod", (wTod.Betrag ?? 0).ToString("N2") + " EUR"));

          // Three cases: a converted pension is shown with the estimate note; otherwise the same
          // amount is repeated on the second line, labelled capital for Einmalig_6 and pension for
          // any other mode.
          if (wTod.RenteAusKapital.Count() > 0)
          {
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod2", "monatliche Rente:"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod2", "\n" + (wTod.RenteAusKapital.FirstOrDefault().Betrag ?? 0).ToString("N2") + " EUR"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod3", "\nBitte beachten Sie: Die Umrechnung wurde mittels aktueller Tarife geschätzt."));
          }
          else if (wTod.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
          {
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod2", "aktuelles Hinterbliebenenkapital"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod2", "\n" + (wTod.Betrag ?? 0).ToString("N2") + " EUR"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod3", ""));
          }
          else
          {
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod2", "aktuelle Hinterbliebenenrente"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod2", "\n" + (wTod.Betrag ?? 0).ToString("N2") + " EUR"));
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod3", ""));
          }
        }
        else
        {
          // All five survivor keys are set empty so the template gets every variable.
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod1", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod2", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Leistung_Tod2", ""));
          wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("TextTod3", ""));
        }

        // The group is appended only after all its variables are set, and only when a previous
        // contract exists.
        m_variantenListe.Add(wBausteinGruppe);
      }
    }

    //--------------------------
    // rechte Seite: Text2
    //--------------------------
    if (TarifUeberOptimierung())
      wBausteinGruppe = new BT_DruckInfoGruppen("xx3.1") { VariantenNrInReport = 80 };
    else
      wBausteinGruppe = new BT_DruckInfoGruppen("xx3.2c") { VariantenNrInReport = 87 };
    // With over-optimisation the right side uses variant xx3.1 (report number 80), otherwise
    // xx3.2c (87). It is marked last only when it is being appended to a group.
    wBausteinGruppe.AnGruppeAnhaengen = _anhaengen;
    if (_anhaengen)
      wBausteinGruppe.LetzterBausteinInGruppe = true;
    if (_absicherungsvorschlag)
    {
      // For a proposal, a BlockText element is attached, flagged with Text2Absicherungsvorschlag
      // and DeleteObj.
      BT_DruckInfoErweitert wDruckElemZusatz = new BT_DruckInfoErweitert("BlockText")
      {
        ZusatzInfo = BT_BausteinZusatzInfo.Text2Absicherungsvorschlag,
        DeleteObj = true
      };
      wBausteinGruppe.AddGruppeelemente(wDruckElemZusatz);
    }
    // When a font size is given, both table elements Tab1a and Tab1b are switched to that size.
    if (_schriftgroesse != null)
    {
      BT_DruckInfoErweitert wDruckElemZusatz = new BT_DruckInfoErweitert("Tab1a")
      {
        ZusatzInfo = BT_BausteinZusatzInfo.EditTabelleT1T5LK
      };
      wDruckElemZusatz.SchriftsetzenJa = true;
      wDruckElemZusatz.Schriftgroesse = _schriftgroesse ?? 10;
      wBausteinGruppe.AddGruppeelemente(wDruckElemZusatz);
      wDruckElemZusatz = new BT_DruckInfoErweitert("Tab1b")
      {
        ZusatzInfo = BT_BausteinZusatzInfo.EditTabelleT1T5LK
      };
      wDruckElemZusatz.SchriftsetzenJa = true;
      wDruckElemZusatz.Schriftgroesse = _schriftgroesse ?? 10;
      wBausteinGruppe.AddGruppeelemente(wDruckElemZusatz);
    }

    // These three values come from BavProdukt(), not from the _prod parameter.
    wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx0", LiefereVariableBT000_Zx0(BavProdukt())));
    wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx1", LiefereVariableBT000_Zx1(BavProdukt())));
    wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx6", LiefereVariableBT000_Zx6(BavProdukt())));

    DM.Zendelio.Leben.BT_AltersVersorgung wGef = wPzuHelper.Altersversorgung;
    if (wGef != null)
    {
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungAlter", (wGef.Ausfinanzierungsgrad ?? 0).ToString("N2") + " %"));
      // The Z34 label is prefixed to each amount. RzdLeistungAlter is concatenated as it stands,
      // while the new benefit is formatted with N2.
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32_Alter", LiefereVariableBT000_Z34(wGef) + wPzuHelper.RzdLeistungAlter + " EUR"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungAlter", LiefereVariableBT000_Z34(wGef) + wPzuHelper.NeueLeistungAlter.ToString("N2") + " EUR"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungAlter", wPzuHelper.DeckungsgradAlter.ToString("N2") + " %"));
    }
    else
    {
      // Without old-age cover, all four old-age keys show "-".
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungAlter", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32_Alter", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungAlter", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungAlter", "-"));
    }

    DM.Zendelio.Leben.BT_InvalidenVersorgung wInv = wPzuHelper.InvalidenVersorgung;
    if (wInv != null)
    {
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungBU", (wInv.Ausfinanzierungsgrad ?? 0).ToString("N2") + " %"));

      // A one-off disability payout prints a fixed text instead of a reinsured amount.
      if (wInv.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU", "Rückdeckung nicht möglich"));
      else
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU", LiefereVariableBT000_Z34(wInv) + wPzuHelper.RzdLeistungInvalide + " EUR"));

      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungBU", LiefereVariableBT000_Z34(wInv) + wPzuHelper.NeueLeistungInvalide.ToString("N2") + " EUR"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungBU", wPzuHelper.DeckungsgradInvalide.ToString("N2") + " %"));
    }
    else
    {
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungBU", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z32a_BU", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungBU", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungBU", "-"));
    }

    DM.Zendelio.Leben.BT_WitwenVersorgung wWit = wPzuHelper.WitwenVersorgung;
    if (wWit != null)
    {
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod", (wWit.Ausfinanzierungsgrad ?? 0).ToString("N2") + " %"));

      // The first row uses first-year death benefit figures from the helper.
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod", LiefereVariableBT000_Z34(wWit) + wPzuHelper.RzdLeistungTodErstesJahr.ToString("N2") + " EUR"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungTod", LiefereVariableBT000_Z34(wWit) + wPzuHelper.NeueLeistungTodErstesJahr.ToString("N2") + " EUR"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungTod", wPzuHelper.DeckungsgradTodErstesJahr.ToString("N2") + " %"));

      // If the survivor label contains "Kapital", the second row (after pension start) is filled
      // with dashes. Otherwise it shows the after-pension-start figures, reusing the same
      // Ausfinanzierungsgrad.
      if (LiefereVariableBT000_Z34(wWit).ToString().Contains("Kapital"))
      {
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod2", "-"));
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod2", "-"));
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungTod2", "-"));
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungTod2", "-"));
      }
      else
      {
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod2", (wWit.Ausfinanzierungsgrad ?? 0).ToString("N2") + " %"));

        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod2", LiefereVariableBT000_Z34(wWit) + wPzuHelper.RzdLeistungTodNachRentenbeginn.ToString("N2") + " EUR"));
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungTod2", LiefereVariableBT000_Z34(wWit) + wPzuHelper.NeueLeistungTodNachRentenbeginn.ToString("N2") + " EUR"));
        wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungTod2", wPzuHelper.DeckungsgradTodNachRentenbeginn.ToString("N2") + " %"));
      }
    }
    else
    {
      // Without survivor cover, all eight death keys show "-".
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("AusfinanzierungTod2", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Z33_Tod2", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungTod", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistungTod2", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungTod", "-"));
      wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("DeckungTod2", "-"));
    }

    // The right-side group is appended in every case, after any left-side groups.
    m_variantenListe.Add(wBausteinGruppe);

    // Passes BavProdukt() rather than _prod. Because xx4 returns early without over-optimisation,
    // this adds a group only when variant xx3.1 was chosen.
    if (!_absicherungsvorschlag)
    {
      Anhaengen_BausteinBT000_xx4(BavProdukt()); // Anhängen BT_Baustein xx.04/05 Varianten A-C
    }

  } // private void Anhaengen_BausteinBT000_xx3(DM.Bipro.Leben.BT_Produkt _prod, bool _absicherungsvorschlag, int? _schriftgroesse, bool _anhaengen = false)


  /// <summary>
  /// Anfügen eines SYRIVO-Bausteins für ein BT_Produkt
  /// </summary>
  private void Anhaengen_BausteinBT000_xx4(DM.Bipro.Leben.BT_Produkt _prod)
  {
    // Returns without adding anything unless tariff over-optimisation applies.
    if (!TarifUeberOptimierung())
      return;
    //----------------------------
    // xx4 siehe: BT_BausteinID.cs
    //----------------------------
    if (_prod.BAV != null)
    {
      BT_DruckInfoGruppen wBausteinGruppe = null;
      // Each link of the BAV, Zusage, TarifOptimierung and AusfinanzierungArt chain is
      // null-checked; a null anywhere adds no group.
      if ((_prod.BAV.Zusage != null) && (_prod.BAV.Zusage.TarifOptimierung != null))
      {
        if (_prod.BAV.Zusage.TarifOptimierung.AusfinanzierungArt != null)
        {
          // Maps the financing type to a variant: old-age xx4.1 (100), disability xx4.2 (101),
          // death xx4.3 (102). Any other value leaves the group null.
          switch (_prod.BAV.Zusage.TarifOptimierung.AusfinanzierungArt)
          {
            case DM.Zendelio.Leben.BT_ST_AusfinanzierungArt.Altersleistung:
              wBausteinGruppe = new BT_DruckInfoGruppen("xx4.1") { VariantenNrInReport = 100};
              break;
            case DM.Zendelio.Leben.BT_ST_AusfinanzierungArt.Invalide:
              wBausteinGruppe = new BT_DruckInfoGruppen("xx4.2") { VariantenNrInReport = 101};
              break;
            case DM.Zendelio.Leben.BT_ST_AusfinanzierungArt.Tod:
              wBausteinGruppe = new BT_DruckInfoGruppen("xx4.3") { VariantenNrInReport = 102};
              break;
          }
          if (wBausteinGruppe != null)
          {
            // The group carries only BT000_Zx2 and is appended only when a variant matched.
            wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_Zx2", LiefereVariableBT000_Zx2(_prod)));
            m_variantenListe.Add(wBausteinGruppe);
          }
        }
      }
    }
  } // private void Anhaengen_BausteinBT000_xx4(DM.Bipro.Leben.BT_Produkt _prod)


  /// <summary>
  /// Anfügen eines SYRIVO-Bausteins für ein BT_Produkt
  /// </summary>
  private void Anhaengen_BausteinBT000_xx5(DM.Bipro.Leben.BT_Produkt _prod)
  {
    //----------------------------
    // xx5 siehe: BT_BausteinID.cs
    //----------------------------
    BT_DruckInfoGruppen wBausteinGruppe = new BT_DruckInfoGruppen("xx5") { VariantenNrInReport = 110};

    // Builds exactly one xx5 group (report number 110) with the surplus text and appends it
    // without any condition.
    wBausteinGruppe.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", Ueberschusstext(_prod)));

    m_variantenListe.Add(wBausteinGruppe);
  } // private void Anhaengen_BausteinBT000_xx5(DM.Bipro.Leben.BT_Produkt _prod)

}

}
