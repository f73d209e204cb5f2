/*
 * Drives the customer-facing screens of the life-planner module: it builds trees of input-field
 * descriptors (BT_ErfassungsfeldInfo) for six workflow tabs, reads values from a submitted tree
 * back into the customer and analysis data, and turns that data into a priority overview and a
 * PDF. GetWorkFlow names the tabs, GetTabErfassungsfeld builds the tree for one tab key, and
 * fields on the Situation and Absicherung tabs are bound to getter and setter delegates that read
 * and write KundeAlsPerson, the analysis data and the customer's supply and contract lists.
 * SetWert walks a returned tree and calls those same setters, so the keys used by the builders, by
 * SetWert and by the getter/setter switches must match. The Situation answers for car, house and
 * animal decide which questions the Absicherung tab asks and which expanders the result overview
 * shows. Messages collected in Meldungen are handed out and then cleared after each output call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;


namespace SYRIVO.Net.BL.BT_LebensplanerOF
{
  /// <summary>
  /// <para> Beschr.:    Steuerung der Oberfläche für den Endkunden</para>
  /// </summary>

  public class BT_LebensplanerOF : SYRIVO.Net.BL.VersorgungBasis.BT_Lebensplaner, IBT_Oberflaechensteuerung
  {
    /// <summary>
    /// Sets up a fresh analysis for a single new customer: a person with a newly generated partner
    /// ID, and an analysis tagged with the Lebensplaner module name and an empty partner list.
    /// </summary>
    public BT_LebensplanerOF()
    {
      // The partner ID is a new GUID string, so every instance starts with a distinct customer
      // that is not tied to any stored record.
      BT_Person kunde = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
      BT_Analyse analyse = new BT_Analyse
      {
        Modulname = Modul.Lebensplaner.ToString(),
        Partner = new BT_List<BT_Partner>()
      };
      // Daten is assigned first so that the inherited members used next (PartnerListe,
      // Daten.Modulname) work on this new analysis and not on a previous one.
      Daten = analyse;
      PartnerListe.Add(kunde);
      // Tags all later log output with the module name taken from the analysis that was just
      // created.
      Log4BT.Applikation = Daten.Modulname;
    }

    #region Absicherung

    /// <summary>
    /// Wraps the single Absicherung group in a list, because GetTabErfassungsfeld assigns the
    /// result directly as the KindInfos of the tab node.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetAbsicherungEfis()
    {
      List<BT_ErfassungsfeldInfo> ergebnisEfis = new List<BT_ErfassungsfeldInfo> { GetGruppeAbsicherung() };
      return ergebnisEfis;
    }

    /// <summary>
    /// Builds the Absicherung tab: a module heading expander holding the customer name block, the
    /// quick-check questions and a button row. Name fields and questions are bound to
    /// GetWertAbsicherung for display and to SetKundenDatenAnredeTitelNameVorname or
    /// SetWertSicherheitsfragen for write-back; SetWert later follows exactly this nesting (heading
    /// group, then GruppeAnredeName or GruppeSchnellCheck, then Absicherung), so renaming a key or
    /// moving a node here silently stops the value from being saved.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeAbsicherung()
    {
      BT_ErfassungsfeldInfo absicherungGruppeOber = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      // Marks the heading group with the square-image flag; the Schnellcheck group below gets the
      // same flag.
      absicherungGruppeOber.AddKennzeichen(BT_Kennzeichen.SQUARE_PNG);

      //Kunde
      BT_ErfassungsfeldInfo gruppeAnredeName = GruppeAnredeName();

      #region Anrede Titel Vorname Name

      // The customer block is drawn with a border; its children are the Anrede/Titel row and the
      // first and last name fields.
      gruppeAnredeName.AddKennzeichen(BT_Kennzeichen.MitRahmen);

      //AnredeTitel
      BT_ErfassungsfeldInfo<string> anredeTitel = new BT_ErfassungsfeldInfo<string>() { Schluessel = "AnredeTitel", AnzeigeText = "Anrede Titel", Typ = BT_Typ.BOLD_LABEL };
      // The bold label AnredeTitel acts as a row container; Anrede and Titel hang under it, and
      // SetKundenDatenAnredeTitelNameVorname descends into its children when it meets the key
      // AnredeTitel.
      anredeTitel.AddTo(gruppeAnredeName);
      //Anrede
      BT_ErfassungsfeldInfo<string> anredeKombi = BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", BT_Auswahllisten.AnredeComboboxHerrFrau);
      anredeKombi.PflichtFeld = true;
      // Each AddTo call binds the field to a getter, used to fill it from the data, and a setter,
      // used to write the user's choice back; both switch on the Schluessel "Anrede".
      anredeKombi.AddTo(anredeTitel, GetWertAbsicherung, SetKundenDatenAnredeTitelNameVorname);
      //Titel
      BT_ErfassungsfeldInfo<string> titelString = BT_ErfassungsfeldFabrik.InfoString("Titel", "Titel");
      // The maximum input length comes from the length limit of the Titel property on BT_Person,
      // so the UI cannot accept more than the data model holds.
      titelString.Max = BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person));
      titelString.AddTo(anredeTitel, GetWertAbsicherung, SetKundenDatenAnredeTitelNameVorname);
      //Vorname
      BT_ErfassungsfeldInfo<string> vornameString = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
      vornameString.PflichtFeld = true;
      vornameString.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
      vornameString.AddTo(gruppeAnredeName, GetWertAbsicherung, SetKundenDatenAnredeTitelNameVorname);
      //Name
      BT_ErfassungsfeldInfo<string> nameString = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
      nameString.PflichtFeld = true;
      // The field key is "Nachname" but the length limit is looked up for the property "Name" on
      // BT_Partner; the getter and setter also map "Nachname" to KundeAlsPerson.Name.
      nameString.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
      nameString.AddTo(gruppeAnredeName, GetWertAbsicherung, SetKundenDatenAnredeTitelNameVorname);

      #endregion Anrede Titel Name Vorname

      // The customer block is attached to the heading group here, before the questions, which
      // fixes its position above the quick check.
      absicherungGruppeOber.Add(gruppeAnredeName);

      //GruppeSchnellCheck
      BT_ErfassungsfeldInfo gruppeSchnellCheckEfi = GruppeSchnellCheckEfi();
      gruppeSchnellCheckEfi.AddKennzeichen(BT_Kennzeichen.SQUARE_PNG);

      // Container for all yes/no questions; its key "Absicherung" is what SetWert looks for inside
      // GruppeSchnellCheck before passing each child to SetWertSicherheitsfragen.
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenEfi = SicherheitsfragenEfi();

      //SicherheitsfragenArbeitskraftEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenArbeitskraftEfi = SicherheitsfragenArbeitskraftEfi();
      // This AddTo overload also takes the field's StandardWert, so the checkbox has a defined
      // starting value besides what GetWertAbsicherung returns.
      sicherheitsfragenArbeitskraftEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenArbeitskraftEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenSchadensersatzEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenSchadensErsatzEfi = SicherheitsfragenSchadensersatzEfi();
      sicherheitsfragenSchadensErsatzEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenSchadensErsatzEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenTodEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenTodEfi = SicherheitsfragenTodEfi();
      sicherheitsfragenTodEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenTodEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenKrankheitEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenKrankheitEfi = SicherheitsfragenKrankheitEfi();
      sicherheitsfragenKrankheitEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenKrankheitEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenUnfallEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenUnfallEfi = SicherheitsfragenUnfallEfi();
      sicherheitsfragenUnfallEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenUnfallEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenAlterEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenRuhestandEfi = SicherheitsfragenAlterEfi();
      sicherheitsfragenRuhestandEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenRuhestandEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenPflegefallEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenPflegefallEfi = SicherheitsfragenPflegefallEfi();
      sicherheitsfragenPflegefallEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenPflegefallEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenWohnungseinrichtungEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenWohnungseinrichtungEfi = SicherheitsfragenWohnungseinrichtungEfi();
      sicherheitsfragenWohnungseinrichtungEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenWohnungseinrichtungEfi.StandardWert, SetWertSicherheitsfragen);

      //SicherheitsfragenAutoEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenAutoEfi;
      // The car question is only added when HatAuto is exactly true; false and null both skip it.
      // HatAuto is set on the Situation tab, so that tab must be filled before this tree is built
      // for the question to appear.
      if (HatAuto == true)
      {
        sicherheitsfragenAutoEfi = SicherheitsfragenAutoEfi();
        sicherheitsfragenAutoEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenAutoEfi.StandardWert, SetWertSicherheitsfragen);
      }
      //SicherheitsfragenHausEfi
      if (HatHaus == true)
      {
        BT_ErfassungsfeldInfo<bool?> sicherheitsfragenHausEfi = SicherheitsfragenHausEfi();
        sicherheitsfragenHausEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenHausEfi.StandardWert, SetWertSicherheitsfragen);
      }
      //SicherheitsfragenTierEfi
      if (HatTier == true)
      {
        BT_ErfassungsfeldInfo<bool?> sicherheitsfragenTierEfi = SicherheitsfragenTierEfi();
        sicherheitsfragenTierEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenTierEfi.StandardWert, SetWertSicherheitsfragen);
      }
      //SicherheitsfragenJuristischEfi
      BT_ErfassungsfeldInfo<bool?> sicherheitsfragenJuristischEfi = SicherheitsfragenJuristischEfi();
      sicherheitsfragenJuristischEfi.AddTo(sicherheitsfragenEfi, GetWertAbsicherung, sicherheitsfragenJuristischEfi.StandardWert, SetWertSicherheitsfragen);

      // The question container is attached only after all questions were added, then placed in the
      // Schnellcheck group, which in turn goes under the heading group; SetWert relies on this
      // three-level nesting.
      sicherheitsfragenEfi.AddTo(gruppeSchnellCheckEfi);
      gruppeSchnellCheckEfi.AddTo(absicherungGruppeOber);

      // Button row with a PDF display button and a compute button labelled "Auswertung", appended
      // last so it appears below the questions.
      BT_ErfassungsfeldInfo buttonZeile = BT_AnalyseEfiFactory.ButtonZeile;
      BT_AnalyseEfiFactory.AddButtonPdfAnzeigen(buttonZeile);
      BT_AnalyseEfiFactory.AddButtonBerechnen(buttonZeile, "Auswertung");
      absicherungGruppeOber.Add(buttonZeile);

      return absicherungGruppeOber;
    }

    /// <summary>
    /// Creates the customer block parent; its key "GruppeAnredeName" is matched in SetWert to route
    /// children to SetKundenDatenAnredeTitelNameVorname.
    /// </summary>
    public static BT_ErfassungsfeldInfo GruppeAnredeName()
    {
      return BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnredeName", "Kunde");
    }

    /// <summary>
    /// Creates the quick-check parent; its key "GruppeSchnellCheck" is matched in SetWert to reach
    /// the question container.
    /// </summary>
    public static BT_ErfassungsfeldInfo GruppeSchnellCheckEfi()
    {
      return BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSchnellCheck", "Schnellcheck");
    }

    /// <summary>
    /// Plain container typed bool? but given no value; it only carries the question text, a border
    /// and bold style, and holds the checkboxes as children.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = new BT_ErfassungsfeldInfo<bool?>()
      {
        Schluessel = "Absicherung",
        AnzeigeText = "Wie gut sind Sie abgesichert?",
        Kennzeichen = BT_Kennzeichen.MitRahmen | BT_Kennzeichen.AnzeigeFett
      };
      return returnEfi;
    }

    /// <summary>
    /// Question for work capacity; GetWertAbsicherung answers it from existing Berufsunfaehigkeit
    /// supply, and SetWertSicherheitsfragen adds or removes that supply entry.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenArbeitskraftEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenArbeitskraft", "Haben Sie Ihre Arbeitskraft abgesichert?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      // Adds spacing before and after; every question field in this group gets the same spacing
      // flag.
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on third-party damage claims; read from and written to a composite contract of line
    /// PrivatHaftpflicht.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenSchadensersatzEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenSchadensersatz", "Haben Sie sich gegen Schadensersatzansprüche Dritter finanziell abgesichert?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on survivors' provision; mapped to supply type Tod in both getter and setter.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenTodEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenTod", "Sind Ihre Angehörigen finanziell abgesichert, falls Sie sterben?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on illness; mapped to supply type Krankentagegeld.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenKrankheitEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenKrankheit", "Haben Sie für Krankheitssituationen finanziell ausreichend vorgesorgt?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on long absence after an accident; mapped to supply type Unfall.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenUnfallEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenUnfall", "Sind Sie nach einem Unfall finanziell abgesichert, wenn Sie länger ausfallen?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on keeping the living standard in old age; mapped to supply type Alter.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenAlterEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenAlter", "Können Sie Ihren Lebensstandard auch im Alter halten?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// The key is "SicherheitsfragenPflege", not the method name's Pflegefall; getter and setter
    /// switch on that key and map it to supply type Pflege.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenPflegefallEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenPflege", "Sind Sie im Pflegefall ausreichend abgesichert?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on household contents; mapped to a composite contract of line Hausrat.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenWohnungseinrichtungEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenWohnungseinrichtung", "Ist Ihre Wohnungseinrichtung vor Schäden wie z. B. Feuer, Vandalismus oder Naturgefahren geschützt?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Only added when HatAuto is true; mapped to a composite contract of line KFZHaftpflicht.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenAutoEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenAuto", "Ist Ihr Auto ausreichend abgesichert (Eigenschäden, Fremdschäden)?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Only added when HatHaus is true; mapped to a composite contract of line Wohngebaeude.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenHausEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenHaus", "Ist Ihr Haus vor Schäden wie z. B. Feuer, Vandalismus oder Elementar geschützt?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Only added when HatTier is true; mapped to a composite contract of line
    /// TierhalterHaftpflicht.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenTierEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenTier", "Sind Sie finanziell abgesichert, wenn Ihr Hund / Pferd gegenüber Dritten einen Schaden anrichtet?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Question on legal costs; mapped to a composite contract of line RechtsschutzPrivat.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> SicherheitsfragenJuristischEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
        "SicherheitsfragenJuristisch", "Haben Sie sich gegen Kosten juristischen Auseinandersetzungen abgesichert?", false);
      // UpDateNötig = false, da es wichtig ist, das man den Haken hier explizit setzt und somit nicht immer alle CheckBoxen abgehakt sind
      returnEfi.UpdateNoetig = false;
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    #endregion Absicherung

    #region Realitaet

    /// <summary>
    /// Wraps the Realitaet group in a list for use as the tab's KindInfos; the tab only shows
    /// content and has no bound fields.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetRealitaetEfis()
    {
      List<BT_ErfassungsfeldInfo> returnEfis = new List<BT_ErfassungsfeldInfo>
      {
        GetGruppeRealitaet(),
      };
      return returnEfis;
    }

    /// <summary>
    /// Builds the Realitaet content: heading, text and image under a module heading expander, in
    /// that display order. None of these fields has a getter or setter, so SetWert has no case for
    /// this tab.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeRealitaet()
    {
      BT_ErfassungsfeldInfo gruppeSituationEfi = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      //Text1 Efi
      BT_ErfassungsfeldInfo realitaetUeberschriftEfi = RealitaetUeberschriftEfi();

      //Text2 Efi
      BT_ErfassungsfeldInfo realitaetTextEfi = RealitaetTextEfi();

      //GraphikEfi
      BT_ErfassungsfeldInfo<string> realitaetGraphik = RealitaetGraphikEfi();

      // AddTo without delegates just attaches the node; the order of these three calls is the
      // order shown on screen.
      realitaetUeberschriftEfi.AddTo(gruppeSituationEfi);
      realitaetTextEfi.AddTo(gruppeSituationEfi);
      realitaetGraphik.AddTo(gruppeSituationEfi);
      return gruppeSituationEfi;
    }

    /// <summary>
    /// Image field: the key is a fixed identifier string and Wert holds the resource path of the
    /// picture, which the IMG_TABPIC type displays.
    /// </summary>
    public static BT_ErfassungsfeldInfo<string> RealitaetGraphikEfi()
    {
      BT_ErfassungsfeldInfo<string> returnEfi = new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "74622240ADB14BA0BE68765A926387F5",
        Typ = BT_Typ.IMG_TABPIC,
        Wert = "/res/38284_Grafik_Lebensplanung_Ansparphase_Rueckschlaege_41107.png"
      };
      return returnEfi;
    }

    /// <summary>
    /// Bold, framed heading line with spacing; it only displays its AnzeigeText.
    /// </summary>
    public static BT_ErfassungsfeldInfo RealitaetUeberschriftEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "Realitaet",
        AnzeigeText = "Unvorhergesehene Ereignisse können Ihren Vorsorgeplan für das Berufsleben oder den Ruhestand beeinflussen.",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett | BT_Kennzeichen.MitRahmen | BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    /// <summary>
    /// Framed body text with spacing under the Realitaet heading.
    /// </summary>
    public static BT_ErfassungsfeldInfo RealitaetTextEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "RealitaetText",
        AnzeigeText = "Sichern Sie rechtzeitig Ihre Lebensqualität und Ihr Vermögen.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    #endregion Realitaet

    #region Lebensplan

    /// <summary>
    /// Wraps the Lebensplan group in a list for use as the tab's KindInfos.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetLebensplanEfis()
    {
      List<BT_ErfassungsfeldInfo> returnEfis = new List<BT_ErfassungsfeldInfo>
      {
        GetGruppeLebensplan(),
      };
      return returnEfis;
    }

    /// <summary>
    /// Builds the Lebensplan content: a heading, three text lines and an image under a module
    /// heading expander; purely static, nothing is written back.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeLebensplan()
    {
      BT_ErfassungsfeldInfo gruppeEfi = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      BT_ErfassungsfeldInfo lebensplanUeberschriftEfi = LebensplanUeberschriftEfi();

      BT_ErfassungsfeldInfo lebensplanText1Efi = LebensplanText1Efi();

      BT_ErfassungsfeldInfo lebensplanText2Efi = LebensplanText2Efi();

      BT_ErfassungsfeldInfo lebensplanText3Efi = LebensplanText3Efi();

      BT_ErfassungsfeldInfo<string> lebensplanGraphikEfi = LebensplanGraphikEfi();

      // Display order is the order of these AddTo calls: heading, the three texts, then the image.
      lebensplanUeberschriftEfi.AddTo(gruppeEfi);
      lebensplanText1Efi.AddTo(gruppeEfi);
      lebensplanText2Efi.AddTo(gruppeEfi);
      lebensplanText3Efi.AddTo(gruppeEfi);
      lebensplanGraphikEfi.AddTo(gruppeEfi);
      return gruppeEfi;
    }

    /// <summary>
    /// Image field for the Lebensplan tab, identified by a fixed key string, with Wert set to the
    /// resource path.
    /// </summary>
    public static BT_ErfassungsfeldInfo<string> LebensplanGraphikEfi()
    {
      BT_ErfassungsfeldInfo<string> returnEfi = new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "FBE49C79D4A84BD08E2D8FF6DD3D3DD0",
        Typ = BT_Typ.IMG_TABPIC,
        Wert = "/res/38284_Grafik_Lebensplanung_Ansparphase_141107.png"
      };
      return returnEfi;
    }

    /// <summary>
    /// Bold, framed heading asking about the personal life plan.
    /// </summary>
    public static BT_ErfassungsfeldInfo LebensplanUeberschriftEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "LebensplanUeberschrift",
        AnzeigeText = "Wie sieht Ihre persönliche Lebensplanung aus?",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett | BT_Kennzeichen.MitRahmen | BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    /// <summary>
    /// First of three framed text lines; they share the same spacing and border flags.
    /// </summary>
    public static BT_ErfassungsfeldInfo LebensplanText1Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "LebensplanText1",
        AnzeigeText = "Gehört hat man davon schon oft genug - Lebensplanung.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo LebensplanText2Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "LebensplanText2",
        AnzeigeText = "„Aber das Leben ist ja eh nicht planbar - es kommt erstens anders und zweitens als man denkt.“ Diesen Satz kennen wir wohl alle.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo LebensplanText3Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "LebensplanText3",
        AnzeigeText = "Oft ist dies die Ausrede Nummer 1, wenn es darum geht, Entscheidungen auf die lange Bank zu schieben.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    #endregion Lebensplan

    #region Vorsorge

    /// <summary>
    /// Image used after the working-life text on the Vorsorge tab; built by GetGruppjalveNex.
    /// </summary>
    public static BT_ErfassungsfeldInfo<string> VorsorgeBerufslebenGraphikEfi()
    {
      BT_ErfassungsfeldInfo<string> returnEfi = new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "67960C016BC14712ACDB97B901E98AF1",
        Typ = BT_Typ.IMG_TABPIC,
        Wert = "/res/GARLERIO_064047_04.png"
      };
      return returnEfi;
    }

    /// <summary>
    /// Image used after the retirement text on the Vorsorge tab.
    /// </summary>
    public static BT_ErfassungsfeldInfo<string> VorsorgeRuhestandGraphikEfi()
    {
      BT_ErfassungsfeldInfo<string> returnEfi = new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "8B2328B4E085471D93849C0E850E4123",
        Typ = BT_Typ.IMG_TABPIC,
        Wert = "/res/GETT_000581_15.png"
      };
      return returnEfi;
    }

    /// <summary>
    /// Wraps the group built by GetGruppjalveNex in a list for use as the Vorsorge tab's KindInfos.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetVorsorgeEfis()
    {
      List<BT_ErfassungsfeldInfo> returnEfis = new List<BT_ErfassungsfeldInfo>
      {
        GetGruppjalveNex(),
      };
      return returnEfis;
    }

    /// <summary>
    /// Builds the Vorsorge content in two blocks under one heading: working life (title, text,
    /// image) then retirement (title, text, image). All fields are static, so nothing here is
    /// written back.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppjalveNex()
    {
      BT_ErfassungsfeldInfo gruppeEfi = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      BT_ErfassungsfeldInfo vorsorgeUeberschriftEfi = VorsorgeUeberschriftEfi();
      BT_ErfassungsfeldInfo vorsorgeBerufslebenEfi = VorsorgeBerufslebenEfi();
      BT_ErfassungsfeldInfo vorsorgeBerufsleben2Efi = VorsorgeBerufsleben2Efi();
      BT_ErfassungsfeldInfo<string> vorsorgeBerufslebenGraphikEfi = VorsorgeBerufslebenGraphikEfi();

      BT_ErfassungsfeldInfo vorsorgeRuhestandEfi = VorsorgeRuhestandEfi();
      BT_ErfassungsfeldInfo vorsorgeRuhestand2Efi = VorsorgeRuhestand2Efi();
      BT_ErfassungsfeldInfo<string> vorsorgeRuhestandGraphikEfi = VorsorgeRuhestandGraphikEfi();

      // The seven AddTo calls fix the on-screen order; moving one moves its text or image within
      // the tab.
      vorsorgeUeberschriftEfi.AddTo(gruppeEfi);
      vorsorgeBerufslebenEfi.AddTo(gruppeEfi);
      vorsorgeBerufsleben2Efi.AddTo(gruppeEfi);
      vorsorgeBerufslebenGraphikEfi.AddTo(gruppeEfi);
      vorsorgeRuhestandEfi.AddTo(gruppeEfi);
      vorsorgeRuhestand2Efi.AddTo(gruppeEfi);
      vorsorgeRuhestandGraphikEfi.AddTo(gruppeEfi);
      return gruppeEfi;
    }

    /// <summary>
    /// Bold, framed heading of the Vorsorge tab.
    /// </summary>
    public static BT_ErfassungsfeldInfo VorsorgeUeberschriftEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "Vorsorge",
        AnzeigeText = "Sichern Sie sich schon heute ab, damit Ihre Ziele und Wünsche in Erfüllung gehen.",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett | BT_Kennzeichen.MitRahmen | BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    /// <summary>
    /// Numbered title of the first block; the following text and image belong to it only by their
    /// position.
    /// </summary>
    public static BT_ErfassungsfeldInfo VorsorgeBerufslebenEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "VorsorgeBerufsleben",
        AnzeigeText = "1. Berufsleben",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo VorsorgeBerufsleben2Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "VorsorgeBerufsleben2",
        AnzeigeText = "Die private Absicherung gegen Berufsunfähigkeit ist wichtig, weil die Leistungen aus der gesetzlichen Rentenversicherung unzureichend sind.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    /// <summary>
    /// Numbered title of the second block.
    /// </summary>
    public static BT_ErfassungsfeldInfo VorsorgeRuhestandEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "VorsorgeRuhestand",
        AnzeigeText = "2. Ruhestand",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo VorsorgeRuhestand2Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "VorsorgeRuhestand2",
        AnzeigeText = "Wer in den Ruhestand wechselt, möchte mehr Zeit für sich, aber dennoch den Lebensstandard so gut wie möglich halten. Deshalb ist es ratsam, sich vor dem Ende des Berufslebens Gedanken über künftige Bedürfnisse zu machen.",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH | BT_Kennzeichen.MitRahmen
      };
      return returnEfi;
    }

    #endregion Vorsorge

    #region Situation

    /// <summary>
    /// Wraps the Situation group in a list for use as the tab's KindInfos.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetSituationEfis()
    {
      List<BT_ErfassungsfeldInfo> returnEfis = new List<BT_ErfassungsfeldInfo>
      {
        GetGruppeSituation(),
      };
      return returnEfis;
    }

    /// <summary>
    /// Builds the Situation tab: a description line, a mandatory radio group for the family
    /// situation and a container with three checkboxes for car, house and animal. All options use
    /// GetWertLebenssituation and SetWertLebenssituation, and their answers drive both the
    /// Absicherung questions and the priority overview.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeSituation()
    {
      BT_ErfassungsfeldInfo situationGruppeOber = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      BT_ErfassungsfeldInfo lebenssituationBeschreibung = LebenssituationBeschreibungEfi();
      lebenssituationBeschreibung.AddTo(situationGruppeOber);

      #region Familienstand

      BT_ErfassungsfeldInfo<bool?> lebenSituationFamilienStandRadioGruppeSchluessel = LebenSituationFamilienStandRadioGruppe();

      // The radio group is attached to the parent before its options are added; since it is the
      // same object, options added afterwards still appear under it.
      situationGruppeOber.Add(lebenSituationFamilienStandRadioGruppeSchluessel);

      BT_ErfassungsfeldInfo<bool?> lebenSituationRadioSingle = LebenssituationSingleEfi();
      // Radio options use the AddTo overload without a default value, unlike the checkboxes below,
      // so their state comes only from GetWertLebenssituation.
      lebenSituationRadioSingle.AddTo(lebenSituationFamilienStandRadioGruppeSchluessel, GetWertLebenssituation, SetWertLebenssituation);

      BT_ErfassungsfeldInfo<bool?> lebenSituationRadioSingleMitKindern = LebenssituationSingleMitKindernEfi();
      lebenSituationRadioSingleMitKindern.AddTo(lebenSituationFamilienStandRadioGruppeSchluessel, GetWertLebenssituation, SetWertLebenssituation);

      BT_ErfassungsfeldInfo<bool?> lebenSituationPaar = LebenssituationPaarEfi();
      lebenSituationPaar.AddTo(lebenSituationFamilienStandRadioGruppeSchluessel, GetWertLebenssituation, SetWertLebenssituation);

      BT_ErfassungsfeldInfo<bool?> lebenSituationPaarMitKinder = LebenssituationPaarMitKinderEfi();
      lebenSituationPaarMitKinder.AddTo(lebenSituationFamilienStandRadioGruppeSchluessel, GetWertLebenssituation, SetWertLebenssituation);

      BT_ErfassungsfeldInfo<bool?> lebenSituationRentner = LebenssituationRentnerEfi();
      lebenSituationRentner.AddTo(lebenSituationFamilienStandRadioGruppeSchluessel, GetWertLebenssituation, SetWertLebenssituation);

      // Must run after all five options are attached: it derives the group's own value from its
      // children so the mandatory check on the group can pass. With no children it would leave
      // Wert untouched.
      BestueckeWertFuerPflichtfeldpruefung(lebenSituationFamilienStandRadioGruppeSchluessel);

      #endregion Familienstand

      #region Weitere Angaben Eigentum

      #region Überschrift

      // The "Weitere Angaben" container collects the car, house and animal checkboxes and is only
      // attached to the parent after all three were added.
      BT_ErfassungsfeldInfo<bool?> lebenSituationWeiteres = LebenssituationWeitereEfi();

      #endregion Überschrift

      #region Auto

      BT_ErfassungsfeldInfo<bool?> lebenSituationWeiteresAuto = LebenssituationAutoEfi();
      // Checkboxes pass their StandardWert as default; the setter writes KfzVorhanden, the house
      // ownership state, or the dog and horse flags respectively.
      lebenSituationWeiteresAuto.AddTo(lebenSituationWeiteres, GetWertLebenssituation, lebenSituationWeiteresAuto.StandardWert, SetWertLebenssituation);

      #endregion Auto

      #region Haus

      BT_ErfassungsfeldInfo<bool?> lebenSituationWeiteresHaus = LebenssituationHausEfi();
      lebenSituationWeiteresHaus.AddTo(lebenSituationWeiteres, GetWertLebenssituation, lebenSituationWeiteresHaus.StandardWert, SetWertLebenssituation);

      #endregion Haus

      #region Tier

      BT_ErfassungsfeldInfo<bool?> lebenSituationWeiteresTier = LebenssituationTierEfi();
      lebenSituationWeiteresTier.AddTo(lebenSituationWeiteres, GetWertLebenssituation, lebenSituationWeiteresTier.StandardWert, SetWertLebenssituation);

      #endregion Tier

      situationGruppeOber.Add(lebenSituationWeiteres);

      #endregion Weitere Angaben Eigentum

      return situationGruppeOber;
    }

    /// <summary>
    /// Gives a radio group a value derived from its options: true if any child reports HatWert(),
    /// otherwise null. A group with no children keeps whatever Wert it had. The mandatory flag set
    /// in LebenSituationFamilienStandRadioGruppe is then checked against this value.
    /// </summary>
    private static void BestueckeWertFuerPflichtfeldpruefung(BT_ErfassungsfeldInfo<bool?> oberGruppe)
    {
      if (oberGruppe.KindInfos.Count > 0)
      {
        if (oberGruppe.KindInfos.Any(_efi => _efi.HatWert()))
        {
          oberGruppe.Wert = true;
        }
        else
        {
          oberGruppe.Wert = null;
        }
      }
    }

    /// <summary>
    /// The key passed here, "LebenSituationFamilienStandRadioGruppeSchluessel", is the one SetWert
    /// matches to pass each option to SetWertLebenssituation.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> LebenSituationFamilienStandRadioGruppe()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = new BT_ErfassungsfeldInfo<bool?>("LebenSituationFamilienStandRadioGruppeSchluessel", "Bitten geben Sie den Familienstand (Single, Paar oder Paar mit Kindern) ein")
      {
        Typ = BT_Typ.RADIOBUTTON_UND_LABEL_TABPIC,
        UpdateNoetig = true,
        PflichtFeld = true
      };
      returnEfi.AddKennzeichen(BT_Kennzeichen.MitRahmen);
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Bold description line above the family choice; it has no children, so the matching case in
    /// SetWert writes nothing.
    /// </summary>
    public static BT_ErfassungsfeldInfo LebenssituationBeschreibungEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "Lebenssituation",
        AnzeigeText = "Wie ist Ihre aktuelle Lebenssituation?",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett
      };
      return returnEfi;
    }

    /// <summary>
    /// Container typed bool? with a border and bold label; it holds no value itself, only the three
    /// property checkboxes.
    /// </summary>
    public static BT_ErfassungsfeldInfo<bool?> LebenssituationWeitereEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = new BT_ErfassungsfeldInfo<bool?>
      {
        Schluessel = "LebenssituationWeitere",
        AnzeigeText = "Weitere Angaben",
        Kennzeichen = BT_Kennzeichen.MitRahmen | BT_Kennzeichen.AnzeigeFett
      };
      return returnEfi;
    }

    /// <summary>
    /// Radio option for a single parent; GetWertLebenssituation reports it true for Ledig_1 with at
    /// least one child, and the setter sets Ledig_1 with one child.
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationSingleMitKindernEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBool(
        "LebenssituationSingleMitKindern", "Single mit Kindern");
      string bild = @"/res/CORB_000283_11.png";
      // The picture is attached as a key/value pair with key "Bild" in DatenPaare; every Situation
      // option carries its picture this way.
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Radio option for a single person without children (Ledig_1 and zero children).
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationSingleEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBool("LebenssituationSingle", "Single");
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      string bild = @"/res/Single70_FOTO_001128_01.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      return returnEfi;
    }

    /// <summary>
    /// Radio option for a couple without children (Verheiratet_2 and exactly zero children).
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationPaarEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBool("LebenssituationPaar", "Paar");
      string bild = @"/res/Paar70_GARLERIO_083893_01.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Radio option for a couple with children (Verheiratet_2 and more than zero children).
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationPaarMitKinderEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBool("LebenssituationPaarMitKinder", "Paar mit Kindern");
      string bild = @"/res/Familie70_IMSS_000090_01.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Radio option for a retiree; it depends only on the job position, not on the family status.
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationRentnerEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBool("LebenssituationRentner", "Rentner");
      string bild = @"/res/Rentner70_FOTO_001132_02.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// Checkbox for owning a car; the factory creates a plain checkbox and the type is switched
    /// afterwards to the picture variant.
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationAutoEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("LebenssituationAuto", "Auto", false);
      // Overrides the type set by the factory so the checkbox is shown with its picture; the same
      // override is used for house and animal.
      returnEfi.Typ = BT_Typ.CHECKBOX_UND_LABEL_TABPIC;
      string bild = @"/res/Auto70_TMST_000428_44.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    public BT_ErfassungsfeldInfo<bool?> LebenssituationHausEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("LebenssituationHaus", "Haus", false);
      returnEfi.Typ = BT_Typ.CHECKBOX_UND_LABEL_TABPIC;
      string bild = @"/res/Haus70_MEVA_004533_01.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    /// <summary>
    /// One checkbox covers both dogs and horses; SetWertLebenssituation writes the same value to
    /// both flags.
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> LebenssituationTierEfi()
    {
      BT_ErfassungsfeldInfo<bool?> returnEfi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("LebenssituationTier", "Tier: Hund und/oder Pferd", false);
      returnEfi.Typ = BT_Typ.CHECKBOX_UND_LABEL_TABPIC;
      string bild = @"/res/Tier70_GARLERIO_093995_03.png";
      returnEfi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "Bild", Wert = bild });
      returnEfi.AddKennzeichen(BT_Kennzeichen.ABSTAENDE_VOR_NACH);
      return returnEfi;
    }

    #endregion Situation

    #region SchnellCheck
    /// <summary>
    /// Wraps the start-page group in a list; public, unlike the other tab builders, and used as
    /// KindInfos of the "Startseite" tab.
    /// </summary>
    public List<BT_ErfassungsfeldInfo> GetSchnellCheckEfis()
    {
      List<BT_ErfassungsfeldInfo> returnEfis = new List<BT_ErfassungsfeldInfo>
    {
      GetGruppeSchnellcheck(),
    };
      return returnEfis;
    }

    /// <summary>
    /// Builds the start page: four text lines and an image under a module heading expander. It uses
    /// Add instead of AddTo, and nothing is bound, so the page is display-only.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeSchnellcheck()
    {
      BT_ErfassungsfeldInfo gruppeSchnellcheck = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      BT_ErfassungsfeldInfo schnellCheckTextEfi = SchnellCheckTextEfi();

      BT_ErfassungsfeldInfo schnellCheckText2Efi = SchnellCheckText2Efi();

      BT_ErfassungsfeldInfo schnellCheckText3Efi = SchnellCheckText3Efi();

      BT_ErfassungsfeldInfo schnellCheckText4Efi = SchnellCheckText4Efi();

      gruppeSchnellcheck.Add(schnellCheckTextEfi);
      gruppeSchnellcheck.Add(schnellCheckText2Efi);
      gruppeSchnellcheck.Add(schnellCheckText3Efi);
      gruppeSchnellcheck.Add(schnellCheckText4Efi);

      BT_ErfassungsfeldInfo<string> schnellCheckGraphikEfi = SchnellCheckGraphikEfi();

      gruppeSchnellcheck.Add(schnellCheckGraphikEfi);

      return gruppeSchnellcheck;
    }

    /// <summary>
    /// Bold introductory paragraph of the start page, built from two joined string literals.
    /// </summary>
    public static BT_ErfassungsfeldInfo SchnellCheckTextEfi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        AnzeigeText = "Möchten Sie einen schnellen, unkomplizierten Überblick über Ihre derzeitige Versicherungssituation erhalten?"
                      + " Nutzen Sie unseren Schnell-Check und entscheiden Sie später, wann Sie Ihre ausführliche Versicherungsanalyse mit Ihrem Berater aufnehmen wollen.",
        Schluessel = "SchnellCheckText",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo SchnellCheckText2Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "SchnellCheckText2",
        AnzeigeText = "Lebensplanung",
        Kennzeichen = BT_Kennzeichen.AnzeigeFett | BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo SchnellCheckText3Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "SchnellCheckText3",
        AnzeigeText = "Wieviel Sicherheit brauchen Sie für Ihre Zukunft?",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    public static BT_ErfassungsfeldInfo SchnellCheckText4Efi()
    {
      BT_ErfassungsfeldInfo returnEfi = new BT_ErfassungsfeldInfo
      {
        Schluessel = "SchnellCheckText4",
        AnzeigeText = "Machen Sie jetzt den Test!",
        Kennzeichen = BT_Kennzeichen.ABSTAENDE_VOR_NACH
      };
      return returnEfi;
    }

    /// <summary>
    /// Image at the bottom of the start page, identified by a fixed key string and a resource path
    /// in Wert.
    /// </summary>
    public static BT_ErfassungsfeldInfo<string> SchnellCheckGraphikEfi()
    {
      BT_ErfassungsfeldInfo<string> returnEfi = new BT_ErfassungsfeldInfo<string>()
      {
        Schluessel = "F03312B87AA342B4A587859D841EA885",
        Typ = BT_Typ.IMG_TABPIC,
        Wert = "/res/FOTO_000148_03.png"
      };
      return returnEfi;
    }
    #endregion SchnellCheck

    #region IBT_BLObj

    /// <summary>
    /// Rückmeldung an die Oberfläche für eine gegebene Id
    /// </summary>
    /// <param name="_id">Id, als TabSchlüssel</param>
    /// <returns>AusgabeComplete enthält die Rückmeldung an die Oberfläche</returns>
    public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _id)
    {
      // Only the "Absicherung" id produces output; for every other id the method returns null
      // instead of a tuple, so callers must check for null.
      IEnumerable<BT_AusgabeObjekt> ausgabeObjekte;
      switch (_id)
      {
        case "Absicherung":
          ausgabeObjekte = ErzeugeBildschirmausgabeAbsicherung();
          break;
        default:
          return null;
      }

      // Einsammeln der Meldungen:
      List<BT_ErfassungsfeldInfo> efisMitMeldungen = new List<BT_ErfassungsfeldInfo>();
      // Messages gathered during earlier steps are turned into message fields and returned with
      // the output objects.
      if (Meldungen != null && Meldungen.Count > 0)
      {
        efisMitMeldungen.AddRange(BT_BasisOF.MeldungInEfi(Meldungen)); // Verlagert in BT_BasisOF, damit von da auch auf den Daten gearbeitet werden kann.
      }

      Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ergAusgabeComplete = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjekte, efisMitMeldungen);

      // Messages are cleared after being handed out so they are not shown again on the next call;
      // if Meldungen is null nothing is cleared.
      if (Meldungen != null)
      {
        Meldungen.Clear();
      }
      return ergAusgabeComplete;
    }

    /// <summary>
    /// Erstellt die Bildschirmausgabe aufgrund der Analysedaten
    /// </summary>
    /// <returns>Liste von Ausgabeobjechten die zusammenfassende Übersicht darstellt</returns>
    private List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeAbsicherung()
    {
      // Builds one expander per insurance type, each with a priority from GetAnzahlPlus, a
      // present/absent flag and an explanatory text. Types for house, car and animal only appear
      // when HatHaus, HatAuto or HatTier is true, the same condition that decides whether the
      // matching question is asked.
      List<BT_AusgabeObjekt> ausgabeObjekte = new List<BT_AusgabeObjekt>();
      List<BT_ExpanderObjekt> linkListenObjekte = new List<BT_ExpanderObjekt>();
      // Presence for supply-based types comes from GetVersorgungVorhanden and for contract-based
      // types from GetKompositVertragVorhanden; the same checks back the answers on the
      // Absicherung tab, so ticking a question there marks the expander as present here.
      AddExpander("Berufsunfähigkeitsversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Berufsunfaehigkeit),
              GetAnzahlPlus(BT_ST_Versorgungsart.Berufsunfaehigkeit), GetTextBerufsunfaehigkeit(), linkListenObjekte);
      AddExpander("Privathaftpflichtversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.PrivatHaftpflicht),
       GetAnzahlPlus(BT_ST_RisikoSparte.PrivatHaftpflicht), GetTextPrivathaftpflicht(), linkListenObjekte);
      AddExpander("Lebensversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Tod),
              GetAnzahlPlus(BT_ST_Versorgungsart.Tod), GetTextLebensversicherung(), linkListenObjekte);
      AddExpander("Krankenzusatzversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Krankentagegeld),
              GetAnzahlPlus(BT_ST_Versorgungsart.Krankentagegeld), GetTextKrankenzusatzversicherung(), linkListenObjekte);
      AddExpander("Unfallversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Unfall),
              GetAnzahlPlus(BT_ST_Versorgungsart.Unfall), GetTextUnfallversicherung(), linkListenObjekte);
      AddExpander("Altersvorsorge", GetVersorgungVorhanden(BT_ST_Versorgungsart.Alter),
              GetAnzahlPlus(BT_ST_Versorgungsart.Alter), GetTextAltersvorsorge(), linkListenObjekte);
      AddExpander("Pflegezusatzversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Pflege),
              GetAnzahlPlus(BT_ST_Versorgungsart.Pflege), GetTextPflege(), linkListenObjekte);

      // Exactly true is needed; null counts as no house, so the Wohngebaeude expander is left out.
      if (HatHaus == true)
      {
        AddExpander("Wohngebäudeversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Wohngebaeude),
                GetAnzahlPlus(BT_ST_RisikoSparte.Wohngebaeude), GetTextHaus(), linkListenObjekte);
      }
      if (HatAuto == true)
      {
        AddExpander("KFZ Versicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.KFZHaftpflicht),
                GetAnzahlPlus(BT_ST_RisikoSparte.KFZHaftpflicht), GetTextAuto(), linkListenObjekte);
      }

      AddExpander("Hausratversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Hausrat),
              GetAnzahlPlus(BT_ST_RisikoSparte.Hausrat), GetTextHausrat(), linkListenObjekte);

      if (HatTier == true)
      {
        AddExpander("Tierhalterhaftpflichtversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.TierhalterHaftpflicht),
                GetAnzahlPlus(BT_ST_RisikoSparte.TierhalterHaftpflicht), GetTextTier(), linkListenObjekte);
      }

      AddExpander("Rechtsschutzversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.RechtsschutzPrivat),
              GetAnzahlPlus(BT_ST_RisikoSparte.RechtsschutzPrivat), GetTextRechtsschutz(), linkListenObjekte);

      // Copies the expanders into the result list in the order they were added, which is the
      // display order.
      foreach (BT_ExpanderObjekt linkListenObjekt in linkListenObjekte)
      {
        ausgabeObjekte.Add(linkListenObjekt);
      }

      return ausgabeObjekte;
    }

    /// <summary>
    /// Creates one collapsed expander: heading with priority marker, a second line saying whether
    /// cover exists, a pink background when it does not, and the explanatory text as a child
    /// heading. _prio must be 0 to 3, otherwise a BT_Exception is thrown. Example:
    /// "Hausratversicherung" with _prio 2 and no cover gives "Hausratversicherung,  Priorität ++"
    /// followed by "Absicherung nicht vorhanden" on a new line.
    /// </summary>
    private static void AddExpander(string _ueberschrift, bool _vorhanden, int _prio, string _text, List<BT_ExpanderObjekt> _expanderList)
    {
      if (_prio < 0 || _prio > 3)
      {
        throw new
            BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PROGRAMMFEHLER,
                                                                                 "Fehler in AddExpander: Für _prio sind nur die Werte 0, 1, 2 und 3 erlaubt (übergeben wurde " +
                                                                                 _prio + ")."));
      }
      string strPrio = string.Empty;
      // A priority above zero is shown as that many plus signs, e.g. 3 gives "+++"; zero is shown
      // as a single "-".
      if (_prio > 0)
      {
        for (int i = 0; i < _prio; i++)
        {
          strPrio += "+";
        }
      }
      else
      {
        strPrio = "-";
      }

      BT_ExpanderObjekt abkEo = new BT_ExpanderObjekt();

      abkEo.AnzeigeText = _ueberschrift + ",  Priorität " + strPrio;
      if (_vorhanden)
      {
        abkEo.AnzeigeText += Environment.NewLine + "Absicherung vorhanden";
      }
      else
      {
        abkEo.AnzeigeText += Environment.NewLine + "Absicherung nicht vorhanden";
        // Only missing cover is highlighted; present cover keeps the default background.
        abkEo.FarbigHinterlegen = BT_Hintergrundfarbe.Rosa;
      }

      abkEo.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift(_text));
      // Expanders start collapsed, so only the heading and the present/absent line show until the
      // user opens one.
      abkEo.ExpanderZu = true;
      _expanderList.Add(abkEo);
    }

    /// <summary>
    /// Erzeugung der Anzahl '+'-Zeichen abhängig von Art der Versorgung und den eingetragenen Angaben.
    /// </summary>
    /// <param name="_versorgungsArt">Versorgungsart</param>
    /// <returns>Anzahl '+'-Zeichen als int-Wert zurück.</returns>
    private int GetAnzahlPlus(BT_ST_Versorgungsart _versorgungsArt)
    {
      // Priority for supply-based types, 0 to 3, depending on the customer's job position, family
      // status and children. Example: a retiree (RentnerPensionaer_06) gets 0 for
      // Berufsunfaehigkeit, shown as "-", and 1 for Tod; an employed person gets 3 for both. Any
      // type not listed throws a BT_Exception.
      switch (_versorgungsArt)
      {
        case BT_ST_Versorgungsart.Berufsunfaehigkeit:
          // A missing Berufstaetigkeit counts as not retired, so the full priority 3 is returned.
          if (KundeAlsPerson.Berufstaetigkeit != null
              && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06)
          {
            return 0;
          }
          return 3;
        case BT_ST_Versorgungsart.Tod:
          // Tod drops to 1 either for a single person (Ledig_1) without children or for a retiree;
          // e.g. single with one child and employed gives 3.
          if ((KundeAlsPerson.Familienstand != null && KundeAlsPerson.Familienstand == BT_ST_Familienstand.Ledig_1
               && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) <= 0)
              || (KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06))
          {
            return 1;
          }
          return 3;
        // Krankentagegeld is 2 normally and 1 for retirees.
        case BT_ST_Versorgungsart.Krankentagegeld:
          if (KundeAlsPerson.Berufstaetigkeit != null
              && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06)
          {
            return 1;
          }
          return 2;
        case BT_ST_Versorgungsart.Unfall:
          return 3;
        // Alter is 3 normally and 2 for retirees.
        case BT_ST_Versorgungsart.Alter:
          if (KundeAlsPerson.Berufstaetigkeit != null
              && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06)
          {
            return 2;
          }
          return 3;
        case BT_ST_Versorgungsart.Pflege:
          return 3;
      }
      // Reached only for a supply type without a case above.
      throw new
          BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PROGRAMMFEHLER,
                                                                               "Fehler in GetAnzahlPlus: Versorgungsart " + _versorgungsArt +
                                                                               " nicht implementiert."));
    }

    /// <summary>
    /// Fixed priorities for contract lines: 3 for liability, building, car and animal, 2 for
    /// household contents and legal protection. Any other line throws a BT_Exception.
    /// </summary>
    private static int GetAnzahlPlus(BT_ST_RisikoSparte _risikoSparte)
    {
      switch (_risikoSparte)
      {
        case BT_ST_RisikoSparte.PrivatHaftpflicht:
          return 3;

        case BT_ST_RisikoSparte.Hausrat:
          return 2;

        case BT_ST_RisikoSparte.Wohngebaeude:
          return 3;

        case BT_ST_RisikoSparte.RechtsschutzPrivat:
          return 2;

        case BT_ST_RisikoSparte.KFZHaftpflicht:
          return 3;

        case BT_ST_RisikoSparte.TierhalterHaftpflicht:
          return 3;
      }
      throw new
          BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PROGRAMMFEHLER,
                                                                               "Fehler in GetAnzahlPlus: Risikosparte " + _risikoSparte +
                                                                               " nicht implementiert."));
    }

    /// <summary>
    /// Explanatory text shown inside the Berufsunfähigkeit expander; the following GetText methods
    /// serve the other expanders in the same way.
    /// </summary>
    private static string GetTextBerufsunfaehigkeit()
    {
      return
          "Jeder Vierte wird schon vor der Rente berufsunfähig. Die staatlichen Hilfen reichen nicht aus, "
          + "um Ihren Lebensstandard zu halten. Ihre Arbeitskraft ist Ihr größtes Kapital. Damit erfüllen "
          + "Sie sich Ihre Wünsche und Ziele, sichern Ihren Lebensstandard. "
          + "Doch ein Unfall oder eine schwere Krankheit können Ihre Leistungsfähigkeit von heute auf morgen einschränken.";
    }

    private static string GetTextPrivathaftpflicht()
    {
      // This text contains a line break between its two sentences.
      return ("Wer einen Schaden verursacht, haftet mit seinem gesamten Vermögen. So kann nach einem kleinen Versehen schnell Ihre Existenz auf dem Spiel stehen." + "\n" +
              "Davor schützt Sie die Privathaftpflichtversicherung.");
    }

    private static string GetTextRechtsschutz()
    {
      return
          "Bei Auseinandersetzungen in Schadenfällen ist nicht immer klar, wer Täter und wer Opfer ist. Wenn jeder Recht haben will, "
          + "ist der Gang zu Anwalt und Richter unvermeidlich.";
    }

    private static string GetTextLebensversicherung()
    {
      return
          "Eine Risiko-Lebensversicherung ist die preisgünstigste Variante, Angehörige abzusichern oder ein in Anspruch genommenes "
          + "Darlehen für den Todesfall zu decken. Bestattungskosten werden von den gesetzlichen Krankenkassen nicht mehr übernommen.";
    }

    private static string GetTextKrankenzusatzversicherung()
    {
      return
          "Damit Sparmaßnahmen der Krankenkasse nicht zu Lasten der Versicherten gehen, kann der Schutz gezielt mit privaten Zusatzversicherungen "
          + "erweitert werden. Die MKV bietet z. B. umfangreiche Leistungen bei Zahnersatz, Sehhilfen, Heilpraktiker, Vorsorge, "
          + "als Privatpatient im Krankenhaus und im Ausland.";
    }

    private static string GetTextUnfallversicherung()
    {
      return
          "Ein Unfall: plötzlich und unerwartet. Ihre Leistungskraft ist eingeschränkt, Ihre Arbeitsfähigkeit möglicherweise gefährdet. "
          + "Die meisten Unfälle passieren in der Freizeit. Die gesetzliche Unfallversicherung zahlt hier keinen Cent.";
    }

    private static string GetTextAltersvorsorge()
    {
      return
          "Finanzielle Sicherheit ein Leben lang? Mit der Gesetzlichen Rentenversicherung allein bleibt Ihnen, gemessen an Ihrem letzten "
          + "Nettoeinkommen, eine Versorgungslücke. Eine private Zusatzvorsorge ist daher ein Muss, wenn Sie nicht auf Ihren gewohnten "
          + "Lebensstandard verzichten möchten.";
    }

    private static string GetTextPflege()
    {
      return
          "Die gesetzliche Pflegeversicherung bietet nur eine Grundsicherung."
          + " Zusätzliche private Vorsorge ist unerlässlich.";
    }

    private static string GetTextHausrat()
    {
      return
          "Im Laufe der Zeit sammeln sich in Ihren vier Wänden viele Werte an: Kleidung, Möbel, Schmuck, elektrische Geräte usw. Was, wenn"
          + " all dies durch Feuer, Wasser oder Sturm zerstört wird oder ein Teil davon, z.B. durch Einbruchdiebstahl, abhanden kommt? Unsere "
          + "Hausratversicherung ersetzt Ihnen alles \"Bewegliche\" in Ihrem Haushalt" + " " + "zum Neupreis.";
    }

    private static string GetTextAuto()
    {
      return
          "Wir sorgen für Ihre mobile Sicherheit mit voller Deckung und vielen Extras."
          + " Zusätzlich profitieren Sie von unserem SchadenService: MUSTER SchadenManager übernehmen im Schadensfall die Abwicklung."
          + " Auf Wunsch lassen wir Ihren Wagen nach einem Unfall in einen Marken- oder Meisterbetrieb des Deutschen Kraftfahrzeuggewerbes überführen.";
    }

    private static string GetTextHaus()
    {
      return
          "In Ihrem Haus steckt meist Ihr Herzblut, in jedem Fall jedoch Ihr Vermögen. Die Wahl des richtigen Versicherungsschutzes ist daher "
          + "elementar wichtig. Unsere Wohngebäudeversicherung sichert Sie bei Katastrophen ab, gegen die Sie machtlos sind, und trägt die "
          + "finanziellen Folgen.";
    }

    private static string GetTextTier()
    {
      return "Private Tierhalter haften für Schäden durch ihre Tiere auch ohne eigenes Verschulden. Selbst dann, wenn die geschädigte Person den "
             + "Schaden verursacht hat. Während Kleintiere wie Katzen, Vögel und Hamster bereits durch die Privat-Haftpflichtversicherung geschützt "
             + "sind, benötigen Halter von Hunden und Pferden diesen speziellen Versicherungsschutz.";
    }

    #region Daten für die Druckansteuerung

    /// <summary>
    /// Passes ZielPdfDateiname through a function that adapts it for the target file. Each read of
    /// ZielPdfDateiname builds a new name with a new GUID and the current time, so reading both
    /// properties gives unrelated names.
    /// </summary>
    public string CalneDexDateiname
    {
      get { return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname); }
    }

    /// <summary>
    /// Abweichend zu GetNeuenDateinamen hier speziellen Namenskonventionen für das Modul Lebensplaner
    /// </summary>
    public override string ZielPdfDateiname
    {
      // Builds "Name_Vorname_Lebensplaner_ddMMyyyy_guid.pdf", leaving out name or first name when
      // missing or blank, and then makes the name file-system conform. Example: name "X" and no
      // first name gives "X_Lebensplaner_" plus the date and a new GUID. Every read yields a
      // different value.
      get
      {
        // Starts as null; C# string concatenation treats null as empty, so the first += works
        // without initialising to an empty string.
        string zielpfadUndName = null;
        BT_Person person = KundeAlsPerson;

        if (person != null && !string.IsNullOrWhiteSpace(person.Name))
        {
          zielpfadUndName += person.Name + "_";
        }
        if (person != null && !string.IsNullOrWhiteSpace(person.Vorname))
        {
          zielpfadUndName += person.Vorname + "_";
        }

        zielpfadUndName += "Lebensplaner_";

        // The date is taken from the local clock in day-month-year order without separators.
        zielpfadUndName += DateTime.Now.ToString("ddMMyyyy") + "_";

        zielpfadUndName += Guid.NewGuid() + ".pdf";
        zielpfadUndName = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(zielpfadUndName);

        return zielpfadUndName;
      }
    }

    #endregion Daten für die Druckansteuerung
    #endregion IBT_BLObj

    #region IOberflaechensteuerung

    public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdfPfad, string _tabSchluessel = null)
    {
      // Logs the target path before printing so the print call can be traced.
      Log4BT.Info(BT_LogBereich.OberflaechenanbindungOF, string.Format("BT_LebensplanerOF.Drucke: Druckaufruf: {0}", _zielPdfPfad));
      // Must run before the print controller is created and before Daten is serialised, so both
      // see the single document request for this module.
      BestueckeDokAnforderung();
      BT_Druckausgabesteuerung druckausgabesteuerung = new BT_Druckausgabesteuerung(Daten) { Sparte = Sparten.Analyse, Modul = Modul.Lebensplaner };
      string modulNameFuerCalneDexDatei = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Modul.Lebensplaner);

      // Prints to the target path with the serialised analysis and the module name for the output
      // file, then converts the returned messages into message fields.
      BT_List<BT_ErfassungsfeldInfo> efisMitMeldungen = BT_BasisOF.MeldungInEfi(druckausgabesteuerung.Drucke(_zielPdfPfad, true, BT_Basis.ToByteArray(Daten), modulNameFuerCalneDexDatei));

      // Clears messages after they were converted so they do not reappear on the next screen or
      // print call.
      Meldungen.Clear();

      return efisMitMeldungen;
    }

    /// <summary>
    /// Replaces all previous document requests on Daten with exactly one: a cover sheet plus the
    /// Lebensplanung page ID. Clearing first keeps repeated prints from collecting duplicate
    /// requests.
    /// </summary>
    private void BestueckeDokAnforderung()
    {
      BT_Dokumentanforderung dok = new BT_Dokumentanforderung
      {
        Dokumentquelle = BT_ST_Dokumentquelle.GARLERIO
      };
      dok.ArtID.Add(BT_ST_DokumentartID.Deckblatt);
      dok.DokumentID.Add((BT_Enumerationen.SeitenID.Lebensplanung).ToString()); // Lebensplanung
      Daten.Dokumentanforderung.Clear();
      Daten.Dokumentanforderung.Add(dok);
    }

    /// <summary>
    /// Work-Flow-Schritte
    /// </summary>
    /// <returns>List WorkflowSchrittDaten</returns>
    public List<WorkFlowSchrittDaten> GetWorkFlow()
    {
      // Returns the six tabs in display order: Schnell-Check, Situation, Vorsorge, Lebensplan,
      // Realität, Absicherung. Each EfiName is a key that GetTabErfassungsfeld accepts; a new step
      // needs a matching case there or opening it throws.
      List<WorkFlowSchrittDaten> returnWorkSchrittDaten = new List<WorkFlowSchrittDaten>();

      // The first step is shown as "Schnell-Check" but uses the key "Startseite".
      WorkFlowSchrittDaten kunde = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Schnell-Check",
        IstVoreinstellungsSeite = false,
        EfiName = "Startseite",
      };

      WorkFlowSchrittDaten situation = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Situation",
        IstVoreinstellungsSeite = false,
        EfiName = "Situation",
      };

      WorkFlowSchrittDaten vorsorge = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Vorsorge",
        IstVoreinstellungsSeite = false,
        EfiName = "Vorsorge",
      };

      WorkFlowSchrittDaten lebensplan = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Lebensplan",
        IstVoreinstellungsSeite = false,
        EfiName = "Lebensplan",
      };

      // The display name carries an umlaut while the key "Realitaet" does not; only the key is
      // used for lookup.
      WorkFlowSchrittDaten realitaet = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Realität",
        IstVoreinstellungsSeite = false,
        EfiName = "Realitaet",
      };

      WorkFlowSchrittDaten absicherung = new WorkFlowSchrittDaten
      {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Absicherung",
        IstVoreinstellungsSeite = false,
        EfiName = "Absicherung",
      };

      returnWorkSchrittDaten.Add(kunde);
      returnWorkSchrittDaten.Add(situation);
      returnWorkSchrittDaten.Add(vorsorge);
      returnWorkSchrittDaten.Add(lebensplan);
      returnWorkSchrittDaten.Add(realitaet);
      returnWorkSchrittDaten.Add(absicherung);

      return returnWorkSchrittDaten;
    }

    /// <summary>
    /// Erzeugen einer BT_ErfassungsfeldInfo anhand eines Schlüssels
    /// Diese muss im Baum der Übergabe liegen, und sich quasi selbst erklären!
    /// </summary>
    /// <param name="_tabSchluessel">Schlüssel im Fenster-EFI-Baum</param>
    /// <param name="_pruefen">true = Prüfung aktivieren</param>
    /// <returns>BT_ErfassungsfeldInfo, null wenn der übergebene Schlüssel nicht vorhanden ist</returns>
    public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
    {
      // Builds a fresh tree for one tab on each call, so bound fields are filled from the current
      // data through their getters. Unknown keys throw a BT_Exception rather than returning null.
      BT_ErfassungsfeldInfo gruppenObjekt = null;

      switch (_tabSchluessel)
      {
        #region Startseite

        case "Startseite":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "Schnellcheck",
            KindInfos = GetSchnellCheckEfis()
          };
          break;

        #endregion Startseite

        #region Situation

        case "Situation":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "Situation",
            KindInfos = GetSituationEfis(),
            Kennzeichen = BT_Kennzeichen.TABPIC_ANSICHT
          };
          break;

        #endregion Situation

        #region Vorsorge

        case "Vorsorge":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "Vorsorge",
            KindInfos = GetVorsorgeEfis()
          };
          break;

        #endregion Vorsorge

        #region Lebensplan

        case "Lebensplan":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "LebensplanUeberschrift",
            KindInfos = GetLebensplanEfis()
          };
          break;

        #endregion Lebensplan

        #region Realität

        case "Realitaet":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "Realität",
            KindInfos = GetRealitaetEfis()
          };
          break;

        #endregion Realität

        #region Absicherung

        case "Absicherung":
          gruppenObjekt = new BT_ErfassungsfeldInfo()
          {
            Schluessel = _tabSchluessel,
            AnzeigeText = "Absicherung",
            KindInfos = GetAbsicherungEfis(),
            Kennzeichen = BT_Kennzeichen.EXTENDEN_EFI | BT_Kennzeichen.ERGEBNISANZEIGE
          };
          break;

        #endregion Absicherung

        default:
          throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                           BT_ST_Meldung.PROGRAMMFEHLER,
                                                                                           "Fehler in GetTabErfassungsfeld: Schlüssel " + _tabSchluessel + " nicht bekannt."));
      }
      return gruppenObjekt;
    }

    /// <summary>
    /// Returns the frame for the customer calculator: the workflow from GetWorkFlow and an
    /// instruction object whose step list is empty.
    /// </summary>
    public virtual RahmenKundenrechner GetRahmenKundenrechner()
    {
      RahmenKundenrechner rahmen = new RahmenKundenrechner();
      rahmen.Workflow = GetWorkFlow();
      rahmen.Anleitung = new Anleitung();
      rahmen.Anleitung.Arbeitsschritte = new List<string>();
      return rahmen;
    }

    public void SetExterneDaten(string _externeInformationenBase64Codiert)
    {
    }

    /// <summary>
    /// Überträgt die Werte der Oberfläche tabweise auf die Daten
    /// </summary>
    public void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      // A null list is ignored; an empty list simply does nothing.
      if (_erfassungInfos == null)
      {
        return;
      }

      // Writes the user's input back tab by tab. Only Situation and Absicherung have cases; the
      // other tabs are display-only. Within a tab only children of groups keyed
      // "ExpanderModulUeberschrift" are read, and from them only the known container keys.
      foreach (BT_ErfassungsfeldInfo tabInfo in _erfassungInfos)
      {
        // Restores parent/child links in the submitted tree before values are read from it.
        tabInfo.SetElternKindBeziehung();
        switch (tabInfo.Schluessel)
        {
          case "Situation":
            foreach (BT_ErfassungsfeldInfo gruppe in tabInfo.KindInfos)
            {
              if (gruppe.Schluessel != "ExpanderModulUeberschrift")
              {
                continue;
              }
              foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
              {
                switch (efi.Schluessel)
                {
                  case "Lebenssituation":
                  case "LebenSituationFamilienStandRadioGruppeSchluessel":
                  case "LebenssituationWeitere":
                    // Options are written in tree order, which matters. Example for choosing Paar
                    // after a previous Single: Single=false clears Familienstand (it was Ledig_1),
                    // Paar=true sets Verheiratet_2 with zero children, PaarMitKinder=false does
                    // nothing because there are no children, and Rentner=false clears
                    // Berufstaetigkeit.
                    foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                    {
                      SetWertLebenssituation(kindInfo);
                    }
                    break;
                }
              }
            }
            break;

          case "Absicherung":
            foreach (BT_ErfassungsfeldInfo gruppe in tabInfo.KindInfos)
            {
              if (gruppe.Schluessel != "ExpanderModulUeberschrift")
              {
                continue;
              }
              foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
              {
                switch (efi.Schluessel)
                {
                  case "GruppeAnredeName":
                    // Children are the AnredeTitel row and the first and last name fields; the row
                    // is resolved into Anrede and Titel inside the setter.
                    foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                    {
                      SetKundenDatenAnredeTitelNameVorname(kindInfo);
                    }
                    break;

                  case "GruppeSchnellCheck":
                    foreach (BT_ErfassungsfeldInfo fragenGruppe in efi.KindInfos)
                    {
                      // Only the question container is read; other children of the Schnellcheck
                      // group are skipped.
                      if (fragenGruppe.Schluessel != "Absicherung")
                      {
                        continue;
                      }
                      foreach (BT_ErfassungsfeldInfo frage in fragenGruppe.KindInfos)
                      {
                        // Each question adds or removes one supply or contract entry, so a
                        // submitted tree always reflects the full set of ticked boxes.
                        SetWertSicherheitsfragen(frage);
                      }
                    }
                    break;
                }
              }
            }
            break;
        }
      }
    }

    #endregion IOberflaechensteuerung

    #region Svc_Methoden

    /// <summary>
    /// Supplies the checked state of each Situation option from the data. Family options combine
    /// Familienstand and the child count from BT_Basis.GetAnzahlKinder, e.g. Verheiratet_2 with two
    /// children makes only LebenssituationPaarMitKinder true. The property checkboxes return
    /// HatAuto, HatHaus and HatTier. Unknown keys and a null field give null.
    /// </summary>
    public object GetWertLebenssituation(BT_ErfassungsfeldInfo _erfassungsfeldInfo)
    {
      if (_erfassungsfeldInfo == null)
      {
        return null;
      }

      string schluessel = _erfassungsfeldInfo.Schluessel;
      switch (schluessel)
      {
        case "LebenssituationSingle":
          // Single requires Ledig_1 and no children; with Familienstand null every family option
          // reads false.
          return KundeAlsPerson.Familienstand == BT_ST_Familienstand.Ledig_1 && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) <= 0;
        case "LebenssituationSingleMitKindern":
          return KundeAlsPerson.Familienstand == BT_ST_Familienstand.Ledig_1 && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) > 0;
        case "LebenssituationPaar":
          return KundeAlsPerson.Familienstand == BT_ST_Familienstand.Verheiratet_2 && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) == 0;
        case "LebenssituationPaarMitKinder":
          return KundeAlsPerson.Familienstand == BT_ST_Familienstand.Verheiratet_2 && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) > 0;
        case "LebenssituationRentner":
          // Retiree is read only from the job position; since the setter clears Familienstand for
          // retirees, the family options then read false.
          return KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06;
        case "LebenssituationAuto":
          return HatAuto;
        case "LebenssituationHaus":
          return HatHaus;
        case "LebenssituationTier":
          return HatTier;
      }
      return null;
    }

    /// <summary>
    /// Supplies display values for the Absicherung tab: name parts from KundeAlsPerson, and for
    /// each question whether the matching supply or composite contract exists. Unknown keys and a
    /// null field give null.
    /// </summary>
    protected object GetWertAbsicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo)
    {
      if (_erfassungsfeldInfo == null)
      {
        return null;
      }

      switch (_erfassungsfeldInfo.Schluessel)
      {
        case "Anrede":
          if (KundeAlsPerson != null)
          {
            // Anrede is returned as the enum value's name text, which the combo box then matches;
            // an unset Anrede gives null.
            if (KundeAlsPerson.Anrede.HasValue)
            {
              return KundeAlsPerson.Anrede.Value.ToString();
            }
          }
          return null;

        case "Titel":
          return KundeAlsPerson == null ? null : KundeAlsPerson.Titel;

        case "Nachname":
          return KundeAlsPerson == null ? null : KundeAlsPerson.Name;

        case "Vorname":
          return KundeAlsPerson == null ? null : KundeAlsPerson.Vorname;

        // This key-to-type mapping must match SetWertSicherheitsfragen and the expanders in
        // ErzeugeBildschirmausgabeAbsicherung, otherwise a ticked question would not show as
        // present cover.
        case "SicherheitsfragenArbeitskraft":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Berufsunfaehigkeit);

        case "SicherheitsfragenSchadensersatz":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.PrivatHaftpflicht);

        case "SicherheitsfragenTod":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Tod);

        case "SicherheitsfragenKrankheit":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Krankentagegeld);

        case "SicherheitsfragenUnfall":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Unfall);

        case "SicherheitsfragenAlter":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Alter);

        case "SicherheitsfragenPflege":
          return GetVersorgungVorhanden(BT_ST_Versorgungsart.Pflege);

        case "SicherheitsfragenWohnungseinrichtung":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.Hausrat);

        case "SicherheitsfragenAuto":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.KFZHaftpflicht);

        case "SicherheitsfragenHaus":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.Wohngebaeude);

        case "SicherheitsfragenTier":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.TierhalterHaftpflicht);

        case "SicherheitsfragenJuristisch":
          return GetKompositVertragVorhanden(BT_ST_RisikoSparte.RechtsschutzPrivat);
      }
      return null;
    }

    /// <summary>
    /// Setzt Werte aus der Oberfläche auf die Daten
    /// </summary>
    public void SetKundenDatenAnredeTitelNameVorname(BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      // Writes Anrede, Titel, first name and last name from the form into KundeAlsPerson. The
      // AnredeTitel row is resolved through its children; other keys are ignored.
      if (erfassungsfeldInfo == null)
      {
        return;
      }

      string schluessel = erfassungsfeldInfo.Schluessel;

      switch (schluessel)
      {
        case "AnredeTitel":
          if (erfassungsfeldInfo.Schluessel == "AnredeTitel")
          {
            foreach (BT_ErfassungsfeldInfo kindInfo in erfassungsfeldInfo.KindInfos)
            {
              schluessel = kindInfo.Schluessel;
              switch (schluessel)
              {
                case "Anrede":
                  // Anrede is set from the field's text through SetAnrede, which converts the
                  // choice into the person's Anrede value.
                  KundeAlsPerson.SetAnrede(kindInfo.WertText());
                  break;

                case "Titel":
                  KundeAlsPerson.Titel = kindInfo.WertText();
                  break;
              }
            }
          }
          break;

        case "Nachname":
          // The "Nachname" field is stored in the person's Name property.
          KundeAlsPerson.Name = erfassungsfeldInfo.WertText();
          break;

        case "Vorname":
          KundeAlsPerson.Vorname = erfassungsfeldInfo.WertText();
          break;
      }
    }

    /// <summary>
    /// Writes one Situation option back into the data. A selected family option sets Familienstand
    /// and a child count (0 or 1) and clears the job data; a deselected one clears Familienstand
    /// only when the data still matches that option, so a later option in the same pass is not
    /// undone. Property checkboxes write car, house-ownership and animal flags into the analysis.
    /// </summary>
    public void SetWertLebenssituation(BT_ErfassungsfeldInfo _erfassungsfeldInfo)
    {
      if (_erfassungsfeldInfo == null)
      {
        return;
      }

      string schluessel = _erfassungsfeldInfo.Schluessel;
      switch (schluessel)
      {
        case "LebenssituationSingle":
          // WertBool() == true excludes both false and null, so an unset radio button never
          // changes the data.
          if (_erfassungsfeldInfo.WertBool() == true)
          {
            //Berufstätigkeit ggf. löschen
            if (KundeAlsPerson.Berufstaetigkeit != null)
            {
              KundeAlsPerson.Berufstaetigkeit = null;
            }
            KundeAlsPerson.Familienstand = BT_ST_Familienstand.Ledig_1;
            // Selecting Single forces the child count to zero through SetKinder.
            SetKinder(0, Kunde);
          }
          else if (_erfassungsfeldInfo.WertBool() == false
                   && KundeAlsPerson.Familienstand == BT_ST_Familienstand.Ledig_1)
          {
            KundeAlsPerson.Familienstand = null;
          }
          break;

        case "LebenssituationSingleMitKindern":
          if (_erfassungsfeldInfo.WertBool() == true)
          {
            //Berufstätigkeit ggf. löschen
            if (KundeAlsPerson.Berufstaetigkeit != null)
            {
              KundeAlsPerson.Berufstaetigkeit = null;
            }
            KundeAlsPerson.Familienstand = BT_ST_Familienstand.Ledig_1;
            // Selecting a with-children option sets the child count to one, whatever number was
            // entered before.
            SetKinder(1, Kunde);
          }
          else if (_erfassungsfeldInfo.WertBool() == false
                   && KundeAlsPerson.Familienstand == BT_ST_Familienstand.Ledig_1
                   && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) > 0)
          {
            KundeAlsPerson.Familienstand = null;
          }
          break;

        case "LebenssituationPaar":
          if (_erfassungsfeldInfo.WertBool() == true)
          {
            //Berufstätigkeit ggf. löschen
            if (KundeAlsPerson.Berufstaetigkeit != null)
            {
              KundeAlsPerson.Berufstaetigkeit = null;
            }
            KundeAlsPerson.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            SetKinder(0, Kunde);
          }
          else if (_erfassungsfeldInfo.WertBool() == false
                   && KundeAlsPerson.Familienstand == BT_ST_Familienstand.Verheiratet_2
                   && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) == 0)
          {
            KundeAlsPerson.Familienstand = null;
          }
          break;

        case "LebenssituationPaarMitKinder":
          if (_erfassungsfeldInfo.WertBool() == true)
          {
            //Berufstätigkeit ggf. löschen
            if (KundeAlsPerson.Berufstaetigkeit != null)
            {
              KundeAlsPerson.Berufstaetigkeit = null;
            }
            KundeAlsPerson.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            SetKinder(1, Kunde);
          }
          else if (_erfassungsfeldInfo.WertBool() == false
                   && KundeAlsPerson.Familienstand == BT_ST_Familienstand.Verheiratet_2
                   && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) > 0)
          {
            KundeAlsPerson.Familienstand = null;
          }
          break;

        case "LebenssituationRentner":
          // Selecting Retiree ensures a Berufstaetigkeit exists, sets the retired position, clears
          // the family status and sets zero children.
          if (_erfassungsfeldInfo.WertBool() == true)
          {
            if (KundeAlsPerson.Berufstaetigkeit == null)
            {
              KundeAlsPerson.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            KundeAlsPerson.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.RentnerPensionaer_06;
            KundeAlsPerson.Familienstand = null;
            SetKinder(0, Kunde);
          }
          else
          {
            // Any other value, including null, removes the job data, so a non-retiree is stored
            // without a job position.
            KundeAlsPerson.Berufstaetigkeit = null;
          }
          break;

        case "LebenssituationAuto":
          // Creates the Eigentum record on demand; KfzVorhanden takes the checkbox value as is,
          // which may be null.
          BT_AnalyseDaten anaDat1 = AnalyseDaten;
          if (anaDat1.Eigentum == null)
          {
            anaDat1.Eigentum = new BT_Eigentum();
          }
          anaDat1.Eigentum.KfzVorhanden = _erfassungsfeldInfo.WertBool();
          break;

        case "LebenssituationHaus":
          // Reads the current home; ticking makes it owned (creating a home with a new GUID when
          // none exists), unticking marks an existing home as rented.
          BT_Analyse analyse = Analyse ?? new BT_Analyse();
          BT_Immobilie immo = analyse.GetWohnsituation();

          if (_erfassungsfeldInfo.WertBool() == true)
          {
            if (immo == null)
            {
              analyse.SetWohnsituation(new BT_Immobilie
              {
                GegenstandID = Guid.NewGuid().ToString(),
                Eigentum = BT_ST_Gebaeudeeigentum.Eigentum
              });
            }
            else
            {
              immo.Eigentum = BT_ST_Gebaeudeeigentum.Eigentum;
            }
          }
          else
          {
            // Unticking without any recorded home leaves the data unchanged.
            if (immo == null)
            {
              return;
            }
            immo.Eigentum = BT_ST_Gebaeudeeigentum.Mieter;
          }
          break;

        case "LebenssituationTier":
          BT_AnalyseDaten anaDat2 = AnalyseDaten;
          bool? wert = _erfassungsfeldInfo.WertBool();
          // An unanswered checkbox does not create an Eigentum record; once the record exists,
          // null is written through to both flags.
          if (wert == null && anaDat2.Eigentum == null) // Keine Angabe und noch kein Eigentum erfasst
          {
            break;
          }

          if (anaDat2.Eigentum == null)
          {
            anaDat2.Eigentum = new BT_Eigentum();
          }
          // Dogs and horses share one checkbox, so both flags always receive the same value.
          anaDat2.Eigentum.HundeVorhanden = wert;
          anaDat2.Eigentum.PferdeVorhanden = wert;
          break;
      }
    }

    /// <summary>
    /// Keeps at most one supply entry per type for the customer. False removes every entry of that
    /// type, true adds one only if none exists, so repeated calls do not create duplicates. The
    /// customer's analysis data is created first when missing.
    /// </summary>
    private void SetVersorgungVorhanden(BT_ST_Versorgungsart _artID, bool _wert)
    {
      BT_AnalysePartnerDaten analyseKunde = AnalysePartnerDatenKunde ?? NeueAnalysePartnerDatenKunde();

      if (_wert == false && analyseKunde.VorhandeneVersorgung != null)
      {
        // RemoveAll drops all matching entries, including any additional ones with the same type.
        analyseKunde.VorhandeneVersorgung.RemoveAll(_versorgung => _versorgung.ArtID == _artID);
      }
      else if (_wert)
      {
        if (analyseKunde.VorhandeneVersorgung == null)
        {
          analyseKunde.VorhandeneVersorgung = new BT_List<BT_Versorgungsbaustein>();
        }
        if (!analyseKunde.VorhandeneVersorgung.Any(_versorgung => _versorgung.ArtID == _artID))
        {
          analyseKunde.VorhandeneVersorgung.Add(new BT_Versorgungsbaustein { ArtID = _artID });
        }
      }
    }

    /// <summary>
    /// Same rule as SetVersorgungVorhanden but for composite contracts in BestehenderVertrag: false
    /// removes every BT_KompositVertrag of the line, true adds one if none exists. Contracts of
    /// other types in the list are left untouched.
    /// </summary>
    private void SetKompositVertragVorhanden(BT_ST_RisikoSparte _artID, bool _wert)
    {
      BT_AnalysePartnerDaten analyseKunde = AnalysePartnerDatenKunde ?? NeueAnalysePartnerDatenKunde();

      // The list is created even when removing, so BestehenderVertrag is never null after this
      // call.
      if (analyseKunde.BestehenderVertrag == null)
      {
        analyseKunde.BestehenderVertrag = new BT_List<BT_BestehenderVertrag>();
      }

      if (_wert == false)
      {
        analyseKunde.BestehenderVertrag.RemoveAll(_vertrag => _vertrag is BT_KompositVertrag && (_vertrag as BT_KompositVertrag).ArtID == _artID);
      }
      else
      {
        if (!analyseKunde.BestehenderVertrag.Any(_vertrag => _vertrag is BT_KompositVertrag && (_vertrag as BT_KompositVertrag).ArtID == _artID))
        {
          analyseKunde.BestehenderVertrag.Add(new BT_KompositVertrag { ArtID = _artID });
        }
      }
    }

    /// <summary>
    /// Setzt Werte aus der Oberfläche auf die Daten
    /// </summary>
    public void SetWertSicherheitsfragen(BT_ErfassungsfeldInfo _erfassungsfeldInfo)
    {
      // Maps each quick-check question to one supply type or contract line and records the tick.
      // An unanswered checkbox (null) is treated as false and removes the entry; the mapping must
      // stay in step with GetWertAbsicherung.
      if (_erfassungsfeldInfo == null)
      {
        return;
      }

      string schluessel = _erfassungsfeldInfo.Schluessel;
      switch (schluessel)
      {
        case "SicherheitsfragenArbeitskraft":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Berufsunfaehigkeit, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenSchadensersatz":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.PrivatHaftpflicht, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenTod":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Tod, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenKrankheit":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Krankentagegeld, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenUnfall":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Unfall, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenAlter":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Alter, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenPflege":
          SetVersorgungVorhanden(BT_ST_Versorgungsart.Pflege, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenWohnungseinrichtung":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.Hausrat, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenAuto":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.KFZHaftpflicht, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenHaus":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.Wohngebaeude, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenTier":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.TierhalterHaftpflicht, _erfassungsfeldInfo.WertBool() ?? false);
          break;

        case "SicherheitsfragenJuristisch":
          SetKompositVertragVorhanden(BT_ST_RisikoSparte.RechtsschutzPrivat, _erfassungsfeldInfo.WertBool() ?? false);
          break;
      }
    }
    #endregion Svc_Methoden
  }
}
