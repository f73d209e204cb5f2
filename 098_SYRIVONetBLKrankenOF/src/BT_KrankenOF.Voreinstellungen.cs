/*
 * Builds the input-field trees for the health-insurance front end and writes the user's entries
 * back into the business case. GetGruppeBeendigungBestehenderVers makes a per-person group about
 * ending an existing insurance, and GetAntragErfassungsfelder assembles the application fields
 * through BT_BLAntragKrankenOF. SetWertAntrag walks the returned tree and writes print, analysis
 * and person values. It then passes each top-level node's children to one BT_BLAntragKrankenOF
 * instance, whose Daten replaces this object's Daten at the end. The Voreinstellungen and
 * Programmeinstellungen getters and setters map field keys to care-calculator defaults, to
 * Voreinstellungsdaten, and to the BeratungsbogenJN flag of the case extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.KrankenOF
{
  public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
  {

    #region Beendigung Ausgabe

    /// <summary>
    /// Ermittelt die Gruppe Beendigung bestehender Versicherung für die übergebene Person. (Erfassungsfelder mit
    /// Beendigungs-Berechnungsparametern)
    /// </summary>
    /// <param name="_kindZaehler">Muss bei Kind-Person mit
    /// einem Wert gefüllt werden, damit man den Dupletten-Partner-Index sicher bestimmen kann, bei diversen
    /// Aufrufen dieser Methode erfolgt der Aufruf zu jedem Kinddatensatz.</param>
    private BT_ErfassungsfeldInfo GetGruppeBeendigungBestehenderVers(BT_Person _person, int? _kindZaehler)
    {
      // The partner is used only to recognise the second person tab; it may be null, which the
      // index selection below checks before comparing.
      BT_Person kunde = getPartner();


      // The tab index is chosen in a fixed order: 1 for the person with VN_ID, 2 for the partner,
      // otherwise 2 plus the child counter (child counter 1 gives 3). A person matching VN_ID gets
      // 1 even if they are also the partner.
      int partnerIndex;
      if (_person.PartnerID == VN_ID) // Ist Versicherte Person Antragsteller? -> richtige TabID herausfinden
      {
        partnerIndex = 1;
      }
      else if (kunde != null && _person.PartnerID == kunde.PartnerID) // Ist Versicherte Person Versicherungsnehmer?
      {
        partnerIndex = 2;
      }
      else if (_kindZaehler != null)
      {
        partnerIndex = 2 + _kindZaehler.Value;
      }
      else
      {
        // Neither applicant, partner nor child counter gives no usable index, so the group cannot
        // be built.
        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
          BT_ST_Meldungsart.FehlerAllgemein, BT_ST_Meldung.Allgemein, "Fehler in GetGruppeBeendigungBestehenderVers: Index der Person " +
          (_person.PartnerID ?? String.Empty) + " konnte nicht ermittelt werden."));
      }

      BT_ErfassungsfeldInfo efiGruppeBeendigungBestehenderVers =
        BT_KrankenEfiFactory.GruppeBeendigungBestehenderVers(this.GetBezeichnungPersonFuerBeratungsbogen(_person,
        _kindZaehler), partnerIndex);

      #region Person in EFI schreiben

      // The group carries the person's PartnerID under the PartnerID key, replacing any list the
      // factory may have set.
      efiGruppeBeendigungBestehenderVers.DatenPaare = new List<BT_AuswahlEintrag<string>>
        {
          new BT_AuswahlEintrag<string>
            {
              Schluessel = BT_DatenPaarEnum.PartnerID.ToString(),
              Wert       = _person.PartnerID
            }
        };

      #endregion Person in EFI schreiben

      // The product may be null; the yes/no field then gets an empty product name.
      BT_KrankenProdukt krankenProdukt = this.KrankenProdukt(_person);

      #region Auswahl Beendigung

      BT_ErfassungsfeldInfo<bool?> auswahlBeendigungJN =
        BT_KrankenEfiFactory.BeendigungJNEfi(krankenProdukt != null ?
        krankenProdukt.GetWerbename() : String.Empty);

      // Passing the getter and setter binds the yes/no field to this person's consultation values,
      // for both reading and writing.
      auswahlBeendigungJN.AddTo(efiGruppeBeendigungBestehenderVers, _person, this.GetWertBeratungObj, SetWertBeratungObj);

      #endregion Auswahl Beendigung

      #region Latente Nachteile

      BT_ErfassungsfeldInfo efiNachteileUeberschrift = BT_KrankenEfiFactory.BeendigungNachteileUeberschriftEfi();
      // The heading is the single container for every disadvantage field, so one key is enough to
      // hide all of them, both initially and by the condition below.
      efiNachteileUeberschrift.AddTo(efiGruppeBeendigungBestehenderVers);

      BT_KrankenEfiFactory.BeendigungAbschlusskostenEfi().AddTo(efiNachteileUeberschrift, _person, this.GetWertBeratungObj,                                                            
                                                                false, SetWertBeratungObj);
      BT_KrankenEfiFactory.BeendigungVerlustAltersRueckstellungEfi().AddTo(efiNachteileUeberschrift, _person, this.GetWertBeratungObj,
                                                                           false,SetWertBeratungObj);
      BT_KrankenEfiFactory.BeendigungBeitragsrueckerstattungEfi().AddTo(efiNachteileUeberschrift, _person, this.GetWertBeratungObj,
                                                                        false, SetWertBeratungObj);

      #endregion Latente Nachteile

      #region Aktuelle Nachteile
      BT_KrankenEfiFactory.BeendigungWegfallRisikenEfi().AddTo(efiNachteileUeberschrift, _person, this.GetWertBeratungObj,
                                                               false, SetWertBeratungObj);
      BT_KrankenEfiFactory.BeendigungGesundheitspruefungEfi().AddTo(efiNachteileUeberschrift, _person,
                                                                    this.GetWertBeratungObj, false, SetWertBeratungObj);
      BT_KrankenEfiFactory.BeendigungHoehererBeitragEfi().AddTo(efiNachteileUeberschrift, _person,
                                                                this.GetWertBeratungObj, false, SetWertBeratungObj);
      BT_KrankenEfiFactory.BeendigungSteuerEfi().AddTo(efiNachteileUeberschrift, _person, this.GetWertBeratungObj,
                                                       false, SetWertBeratungObj);
      
      // Feld für freie Eingaben
      BT_KrankenEfiFactory.BeendigungFreieEingabeEfi().AddTo(efiNachteileUeberschrift, _person, GetWertBeratungObj, "",
                                                             SetWertBeratungObj);
      #endregion Aktuelle Nachteile

      // Only the first BT_Beratung in the additional case data is used; it may be null.
      BT_Beratung beratung = this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
      // The answer for the policyholder is read from BeratungBeendigungVersicherung, and the
      // answers for all other persons from the list of further persons matched by PartnerID.
      BT_Person versicherungsnehmer = getKunde();
      if (versicherungsnehmer != null && _person.PartnerID == versicherungsnehmer.PartnerID)
      {
        // The disadvantage block starts hidden unless SollVersicherungWeiterbestehen is explicitly
        // false; a missing consultation, a missing block, or a null or true value all hide it.
        if (beratung == null || beratung.BeratungBeendigungVersicherung == null ||
          beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen != false)
        {
          efiNachteileUeberschrift.AddUnsichtbarUndKeinSetter();
        }
      }
      else
      {
        // Same rule for other persons: the first list entry with this PartnerID decides, and a
        // missing entry hides the block.
        if (beratung == null || beratung.BeratungBeendigungVersicherungWeiterePersonen == null ||
          beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(
          _eintrag => _eintrag.PartnerID == _person.PartnerID) == null ||
          beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(
          _eintrag => _eintrag.PartnerID == _person.PartnerID).BeratungBeendigungVersicherung == null ||
          beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(
          _eintrag => _eintrag.PartnerID == _person.PartnerID).BeratungBeendigungVersicherung.
          SollVersicherungWeiterbestehen != false)
        {
          efiNachteileUeberschrift.AddUnsichtbarUndKeinSetter();
        }
      }

      // Bedingung für alle EFIs in GruppeBeendigungBestehenderVers
      List<string> schluesselEfiMitBedingung = new List<string> { efiNachteileUeberschrift.Schluessel };
      // At run time the heading is hidden and its setter skipped while the yes/no field's value
      // equals "False", the string form of false.ToString().
      efiGruppeBeendigungBestehenderVers.AddBedingung(
        BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(auswahlBeendigungJN.Schluessel, BT_Vergleich.Ist, false.ToString(),
        schluesselEfiMitBedingung));

      return efiGruppeBeendigungBestehenderVers;
    }

    #endregion Beendigung Ausgabe

    /// <summary>
    /// Sammelt alle Erfassungsfelder für Anträge.
    /// </summary>
    public virtual List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
    {
      List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();
      // The condition is equivalent to "not a glasses insurance": the second part can only be true
      // when the first already is.
      if (!Daten.IstBrilleVersicherung() || (Daten.IstTouch() && !Daten.IstBrilleVersicherung()))
      {
        // The module is determined from Daten before Daten.Modulname is compared.
        BL.Basis.BT_Basis.GetModul(Daten);
        if (Daten.Modulname == Global.Version.Modul.KV_VollZusatz.ToString())
        {
          // Only the VollZusatz subclass gets its module refreshed; for other subclasses the cast
          // yields null and the call is skipped.
          BT_VollZusatzOF vZOF = this as BT_VollZusatzOF;
          if (vZOF != null)
          {
            vZOF.getVollZusatzModul();
          }
        }
        // The start group wraps the whole application: at the end of this branch its KindInfos are
        // replaced by the application fields, so efis holds this one group plus any debug buttons.
        var startModulGruppe = BT_BasisOF.GetStartModulGruppe();
        efis.Add(startModulGruppe);
        var antragsErfassungsfelder =
          new BL.AntragKrankenOF.BT_BLAntragKrankenOF(Daten, AktuellerBenutzer).GetAntragErfassungsfelder(_pruefen);

        // Analysis fields go directly after GruppeBankdaten in GruppeAntragAllgemein. If
        // GruppeBankdaten is absent, FindIndex returns -1, and -1 + 1 inserts them at position 0.
        if (GetBeratungsbogenJn(Antrag) || IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer))
        {
          var gruppeAllgemein = antragsErfassungsfelder.FirstOrDefault(e => e.Schluessel == "GruppeAntragAllgemein");
          if (gruppeAllgemein != null)
          {
            gruppeAllgemein.KindInfos.InsertRange(
              gruppeAllgemein.KindInfos.FindIndex(k => k.Schluessel == "GruppeBankdaten") + 1,
              GetAnalyseErfassungsfelder(true));
          }
        }

        startModulGruppe.KindInfos = antragsErfassungsfelder;
      }
      else
      {
        // Glasses insurances get the application fields as a flat list, without the start group or
        // analysis fields.
        efis.AddRange(new BL.AntragKrankenOF.BT_BLAntragKrankenOF(Daten, AktuellerBenutzer).GetAntragErfassungsfelder(
          _pruefen));
      }

      // Debug buttons are appended last, and only when the method returns a group.
      var debugButtonsFuerAngebotsseite = GetDebugButtonsFuerAngebotsseite();
      if (debugButtonsFuerAngebotsseite != null)
      {
        efis.Add(debugButtonsFuerAngebotsseite);
      }

      return efis;
    }

    /// <summary>
    /// The base implementation ignores the Base64 input; subclasses may override it.
    /// </summary>
    public virtual void SetExterneDaten(string externeInformationenBase64codiert)
    {

    }
    
    /// <summary>
    /// The base implementation has no workflow and returns null.
    /// </summary>
    public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
    {
      return null;
    }

    /// <summary>
    /// Übernahme der Benutzereingaben in den Anbtrag. Nach der Übernahme ist der übergebene Geschäftsvorgang um die 
    /// erfassten Daten erweitert und auf DB geschrieben.
    /// </summary>
    public void SetWertAntrag(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      #region Druckausgabe

      // One helper instance collects the values from every top-level field; its Daten is taken
      // over after the loop.
      BL.AntragKrankenOF.BT_BLAntragKrankenOF antragKrankenOF =
        new BL.AntragKrankenOF.BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);

      // Each top-level field first has its expander content handled for print output and analysis;
      // afterwards all of its children go to the helper's SetWert, whether or not it is an
      // expander.
      foreach (var effi in _erfassungInfos)
      {
        if (effi.Schluessel == "ExpanderModulUeberschrift")
        {
          var kinder = effi.KindInfos;
          // The expander can be nested one level deep; an empty or missing list is skipped.
          if (kinder != null && kinder.Count > 0 && kinder[0].Schluessel == "ExpanderModulUeberschrift")
          {
            // With a nested expander, only the inner expander's children are scanned.
            kinder = kinder[0].KindInfos;
          }
          foreach (var efiinexpander in kinder ?? Enumerable.Empty<BT_ErfassungsfeldInfo>())
          {
            #region Druckausgabe

            // The two buttons are looked up before SetWertAngebotAusgabe runs. The break
            // afterwards leaves the loop over expander children, so children after this group are
            // not scanned here.
            if (efiinexpander.Schluessel == "GruppeAngebotsausgabe")
            {
              BT_ErfassungsfeldInfo buttonVVG = efiinexpander.KindInfos.SucheEfiMitAktualisiertenKindInfos(
                "ButtonDruckenVVGVerschluesselt");

              BT_ErfassungsfeldInfo buttoneMailVersandInf = efiinexpander.KindInfos.SucheEfiMitAktualisiertenKindInfos(
                "ButtonEmailVVGVerschluesseltSenden");
              SetWertAngebotAusgabe(efiinexpander.KindInfos);

              // VVG und eMailv auf Abschlussseite nur setzen, wenn das Recht vorhanden ist
              if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite) == true)
              {
                if (buttonVVG != null)
                {
                  if (Antrag.DokumentenauswahlAbschluss.Contains("VVG") == true)
                  {
                    Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.mailEingescannt;
                  }
                }
                else if (buttoneMailVersandInf != null)
                {
                  if (Antrag.DokumentenauswahlAbschluss.Contains("VVG") == true)
                  {
                    Antrag.BedingungUebergabeform = BT_ST_BedingungUebergabeform.EMail_03;
                  }
                }
              }
              break;
            }
            #endregion Druckausgabe
            // Within GruppeAntragAllgemein only the first GruppeAnalyse is processed, because of
            // the break below.
            if (efiinexpander.Schluessel == "GruppeAntragAllgemein")
            {
              foreach (var efiInGruppeAntragAllgemein in efiinexpander.KindInfos)
              {
                #region Analyse

                // Analyse in Antrag schreiben
                if (efiInGruppeAntragAllgemein.Schluessel == "GruppeAnalyse")
                {
                  foreach (var efiInGruppeAnalyse in efiInGruppeAntragAllgemein.KindInfos)
                  {
                    // Current health-insurance fields are written to the customer as a person
                    // before SetWertAnalyse handles the whole analysis group.
                    if (efiInGruppeAnalyse.Schluessel == "GruppeDerzeitigeKV")
                    {
                      foreach (var efiInGruppeDerzeitigeKV in efiInGruppeAnalyse.KindInfos)
                      {
                        SetWertPerson(efiInGruppeDerzeitigeKV, KundeAlsPerson);
                      }
                    }
                  }

                  SetWertAnalyse(efiInGruppeAntragAllgemein);
                  break;
                }

                #endregion Analyse
              }
            }
          }
        }
        // Runs for every top-level field, including expanders already handled above, so the helper
        // sees all entries.
        antragKrankenOF.SetWert(effi.KindInfos);
      }

      // Adopting the helper's Daten makes the written values visible to later reads on this
      // object.
      Daten = antragKrankenOF.Daten;

      #endregion Druckausgabe
    }

    public virtual List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder()
    {
      return new List<BT_ErfassungsfeldInfo>();
    }

    public virtual object GetWertVoreinstellungenObj(BT_ErfassungsfeldInfo _efi, object _biproObj)
    {
      return this.GetWertVoreinstellungen(_efi, _biproObj);
    }

    /// <summary>
    /// Gibt mithilfe des Schlüssels und des biproObj-Wertes den Wert aus.
    /// </summary>
    public object GetWertVoreinstellungen(BT_ErfassungsfeldInfo _efi, object _biproObj)
    {
      #region Pflegerechner Voreinstellung

      // A federal state enum is returned as its name, before any key is examined.
      if (_biproObj is BT_ST_Bundesland)
      {
        return _biproObj.ToString();
      }

      BT_PflegerechnerDaten pflegeDaten = _biproObj as BT_PflegerechnerDaten;

      // The field's generic type decides the result for PflegeTagessatzFest: a bool field gets the
      // flag (null becomes false), a string field gets "Standard" or "Kein".
      var efi = _efi as BT_ErfassungsfeldInfo<bool?>;
      var fli = _efi as BT_ErfassungsfeldInfo<string>;

      switch (_efi.Schluessel)
      {
        case "AngebotMitAnalyse":
        {
          // Without a BT_TAAErweiterung the case breaks out and the method returns null.
          BT_TAAErweiterung taaErweiterung = Daten.Erweiterung as BT_TAAErweiterung;

          if (taaErweiterung != null)
          {
            return taaErweiterung.BeratungsbogenJN;
          }
          break;
        }
        case "PflegeTagessatzFest":
        {
          if (pflegeDaten == null)
          {
            return null;
          }
          if (efi != null)
          {
            return pflegeDaten.TagessaetzeFestJN ?? false;
          }
          else if (fli != null)
          {
            if (pflegeDaten.TagessaetzeFestJN == true)
            {
              return "Standard";
            }
            return "Kein";
          }
          break;
        }
        // The fixed values depend only on care-calculator data being passed, not on its contents;
        // the (int?) cast lets the conditional mix null and a number. Adult and child keys use the
        // same values: 18, 24, 18 and 0.
        case "FesteinstellungPTF1":
        {
          return (pflegeDaten == null) ? null : (int?) 18;
        }
        case "FesteinstellungPTF2":
        {
          return (pflegeDaten == null) ? null : (int?) 24;
        }
        case "FesteinstellungPTF3":
        {
          return (pflegeDaten == null) ? null : (int?) 18;
        }
        case "FesteinstellungPTS":
        {
          return (pflegeDaten == null) ? null : (int?) 0;
        }
        case "PflegeUebergangsalterKind":
        {
          if (pflegeDaten == null)
          {
            return null;
          }
          // An unset transition age defaults to 16.
          return pflegeDaten.UebergangsalterKind ?? 16;
        }
        case "FesteinstellungPTF1Kind":
        {
          return (pflegeDaten == null) ? null : (int?) 18;
        }
        case "FesteinstellungPTF2Kind":
        {
          return (pflegeDaten == null) ? null : (int?) 24;
        }
        case "FesteinstellungPTF3Kind":
        {
          return (pflegeDaten == null) ? null : (int?) 18;
        }
        case "FesteinstellungPTSKind":
        {
          return (pflegeDaten == null) ? null : (int?) 0;
        }
      }

      #endregion

      return null;
    }

    /// <summary>
    /// Liest aus dem Geschäftsvorgang die benötigten Werte aus und gibt diese zurück.
    /// </summary>
    public object GetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _erfassungsfeldInfo)
    {
      if (_erfassungsfeldInfo == null)
      {
        return null;
      }

      switch (_erfassungsfeldInfo.Schluessel)
      {
        case "BeratungsbogenVoreinstellungTabAllgemein":
          BT_GeschaeftsvorgangErweiterung oTaaErweiterung = Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
          if (oTaaErweiterung == null)
          {
            return null;
          }
          // Without a broker or outside self-brokerage, the stored flag is returned. With
          // self-brokerage, SetBeratungsbogenJN(true) runs and the field is marked display-only
          // before the flag is read.
          if (AktuellerVermittler == null || AktuellerVermittler.Vertriebsweg != BT_ST_Vertriebsweg.Selbstvermittlung)
          {
            return oTaaErweiterung.BeratungsbogenJN;
          }
          else
          {
            this.SetBeratungsbogenJN(true);
            _erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            return oTaaErweiterung.BeratungsbogenJN;
          }
        case "EinstiegAngebotPlusJN":
          // These keys return null when no Voreinstellungsdaten are loaded; the object casts below
          // let a value and null share one conditional.
          return this.Voreinstellungsdaten == null ? null : this.Voreinstellungsdaten.EinstiegAngebotPlus;
        case "ScanAntraegeVoreinstellung":
          return this.Voreinstellungsdaten == null ? null : this.Voreinstellungsdaten.ScanAntrag;
        case "RisikozuschlaegeJN":
          // Like the two cases above, these return null when no Voreinstellungsdaten are loaded.
          return this.Voreinstellungsdaten == null ? null : (object) this.Voreinstellungsdaten.ManuellerRisikozuschlag;
        case "UmfangAusgabe":
          return this.Voreinstellungsdaten == null ? null : (object) this.Voreinstellungsdaten.UmfangAusgabe;
        default:
          return null;
      }
    }

    public BT_ErfassungsfeldInfo GetButtonZeileZuruecksetzen()
    {
      // A group of type Leer holds exactly one reset button, which starts a new line and starts as
      // false.
      BT_ErfassungsfeldInfo gruppeButtonZeile =
        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
      gruppeButtonZeile.Typ = BT_Typ.Leer;

      BT_ErfassungsfeldInfo<bool?> buttonZuruecksetzen = BT_ErfassungsfeldFabrik.InfoBool("ButtonZuruecksetzen",
                                                                                          "Zurücksetzen");
      buttonZuruecksetzen.Typ = BT_Typ.NeueZeile;
      buttonZuruecksetzen.Wert = false;
      

      gruppeButtonZeile.Add(buttonZuruecksetzen);

      return gruppeButtonZeile;
    }


    public virtual void SetWertVoreinstellungenObj(BT_ErfassungsfeldInfo _efi, object _biproObj)
    {
      this.SetWertVoreinstellungen(_efi, _biproObj);
    }

    /// <summary>
    /// The bipro object is ignored; only the field's own value is used.
    /// </summary>
    public void SetWertProgrammeinstellungenObj(BT_ErfassungsfeldInfo _inf, object _biproObj)
    {
      this.SetWertProgrammeinstellungen(_inf);
    }

    /// <summary>
    /// Each key here matches a getter case in GetWertProgrammeinstellungen; unknown keys and a null
    /// field are ignored.
    /// </summary>
    public virtual void SetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
    {
      if (_erfassungInfo == null)
      {
        return;
      }

      switch (_erfassungInfo.Schluessel)
      {
        case "EinstiegAngebotPlusJN":
          SetVoreinstellungEinstiegAngebotPlusJN(_erfassungInfo);
          break;
        case "BeratungsbogenVoreinstellungTabAllgemein":
          SetBeratungsbogenJN(_erfassungInfo.WertBool());
          break;
        case "ScanAntraegeVoreinstellung":
          // Unlike the other keys, the scan setting is written straight into Voreinstellungsdaten
          // instead of through a helper method.
          Voreinstellungsdaten.ScanAntrag = _erfassungInfo.WertBool();
          break;
        case "UmfangAusgabe":
          SetVoreinstellungUmfangAusgabe(_erfassungInfo);
          break;
        case "RisikozuschlaegeJN":
          SetVoreinstellungManuelleRisikozuschlaege(_erfassungInfo);
          break;
      }
    }

    /// <summary>
    /// Empty hook for subclasses; the base class stores nothing.
    /// </summary>
    protected virtual void SetVoreinstellungenInBipro(string _schluesselEfi,
                                                          string _wertEfi, string _varianteString = null)
    {

    }
  }




}
