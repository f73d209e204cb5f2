/*
 * Reads and writes consultation fields of the life-insurance UI, chosen by the string key of a
 * BT_ErfassungsfeldInfo. GetWertBeratung maps each key to a value from the consultation data, the
 * partner's analysis data, the reasons of the first recommendation or the business-transaction
 * data, and hands unmatched PRO/CONTRA keys to freshly built consultation sheets. SetWertBeratung
 * is the write side; SetWertBeratungObj only checks that the person is a BT_Partner and then
 * forwards to it. Termination-of-insurance values are read through the static
 * GetWertBeendigungVersicherungObj. Recommendation reasons live in the Grund list of
 * ErsteEmpfehlung: SetGrundProEmpfehlung replaces the entry of one kind, and the two update
 * methods change only an existing entry's description.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis.Beratungsbogen;
using SYRIVO.Net.BL.SteuerRechner;
using Unfall;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
  /// <summary>
  /// Kümmert sich um logische Aktionen der Oberfläche.
  /// </summary>
  public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, IBT_Druck

  {
    #region Getter Methoden

    /// <summary>
    /// Lade Beratungsdaten aus dem Datencontainer.
    /// </summary>
    /// <param name="_erfassungInfo">Gibt an, welcher Wert/Text benötigt wird.</param>
    /// <param name="_person">Die Person, welche der Berater gerade in der Beratung hat.</param>
    /// <returns>Gematchter Wert des Datencontainers.</returns>
    public object GetWertBeratung(BT_ErfassungsfeldInfo _erfassungInfo, BT_Partner _person)
    {
      // Daten die zu laden sind
      if (_erfassungInfo == null)
      {
        // A missing field info yields null rather than an exception, so callers simply see no
        // value.
        return null;
      }

      String key = _erfassungInfo.Schluessel;
      // By default values come from the consultation data of the current transaction.
      BT_Beratung beratung = Beratungsdaten;

      // For a legal person, the first BT_BeratungArbeitgeber in the additional transaction data is
      // used instead. If there is none, beratung becomes null and every consultation-based case
      // below returns null.
      if (_person is BT_JuristischePerson)
      {
        beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().FirstOrDefault();
      }

      // Each case either returns a value or breaks to the final return null, so a missing
      // sub-object gives null, not an exception.
      switch (key)
      {
        // AuswahlListen
        case "BedarfsanalyseAuswahl":
          // Create builds the selection info from the person, and only its key goes to the UI. A
          // null result falls through to null.
          BT_BedarfsanalyseAuswahlInfo bedarfsanalyseAuswahlInfo = BT_BedarfsanalyseAuswahlInfo.Create(_person);
          if (bedarfsanalyseAuswahlInfo != null)
          {
            return bedarfsanalyseAuswahlInfo.Schluessel;
          }
          break;
        case "BedarfsanalyseFreieEingabe":
          String eingabe = BT_BedarfsanalyseAuswahlInfo.CreateBedarfsanalyseFreieEingabe(_person);
          if (eingabe != null)
          {
            return eingabe;
          }
          break;
        case "RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl":
          BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo risikoKlasseErmittlungKundeAuswahl = BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo.Create(_person);
          if (risikoKlasseErmittlungKundeAuswahl != null)
          {
            return risikoKlasseErmittlungKundeAuswahl.Schluessel;
          }
          break;
        case "DokumentationFondsauswahlRisikoklasse":
          // Without a person, or without analysis data on that person, this field reads as null.
          if (_person != null)
          {
            BT_AnalysePartnerDaten apd = _person.GetAnalysePartnerDaten();
            if (apd != null)
            {
              return apd.DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll;
            }
          }
          break;
        case "KundeBenoetigtUmfassendeBeratung":
          // These six cases all read from the BeratungVorkenntnisKunde sub-object, which must
          // exist on the chosen consultation. Otherwise they return null.
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            return beratung.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung;
          }
          break;
        case "KundeVertrautAufgrundBerufserfahrung":
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            return beratung.BeratungVorkenntnisKunde.VertrautAufgrundBeruf;
          }
          break;
        case "KundeBereitsDurchSpezialistenAufgeklaert":
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            return beratung.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert;
          }
          break;
        case "KundeAufgeklaertFallsJaDurch":
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            return beratung.BeratungVorkenntnisKunde.AufgeklaertDurch;
          }
          break;
        case "KundeAufgeklaertAm":
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            // The DateTime-typed property is returned here, not a formatted text.
            return beratung.BeratungVorkenntnisKunde.AufgeklaertAm_DateTime;
          }
          break;
        case "KundeBeratungVerwendeteInformationen":
          if (beratung != null && beratung.BeratungVorkenntnisKunde != null)
          {
            return beratung.BeratungVorkenntnisKunde.VerwendeteInformation;
          }
          break;
        case "EmpfohleneAbsicherung":
          // This key always gets a fixed text, whatever data is present.
          return "Siehe nebenstehendes Angebot";
        #region Beendigung Versicherung
        case "BestehenBereitsVersicherungen":
        case "SollenVersicherungenWeiterbestehen":
        case "NachteilHaftungArbeitgeber":
        case "NachteilNeueAbschlusskosten":
        case "NachteilNeueProvisionskosten":
        case "NachteilStornokosten":
        case "NachteilVerlustGarantieverzinsung":
        case "NachteilWegfallVersicherterRisiken":
        case "NachteilNeueGesundheitspruefung":
        case "NachteilHoehererBeitrag":
        case "NachteilSteuerlicheAuswirkungen":
        case "NachteilKvVerlustAltersrueckstellungen":
        case "NachteilFreieEingabe":
          // The consultation chosen above is passed on, so a legal person gets the employer
          // consultation. That method returns null if there is no termination data.
          return GetWertBeendigungVersicherungObj(_erfassungInfo, beratung);
        #endregion
        // Anlass Beratung
        case "InteresseLv":
          if (beratung != null)
          {
            return beratung.InteresseTerminLeben;
          }
          break;
        case "InteresseKv":
          if (beratung != null)
          {
            return beratung.InteresseTerminKranken;
          }
          break;
        case "InteresseSchaden":
          if (beratung != null)
          {
            return beratung.InteresseTerminSchaden;
          }
          break;
        case "InteresseSonstigeText":
          if (beratung != null)
          {
            return beratung.InteresseTerminBeschreibung;
          }
          break;
        case "DatumFolgetermin":
          if (beratung != null)
          {
            return beratung.FolgeTermin_DateTime;
          }
          break;
        // Geschäftsvorgang Daten
        case "WeitereGespraechsteilnehmer1":
        case "WeitereGespraechsteilnehmer2":
        case "WeitereGespraechsteilnehmer3":
        case "WeitereGespraechsteilnehmer4":
        case "GespraechBeginn":
        case "GespraechEnde":
        case "OrtDerBeratungAuswahl":
        case "OrtDerBeratungFreieEingabe":
          // These fields are read from the whole data container, not from beratung, so the
          // legal-person switch does not affect them.
          return BT_BasisOF.GetWertGeschaeftsvorgang(_erfassungInfo, Daten);
        // Beratung
        case "ZusaetzlicheHinweise":
          if (beratung != null)
          {
            return beratung.Hinweise;
          }
          break;
        // Empfehlung
        case "EmpfohleneAbsicherungBegruendung":
          // This reads back the description of the PRO reason that SetWertBeratung stores for the
          // same key in the first recommendation.
          BT_Grund empfAbsicherungBegruendung = GetGrundProAusEmpfehlung(BT_ST_GrundPro.EmpfohleneAbsicherung);
          if (empfAbsicherungBegruendung != null)
          {
            return empfAbsicherungBegruendung.Beschreibung;
          }
          break;
        case "AblehnungAbsicherungGegenEmpfehlung":
          // This reads back the CONTRA reason written by the AblehnungAbsicherungGegenEmpfehlung
          // case of SetWertBeratung. It is null once that case has removed it.
          BT_Grund ablehnungAbsicherung = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.AblehnungAbsicherung);
          if (ablehnungAbsicherung != null)
          {
            return ablehnungAbsicherung.Beschreibung;
          }
          break;
        default:
          // Any other key is matched only by prefix. PRO keys go to a consultation sheet built
          // from tariff, product, partner and user context on every call, and CONTRA keys go to
          // the matching CONTRA sheet.
          if (key.StartsWith("PRO"))
          {
            BT_BeratungsbogenPRO beratungsbogenPRO = new BT_BeratungsbogenPRO(TAA,
              LebenProdukt,
              PartnerListe,
              IstRentenkompass,
              AlleBuzAuspraegungen,
              AktuellerBenutzer,
              GetModul(),
              TarifBegrenzungen);
            if (beratungsbogenPRO != null)
            {
              return beratungsbogenPRO.GetGrundProZustimmung(key);
            }
          }
          else if (key.StartsWith("CONTRA"))
          {
            // The CONTRA constructor takes TarifBegrenzungen before the user and module, while the
            // PRO constructor takes it last. Keep this order when changing either call.
            BT_BeratungsbogenCONTRA beratungsbogenCONTRA = new BT_BeratungsbogenCONTRA(TAA,
              LebenProdukt,
              PartnerListe,
              IstRentenkompass,
              AlleBuzAuspraegungen,
              TarifBegrenzungen,
              AktuellerBenutzer,
              GetModul());
            if (beratungsbogenCONTRA != null)
            {
              return beratungsbogenCONTRA.GetGrundContraZustimmung(key);
            }
          }
          break;
      }

      // Reached by every key without a match and by every case whose data was missing.
      return null;
    }

    /// <summary>
    /// Informationen rund um die Beendigung einer Versicherung
    /// </summary>
    public static object GetWertBeendigungVersicherungObj(BT_ErfassungsfeldInfo efi, object daten)
    {
      // Unlike GetWertBeratung, a null field info is treated as an error here and throws instead
      // of returning null.
      if (efi == null)
      {
        throw new ArgumentNullException("efi", "interner Fehler: GetWertBeendigungVersicherung benötigt gültiges EFI");
      }

      // daten is typed as object, so anything that is not a BT_Beratung, including null, reads as
      // null, just like a consultation without termination data.
      BT_Beratung beratung = daten as BT_Beratung;
      if (beratung == null || beratung.BeratungBeendigungVersicherung == null)
      {
        return null;
      }

      // Each key maps one-to-one to a property of BeratungBeendigungVersicherung. The key list
      // must match the case list in GetWertBeratung, or those keys never get here.
      switch (efi.Schluessel)
      {
        case "BestehenBereitsVersicherungen":
          return beratung.BeratungBeendigungVersicherung.BestehtBereitsVersicherung;
        case "SollenVersicherungenWeiterbestehen":
          return beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen;
        case "NachteilHaftungArbeitgeber":
          return beratung.BeratungBeendigungVersicherung.HaftungArbeitgeber;
        case "NachteilNeueAbschlusskosten":
          return beratung.BeratungBeendigungVersicherung.NeueAbschlusskosten;
        case "NachteilNeueProvisionskosten":
          return beratung.BeratungBeendigungVersicherung.NeueProvisionskosten;
        case "NachteilStornokosten":
          return beratung.BeratungBeendigungVersicherung.Stornokosten;
        case "NachteilVerlustGarantieverzinsung":
          return beratung.BeratungBeendigungVersicherung.VerlustHoherGarantieverzinsung;
        case "NachteilWegfallVersicherterRisiken":
          return beratung.BeratungBeendigungVersicherung.WegfallVersicherterRisiken;
        case "NachteilNeueGesundheitspruefung":
          return beratung.BeratungBeendigungVersicherung.NeueGesundheitspruefung;
        case "NachteilHoehererBeitrag":
          return beratung.BeratungBeendigungVersicherung.HoehererBeitrag;
        case "NachteilSteuerlicheAuswirkungen":
          return beratung.BeratungBeendigungVersicherung.SteuerlicheAuswirkung;
        case "NachteilKvVerlustAltersrueckstellungen":
          return beratung.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung;
        case "NachteilFreieEingabe":
          return beratung.BeratungBeendigungVersicherung.NachteilFreieEingabe;
        default:
          return null;
      }
    }

    #endregion

    #region Setter Methoden

    /// <summary>
    /// Speichere Beratungsdaten in den Datencontainer.
    /// </summary>
    /// <param name="_info">Gibt an, welcher Wert/Text benötigt wird.</param>
    /// <param name="_person">Die Person, welche der Berater gerade in der Beratung hat.</param>
    protected void SetWertBeratungObj(BT_ErfassungsfeldInfo _info, object _person)
    {
      // wenn person nicht dem erwarteten Typ entspricht-> exception werfen
      BT_Partner person = _person as BT_Partner;
      // A null person is allowed and passed on as null. Only a non-null object of the wrong type
      // is logged and rethrown as a BT_Exception.
      if (_person != null && person == null)
      {
        BT_Exception exc = new BT_Exception(
          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "SetWertBeratung benötigt BT_Partner"),
          null);
        Log4BT.Fehler(BT_LogBereich.Programmlogik, exc, "SetWertBeratung benötigt BT_Partner");
        throw exc;
      }

      // Forwards to the typed setter, which does the actual work.
      SetWertBeratung(_info, person);
    }

    /// <summary>
    /// Speichere Beratungsdaten in den Datencontainer.
    /// </summary>
    /// <param name="_erfassungInfo">Gibt an, welcher Wert/Text benötigt wird.</param>
    /// <param name="_person">Die Person, welche der Berater gerade in der Beratung hat.</param>
    public void SetWertBeratung(BT_ErfassungsfeldInfo _erfassungInfo, BT_Partner _person)
    {
      // Daten die zu speichern sind
      if (_erfassungInfo == null)
      {
        // A null field info is silently ignored.
        return;
      }

      // The BU kompass product replaces the life product when IstBUkompass is set. Only the
      // GrundPro/GrundContra cases use it; the default branch still passes LebenProdukt.
      BT_Produkt Lebenproduct = IstBUkompass ? KompassProdukt : LebenProdukt;

      // durch Setter, die wegen abhaengigkeiten nicht zustaendig sind, keine Aktion ausfuehren 
      if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
      {
        // Fields whose setter is marked as not to be called because of dependencies end here,
        // before any key is looked at.
        return;
      }

      String key = _erfassungInfo.Schluessel;
      switch (key)
      {
        // Auswahl Listen
        case "BedarfsanalyseAuswahl":
          // The field's text value is passed on for the selection list to map onto the person's
          // data.
          BT_BedarfsanalyseAuswahlInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person);
          break;
        case "BedarfsanalyseFreieEingabe":
          BT_BedarfsanalyseAuswahlInfo.FuelleBiProBedarfsanalyseFreieEingabe(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person);
          break;
        case "RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl":
          BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person);
          break;
        case "DokumentationFondsauswahlRisikoklasse":
          // The bool is read before the person check, so with a null person the value is read and
          // then discarded.
          Boolean? posResult = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

          if (_person != null)
          {
            BT_AnalysePartnerDaten apd = _person.GetAnalysePartnerDaten();
            // If the person has no analysis data yet, it is created and attached first, so the
            // value is never lost for that reason.
            if (apd == null)
            {
              apd = new BT_AnalysePartnerDaten();
              _person.SetAnalysePartnerDaten(apd);
            }

            apd.DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll = posResult;
          }
          break;

        case "KundeBenoetigtUmfassendeBeratung":
        case "KundeVertrautAufgrundBerufserfahrung":
        case "KundeBereitsDurchSpezialistenAufgeklaert":
          var vorkenntnisseBool = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
          // Writes always go to Beratungsdaten, even for a legal person, while GetWertBeratung
          // reads these keys from the employer consultation in that case.
          SetBeratungVorkenntisseKunde(_erfassungInfo.Schluessel, vorkenntnisseBool, Beratungsdaten);
          break;

        case "KundeAufgeklaertFallsJaDurch":
        case "KundeBeratungVerwendeteInformationen":
          var vorkenntnisseText = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
          SetBeratungVorkenntisseKunde(_erfassungInfo.Schluessel, vorkenntnisseText, Beratungsdaten);
          break;

        case "KundeAufgeklaertAm":
          var vorkenntnisseDateTime = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);
          SetBeratungVorkenntisseKunde(_erfassungInfo.Schluessel, vorkenntnisseDateTime, Beratungsdaten);
          break;


        // GrundPro
        case "AnsparphaseSteuerersparnis":
          // Each GrundPro key maps to one enum value. SetGrundProEmpfehlung replaces any earlier
          // entry of that kind in the first recommendation.
          SetGrundProEmpfehlung(BT_ST_GrundPro.AnsparphaseSteuerersparnis, _erfassungInfo, Lebenproduct);
          break;
        case "HoheFinanzstaerke":
          SetGrundProEmpfehlung(BT_ST_GrundPro.HoheFinanzstaerke, _erfassungInfo, Lebenproduct);
          break;
        case "Kapitalauszahlung100":
          SetGrundProEmpfehlung(BT_ST_GrundPro.Kapitalauszahlung100ProzentDerAnsparleistung, _erfassungInfo, Lebenproduct);
          break;
        case "VorzeitigeKapitalauszahlung":
          SetGrundProEmpfehlung(BT_ST_GrundPro.VorzeitigeKapitalauszahlung, _erfassungInfo, Lebenproduct);
          break;
        case "KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag":
          SetGrundProEmpfehlung(BT_ST_GrundPro.KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag, _erfassungInfo, Lebenproduct);
          break;
        case "KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag":
          SetGrundProEmpfehlung(BT_ST_GrundPro.KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag, _erfassungInfo, Lebenproduct);
          break;
        case "KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit":
          SetGrundProEmpfehlung(BT_ST_GrundPro.KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit, _erfassungInfo, Lebenproduct);
          break;
        case "EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich":
          SetGrundProEmpfehlung(BT_ST_GrundPro.EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich, _erfassungInfo, Lebenproduct);
          break;
        case "EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen":
          SetGrundProEmpfehlung(BT_ST_GrundPro.EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen, _erfassungInfo, Lebenproduct);
          break;
        case "EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen":
          SetGrundProEmpfehlung(BT_ST_GrundPro.EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen, _erfassungInfo, Lebenproduct);
          break;
        case "EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar":
          SetGrundProEmpfehlung(BT_ST_GrundPro.EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar, _erfassungInfo, Lebenproduct);
          break;
        case "FreiVerfuegbareTodesfallleistungGewuenscht":
          SetGrundProEmpfehlung(BT_ST_GrundPro.FreiVerfuegbareTodesfallleistungGewuenscht, _erfassungInfo, Lebenproduct);
          break;
        case "PflegerenteKundeWuenschtTarifMitTodesfallleistung":
          SetGrundProEmpfehlung(BT_ST_GrundPro.PflegerenteKundeWuenschtTarifMitTodesfallleistung, _erfassungInfo, Lebenproduct);
          break;

        // GrundContra
        case "PflegerenteKundeVerzichtetAufTodesfallschutz":
          // CONTRA reasons are handled the same way through SetGrundContraEmpfehlung, with the
          // same product choice.
          SetGrundContraEmpfehlung(BT_ST_GrundContra.PflegerenteKundeVerzichtetAufTodesfallschutz, _erfassungInfo, Lebenproduct);
          break;


        // Empfehlung
        case "EmpfohleneAbsicherungBegruendung":
          // A null text leaves any stored reason untouched. A non-null text, even an empty one, is
          // stored.
          String empfAbsicherungBegruendung = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
          if (empfAbsicherungBegruendung != null && ErsteEmpfehlung != null)
          {
            // The entry is created only if it is missing and then looked up again, so there is
            // never a second EmpfohleneAbsicherung entry from this path. Example: text "Familie
            // absichern" with no entry adds one with Zustimmung true and that description.
            if (GetGrundProAusEmpfehlung(BT_ST_GrundPro.EmpfohleneAbsicherung) == null)
            {
              ErsteEmpfehlung.Grund.Add(new BT_GrundPro { ArtID = BT_ST_GrundPro.EmpfohleneAbsicherung });
            }
            BT_Grund empfAbsicherung = GetGrundProAusEmpfehlung(BT_ST_GrundPro.EmpfohleneAbsicherung);
            empfAbsicherung.Zustimmung = true;
            empfAbsicherung.Beschreibung = empfAbsicherungBegruendung;
          }
          break;
        case "AblehnungAbsicherungGegenEmpfehlung":
          // With a text the CONTRA reason is created or updated and marked as agreed.
          String ablAbsicherungBegruendung = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
          if (ablAbsicherungBegruendung != null && ErsteEmpfehlung != null)
          {
            if (GetGrundContraAusEmpfehlung(BT_ST_GrundContra.AblehnungAbsicherung) == null)
            {
              ErsteEmpfehlung.Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.AblehnungAbsicherung });
            }
            BT_Grund ablAbsicherung = GetGrundContraAusEmpfehlung(BT_ST_GrundContra.AblehnungAbsicherung);
            ablAbsicherung.Beschreibung = ablAbsicherungBegruendung;
            ablAbsicherung.Zustimmung = true;
          }
          else if (ErsteEmpfehlung != null && ErsteEmpfehlung.Grund != null)
          {
            ErsteEmpfehlung.Grund.RemoveAll(_grund => _grund is BT_GrundContra && (_grund as BT_GrundContra).ArtID == BT_ST_GrundContra.AblehnungAbsicherung);
          }
          break;
        case "AbsicherungHinterbliebenenVerzicht":
          SetGrundContraEmpfehlung(BT_ST_GrundContra.AbsicherungHinterbliebenenVerzicht, _erfassungInfo, Lebenproduct);
          break;

        #region Beendigung Versicherung

        case "BestehenBereitsVersicherungen":
        case "SollenVersicherungenWeiterbestehen":
        case "NachteilHaftungArbeitgeber":
        case "NachteilNeueAbschlusskosten":
        case "NachteilNeueProvisionskosten":
        case "NachteilStornokosten":
        case "NachteilVerlustGarantieverzinsung":
        case "NachteilWegfallVersicherterRisiken":
        case "NachteilNeueGesundheitspruefung":
        case "NachteilHoehererBeitrag":
        case "NachteilSteuerlicheAuswirkungen":
        case "NachteilKvVerlustAltersrueckstellungen":
          // These twelve keys carry a nullable bool, and the free-entry key below carries text.
          // Both write to Beratungsdaten.
          SetBeendigungVersicherung(_erfassungInfo.Schluessel, BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), Beratungsdaten);
          break;

        case "NachteilFreieEingabe":
          SetBeendigungVersicherung(_erfassungInfo.Schluessel, BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), Beratungsdaten);
          break;

        #endregion

        // Anlass der Beratung
        case "InteresseLv":
          // A null bool leaves the stored flag as it was, so these flags cannot be cleared through
          // this path. The same holds for the other interest flags and the follow-up date.
          bool? interesseLv = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
          if (interesseLv.HasValue)
          {
            Beratungsdaten.InteresseTerminLeben = interesseLv;
          }
          break;
        case "InteresseKv":
          bool? interesseKv = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
          if (interesseKv.HasValue)
          {
            Beratungsdaten.InteresseTerminKranken = interesseKv;
          }
          break;
        case "InteresseSchaden":
          bool? interesseSchaden = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
          if (interesseSchaden.HasValue)
          {
            Beratungsdaten.InteresseTerminSchaden = interesseSchaden;
          }
          break;
        case "InteresseSonstigeText":
          String interesseSonstigeText = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
          // A null text changes nothing. Otherwise the text is stored and InteresseTermin is
          // derived from it: "   " gives false and "Kfz" gives true.
          if (interesseSonstigeText != null)
          {
            Beratungsdaten.InteresseTerminBeschreibung = interesseSonstigeText;
            if (string.IsNullOrWhiteSpace(interesseSonstigeText))
            {
              Beratungsdaten.InteresseTermin = false;
            }
            else
            {
              Beratungsdaten.InteresseTermin = true;
            }
          }
          break;
        case "DatumFolgetermin":
          DateTime? datumFolgeTermin = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);
          if (datumFolgeTermin.HasValue)
          {
            Beratungsdaten.FolgeTermin_DateTime = datumFolgeTermin;
          }
          break;

        // Geschäftsvorgang Daten
        case "WeitereGespraechsteilnehmer1":
        case "WeitereGespraechsteilnehmer2":
        case "WeitereGespraechsteilnehmer3":
        case "WeitereGespraechsteilnehmer4":
        // GruppeGespraechVonBis is handled only on write; GetWertBeratung has no case for it.
        case "GruppeGespraechVonBis":
        case "GespraechBeginn":
        case "GespraechEnde":
        case "OrtDerBeratungAuswahl":
        case "OrtDerBeratungFreieEingabe":
          // The whole data container is passed, matching the read side in GetWertBeratung.
          BT_BasisOF.SetWertGeschaeftsvorgang(_erfassungInfo, Daten);
          break;

        // Beratung
        case "ZusaetzlicheHinweise":
          // A null text is ignored, but an empty string is stored and overwrites earlier notes.
          String wert = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
          if (wert != null)
          {
            Beratungsdaten.Hinweise = wert;
          }
          break;

        // Unlike the getter, this branch does not check the PRO/CONTRA prefix. Every unmatched key
        // is offered to both sheets with the field's bool value, and each sheet decides whether
        // the key is its own.
        default:
          // BT_BeratungsbogenPRO
          BT_BeratungsbogenPRO beratungsbogenPro = new BT_BeratungsbogenPRO(TAA,
              LebenProdukt,
              PartnerListe,
              IstRentenkompass,
              AlleBuzAuspraegungen,
              AktuellerBenutzer,
              GetModul(),
              TarifBegrenzungen);
          if (beratungsbogenPro != null)
          {
            beratungsbogenPro.Set(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), key);
          }

          // BT_BeratungsbogenCONTRA
          BT_BeratungsbogenCONTRA beratungsbogenCONTRA = new BT_BeratungsbogenCONTRA(TAA,
              LebenProdukt,
              PartnerListe,
              IstRentenkompass,
              AlleBuzAuspraegungen,
              TarifBegrenzungen,
              AktuellerBenutzer,
              GetModul());
          if (beratungsbogenCONTRA != null)
          {
            beratungsbogenCONTRA.Set(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), key);
          }

          break;
      }
    }

    /// <summary>
    /// Speichere GrudPro-Eintrag in die Empfehlungsdaten.
    /// </summary>
    /// <param name="_grundPro">Schlüssel für den entsprechenden Eintrag.</param>
    /// <param name="_erfassungInfo">Gibt an, welcher Wert/Text benötigt wird.</param>
    /// <param name="_lebenProdukt">Lebensversicherung Allgemein.</param>
    protected void SetGrundProEmpfehlung(BT_ST_GrundPro _grundPro, BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
    {
      // Reasons are stored only in the first recommendation. Without it, this method does nothing.
      BT_Empfehlung tbEckdaten = ErsteEmpfehlung;
      if (tbEckdaten != null)
      {
        // bereits vorhandene Einträge dieser Art löschen
        tbEckdaten.Grund.RemoveAll(_grund => _grund is BT_GrundPro && (_grund as BT_GrundPro).ArtID == _grundPro);

        // Any entry of this kind has just been removed. A null field info or null bool leaves it
        // removed, so null clears the reason, while false is still stored as an entry with
        // Zustimmung false.
        bool? click = (_erfassungInfo == null) ? null : BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
        if (click.HasValue)
        {
          // The description is the print text for this key, product and insured person. For
          // example, a true value for HoheFinanzstaerke leaves exactly one HoheFinanzstaerke entry
          // with Zustimmung true.
          BT_GrundPro grundPro = new BT_GrundPro
          {
            ArtID = _grundPro,
            Zustimmung = click,
            Beschreibung = GetAnzeigeDruckTextFuerBeratungsbogen(_erfassungInfo.Schluessel, _lebenProdukt, VersichertePerson)
          };
          tbEckdaten.Grund.Add(grundPro);
        }
      }
    }

    /// <summary>
    /// Aktualisiert die Beschreibung eines GrundPro Eintrags ohne die Zustimmung zu setzen.
    /// </summary>
    /// <param name="_grundPro">Schlüssel für den entsprechenden Eintrag.</param>
    /// <param name="_beschreibung">Aktualisierung der Beschreibung.</param>
    protected void SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro _grundPro, String _beschreibung)
    {
      // Only an existing entry is changed. A missing one is not created, and Zustimmung keeps its
      // value.
      BT_Grund grundPro = GetGrundProAusEmpfehlung(_grundPro);
      if (grundPro != null)
      {
        grundPro.Beschreibung = _beschreibung;
      }
    }

    /// <summary>
    /// Aktualisiert die Beschreibung eines GrundConra Eintrags ohne die Zustimmung zu setzen.
    /// </summary>
    /// <param name="_grundContra">Schlüssel für den entsprechenden Eintrag.</param>
    /// <param name="_beschreibung">Aktualisierung der Beschreibung.</param>
    protected void SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra _grundContra, String _beschreibung)
    {
      // Same rule as for PRO: only an existing CONTRA entry gets the new description, and its
      // agreement is untouched.
      BT_Grund grundContra = GetGrundContraAusEmpfehlung(_grundContra);
      if (grundContra != null)
      {
        grundContra.Beschreibung = _beschreibung;
      }
    }
    #endregion
  }
}
