/*
 * Builds field descriptions for page controls: a Save/PDF button row for the preview page and,
 * only for users with the developer-view right, a debug button row. It also answers value lookups
 * for the offer-output page and checks whether a given document is requested for a given product
 * building block. All of these read state inherited from the class (Daten, Antrag,
 * KrankenProdukte, AktuellerBenutzer) rather than their arguments. The object-typed entry points
 * check that a supplied business-process object has the expected type before delegating to the
 * typed methods.
 */
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Linq;
using BasisEnum = SYRIVO.Net.BL.Basis.BT_Enumerationen;

namespace SYRIVO.Net.BL.KrankenOF
{
  public partial class BT_KrankenOF : BT_Kranken, Basis.IBT_Oberflaechensteuerung, Basis.IBT_Druck
  {
    #region SOLNEVIK

    #region Servicemethoden

    /// <summary>
    /// Liefert Gruppe mit Button Speichern und Button Drucken für die Seite Vorschau.
    /// </summary>
    public BT_ErfassungsfeldInfo GetButtonZeileSpeichernVorschau()
    {
      // The outer group acts only as a container; setting its type to ButtonZeile makes its
      // children belong to one row of buttons.
      var gruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
      gruppeButtonZeile.Typ = BT_Typ.ButtonZeile;

      var buttonSpeichern = BT_ErfassungsfeldFabrik.InfoBool("ButtonSpeichern", "Speichern");
      buttonSpeichern.Typ = BT_Typ.Button;
      // Both buttons start with the value false; the two Add calls fix their order in the row as
      // Save first, then PDF.
      buttonSpeichern.Wert = false;
      gruppeButtonZeile.Add(buttonSpeichern);

      var buttonDrucken = BT_ErfassungsfeldFabrik.InfoBool("ButtonDrucken", "PDF anzeigen");
      buttonDrucken.Typ = BT_Typ.ButtonDrucken;
      buttonDrucken.Wert = false;
      gruppeButtonZeile.Add(buttonDrucken);

      return gruppeButtonZeile;
    }

    public BT_ErfassungsfeldInfo GetDebugButtonsFuerAngebotsseite()
    {
      // Returns null when there is no current user or the user lacks the EntwicklerSicht right, so
      // callers must handle a missing group rather than an empty one.
      if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
      {
        return null;
      }
      var debugButton = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "Button Zeile");
      debugButton.Typ = BT_Typ.ButtonZeile;
      // The helper receives the group before the BiPRO button is added, so anything it adds comes
      // before that button in the row.
      getDebugButtonsOhneMitErgebnissen(debugButton);
      var butBiProFuerDruck = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROFuerDruck", "BiPRO für Druck");
      butBiProFuerDruck.Wert = false;
      butBiProFuerDruck.Typ = BT_Typ.TreeButton;
      // The data pair keyed BiproFuerDruck is attached to this button only, unlike the plain
      // buttons of the preview row.
      butBiProFuerDruck.AddDatenPaar("BiproFuerDruck", "");
      debugButton.Add(butBiProFuerDruck);
      return debugButton;
    }

    public object GetWertFuerAngebotsausgabeObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _gevo)
    {
      //02) Objekt in Geschaeftsvorgang casten
      DM.Bipro.Allgemein.BT_Geschaeftsvorgang gevo = _gevo as DM.Bipro.Allgemein.BT_Geschaeftsvorgang;
      // Only a non-null object of the wrong type is rejected: it is logged as an error and then
      // thrown. A null argument passes the check, and the cast result is not used further.
      if (_gevo != null && gevo == null)
      {
        var exc = new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Exception, null, "getWertFuerAngebotsausgabeObj benötigt BT_Geschaeftsvorgang"), null);
        Log4BT.Fehler(BT_LogBereich.BLZugriff, exc, "getWertFuerAngebotsausgabeObj benötigt BT_Geschaeftsvorgang");
        throw exc;
      }
      //03) Produkt holen
      BT_KrankenProdukt produkt = KrankenProdukte.FirstOrDefault();
      // Only the first entry of KrankenProdukte is used; with no products the lookup yields null
      // instead of a value.
      if (produkt == null)
      {
        return null;
      }
      return GetWertFuerAngebotsausgabe(_erfassungsfeldInfo, produkt);
    }

    /// <summary>
    /// Liefert Werte zu den entsprechenden Controls auf Seite AngebotAusgabe
    /// für das jeweilige Produkt
    /// </summary>
    /// <param name="_erfassungInfo">Erfassungsfeldinfo des Control auf Angebotsausgabe</param>
    /// <param name="_krankenProdukt">Produkt dessen Werte ausgelesen werden sollen</param>
    public object GetWertFuerAngebotsausgabe(BT_ErfassungsfeldInfo _erfassungInfo, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _krankenProdukt)
    {
      // Maps a control key to the stored value, for example "UmfangAusgabe" returns
      // Daten.Dokumentenauswahl. Any key not listed yields null, so unknown controls get no value
      // rather than an error.
      switch (_erfassungInfo.Schluessel)
      {
        case "UmfangAusgabe":
          return Daten.Dokumentenauswahl;
        case "UmfangAusgabeAbschluss":
          return Daten.DokumentenauswahlAbschluss;
        case "VerzichtetAufErklaerung":
          return Antrag.VVGBeratungsverzicht;
        default:
          return null;
      }
    }

    public bool DokumentAnforderungVorhanden(String _dokument, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein _produkt)
    {
      // The guard returns false when there is no request list, the document name is null or empty,
      // or the building block or its ID is null. The cases below can therefore compare ProduktID
      // with a non-null ID.
      if (Daten.Dokumentanforderung == null || string.IsNullOrEmpty(_dokument) 
        || _produkt == null || _produkt.ID == null)
      {
        return false;
      }

      switch (_dokument)
      {
        case "Angebot":
          // A case is true if any request lists the enum name among its DokumentID entries and has
          // a ProduktID equal to the block's ID. Example: for "Angebot" and ID "P1", a request
          // with DokumentID ["Angebot"] and ProduktID "P1" gives true; with ProduktID "P2" it
          // gives false. The cases up to "VerzichtetAufErklaerung" follow this pattern with a
          // different SeitenID name each.
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Angebot.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Anschreiben":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Anschreiben.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "ErlaeuterungenHinweise":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.ErlaeuterungenHinweise.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Antrag":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Antrag.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "UebertragungswertBescheinigung":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.UebertragungswertBescheinigung.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Dienstleisterliste":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Dienstleisterliste.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Beratungsbogen":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Beratungsbogen.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "EinwilligungTelefonEmail":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.EinwilligungTelefonEmail.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "VerzichtetAufErklaerung":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.VerzichtetAufErklaerung.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Hinweise":
          // Hint documents are matched in two ways. erg1 accepts any DokumentID that starts with
          // "hw" on a request whose source is entsteht.
          Boolean erg1 = Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.entsteht))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));
          // erg2 accepts any DokumentID equal to a name in the BT_Hinweisseite enum, again only
          // for source entsteht. One match from either test is enough, and both tests require the
          // product ID to match.
          Boolean erg2 = Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => Enum.GetNames(typeof(BasisEnum.BT_Hinweisseite)).Contains(_str) && (_docanf.Dokumentquelle == BT_ST_Dokumentquelle.entsteht)))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));
          return erg1 || erg2;

        case "VVGINhaltsverzeichnis":
          // The case key spells "VVGINhaltsverzeichnis" with a capital N, and the switch compares
          // strings exactly, so callers must pass that spelling; it is checked against the
          // SeitenID name KrankenVVG_Inhaltsverzeichnis.
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.KrankenVVG_Inhaltsverzeichnis.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "KrankenVVG":
          // Unlike the other cases, DokumentID is not inspected here: any request for this product
          // whose source is liegtBei counts as present.
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.Dokumentquelle == BT_ST_Dokumentquelle.liegtBei) 
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));
    
        case "Produktinformationsblatt":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Produktinformationsblatt.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "AllgemeineUndZusaetzlicheInformationen":
          // From here on, the cases compare against further SeitenID names using the same
          // product-ID rule as above.
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals((BasisEnum.SeitenID.AllgemeineUndZusaetzlicheInformationen.ToString()))))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "Vertragsbedingungen":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals((BasisEnum.SeitenID.Vertragsbedingungen.ToString())))) 
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "VertragsspezifischeInformationen":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals((BasisEnum.SeitenID.VertragsspezifischeInformationen.ToString())))) 
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        case "VeraenderungsmeldungGruppenvertrag":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals((BasisEnum.SeitenID.VeraenderungsmeldungGruppenvertrag.ToString())))) 
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "AufnahmeantragUfbUmu":
          // The supplementary-document cases that follow use the same pattern; only the SeitenID
          // name they look for differs.
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.AufnahmeantragUfbUmu.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "AufnahmeantragBaf":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.AufnahmeantragBaf.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "Verbandsprofil":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Verbandsprofil.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "Mitgliedserklaerung":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.Mitgliedserklaerung.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "MitgliedserklaerungFreiwVers":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.MitgliedserklaerungFreiwVers.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Ergänzende Unterlagen
        case "AngabenFeststellungFamilienvers":
          return Daten.Dokumentanforderung.Any(_docanf => (_docanf.DokumentID.Any(_str => _str.Equals(BasisEnum.SeitenID.AngabenFeststellungFamilienvers.ToString())))
            && (_docanf.ProduktID != null && _docanf.ProduktID.Equals(_produkt.ID)));

        // Document names not listed above are reported as not requested.
        default:
          return false;
      }
    }

    #endregion Servicemethoden

    #endregion SOLNEVIK

    #region Sonstiges

    public void SetWertAngebotObj(BT_ErfassungsfeldInfo erfassungsfeldInfo, Object gevo)
    {
      //02) Objekt in Geschaeftsvorgang casten
      DM.Bipro.Allgemein.BT_Geschaeftsvorgang gevoCasted = gevo as DM.Bipro.Allgemein.BT_Geschaeftsvorgang;
      // As in the read path, only a non-null object of the wrong type is logged and thrown. A null
      // gevo reaches SetWertAngebot as null.
      if (gevo != null && gevoCasted == null)
      {
        var exc = new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Exception, null, "setWertAngebotObj benötigt BT_Geschaeftsvorgang"), null);
        Log4BT.Fehler(BT_LogBereich.BLZugriff, exc, "setWertAngebotObj benötigt BT_Geschaeftsvorgang");
        throw exc;
      }
      // Delegates the actual write to the typed SetWertAngebot with the cast object.
      SetWertAngebot(erfassungsfeldInfo, gevoCasted);
    }
    #endregion
  }
}
