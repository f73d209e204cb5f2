/*
 * Moves values from the tree of entry fields (BT_ErfassungsfeldInfo with nested KindInfos) into
 * the pension data model, and builds the program-settings fields of the 'Allgemein' tab. SetWert
 * walks the top-level tab fields and links parents to children. It hands each tab by key to a tab
 * setter and finally applies the tariff generation to the sales product. SetWertBuz and GetWertBuz
 * cover the BUZ, occupation and scoring fields of the insured person and pass all other keys to
 * BLLebenOF. State shared across calls includes Daten, VoreinstellungsInfos,
 * BLLebenOF.WarSchonAufProdukt and TAA.Berechnungsmodus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.AntragLebenOF;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
  {
  /// <summary>
  /// Klasse zum Verwalten der Oberflaeche(n) für Pensionsrechner
  /// </summary>
  public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
  {
    #region Set-Methoden amtliches Muster
    ///<inheritdoc />
    public void SetWertBuz(BT_ErfassungsfeldInfo efi)
      {
      // Fields without a value, or flagged not to call their setter, leave the model unchanged.
      if ( !efi.HatWert() || efi.IstSetterNichtAufrufen() )
        {
        return;
        }

      BT_Produkt produkt = BavProdukt();
      BT_Person person = VersichertePerson;
      // The product is fetched first, but nothing is written unless an insured person exists.
      if ( person == null )
        {
        return;
        }

      switch ( efi.Schluessel )
        {
        case "BuZusatzversicherung":

          // The checkbox is compared with the current state, so only a change creates or deletes a
          // BUZ. Sending true while a BUZ exists does nothing, and a null value counts as false.
          bool hatBUZ = (produkt.GetBUZen().Count > 0);
          bool wertBUZ = efi.WertBool() ?? false;
          if ( wertBUZ && !hatBUZ )
            {
            //BUZ erzeugen
            BT_ZVS_Buz.ErzeugeBuz(produkt, person);
            }
          else if ( !wertBUZ && hatBUZ )
            {
            //Immer erst das eine löschen
            BT_ZVS_Buz.LoescheBuz(produkt, person);
            // Invalide Pension entfernen
            if ( IstPensionszusage && BT_ZusageArtInfo.IstBolz(produkt) )
              {
              // After the BUZ is deleted, a Pensionszusage whose product passes
              // BT_ZusageArtInfo.IstBolz also loses every BT_InvalidenVersorgung entry. A null
              // from GetZusage skips the removal.
              BT_Zusage zusage = GetZusage(false);
              zusage?.Versorgung.RemoveAll(x => x is BT_InvalidenVersorgung);
              }
            }
          break;
        case "Berufsstand":
          BT_BerufsstandInfo.FuelleBipro(efi.WertText(), person);
          break;
        case "Beruf":
          SetWertPersonObj(efi, person);
          break;
        case "ErmittlungsartBerufsgruppe":
          BT_ErmittlungsartBerufsgruppeInfo.FuelleBipro(produkt, person, efi.WertText());
          break;
        case "EingabeBerufsgruppe":
          BT_BerufsgruppeInfo.FuelleBipro(produkt, person, efi.WertText());
          break;

        // These five person attributes go through BLLebenOF's setter, whereas "Beruf" uses this
        // class's own SetWertPersonObj.
        case "HoechsteBerufsausbildung":
        case "HoechsterBildungsabschluss":
        case "AnteilBuerotaetigkeit":
        case "Leitungsfunktion":
        case "Nikotinkonsum":
          BLLebenOF.setWertPersonObj(efi, person);
          break;
        case "BuzVersicherungsschutz":
          {
            // The protection value and the current surplus choice are captured before the new
            // value is written, so a change can be detected afterwards.
            var alterBuzVersicherungsschutz = BT_BUVersicherungsSchutzInfo.Create(produkt, person, BLLebenOF.AlleBuzAuspraegungen);
            BT_ErfassungsfeldInfo<string> ueberschussInfo = new() { Schluessel = "UeberschussAusBuz" };
            var alterBuzUeberschuss = BLLebenOF.GetWertZvs(ueberschussInfo, new Tuple<BT_Produkt, BT_Person>(produkt, person)) as string;

            BLLebenOF.SetWertInZvsObj(efi, person);

            var neuerBuzVersicherungsschutz = BT_BUVersicherungsSchutzInfo.Create(produkt, person, BLLebenOF.AlleBuzAuspraegungen);

            // Only when the protection changed and a surplus was set is the surplus list rebuilt
            // for the product. The old surplus is kept if the new list still offers it and cleared
            // otherwise. Example: old value "A" missing from the rebuilt list leads to null being
            // written.
            if ( alterBuzVersicherungsschutz != neuerBuzVersicherungsschutz && !String.IsNullOrWhiteSpace(alterBuzUeberschuss) )
              {
              ueberschussInfo = BT_BavEFIs.UeberschuesseBuz(produkt, AktuellerBenutzer);
              if ( ueberschussInfo.AuswahlListe.Any(rl => rl.Wert == alterBuzUeberschuss) )
                {
                ueberschussInfo.Wert = alterBuzUeberschuss;
                }
              else
                {
                ueberschussInfo.Wert = null;
                }
              BLLebenOF.SetWertFuerPersonInZVS(ueberschussInfo, new Tuple<BT_Produkt, BT_Person>(produkt, person));
              }
          }
          break;
        default:
          // Any other key is written into the person's additional-insurance objects by BLLebenOF.
          BLLebenOF.SetWertInZvsObj(efi, person);
          break;
        }
      }
    /// <summary>
    /// Werte aus Bipro in Erfassungsfelder schreiben
    /// </summary>
    /// <param name="efi">Auszulesendes Erfassungsfeld</param>
    /// <returns>Erfassungsfeld (muss eingefügt sein), null möglich</returns>
    protected object GetWertBuz(BT_ErfassungsfeldInfo efi)
      {
      BT_Person person = VersichertePerson;
      if ( person == null )
        {
        return null;
        }

      switch ( efi.Schluessel )
        {
        case "BuZusatzversicherung":
          // The check reads LebenProdukt, while SetWertBuz creates and deletes BUZ on
          // BavProdukt().
          if ( LebenProdukt.GetBUZen().Count > 0 )
            {
            return true;
            }
          else
            {
            return false;
            }

        case "BTScoringAngabenJN":
        case "BGScoringTaetigkeit":
        case "BGScoringBeruflicheStellung":
        case "BGScoringBerufsausbildung":
        case "BGScoringNikotinkonsum":
          // The scoring call's result is not returned, so these keys fall through to the final
          // return null.
          BLLebenOF.GetWertBGScoring(efi, LebenProdukt.GetArbeitskraftAbsicherungen(ErlaubteBuzAuspraegungen, person));
          break;

        case "AnzahlVollzeitMitarbeiter":
          // Returns null when the person has no Berufstaetigkeit.
          return person.Berufstaetigkeit?.Mitarbeiteranzahl;

        default:
          return BLLebenOF.GetWertZvsObj(efi, person);
        }
      return null;
      }

    ///<inheritdoc />
    public virtual void SetWert(List<BT_ErfassungsfeldInfo> _tabEfis)
      {
      // Datenstruktur prüfen
      if ( _tabEfis == null || !_tabEfis.Any() )
        {
        return;
        }

      string txt = Efis2Txt4Dynatrace(_tabEfis);

      // A Button-typed field anywhere in the tree counts as the reset button and rebuilds the
      // preset data before any tab is processed.
      if ( zuruecksetzenButtonWurdeGedrueckt(_tabEfis) && VoreinstellungsInfos != null )
        {
        VoreinstellungsInfos.DatenNeuErstellen();
        }

      // Abarbeitung für alle Erfassungsfelder
      Reset();
      // Reset() runs once before the loop. SetElternKindBeziehung must run before KindInfos is
      // checked, and tabs without children are skipped, so every later tab has at least one child.
      foreach ( BT_ErfassungsfeldInfo tabEfi in _tabEfis )
        {
        tabEfi.SetElternKindBeziehung();
        if ( tabEfi.KindInfos.Count == 0 )
          {
          continue;
          }

        // Outside the analysis calculator, VoreinstellungsInfos is created once from the whole
        // list and reused on later calls.
        if ( !IstAnalyseRechner )
          {
          //Voreinstellungsdaten auslesen
          if ( VoreinstellungsInfos == null )
            {
            VoreinstellungsInfos = new BT_Voreinstellungen(this, _tabEfis);
            }
          BT_ErfassungsfeldInfo efiGruppeVoreinstellungen = _tabEfis
                                                            .FirstOrDefault(x => x.Schluessel == "Allgemein")?
                                                            .KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeVoreinstellungen");
          }



        switch ( tabEfi.Schluessel )
          {
          case "Allgemein":
            SetWertAllgemein(tabEfi);
            break;
          case "Rechner":
          case "Produkt":
            // In the compact calculator the Rechner and Produkt tabs both go to SetWertKompaktTab,
            // but only if either tab has updated children. When both tabs are present and one
            // changed, the result is cleared and the compact setter runs once per tab.
            if ( TAA != null && TAA.IstKompaktRechner() )
              {
              if ( MussKompaktSetterAufrufen(_tabEfis) )
                {
                LoescheErgebnis();
                SetWertKompaktTab(tabEfi);
                }
              }
            else
              {
              // Otherwise a changed child marks the product tab as visited and clears the result,
              // while SetWertProdukt runs in every case.
              if ( tabEfi.IstKindAktualisiert() )
                {
                BLLebenOF.WarSchonAufProdukt = true;
                LoescheErgebnis();
                }
              SetWertProdukt(tabEfi);
              }

            // Without TAA there is no calculation mode to set, so processing moves on to the next
            // tab.
            if ( TAA == null )
              {
              continue;
              }

            // The mode becomes Ergaenzung when ButtonWeitereEingaben has updated children, or in
            // the compact calculator once the product tab has been visited.
            if ( _tabEfis.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false) != null )
              {
              // Button zum Aufruf der Ergänzung wurde bedient
              TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Ergaenzung;
              }

            if ( TAA.IstKompaktRechner() && BLLebenOF.WarSchonAufProdukt )
              {
              // after input to produc, valuation does immediately continue
              TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Ergaenzung;
              }

            break;
          case "Analyse":
            // Unlike the other tabs, Analyse hands each child separately to SetWertAnalyse.
            if ( tabEfi.IstKindAktualisiert() )
              {
              WarSchonAufAnalyse = true;
              }
            foreach ( BT_ErfassungsfeldInfo childTabEfi in tabEfi.KindInfos )
              {
              SetWertAnalyse(childTabEfi);
              }

            break;
          case "Ausgabe":
            // The offer setter runs only on updated or deleted children, while
            // BereinigeAntragsFragen runs every time the tab appears.
            if ( tabEfi.IstKindAktualisiert() || tabEfi.IstKindDatenLoeschen() )
              {
              SetWertAngebot(tabEfi);
              }

            BereinigeAntragsFragen();
            break;
          case "Antrag":
            SetWertAntrag(tabEfi);
            break;
          case "Gesundheit":
            if ( BLLebenOF != null )
              {
              BLLebenOF.SetWert(tabEfi.KindInfos);
              }
            break;
          case "Beratung":
            SetWertBeratung(tabEfi);
            break;
          case "Abschluss":
            BasisOF.SetWert(tabEfi.KindInfos, VvgEmailPartner);

            // FirstOrDefault cannot be null here because childless tabs were skipped. A leading
            // ExpanderModulUeberschrift wrapper is unwrapped for BLLebenOF but not for BasisOF.
            BLLebenOF?.SetWertTabAusgabe(tabEfi.KindInfos.FirstOrDefault().Schluessel == "ExpanderModulUeberschrift"
                                                                                                      ? tabEfi.KindInfos.FirstOrDefault().KindInfos
                                                                                                      : tabEfi.KindInfos);
            SetWertAbschluss(tabEfi);
            break;
          }
        }

      // After all tabs the tariff generation is applied, and the preset rebuild flag is cleared.
      if ( VerkaufsProdukt != null )
        {
        VerkaufsProdukt.SetTarifgeneration(AktuelleTarifgeneration);
        }
      voreinstellungsBlMussNeuErzeugtWerden = false;
      }

    /// <summary>
    /// Textdarstellung der Erfassungsfelder
    /// </summary>
    /// <param name="tabEfis">Erfassungsfelder</param>
    /// <returns>Text der Erfassungsfelder</returns>
    static string Efis2Txt4Dynatrace(IEnumerable<BT_ErfassungsfeldInfo> tabEfis)
      {
      // Builds one line per tab in the form "TAB (n): key - child (grandchild - grandchild)". Here
      // n counts every node below the tab, though only two levels are listed, and null keys print
      // as "<leer>". Example: tab A with child B holding C and D gives "TAB (4): A - B (C - D)".
      // An empty input returns null.
      string textFuerTabEfis = null;

      foreach ( var efi in tabEfis )
        {
        // " \n" is inserted before every tab after the first.
        if ( !String.IsNullOrWhiteSpace(textFuerTabEfis) )
          {
          textFuerTabEfis += " \n";
          }

        int anzahlEfis = AnzahlEfis(efi);

        if ( String.IsNullOrWhiteSpace(textFuerTabEfis) )
          {
          textFuerTabEfis = "TAB (" + anzahlEfis + "): " + (efi.Schluessel ?? "<leer>");
          }
        else
          {
          textFuerTabEfis += "TAB (" + anzahlEfis + "): " + (efi.Schluessel ?? "<leer>");
          }

        if ( efi.KindInfos.Any() )
          {
          foreach ( var kind in efi.KindInfos )
            {
            textFuerTabEfis += " - " + (kind.Schluessel ?? "<leer>");
            if ( kind.KindInfos.Any() )
              {
              var kindKindAlsStr = (string) null;
              foreach ( var kindKind in kind.KindInfos )
                {
                if ( String.IsNullOrWhiteSpace(kindKindAlsStr) )
                  {
                  kindKindAlsStr = " (" + (kindKind.Schluessel ?? "<leer>");
                  continue;
                  }
                kindKindAlsStr += " - " + (kindKind.Schluessel ?? "<leer>");
                }
              textFuerTabEfis += kindKindAlsStr + ")";
              }
            }
          }
        }

      return textFuerTabEfis;
      }

    /// <summary>
    /// Counts the field itself plus all descendants recursively; a leaf counts as 1.
    /// </summary>
    static int AnzahlEfis(BT_ErfassungsfeldInfo efi)
    {
      int anzahl = 1;
      if (efi.KindInfos.Any())
      {
        foreach (var kind in efi.KindInfos)
        {
          anzahl += AnzahlEfis(kind);
        }
      }
      return anzahl;
    }
    

    /// <summary>
    /// True when the list holds a Rechner or Produkt tab with updated children; a missing tab
    /// counts as unchanged.
    /// </summary>
    private bool MussKompaktSetterAufrufen(List<BT_ErfassungsfeldInfo> _tabEfis)
      {
      BT_ErfassungsfeldInfo gruppeRechner = _tabEfis.FirstOrDefault(x => x.Schluessel == "Rechner");
      BT_ErfassungsfeldInfo gruppeProdukt = _tabEfis.FirstOrDefault(x => x.Schluessel == "Produkt");

      return (gruppeRechner != null && gruppeRechner.IstKindAktualisiert()) ||
             (gruppeProdukt != null && gruppeProdukt.IstKindAktualisiert());
      }

    /// <summary>
    /// Setzen von Werten in Tab 'Antrag'
    /// </summary>
    /// <param name="tabEfi">Tabellarisches Erfassungsfeld von Tab 'Antrag' mit Werten</param>
    protected void SetWertAntrag(BT_ErfassungsfeldInfo tabEfi)
      {
      // A new application object is built on each call from Daten and the CompassWS right. A
      // single ExpanderModulUeberschrift wrapper is unwrapped, and Daten is then taken back from
      // that object.
      BT_BLAntragLebenOF lebenAntragOF = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
      if ( tabEfi.KindInfos.Count == 1 && tabEfi.KindInfos[ 0 ].Schluessel == "ExpanderModulUeberschrift" )
        {
        lebenAntragOF.SetWert(tabEfi.KindInfos[ 0 ].KindInfos);
        }
      else
        {
        lebenAntragOF.SetWert(tabEfi.KindInfos);
        }
      Daten = lebenAntragOF.Daten;
      }

    /// <summary>
    /// Setzen von Werten im Tab 'Abschluss'
    /// </summary>
    /// <param name="erfassungInfos">Erfassungsfelder</param>
    protected virtual void SetWertAbschluss(BT_ErfassungsfeldInfo erfassungInfos)
      {
      // General application data of the Abschluss tab is written through a temporary BT_BLAntragOF
      // built on the current Daten.
      var ol = new BT_BLAntragOF { Daten = Daten };
      ol.SetWertAllgAntragsdaten(erfassungInfos.KindInfos);
      }

    /// <summary>
    /// Depth-first search that stops at the first field of type Button at any level, whatever its
    /// key. An empty list returns false.
    /// </summary>
    private bool zuruecksetzenButtonWurdeGedrueckt(List<BT_ErfassungsfeldInfo> efiListe)
      {
      bool isZurueckSetzen = false;
      foreach (var efi in efiListe)
      {
        if (efi.Typ == BT_Typ.Button)
        {
          isZurueckSetzen = true;
        }
        else
        {
          isZurueckSetzen = zuruecksetzenButtonWurdeGedrueckt(efi.KindInfos);
        }
        if (isZurueckSetzen)
        {
          break;
        }
      }

      return isZurueckSetzen;
    }

    /// <inheritdoc />
    public List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
      {
      // The result starts with the user-control group, into which the program-settings group is
      // inserted.
      var tabEfis = new List<BT_ErfassungsfeldInfo> { BT_BasisOF.GetGruppeBenutzersteuerung() };
      AddProgrammeinstellungenEfis(tabEfis[ 0 ]);

      // The analysis calculator appends the preset group as returned. Other calculators append it
      // only if it exists and the product is not Pensionskasse-Mitarbeiter, first making its
      // DatenEfis optional and removing its "Fehler" fields.
      if ( IstAnalyseRechner )
        {
        BT_ErfassungsfeldInfo voreinstellungen = GetVoreinstellungsEfis(_pruefen);
        tabEfis.Add(voreinstellungen);
        }
      else if ( !BavProdukt().IstPensionskasseMitarbeiter() )
        {
        BT_ErfassungsfeldInfo voreinstellungen = GetVoreinstellungsEfis(_pruefen);
        if ( voreinstellungen != null )
          {
          var datenEfis = voreinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == "DatenEfis");
          if ( datenEfis != null )
            {
            datenEfis.SetPflichtfeldFuerAlle(false);
            EntferneFehlermeldungen(datenEfis);
            }
          tabEfis.Add(voreinstellungen);
          }
        }
      return tabEfis;
      }

    /// <summary>
    /// gibt die Ergebnisliste zurück, die im Existenzfall immer im Kopfbereich angezeigt wird
    /// </summary>
    /// <param name="efis">die normalen Erfassungsfelder, die in den Kopfbereich hinzugefügt werden müssen</param>
    /// <returns>Die Ergebnisliste für die Kopfregion</returns>
    public List<BT_ErfassungsfeldInfo> KopfEfiFuerTouchDrueberBauen(List<BT_ErfassungsfeldInfo> efis)
      {
      // The given fields become children of the first element of the module-heading expander list.
      List<BT_ErfassungsfeldInfo> kopfEfis = BT_BasisOF.GetExpanderListeModulUeberschrift(GetModul(Daten));

      kopfEfis[ 0 ].KindInfos.AddRange(efis);

      return kopfEfis;
      }

    private void EntferneFehlermeldungen(BT_ErfassungsfeldInfo efi)
      {
      // "Fehler" children are removed before recursing, so removed fields are never visited; this
      // applies at every depth.
      efi.KindInfos.RemoveAll(x => x.Schluessel == "Fehler");

      efi.KindInfos.ForEach(x => EntferneFehlermeldungen(x));
      }

    /// <summary>
    /// Fügt dem Abschnitt 'Allgemein' die 'Programmeinstellungen' hinzu
    /// </summary>
    /// <param name="efiGruppe">Erfassungsfeld in welches die 'Programmeinstellungen' gesetzt werden sollen</param>
    protected void AddProgrammeinstellungenEfis(BT_ErfassungsfeldInfo efiGruppe)
      {
      if ( efiGruppe == null )
        {
        throw new ArgumentNullException(nameof( efiGruppe ), @"interner Fehler: BavOF.AddProgrammeinstellungenEfis(..) benötigt gültiges Expander-Erfassungsfeld");
        }

      BT_Produkt produkt = BavProdukt();

      BT_ErfassungsfeldInfo efiProgrammeinstellungen = new BT_ErfassungsfeldInfo
        {
        Schluessel = "GruppeProgrammeinstellungen",
        AnzeigeText = "Programmeinstellungen",
        Kennzeichen = BT_Kennzeichen.ExpanderAufklappen | BT_Kennzeichen.Expander
        };
      // The group is attached to the parent, expanded, before its fields are added to it.
      efiGruppe.Add(efiProgrammeinstellungen);

      //Einstiegsmodus
      if ( !IstAnalyseRechner && !produkt.IstPensionskasseMitarbeiter() && !produkt.IstWertkonto() )
        {
        BT_ErfassungsfeldInfo<bool?> efiEinstiegAngebotPlus = new BT_ErfassungsfeldInfo<bool?>
          {
          Schluessel = "EinstiegAngebotPlusJN",
          AnzeigeText = "Einstieg mit VersorgungPlus",
          UpdateNoetig = true,
          PflichtFeld = true,
          StandardWert = false
          };
        // Each settings field is registered with the shared program-settings getter and setter and
        // its own default value.
        efiEinstiegAngebotPlus.AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, efiEinstiegAngebotPlus.StandardWert, SetWertProgrammeinstellungen, true);
        }
      //AnalyseBestehendeBavJN
      BT_ErfassungsfeldInfo<bool?> efiAnalyseBestehendeBav = new BT_ErfassungsfeldInfo<bool?>
        {
        Schluessel = "AnalyseBestehendeBavJN",
        AnzeigeText = "Vorhandene bAV berücksichtigen",
        PflichtFeld = true,
        StandardWert = false
        };
      efiAnalyseBestehendeBav.AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, efiAnalyseBestehendeBav.StandardWert, SetWertProgrammeinstellungen, true);

      //AnalyseErfassungDetailliert
      BT_ErfassungsfeldInfo<bool?> efiAnalyseErfassungDetailliert = new BT_ErfassungsfeldInfo<bool?>
        {
        Schluessel = "AnalyseErfassungDetailliertJN",
        AnzeigeText = "Ausführliche Erfassung (Experten-Version Steuer/SV)",
        PflichtFeld = true,
        StandardWert = false
        };
      efiAnalyseErfassungDetailliert.AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, efiAnalyseErfassungDetailliert.StandardWert, SetWertProgrammeinstellungen, true);

      //SteuerlicheAnalyseDetailliert
      BT_ErfassungsfeldInfo<bool?> efiSteuerlicheAnalyseDetailliert = new BT_ErfassungsfeldInfo<bool?>
        {
        Schluessel = "SteuerlicheAnalyseDetailliertJN",
        AnzeigeText = "Ausführliche Bildschirmausgabe (Steuer/SV)",
        PflichtFeld = true,
        StandardWert = false
        };
      efiSteuerlicheAnalyseDetailliert.AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, efiSteuerlicheAnalyseDetailliert.StandardWert, SetWertProgrammeinstellungen, true);

      if ( IstAnalyseRechner )
        {
        // The analysis calculator also turns on calculation with a tariff offer in Daten.
        Daten.SetBerechnungMitTarifangebot(true);
        }

      //Beratungsbogen mit im Expander für Programmeinstellungen aufnehmen - Beratungsbogen für Tab Allgemein
      if ( AktuellerVermittler.Vertriebsweg != BT_ST_Vertriebsweg.Vermittler )
        {
        // Any sales channel other than Vermittler sets the Beratungsbogen flag for the Allgemein
        // tab.
        Programmeinstellung.BeratungsbogenJN_TabAllgemein = true;
        }

      //Beratungsbogen mit im Expander für Programmeinstellungen aufnehmen - Beratungsbogen für Tab Allgemein
      BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
                        .AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
      // The second Beratungsbogen field is built from the group itself and is registered with a
      // getter only.
      BT_BasisEfiFactory.GetZweitesBeratungsbogenVoreinstellungsEfi(efiProgrammeinstellungen)
                        .AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen);

      //ScanAntragsdaten
      if ( produkt == null || ( !IstUKasse && !produkt.IstPensionskasseMitarbeiter() && !produkt.IstWertkonto() ) )
        {
        // The scan field appears when there is no product, or for non-UKasse products that are
        // neither Pensionskasse-Mitarbeiter nor Wertkonto.
        BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung)
                          .AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
        }

      //VoreinstellungManuellerRisikozuschlagBav
      if ( !IstAnalyseRechner && produkt != null && !produkt.IstPensionskasseMitarbeiter() && !produkt.IstWertkonto() )
        {
        // The manual risk surcharge field needs a product and is left out for the analysis
        // calculator, Pensionskasse-Mitarbeiter and Wertkonto.
        BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagBavEFI.AddTo(efiProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
        }
      }

    private BT_ErfassungsfeldInfo<string> AddEfiBundeslandWohnort(BT_ErfassungsfeldInfo expander)
      {
      // Optional state field for residence, defaulting to the string form of NordrheinWestfalen_NW
      // and wired to the preset getter and setter. It is returned so the caller can change it
      // further.
      BT_ErfassungsfeldInfo<string> efiBundeslandWohnort = new BT_ErfassungsfeldInfo<string>
        {
        Schluessel="AnalyseBundeslandWohnort",
        AnzeigeText = "Bundesland Wohnort",
        AuswahlListe = BT_Auswahllisten.Bundeslaender,
        PflichtFeld = false,
        StandardWert = BT_ST_Bundesland.NordrheinWestfalen_NW.ToString()
        };
      efiBundeslandWohnort.AddTo(expander, GetWertVoreinstellungen, efiBundeslandWohnort.StandardWert, SetWertVoreinstellungen, true);

      return efiBundeslandWohnort;
      }

    private BT_ErfassungsfeldInfo<string> AddEfiBundeslandArbeitsort(BT_ErfassungsfeldInfo expander)
      {
      // Same setup as the residence field, but under the key AnalyseBundeslandArbeit for the place
      // of work.
      BT_ErfassungsfeldInfo<string> efiBundeslandArbeitsort = new BT_ErfassungsfeldInfo<string>
        {
        Schluessel = "AnalyseBundeslandArbeit",
        AnzeigeText = "Bundesland Arbeitsstätte",
        AuswahlListe = BT_Auswahllisten.Bundeslaender,
        PflichtFeld = false,
        StandardWert =BT_ST_Bundesland.NordrheinWestfalen_NW.ToString()
        };
      efiBundeslandArbeitsort.AddTo(expander, GetWertVoreinstellungen, efiBundeslandArbeitsort.StandardWert, SetWertVoreinstellungen, true);

      return efiBundeslandArbeitsort;
      }
    #endregion
    }
  }
