/*
 * Transfers captured form-field values onto existing contracts and builds the closing "Abschluss"
 * section of the analysis form. SetWertLebenVertrag dispatches on the field key and writes
 * disability, dread-disease, old-age, death and risk values into the contract's benefit modules
 * (Leistung). SetSelbstbeteiligung collects the deductible sibling fields and fills the deductible
 * properties that match the contract subtype. SetStandartWertKompositVertraege forwards to
 * SetWertBestehenderVertragObj only for composite contracts in the partner's
 * occupational-provision, home or legal-protection lists. AddEfisAbschluss assembles the closing
 * expander from the follow-up appointment, calendar, note, output and optional BiPRO print groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
  /// <summary>
  ///   Oberflächensteuerung der Analyse, unter Beachtung der BiPRO Strukturen
  /// </summary>
  public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
  {
    /// <summary>
    ///   Setzt einen Wert in den LebenVertraegen
    /// </summary>
    /// <param name="efi">Das Info</param>
    /// <param name="bestehenderVertrag">Der bestehender Vertrag</param>
    private void SetWertLebenVertrag(BT_ErfassungsfeldInfo efi, BT_BestehenderVertrag bestehenderVertrag)
    {
      // The switch is driven only by the field key; a key matching no case leaves the contract
      // unchanged.
      string s = efi.Schluessel;
      switch (s)
      {
        case "VertragBuArt":
          {
            // The whole contract is passed, so BT_BuArtInfo.FuelleBipro decides itself which parts
            // the text affects.
            BT_BuArtInfo.FuelleBipro(efi.WertText(), bestehenderVertrag);
            break;
          }
        case "VtrgBuAuszahlungsweise":
          {
            // The disability fields below all address the benefit module of type Invaliditaet;
            // payout mode, amount and end date go through separate helpers.
            BT_AuszahlungInfo.FuelleBipro(efi.WertText(), BT_ST_Versorgungsart.Invaliditaet, bestehenderVertrag);
            break;
          }
        case "VtrgBUWert":
          {
            bestehenderVertrag.SetLeistungWert(BT_ST_Versorgungsart.Invaliditaet, efi.WertDezimal());
            break;
          }
        case "VtrgBUEnde":
          {
            bestehenderVertrag.SetLeistungTermin(BT_ST_Versorgungsart.Invaliditaet, efi.WertDatum());
            break;
          }
        // WertBool is compared with true and false separately: true adds one dread-disease module
        // unless one already exists, false removes them, and an unset value leaves the list as it
        // is.
        case "DreadDiseaseBaustein":
          {
            if (efi.WertBool() == true)
            {
              // Skipping here keeps an existing module and its amount rather than adding a second
              // module of the same type.
              if (
                bestehenderVertrag.Leistung.Any(
                  x => x.ArtID == BT_ST_Versorgungsart.DreadDisease))
              {
                break;
              }
              // A newly added module has no amount yet; DreadDiseaseLeistung fills it later and is
              // set to a one-off payout.
              bestehenderVertrag.Leistung.Add(new BT_Leistungsbaustein
              {
                ArtID = BT_ST_Versorgungsart.DreadDisease,
                Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
              });
            }
            else if (efi.WertBool() == false
                     &&
                     bestehenderVertrag.Leistung.Any(
                       x => x.ArtID == BT_ST_Versorgungsart.DreadDisease))
            {
              // RemoveAll drops every dread-disease module, so this also clears any duplicates;
              // returning has the same effect as break because nothing follows the switch.
              bestehenderVertrag.Leistung.RemoveAll(
                x => x.ArtID == BT_ST_Versorgungsart.DreadDisease);
              return;
            }
            break;
          }
        // The amount is only stored when the module already exists, so a value arriving before the
        // toggle is set to yes is silently dropped.
        case "DreadDiseaseLeistung":
          {
            BT_Leistungsbaustein leistung =
              bestehenderVertrag.Leistung.FirstOrDefault(
                x => x.ArtID == BT_ST_Versorgungsart.DreadDisease);
            if (leistung == null)
            {
              break;
            }
            leistung.Wert = efi.WertDezimal();
            break;
          }
        case "VertragAlterArt":
          {
            BT_AuszahlungInfo.FuelleBipro(efi.WertText(), BT_ST_Versorgungsart.AlterBeiErst, bestehenderVertrag);
            break;
          }
        case "VertragAlterWert":
          {
            bestehenderVertrag.SetLeistungWert(BT_ST_Versorgungsart.AlterBeiErst, efi.WertDezimal());
            break;
          }
        case "VtrgAlterEnde":
          {
            bestehenderVertrag.SetLeistungTermin(BT_ST_Versorgungsart.AlterBeiErst, efi.WertDatum());
            break;
          }
        case "VtrgTodArt":
          {
            BT_AuszahlungInfo.FuelleBipro(efi.WertText(), BT_ST_Versorgungsart.Tod, bestehenderVertrag);
            break;
          }
        case "VtrgTodWert":
          {
            // For an accident contract the death amount is written as a capital benefit of type
            // Gliedertaxe instead of a Tod module value.
            var unfallVertrag = bestehenderVertrag as BT_UnfallVertrag;
            if (unfallVertrag != null)
            {
              bestehenderVertrag.SetKapitalLeistung(BT_ST_Versorgungsart.Gliedertaxe, efi.WertDezimal());
            }
            else
            {
              bestehenderVertrag.SetLeistungWert(BT_ST_Versorgungsart.Tod, efi.WertDezimal());
            }
            break;
          }
        case "VtrgTodEnde":
          {
            bestehenderVertrag.SetLeistungTermin(BT_ST_Versorgungsart.Tod, efi.WertDatum());
            break;
          }
        // Only the payout mode of an existing Tod module is changed; if there is no such module,
        // or the text yields no BT_ZahlweiseInfo, nothing is written.
        case "RisikoVorgabeArt":
          {
            BT_Leistungsbaustein leistung =
              bestehenderVertrag.Leistung.FirstOrDefault(
                x => x.ArtID == BT_ST_Versorgungsart.Tod);
            if (leistung == null)
            {
              break;
            }
            BT_ZahlweiseInfo zahlungsweise = BT_ZahlweiseInfo.Create(efi.WertText());
            if (zahlungsweise == null)
            {
              break;
            }
            leistung.Auszahlungsweise = zahlungsweise.Zahlungsweise;
            break;
          }
        case "RisikoLeistung":
          {
            // Unlike VtrgTodWert, this writes straight into an existing Tod module and does
            // nothing when none is present.
            BT_Leistungsbaustein leistung =
              bestehenderVertrag.Leistung.FirstOrDefault(
                x => x.ArtID == BT_ST_Versorgungsart.Tod);
            if (leistung == null)
            {
              break;
            }
            leistung.Wert = efi.WertDezimal();
            break;
          }
        case "RisikoArt":
          {
            // The risk type applies only to BT_RisikoVertrag; for any other contract type the
            // field is ignored.
            var risikoVertrag = bestehenderVertrag as BT_RisikoVertrag;
            if (risikoVertrag != null)
            {
              BT_RisikoArtInfo.FuelleBipro(efi.WertText(), risikoVertrag);
            }
            break;
          }
      }
    }

    /// <summary>
    ///   SetSelbstbeteiligung
    /// </summary>
    /// <param name="info">Das Erfassungsfeld, dessen Wert gesetzt werden soll</param>
    /// <param name="bestehenderVertrag">Der bestehende Vertrag</param>
    private void SetSelbstbeteiligung(BT_ErfassungsfeldInfo info, BT_BestehenderVertrag bestehenderVertrag)
    {
      // All four sibling fields are looked up by key first; each may be null, and the branches
      // below only use the ones they find.
      BT_ErfassungsfeldInfo efiSelbstbeteiligung = info.SucheEindeutigeGeschwisterInfo(
            BT_AnalyseEfiSchluessel.VertragSelbstbeteiligungWert.ToString());
      BT_ErfassungsfeldInfo efiSelbstbeteiligungTk = info.SucheEindeutigeGeschwisterInfo(
            BT_AnalyseEfiSchluessel.VertragSelbstbeteiligungKfzTk.ToString());
      BT_ErfassungsfeldInfo efiSelbstbeteiligungVk = info.SucheEindeutigeGeschwisterInfo(
              BT_AnalyseEfiSchluessel.VertragSelbstbeteiligungKfzVk.ToString());
      BT_ErfassungsfeldInfo efiSelbstbeteiligungJn = info.SucheEindeutigeGeschwisterInfo(
              BT_AnalyseEfiSchluessel.VertragSelbstbeteiligungJN.ToString());
      BT_KfzVertrag kz = bestehenderVertrag as BT_KfzVertrag;
      BT_PkvVertrag pkv = bestehenderVertrag as BT_PkvVertrag;
      BT_KompositVertrag kom = bestehenderVertrag as BT_KompositVertrag;

      // For motor contracts the separate TK and VK values are applied first; a general deductible
      // field, if present, then overrides them by setting TK and clearing VK, e.g. TK 150, VK 300
      // and general 500 end as TK 500, VK null.
      if (kz != null)
      {
        if (efiSelbstbeteiligungTk != null)
        {
          kz.SelbstbeteiligungTK = efiSelbstbeteiligungTk.WertDezimal();
        }
        if (efiSelbstbeteiligungVk != null)
        {
          kz.SelbstbeteiligungVK = efiSelbstbeteiligungVk.WertDezimal();
        }
        if (efiSelbstbeteiligung != null)
        {
          kz.SelbstbeteiligungTK = efiSelbstbeteiligung.WertDezimal();
          kz.SelbstbeteiligungVK = null;
        }
      }
      else if (pkv != null)
      {
        // For private health contracts only the general deductible value is taken.
        pkv.Selbstbeteiligung = efiSelbstbeteiligung.WertDezimal();
      }
      else
      {
        if (kom != null)
        {
          // With a yes/no field present, the decision is read from the passed field's own bool:
          // yes takes the general amount, or 0.01 when that field is missing or empty; no sets 0;
          // unset sets null.
          if (efiSelbstbeteiligungJn != null)
          {
            if (info.WertBool() == true)
            {
              kom.Selbstbeteiligung = efiSelbstbeteiligung != null
                ? efiSelbstbeteiligung.WertDezimal() ?? 0.01m
                : 0.01m;
            }
            else if (info.WertBool() == false)
            {
              kom.Selbstbeteiligung = (0);
            }
            else
            {
              kom.Selbstbeteiligung = null;
            }
          }
          else if (efiSelbstbeteiligung != null)
          {
            // Without a yes/no field the general amount is copied directly, including a null
            // amount.
            kom.Selbstbeteiligung = efiSelbstbeteiligung.WertDezimal();
          }
        }
        // The yes/no field is flagged only in this branch, so for motor and health contracts it is
        // never marked as updated.
        if (efiSelbstbeteiligungJn != null)
        {
          efiSelbstbeteiligungJn.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
        }
      }
      // The amount fields that were found are flagged Aktualisiert whatever the contract type.
      if (efiSelbstbeteiligung != null)
      {
        efiSelbstbeteiligung.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
      }
      if (efiSelbstbeteiligungTk != null)
      {
        efiSelbstbeteiligungTk.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
      }
      if (efiSelbstbeteiligungVk != null)
      {
        efiSelbstbeteiligungVk.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
      }
    }

    /// <summary>
    /// Setzt den Standardwert für Kompositverträge der beruflichen Vorsorge, für Wohnung/Haus und für Rechtsschutz
    /// </summary>
    /// <param name="efi">auszulesendes Feld</param>
    /// <param name="bipro">Teil der Analyse-Klasse</param>
    public void SetStandartWertKompositVertraege(BT_ErfassungsfeldInfo efi, object bipro)
    {
      // The bipro argument is used as a BT_Analyseparameter carrying both the contract and the
      // person.
      BT_Analyseparameter analyseparams = bipro as BT_Analyseparameter;
      BT_KompositVertrag kompVertrag = analyseparams.Vertrag as BT_KompositVertrag;
      BT_Person person = analyseparams.Person;
      BT_AnalysePartnerDaten partnerDaten = null;
      if (person != null)
      {
        // partnerDaten stays null when no person is set, and the method then returns without
        // setting a value.
        partnerDaten = person.GetAnalysePartnerDaten();
      }
      // Without partner data there are no contract lists to check, so no value is set.
      if (partnerDaten == null)
      {
        return;
      }
      List<BT_KompositVertrag> bAVerVertraege = GetKompositVertraege(partnerDaten, BT_GruppeRisikoSparte.BeruflichjalveNex);
      List<BT_KompositVertrag> wohnungHausVertraege = partnerDaten.GetKompositVertraegeWohnungHaus();
      List<BT_RechtschutzVertrag> rechtschutzVertraege = partnerDaten.GetRechtsschutzVertraege();
      // The value is written only when the contract is contained in at least one of the three
      // lists; other composite contracts are left untouched.
      if (bAVerVertraege.Contains(kompVertrag) || wohnungHausVertraege.Contains(kompVertrag) == true
          || rechtschutzVertraege.Contains(kompVertrag) == true)
        SetWertBestehenderVertragObj(efi, analyseparams);
    }

    /// <summary>
    /// Einige Expander der Analyse zu einem Expander zusammen fassen
    /// </summary>
    /// <returns>der alleinstehende Abschlussexpander</returns>
    public BT_ErfassungsfeldInfo AddEfisAbschluss()
    {
      // The groups are attached in call order, which gives their order within the closing
      // expander.
      BT_ErfassungsfeldInfo efisAbschluss = new BT_ErfassungsfeldInfo("Abschluss");
      GetExpanderFolgetermin(efisAbschluss);
      GetExpanderKalendereintraege(efisAbschluss);
      GetExpanderNotiz(efisAbschluss);
      GetExpanderAusgabe(efisAbschluss);
      AddBiproDruckButton(efisAbschluss);
      return efisAbschluss;
    }

    private void GetExpanderFolgetermin(BT_ErfassungsfeldInfo efisAbschluss)
    {
      BT_ErfassungsfeldInfo gruppeFolgetermin = new BT_ErfassungsfeldInfo("GrpFolgetermin",
                                                                          "Folgetermin");
      gruppeFolgetermin.AddTo(efisAbschluss);

      // The list is AnalyseDaten's own, so the empty appointment added below stays in the analysis
      // data.
      BT_List<BT_Folgetermin> folgetermine = AnalyseDaten.Folgetermin;
      //damit mindestens ein Element vorhanden ist, um die weiteren Folgetermine abzufragen
      if (folgetermine.Count == 0)
      {
        folgetermine.Add(new BT_Folgetermin());
        folgetermine = AnalyseDaten.Folgetermin;
      }
      // Positions are 1-based; with two appointments GetFolgetermin runs for positions 1 and 2,
      // and only position 2 gets the further-entry prompt.
      for (int i = 1; i <= folgetermine.Count; i++)
      {
        GetFolgetermin(gruppeFolgetermin, folgetermine.Count, i);
      }
    }

    private void GetExpanderKalendereintraege(BT_ErfassungsfeldInfo efisAbschluss)
    {
      BT_ErfassungsfeldInfo gruppeKalender = new BT_ErfassungsfeldInfo("GrpKalender",
                                                                       "Kalendereinträge");
      gruppeKalender.AddTo(efisAbschluss);
      bool onlineVerbunden = BT_AllgemeineFunktionen.HatOnlineVerbindung();
      bool zeigeButton;
      string kalenderText;
      BT_Partner vermittler = BlBasisOf.AktuellerVermittlerAlsJurPerson;
      // Offline, the button is always hidden and only the explanatory text is shown.
      if (onlineVerbunden == true)
      {
        // Because && binds tighter than ||, the button is hidden when an agent exists without an
        // e-mail address, or when there is no customer person; a missing agent alone does not hide
        // it.
        if (vermittler != null 
          && string.IsNullOrEmpty(vermittler.EMail()) == true 
          || KundeAlsPerson == null)
        {
          zeigeButton = false;
          kalenderText = "Für Kalendereinträge wird eine E-Mail-Adresse in den Benutzerdaten benötigt.";
        }
        else
        {
          zeigeButton = true;
          kalenderText = "Sie haben jetzt die Möglichkeit alle Kalendereinträge, die Sie mit Ja markiert haben, " +
                          "an Ihre hinterlegte E-Mail Adresse zu versenden. Die Kalendereinträge werden sechs Monate vor dem jeweiligen Ablauf datiert." +
                          " Bei den Folgeterminen wird das angegebene Datum eingetragen.";
        }
      }
      else
      {
        zeigeButton = false;
        kalenderText = "Sobald eine Internetverbindung besteht, haben Sie die Möglichkeit alle Kalendereinträge, die Sie mit Ja markiert haben," +
                          " an Ihre hinterlegte E-Mail Adresse zu versenden. Die Kalendereinträge werden sechs Monate vor dem jeweiligen Ablauf datiert." +
                          " Bei den Folgeterminen wird das angegebene Datum eingetragen.";
      }
      // The explanatory text is added in every case; the send button row follows only when
      // zeigeButton is true.
      new BT_ErfassungsfeldInfo("KalenderInfo", kalenderText).
        AddTo(gruppeKalender);
      if (zeigeButton == true)
      {
        BT_ErfassungsfeldInfo efiButtonZeile = BT_AnalyseEfiFactory.ButtonZeile;
        BT_AnalyseEfiFactory.AddButtonTerminVersenden(efiButtonZeile);
        efiButtonZeile.AddTo(gruppeKalender);
      }
    }

    private void GetExpanderNotiz(BT_ErfassungsfeldInfo efisAbschluss)
    {
      BT_ErfassungsfeldInfo gruppeNotiz = new BT_ErfassungsfeldInfo("GrpNotiz",
                                                                    "Notiz");
      gruppeNotiz.AddTo(efisAbschluss);

      // The note field is attached with GetWertNotiz as its value callback.
      BT_AnalyseEfiFactory.NotizVermittler.AddTo(gruppeNotiz, GetWertNotiz);
    }

    private void GetFolgetermin(BT_ErfassungsfeldInfo gruppeFolgetermin, int maxAnzahl, int position)
    {
      // The 1-based position is turned into a list index; the list always holds at least one entry
      // because GetExpanderFolgetermin guarantees it.
      BT_Folgetermin folgetermin = AnalyseDaten.Folgetermin.ElementAt(position - 1);

      // The key includes the position, e.g. "Folgetermin2", so each appointment header is
      // distinct; the header is flagged OFSperren.
      BT_ErfassungsfeldInfo gruppeEinzelnerFolgetermin = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("Folgetermin" + position,
                                                                                                      "Folgetermin " + position);
      gruppeEinzelnerFolgetermin.AddKennzeichen(BT_Kennzeichen.OFSperren);
      gruppeEinzelnerFolgetermin.AddTo(gruppeFolgetermin);

      // Date, time, topic and follow-up fields are all bound to the same appointment object
      // through GetWertFolgetermin; only the date field is marked UpdateNoetig.
      new BT_ErfassungsfeldInfo<DateTime?>("Datum", "Datum")
      {
        UpdateNoetig = true
      }.AddTo(gruppeEinzelnerFolgetermin, folgetermin, GetWertFolgetermin);

      new BT_ErfassungsfeldInfo<DateTime?>("GespraechUhrzeit", "Uhrzeit")
      {
        Typ = BT_Typ.Zeit
      }.AddTo(gruppeEinzelnerFolgetermin, folgetermin, GetWertFolgetermin);

      new BT_ErfassungsfeldInfo<string>("Thema", "Thema")
        .AddTo(gruppeEinzelnerFolgetermin, folgetermin, GetWertFolgetermin);

      BT_AnalyseEfiFactory.Wiedervorlage(folgetermin).AddTo(gruppeEinzelnerFolgetermin, folgetermin, GetWertFolgetermin);
      // Only the last appointment asks whether another one should be entered, so the prompt
      // appears once at the end of the list.
      if (maxAnzahl == position)
      {
        BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Termin eingeben?")
                            .AddTo(gruppeEinzelnerFolgetermin, folgetermin, GetWertFolgetermin);
      }
    }

    private void GetExpanderAusgabe(BT_ErfassungsfeldInfo expanderUeberschrift)
    {
      // Despite the variable name, this is the "Ausgabe" output group; it is flagged to open
      // expanded and holds the page selection expander.
      BT_ErfassungsfeldInfo gruppeNotiz = new BT_ErfassungsfeldInfo("GrpAnalyse",
                                                                    "Ausgabe");
      gruppeNotiz.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
      gruppeNotiz.AddTo(expanderUeberschrift);

      AddEfisSeitenAuswahlExpander(gruppeNotiz);
    }

    private void AddBiproDruckButton(BT_ErfassungsfeldInfo efisAbschluss)
    {
      // When GetBiproButtonZeile returns null, neither the checkbox nor the row is added to the
      // closing expander.
      BT_ErfassungsfeldInfo gruppeBipro = GetBiproButtonZeile();
      if (gruppeBipro != null)
      {
        // The checkbox comes from the mandatory-field factory but is then made optional, shown as
        // a row, and defaults to false.
        BT_ErfassungsfeldInfo<bool?> checkboxBipro = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld(
          "ButtonBiPROFuerDruck", "BiPRO für Druck");
        checkboxBipro.PflichtFeld = false;
        checkboxBipro.Typ = BT_Typ.Zeile;
        checkboxBipro.Wert = false;
        // The data pair "BiproFuerDruck" is attached with an empty second value.
        checkboxBipro.AddDatenPaar("BiproFuerDruck", "");
        gruppeBipro.Add(checkboxBipro);
        efisAbschluss.Add(gruppeBipro);
      }
    }
  }
}
