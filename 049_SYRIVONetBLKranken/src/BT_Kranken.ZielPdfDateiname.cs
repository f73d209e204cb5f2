using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.Kranken
{
  /// <summary>
  /// Baustein für das Krankenmodul
  /// </summary>
  /// <remarks>
  /// Die Klasse enthält alle Daten zum Baustein Krankenversicherung.
  /// </remarks>
  public partial class BT_Kranken : BT_KrankenBasis
  {
    #region Methods

    /// <summary>
    /// Liefert die Versicherungsarten
    /// </summary>
    /// <param name="_persid"></param>
    /// <returns></returns>
    public List<string> Versicherungsarten(string _persid)
    {
      List<string> versarten = new List<string>();
      BT_Person person = HolePartner(_persid) as BT_Person;
      // Only people whose position is not one of the listed civil-servant, armed-forces or police
      // positions are offered ZALRORIX_ZUSATZ; a missing person, occupation or position also gets it.
      // The operators bind so that the null checks come first and the five inequalities are ANDed
      // together.
      if (person == null || person.Berufstaetigkeit == null || person.Berufstaetigkeit.StellungImBeruf == null ||
          person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufBasis.Beamter_03 && person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20 &&
          person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufBasis.Bundeswehrbeschaeftigter_10 && person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufErweitert.Polizist_51 &&
          person.Berufstaetigkeit.StellungImBeruf != BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
        versarten.Add(KV_VersartID(KV_VERSART.ZALRORIX_ZUSATZ));
      // NIX is always offered, so the list never comes back empty and always ends with it.
      versarten.Add(KV_VersartID(KV_VERSART.NIX));
      return versarten;
    }

    /// <summary>
    /// Ermittelt einen abgestimmten Werbenamen für Briefe und Anschreibungen im Kranken
    /// </summary>
    /// <remarks>
    /// Bindestriche werden aus dem Werbenamen entfernt
    /// </remarks>
    public string GetWerbename(BT_KrankenProdukt _produkt, bool _mitEvradorPraefix, bool _mitZusatzZumWerbenamen)
    {
      string zusatz = string.Empty;

      // Einleitender Text
      string einleitenderText = string.Empty;
      if (_mitEvradorPraefix)
        einleitenderText = "NÜRNBERGER ";

      // Werbename
      string werbename = _produkt != null ? _produkt.GetWerbename() : "";

      // Hyphens are removed from the advertising name only; the prefix and addition are left as
      // they are. The addition is always empty here.
      if (!string.IsNullOrEmpty(werbename))
        werbename = werbename.Replace("-", "");
      return einleitenderText + werbename + zusatz;
    }

    #region ZielPdfDateiname

    /// <summary>
    /// Liefert das Datum für den Zielpdfdateinamen zurück
    /// </summary>
    /// <param name="_zielPdfDateiname">Der PdfDateiname, der um das Datum dann verlängert wird. Kann leer sein.</param>
    /// <returns>Liefert den verlängerten Dateinamen zurück.</returns>
    public string GetDatumGuidFuerZielPdfDateiname(string _zielPdfDateiname)
    {
      // The date has no separators, in day-month-year order, e.g. 5 March 2024 becomes "05032024";
      // the GUID keeps names from the same day distinct.
      var datum = DateTime.Now.ToString("ddMMyyyy");
      _zielPdfDateiname = _zielPdfDateiname + datum + "_";
      _zielPdfDateiname += Guid.NewGuid()+".pdf";
      return _zielPdfDateiname;
    }


    /// <summary>
    /// The name is derived from ZielPdfDateiname, so each read builds a new date and GUID.
    /// </summary>
    public virtual string CalneDexDateiname { get { return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname); } }


    public override string ZielPdfDateiname
    {
      get
      {
        string name = string.Empty;

        // Schlüssel für CalneDexDatei: Modulname
        Modul modul = BT_Basis.GetModul(Daten);
        string schluesselString = modul.ToString();
        if (!string.IsNullOrWhiteSpace(schluesselString))
          name += schluesselString + "_";

        // Schlüssel für CalneDexDatei: Werbename des gewählten Produktes
        BT_KrankenProdukt prod = null;
        // The first person with a health product supplies the advertising name; if nobody has one,
        // prod stays null and the name part is left out.
        foreach (BT_Person pers in PersonenListe)
        {
          prod = KrankenProdukt(pers);
          if (prod != null) break;
        }

        name += GetNameVornameFuerZielPdfDateiname(null, null);

        string werbename = GetWerbename(prod, false, false);
        if (!string.IsNullOrWhiteSpace(werbename))
          name += werbename + "_";

        // The date and GUID are appended before the conformity pass, so that pass also covers
        // them. Example: "KrankenVollUndZusatz_…_05032024_<guid>.pdf".
        name = GetDatumGuidFuerZielPdfDateiname(name);

        name = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(name);

        // The TEST_ prefix is added after conformity and only when Test is explicitly true; a null
        // value counts as false.
        if (TAA.Test != null && TAA.Test == true)
          name = string.Format("TEST_{0}", name);

        // After the date and GUID have been appended the name is never empty, so the tmp_ fallback
        // only applies if the conformity pass returns whitespace.
        if (!string.IsNullOrWhiteSpace(name))
          return name;
        return "tmp_" + Guid.NewGuid() + ".pdf";
      }
    }

    #endregion

    private void VorbereitungAktionen(out Modul _modulAntrag)
    {
      // The module stays UNDEFINED when the application has no sales product or no health product.
      _modulAntrag = Modul.NICHTDEFINIERT;
      BT_Verkaufsprodukt vk = Antrag.Verkaufsprodukt.FirstOrDefault();
      if (vk == null)
        return;
      BT_KrankenProdukt ersteProdukt = vk.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
      if (ersteProdukt != null)
      {
        // Full and supplementary cover are checked first. A product that is both full or
        // supplementary and another kind is therefore always filed as KrankenVollUndZusatz. The
        // second IstBeihilfe branch can never be reached, because the first one already catches
        // it.
        if (ersteProdukt.IstVollversicherung() || ersteProdukt.IstZusatzversicherung())
          _modulAntrag = Modul.KV_VollZusatz;
        else if (ersteProdukt.IstAuslandsreise())
          _modulAntrag = Modul.Auslandsreise;
        else if (ersteProdukt.IstBeihilfe())
          _modulAntrag = Modul.KV_Beihilfe;
        else if (ersteProdukt.IstPflegeversicherung())
          _modulAntrag = Modul.KV_Pflege;
        else if (ersteProdukt.IstBeihilfe())
          _modulAntrag = Modul.KV_Beihilfe;
        else if (ersteProdukt.IstBrillenversicherung())
          _modulAntrag = Modul.KV_Brillenversicherung;
        else
          throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerExterneKomponente, null, "Fehler in VorbereitungAktionen: Modul nicht implementiert."));

        // Setting this flag makes GetTarifGesetztFuerPerson return true for any non-empty tariff
        // and partner. The later Pflegetagegeld default then never overwrites values that were
        // already chosen.
        AlleTarifeGesetzt = true;

        // Products that carry PTF, PTS or NPV get the care-cover wish recorded under their product
        // ID.
        foreach (BT_KrankenProdukt prod in vk.Produkt.OfType<BT_KrankenProdukt>().
          Where(_prod => _prod.HatPTF() || _prod.HatPTS() || _prod.HatNPV()))
        {
          PflegeabsicherungGewuenschtFuerProdukt(prod.ID, true);
        }
      }
    }

    /// <summary>
    /// Druckt alle relevanten Daten, wobei der Aufrufer die Ausgabe kontrolliert
    /// BEACHTE: METHODE NICHT IN WEITEREN TOOLS VERWENDEN
    /// </summary>
    /// <param name="_zielPdfPfad"></param>
    public void Drucke(ref string _zielPdfPfad)
    {
      // The capture check runs before any printing starts.
      PruefeErfassung(false);

      BT_Druckausgabesteuerung _drucken = new BT_Druckausgabesteuerung(Daten);

      _drucken.Sparte = Sparten.KV;
      _drucken.Modul = Modul.AntragCalneDexOnline;

      Modul _modulAntrag;
      // The Modulname is only worked out from the first product when the data says
      // AntragCalneDexOnline; any other name, or null, is looked up directly.
      if (Daten.Modulname != null)
      {
        if (Daten.Modulname == Modul.AntragCalneDexOnline.ToString())
        {
          VorbereitungAktionen(out _modulAntrag);
        }
        else
          _modulAntrag = BT_Basis.GetModul(Daten.Modulname);
      }
      else
        _modulAntrag = BT_Basis.GetModul(Daten.Modulname);

      string _moduleName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(_modulAntrag);

      List<IBT_Meldung> _meldungen = _drucken.Drucke(_zielPdfPfad, true, null, _moduleName).ToList();

      // Only the last message is logged and thrown, so earlier messages from the print run are
      // dropped.
      if (_meldungen.Any())
      {
        // nur den letzten
        Log4BT.Warnung(BT_LogBereich.Import, _meldungen.Last().Text);
        throw new BT_Exception(_meldungen.Last());
      }
    }

    /// <summary>
    /// wird von der Services verwendet
    /// </summary>
    /// <param name="_zielPdfPfad"></param>
    /// <param name="_mitFusszeile">true gibt an, daß ein Fusszeilentext vorhanden ist</param>
    /// <returns></returns>
    public virtual IEnumerable<IBT_Meldung> Drucke(string _zielPdfPfad, bool _mitFusszeile = true)
    {
      PruefeErfassung(false);

      BT_Druckausgabesteuerung _drucken = new BT_Druckausgabesteuerung(Daten, AktuellerBenutzer);

      _drucken.Sparte = Sparten.KV;
      _drucken.Modul = GetModul(Daten);
    
      string _moduleName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(GetModul(Daten));
      return _drucken.Drucke(_zielPdfPfad, true, null, _moduleName);
    }


    #region Rabattermittlung
    private List<object> liefereListeRabatt()
    {
      return new List<object>()
      {
        BT_ST_Berechnungsgrundlage.Einzel_0,
        BT_ST_Berechnungsgrundlage.Gruppe_1,
        BT_ST_Berechnungsgrundlage.Mitarbeiter_2,
        BT_ST_WeitereBerechnungsgrundlage.GoPTarife_GruppentarifeohneProvision_0
      };
    }

    #endregion

    #region NVG-Properties

    protected bool BetrieblicheKrankenversicherung
    {
      get { return TechnischeDaten.HatEintragMitSchluessel(BT_TechnischeDatenEnum.betrieblicheKrankenversicherung.ToString()); }
      set
      {
        if (value)
          TechnischeDaten.SetzeWertZuSchluessel(BT_TechnischeDatenEnum.betrieblicheKrankenversicherung.ToString(), "");
        else
          TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.betrieblicheKrankenversicherung.ToString());
      }
    }

    /// <summary>
    /// Liefert den Schlüssel für den Tarif zurück.
    /// </summary>
    /// <param name="_tarifID"></param>
    /// <param name="_partnerID"></param>
    /// <returns></returns>
    public string GetSchluesselTarifGesetztFuerPerson(string _tarifID, string _partnerID)
    {
      // The key is the tariff prefix, the tariff ID, the "set for" marker and the partner ID run
      // together. The same tariff therefore gets a separate key for each partner.
      return m_schluesselTarif + _tarifID + m_schluesselGesetztFuer + _partnerID;
    }

    /// <summary>
    /// Setzt den Schlüssel, daß der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarifID">die Tarif-ID (KV_Tarife) der Krankenabsicherung, die in diesem Fall entsprechend gesetzt wird</param>
    /// <param name="_person">die Person, auf die sich der gesetzte Tarif bezieht</param>
    /// <param name="_loeschen">auf true setzen, wenn der Eintrag gelöscht werden soll, in der Regel ist sonst ein Eintrag vorhanden!</param>
    protected void SetTarifGesetztFuerPerson(KV_TARIFE _tarifID, BT_Person _person, bool _loeschen = false)
    {
      // The enum name is used as the tariff ID, so the keys depend on the KV_TARIFE member names.
      SetTarifGesetztFuerPerson(_tarifID.ToString(), _person, _loeschen);
    }

    /// <summary>
    /// Setzt den Schlüssel, daß der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarifID"></param>
    /// <param name="_person"></param>
    /// <param name="_loeschen">auf true setzen, wenn der Eintrag gelöscht werden soll, in der Regel ist sonst ein Eintrag vorhanden!</param>
    protected void SetTarifGesetztFuerPerson(string _tarifID, BT_Person _person, bool _loeschen = false)
    {
      if (_person == null)
        return;
      SetTarifGesetztFuerPerson(_tarifID, _person.PartnerID, _loeschen);
    }

    /// <summary>
    /// Setzt den Schlüssel, daß der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarifID"></param>
    /// <param name="_partnerID"></param>
    /// <param name="_loeschen">auf true setzen, wenn der Eintrag gelöscht werden soll, in der Regel ist sonst ein Eintrag vorhanden!</param>
    protected void SetTarifGesetztFuerPerson(string _tarifID, string _partnerID, bool _loeschen = false)
    {
      // Calls with an empty tariff or partner ID are ignored without a message, so nothing is
      // written or deleted.
      if (string.IsNullOrEmpty(_tarifID) || string.IsNullOrEmpty(_partnerID))
        return;
      string schluessel = GetSchluesselTarifGesetztFuerPerson(_tarifID, _partnerID);
      if (_loeschen)
        TechnischeDaten.LoescheEintrag(schluessel);
      else
        TechnischeDaten.SetzeWertZuSchluessel(schluessel, "");
    }

    /// <summary>
    /// Prüft, ob der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarifID"></param>
    /// <param name="_partnerID"></param>
    /// <returns></returns>
    protected bool GetTarifGesetztFuerPerson(string _tarifID, string _partnerID)
    {
      if (string.IsNullOrEmpty(_tarifID) || string.IsNullOrEmpty(_partnerID))
        return false;
      // Once AlleTarifeGesetzt is set, every tariff counts as set for every partner, whatever
      // per-person keys exist. Clearing a single person's key has no effect on this check while
      // the flag is on.
      if (AlleTarifeGesetzt)
        return true;
      string schluessel = GetSchluesselTarifGesetztFuerPerson(_tarifID, _partnerID);
      return TechnischeDaten.HatEintragMitSchluessel(schluessel);
    }

    /// <summary>
    /// Prüft, ob der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarif"></param>
    /// <param name="_person"></param>
    /// <returns></returns>
    protected bool GetTarifGesetztFuerPerson(KV_TARIFE _tarif, BT_Person _person)
    {
      if (_person == null)
        return false;
      return GetTarifGesetztFuerPerson(_tarif.ToString(), _person.PartnerID);
    }

    /// <summary>
    /// Prüft, ob der Tarif für die Person gesetzt wurde.
    /// </summary>
    /// <param name="_tarifID"></param>
    /// <param name="_person"></param>
    /// <returns></returns>
    protected bool GetTarifGesetztFuerPerson(string _tarifID, BT_Person _person)
    {
      if (_person == null)
        return false;
      return GetTarifGesetztFuerPerson(_tarifID, _person.PartnerID);
    }

    protected bool AlleTarifeGesetzt
    {
      get { return TechnischeDaten.HatEintragMitSchluessel(BT_TechnischeDatenEnum.AlleTarifeGesetzt.ToString()); }
      set
      {
        if (value)
          TechnischeDaten.SetzeWertZuSchluessel(BT_TechnischeDatenEnum.AlleTarifeGesetzt.ToString(), bool.TrueString);
        else
          TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.AlleTarifeGesetzt.ToString());
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Aktionen, die vor dem Druck ausgeführt werden.
    /// </summary>
    protected void AktionenVorDruck()
    {
      SchreibeAktuelleBenutzerRechteInBiPRO();

      #region Weitere Aktionen

      BT_Beratung NewDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

      // When it is still open whether the insurance should continue, all answers about the
      // drawbacks of ending it are cleared, so no answers without a decision are printed.
      if (NewDaten != null && NewDaten.BeratungBeendigungVersicherung != null)
        if (NewDaten.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen == null)
        {
          NewDaten.BeratungBeendigungVersicherung.HaftungArbeitgeber = null;
          NewDaten.BeratungBeendigungVersicherung.HoehererBeitrag = null;
          NewDaten.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung = null;
          NewDaten.BeratungBeendigungVersicherung.NeueAbschlusskosten = null;
          NewDaten.BeratungBeendigungVersicherung.NachteilFreieEingabe = null;
          NewDaten.BeratungBeendigungVersicherung.NeueGesundheitspruefung = null;
          NewDaten.BeratungBeendigungVersicherung.NeueProvisionskosten = null;
          NewDaten.BeratungBeendigungVersicherung.SteuerlicheAuswirkung = null;
          NewDaten.BeratungBeendigungVersicherung.Stornokosten = null;
          NewDaten.BeratungBeendigungVersicherung.VerlustAnspruchBeitragsrueckerstattung = null;
          NewDaten.BeratungBeendigungVersicherung.VerlustHoherGarantieverzinsung = null;
          NewDaten.BeratungBeendigungVersicherung.WegfallVersicherterRisiken = null;
        }


      #endregion
    }

    public void SetPersonVersichernJN(bool? _wert, BT_Person _person)
    {
      if (_person == null)
        return;
      if (_wert == true)
      {
        ErzeugeKrankenProduktFuerPerson(_person);
      }
      else
      {
        LoescheKrankenProduktFuerPerson(_person);
        // When a person is not to be insured, the set-markers for every tariff are deleted for
        // that person. AlleTarifeGesetzt is left untouched, so the reads can still report true.
        foreach (KV_TARIFE tarif in Enum.GetValues(typeof(KV_TARIFE)))
          SetTarifGesetztFuerPerson(tarif, _person, true);
      }
      // The wish is stored as given, including null, after the product has been created or
      // deleted.
      _person.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.KV, _wert);
    }

    /// <summary>
    /// Prüft, ob es sich um eine betriebliche KV handelt
    /// </summary>
    /// <returns></returns>
    protected bool IstBetrieblicheKV()
    {
      BT_TechnischeDaten daten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
      if (daten != null && daten.SchluesselWert != null)
        return daten.SchluesselWert.Any(_wert => _wert.Schluessel == "betrieblicheKrankenversicherung");
      return false;
    }

    #endregion

    #region Behandlung Pflegeabsicherung

    // Rückgabenverhalten:
    // Falls nichts übergeben wird[or _setzen == null]:
    // Wenn gesetzt wurde auf true,
    // Wenn nicht gesetzt wurde auf false

    // Falls true übergeben wird und Schlüssel nicht gesetzt wurde, dann wird gesetzt
    // Returnwert = True

    // Falls true übergeben wird und Schlüssel ist bereits gesetzt, dann wird belassen
    // Returnwert = True

    // Falls Schlüssel nicht belassen werden soll, wird mit _setzen = false, der bereits
    // gesetzte Schlüssel entfernt und false retourniert.

    /// <summary>
    /// Prüft, ob für das Produkt die Pflegeabsicherung gewünscht wird.
    /// </summary>
    /// <param name="_produktID"></param>
    /// <returns></returns>
    protected bool PflegeabsicherungGewuenschtFuerProdukt(string _produktID, bool? _setzen = null)
    {
      // With null the stored state is only read back; true writes the key, and false deletes it
      // and returns false.
      if (_setzen == null) // alter Wert soll belassen werden...
        return TechnischeDaten.HatEintragMitSchluessel(BT_TechnischeDatenEnum.PflegeabsicherungGewuenschtFuerProdukt + "_" + _produktID);
      if (_setzen == true) // Wert soll gesetzt werden
      {
        TechnischeDaten.SetzeWertZuSchluessel(BT_TechnischeDatenEnum.PflegeabsicherungGewuenschtFuerProdukt + "_" + _produktID, "");
        return true;
      }
      //Wert soll entfernt werden
      TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.PflegeabsicherungGewuenschtFuerProdukt + "_" + _produktID);
      return false;
    }

    #endregion

    #region Behandlung persönliche Daten

    /// <summary>
    /// Löscht oder setzt den Tarif hinsichtlich der Person mit den Tarifen von Pflegeversicherung.
    /// </summary>
    /// <param name="_person"></param>
    /// <param name="_loeschen"></param>
    protected void SetPflegeTarifeGesetztFuerPerson(BT_Person _person, bool _loeschen)
    {
      foreach (KV_TARIFE tarifID in new KV_TARIFE[] { KV_TARIFE.PFLEGEGELD_PT, KV_TARIFE.PTS, KV_TARIFE.PFLEGEGELD_NPT, KV_TARIFE.PFLEGEGELD_NPVT })
        SetTarifGesetztFuerPerson(tarifID, _person, _loeschen);
    }

    protected void SetPflegeTagegeldVoreinstellung(BT_Person _person, BT_PflegerechnerDaten pflegerechnerDaten = null)
    {
      KV_TARIFE[] tarifIDsPflege = new KV_TARIFE[] { KV_TARIFE.PFLEGEGELD_PT, KV_TARIFE.PTS, KV_TARIFE.PFLEGEGELD_NPT, KV_TARIFE.PFLEGEGELD_NPVT };
      // If all four care tariffs already count as set, the suggestion is skipped. This is always
      // the case while AlleTarifeGesetzt is on.
      if (tarifIDsPflege.All(tarif => GetTarifGesetztFuerPerson(tarif, _person)))
        // alle Tarife wurden bereits gesetzt
        return;

      List<BT_KrankenProdukt> prodliste = HoleKrankenProduktListe(_person);

      if (prodliste == null || prodliste.Count == 0)
        // Person nicht da?
        return;

      // auslesen
      Dictionary<KV_TARIFE, int> vorschlag;

      if (pflegerechnerDaten == null)
      {
        // Without calculator data, the age is taken from the first health product's start date.
        // The base implementation of getPflegerechnerDaten returns null anyway, so GetVorschlag
        // then receives null.
        var produkt = KrankenProdukte.FirstOrDefault();
        if (produkt != null)
        {
          int alter = BerechneAlter(_person.Geburtsdatum_DateTime, produkt.Beginn_DateTime, KV_TarifID(KV_TARIFE.PFLEGEGELD_PT));
          pflegerechnerDaten = getPflegerechnerDaten(alter);
        }
      }

      vorschlag = GetVorschlag(_person, pflegerechnerDaten);

      if (vorschlag == null || vorschlag.Count == 0)
        // keine Werte
        return;
      // für alle Produkt der Liste
      foreach (BT_KrankenProdukt _produkt in prodliste)
      {
        // für alle Tarife (tarifIDsPflege)
        foreach (KV_TARIFE tarifID in tarifIDsPflege)
        {
          // Tagegeldwert 
          if (!GetTarifGesetztFuerPerson(tarifID, _person))
          {
            // A tariff missing from the suggestion gets 0. Only tariffs not yet set are
            // overwritten, then each is marked as set, so a later call keeps the user's values.
            int wert = vorschlag.ContainsKey(tarifID)?vorschlag[tarifID]:0;
           _produkt.SetzeOderLoescheTagegeld(wert, tarifID.ToString());
          }
        }
      }
      // The tariffs are marked only after all products in the list have received the suggestion.
      foreach (KV_TARIFE tarifID in tarifIDsPflege)
        SetTarifGesetztFuerPerson(tarifID, _person);
    }
    #endregion

    #region Hilfsmethode

    protected virtual BT_PflegerechnerDaten getPflegerechnerDaten(int alter)
    {
      return null;
    }


    #region Daten-Versionierung
    public override bool AngebotOeffnen(Stream fs)
    {
      if (!base.AngebotOeffnen(fs))
        return false;

      // Files without a capture date get MinValue. Because the setter only writes when no entry
      // exists, a date set later on this file is not stored.
      if (Erfassungsdatum == null)
        Erfassungsdatum = DateTime.MinValue;
      return true;
    }


    /// <summary>
    /// aktuelle Datum wird in der XML-CALNEDEX-Datei geschrieben.
    /// wird immer überschrieben
    /// </summary>
    public override bool AngebotSpeichern(Stream fs)
    {
      // Every save overwrites the save date with today and removes the older LetzteAenderung key.
      Speicherdatum = DateTime.Today;
      return base.AngebotSpeichern(fs);
    }

    /// <summary>
    /// wie ist die Erfassungsversion (string)
    /// </summary>
    protected string Erfassungsversion
    {
      get
      {
        if (!TechnischeDaten.HatEintragMitSchluessel("Erfassungsversion"))
          return null;
        return TechnischeDaten.GetWertZuSchluessel("Erfassungsversion");
      }
      set
      {
        if (value == null)
          TechnischeDaten.LoescheEintrag("Erfassungsversion");
        else
        {
          // Only the first version is kept, with "Online" or "Offline" appended. Later assignments
          // are ignored, and a value can only be replaced after it has been deleted with null.
          if (!TechnischeDaten.HatEintragMitSchluessel("Erfassungsversion"))
            TechnischeDaten.SetzeWertZuSchluessel("Erfassungsversion", value + " " + (BT_AllgemeineFunktionen.IstCalneDexOnlineVersion ? "Online" : "Offline"));
        }
      }
    }

    /// <summary>
    /// Wann wurde die CalneDexDatei erfasst? (DateTime)
    /// </summary>
    protected DateTime? Erfassungsdatum
    {
      get
      {
        if (!TechnischeDaten.HatEintragMitSchluessel("Erfassungsdatum"))
          return null;
        DateTime datum;
        // Values that cannot be parsed read as null. The value is written as a short date in the
        // current culture, so reading it under a different culture can fail or give another date.
        if (!DateTime.TryParse(TechnischeDaten.GetWertZuSchluessel("Erfassungsdatum"), out datum))
          return null;
        return datum;
      }
      set
      {
        if (value == null)
          TechnischeDaten.LoescheEintrag("Erfassungsdatum");
        else
        {
          if (!TechnischeDaten.HatEintragMitSchluessel("Erfassungsdatum"))
            TechnischeDaten.SetzeWertZuSchluessel("Erfassungsdatum", value.Value.ToShortDateString());
        }
      }
    }

    /// <summary>
    /// Wann wurde die CalneDexDatei gespeichert? (DateTime)
    /// </summary>
    protected DateTime? Speicherdatum
    {
      set
      {
        TechnischeDaten.LoescheEintrag("LetzteAenderung");
        if (value == null)
          TechnischeDaten.LoescheEintrag("LetzteSpeicherung");
        else
          TechnischeDaten.SetzeWertZuSchluessel("LetzteSpeicherung", value.Value.ToShortDateString());
      }
    }

    #endregion

    protected virtual void SetzeAbsicherungsstatusFuerPerson(BT_Person person, bool absichernJn)
    {
      // The partner data and one health-cover entry are created if they are missing, so that the
      // flag below always has something to apply to.
      if (person.GetAnalysePartnerDaten() == null)
        person.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());

      if (person.GetAnalysePartnerDaten().GewuenschteVersorgung.Count == 0)
        person.GetAnalysePartnerDaten().GewuenschteVersorgung.Add(
           new BT_GewuenschterVersorgungsbaustein()
           {
             ArtID = BT_ST_Versorgungsart.KV
           });

      // The flag is set on every wanted cover item, not only on health cover.
      foreach (var versorgung in person.GetAnalysePartnerDaten().GewuenschteVersorgung.OfType<BT_GewuenschterVersorgungsbaustein>())
        versorgung.NichtAbsichern = !absichernJn;
    }

    #endregion

    #endregion
  }
}
