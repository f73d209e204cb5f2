/*
 * Takes entries from the analysis page's input fields and writes them onto the customer as a
 * person. For VWL fields it also keeps the matching contributions on the bAV product in step. It
 * reads and writes keyed helper values held in the business case's technical data. It creates the
 * life and basis layers on demand, names the target file, and lists the workflow pages. All
 * members work on the shared Daten, KundeAlsPerson and BavProdukt, and any field key the analysis
 * switch does not recognise is handed on to SetWertAnalyseNeueBav.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
  {
  /// <summary>
  /// Typ, der die Logik fuer die bAV Oberflaeche enthaelt.
  /// </summary>
  public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
    #region Felder

    /// <summary>
    /// Holds string-keyed object pairs for this instance, created empty so entries can be added
    /// without a null check.
    /// </summary>
    protected List<Tuple<string, object>> post = new List<Tuple<string, object>>();

    #endregion

    #region Oberflaechen Wert-Abruf-Methoden

    /// <summary>
    /// Das Setzen eines Wertes im Zusammenhang mit der Analyse.
    /// </summary>
    /// <param name="efi">Das <see cref="BT_ErfassungsfeldInfo"/>-Objekt, das den zu setzenden Wert enthaelt.</param>
    protected void SetWertAnalyseEinkommen(BT_ErfassungsfeldInfo efi)
      {
      // Null is rejected before any other step, since every branch reads the field's key or value.
      if (efi == null)
        throw new ArgumentNullException("efi");
      // When the field says its setter must not run, the method returns before reading the person,
      // so nothing is changed.
      if (efi.IstSetterNichtAufrufen())
        return;

      // The person is read once and may be null; most cases then break without change, but the
      // Berufsstand, AnalyseKVArt, ZalrorixZusatzBeitragListe and both VorgabeArt cases pass it on
      // as it is.
      BT_Person person = KundeAlsPerson;
      string schluessel = efi.Schluessel;

      switch (schluessel)
        {
        // Both name keys share one handler, which gets the field and the person as they are.
        case "Vorname":
        case "Nachname":
          {
          SetWertPerson(efi, person);
          break;
          }
        case "AnalyseZeitraum":
          {
          if (person == null)
            break;
          // Unlike the other person setters, the analysis period is also given the life product.
          BT_AnalyseZeitraumInfo.FuelleBipro(efi.WertText(), person, LebenProdukt);
          break;
          }
        case "AnalyseRechnungsweise":
          {
          if (person == null)
            break;
          person.SetSteuerBetrachtungsweise(efi.WertText());
          break;
          }
        case "LstKl":
          {
          if (person == null)
            break;
          // The new tax class is set first so that the calculator checks the class just entered;
          // any returned error clears the marital status on the person.
          person.SetSteuerklasse(efi.WertText());
          var rechner = new BT_SteuerRechner(Daten);
          var fehler = rechner.LohnsteuerklasseErlaubt(person, null);
          if (fehler != null)
            person.Familienstand = null;
          break;
          }
        case "AnalyseSteuerTabelle":
          {
          if (person == null)
            break;
          person.SetVeranlagung(BT_VeranlagungInfo.Create(efi.WertText()));
          break;
          }
        case "LstFaktor":
          {
          // A BT_Einkommenssteuer is created only for a non-null factor. An empty entry clears the
          // factor on an existing object and creates nothing when none exists.
          if (person == null)
            break;
          decimal? dezimal = efi.WertDezimal();
          if (dezimal != null)
            {
            if (person.Einkommenssteuer == null)
              person.Einkommenssteuer = new BT_Einkommenssteuer();
            }
          // Reached with no object only when the entry was empty and none existed; breaking here
          // avoids dereferencing null.
          if (person.Einkommenssteuer == null)
            break;
          // Example: 0.9 on a person without an object creates one holding 0.9, while an empty
          // entry on an existing object stores null.
          person.Einkommenssteuer.LohnsteuerFaktor = dezimal;
          break;
          }
        case "AnalyseKiSt":
          {
          if (person == null)
            break;
          person.SetKiSt(efi.WertBool());
          break;
          }
        case "AnalyseBundeslandWohnort":
          {
          if (person == null)
            break;
          person.SetBundeslandWohnort(efi.WertText());
          break;
          }
        case "Berufsstand":
          {
          BT_BerufsstandInfo.FuelleBipro(efi.WertText(), person);
          break;
          }
        case "AnalyseKinderOderUnter23":
          {
          if (person == null)
            break;
          bool? mitKindern = efi.WertBool();
          person.SetKennzeichenMitKindernOderUnter23(mitKindern);
          // Only an explicit false takes the child allowance count from the same field's decimal
          // value; true or null leave the count as it was.
          if (mitKindern == false)
            person.SetAnzahlKinderfreibetrag(efi.WertDezimal());
          break;
          }
        case "AnalyseNSteuerKinder":
          {
          if (person == null)
            break;
          person.SetAnzahlKinderfreibetrag(efi.WertDezimal());
          break;
          }
        case "AnalyseBundeslandArbeit":
          {
          if (person == null)
            break;
          person.SetBundeslandArbeit(efi.WertText());
          break;
          }
        case "AnalyseKVArt":
          {
          BT_KVInfo.FuelleBipro(efi.WertText(), person, BT_KVInfo.BT_KVAuspraegung.BAV);
          break;
          }
        case "AnalyseKrankenKasse":
          {
          if (person == null)
            break;
          BT_ZalrorixMitZusatzInfo.FuelleBipro(efi.WertText(), person);
          break;
          }
        case "ZalrorixZusatzBeitragListe":
          {
          BT_ZalrorixZusatzBeitragssatzInfo.FuelleBipro(efi.WertText(), person);
          break;
          }
        case "AnalysePkvBeitragMtl":
          {
          if (person == null)
            break;
          person.SetVollPkvBeitragMtl(efi.WertDezimal());
          break;
          }
        case "AnalysePflegeBeitragMtl":
          {
          if (person == null)
            break;
          // The one entered amount is written to both the full and the basis private care
          // contribution.
          person.SetVollPrivaterPflegeBeitragMtl(efi.WertDezimal());
          person.SetVollPrivaterPflegeBasisBeitragMtl(efi.WertDezimal());
          break;
          }
        case "AnalysePkvBasisBeitragMtl":
          {
          if (person == null)
            break;
          person.SetVollPkvBasisBeitragMtl(efi.WertDezimal());
          break;
          }
        case "AnalyseGesBruttoMtl":
          {
          if (person == null)
            break;
          // The tax year is null when the person has no income tax object, and it is passed along
          // with the gross amount.
          int? jahr = person.Einkommenssteuer == null ? null : person.Einkommenssteuer.SteuerJahr;
          person.SetBruttoMtlOhneVwl(efi.WertDezimal(), jahr);
          break;
          }
        case "AnalyseNBruttoMtl":
          {
          if (person == null)
            break;
          person.SetAnzahlGehaelterImJahr(efi.WertDezimal());
          break;
          }
        case "AnalyseSteuerBruttoVorgabeArt":
          {
          BT_NaeherungErfassungInfo.FuelleBiproSteuerBrutto(person, efi.WertText());
          break;
          }
        case "AnalyseSteuerBrutto":
          {
          if (person == null)
            break;
          // The entered tax gross is applied only while its input mode is Automatisch; in any
          // other mode the entry is dropped.
          BT_ST_NaeherungErfassung? kz = person.GetSteuerBruttoMtlVorgabeArt();
          if (kz == BT_ST_NaeherungErfassung.Automatisch)
            person.SetSteuerBruttoMtl(null, efi.WertDezimal());
          break;
          }
        case "EinkommenZuVersteuernd":
          {
          if (person == null)
            break;
          person.SetZuVersteuerndesEinkommen(efi.WertDezimal());
          break;
          }
        case "AnalyseSVBruttoVorgabeArt":
          {
          BT_NaeherungErfassungInfo.FuelleBiproSVBrutto(person, efi.WertText());
          break;
          }
        case "AnalyseSVBrutto":
          {
          if (person == null)
            break;
          // As with the tax gross, the SV gross is applied only in Automatisch mode.
          BT_ST_NaeherungErfassung? kz = person.GetSVBruttoMtlVorgabeArt();
          if (kz == BT_ST_NaeherungErfassung.Automatisch)
            person.SetSVBruttoMtl(efi.WertDezimal());
          break;
          }
        case "AnalyseVwlAG":
          {
          if (person == null)
            break;
          // The employer share is stored on the person first, so the total read below is the
          // person's value after this set.
          decimal? wie = efi.WertDezimal();
          person.SetVwlAG(wie);
          BT_Produkt produkt = BavProdukt();
          // The product is changed only when it already carries a positive VWL employer or
          // employee part.
          if (produkt != null && (produkt.GetBavVwlAg() > 0 || produkt.GetBavVwlAn() > 0))
            {
            decimal vwlGesamt = person.GetVwl() ?? 0;
            decimal vwlAg = wie ?? 0;
            // Example: a total of 40 and an employer share of 26.59 give an employee share of
            // 13.41, stored as VwlAn; with shares 40 and 40 the result is 0 and VwlAn is cleared.
            decimal vwlAn = vwlGesamt - vwlAg;
            produkt.SetBavVwlAg(wie);
            if (vwlAn > 0)
              produkt.SetBeitrag(vwlAn, BT_EnumBeitragErweitert.VwlAn);
            else
              produkt.SetBeitrag(null, BT_EnumBeitragErweitert.VwlAn);
            }
          break;
          }
        case "AnalyseVwl":
          {
          if (person == null)
            break;
          // A missing employer share or an empty total counts as 0; the employee share is the
          // total minus the employer share.
          decimal vwlAg = person.GetVwlAG() ?? 0;
          decimal vwlGesamt = efi.WertDezimal() ?? 0;

          // Example: with a stored employer share of 15 and a total of 40 entered, the person
          // receives 15 and 25.
          person.SetVwl(vwlAg, vwlGesamt - vwlAg);

          BT_Produkt produkt = BavProdukt();
          // As in AnalyseVwlAG, only a product that already has a positive VWL part is updated;
          // each share is written when positive and cleared otherwise.
          if (produkt != null && (produkt.GetBavVwlAg() > 0 || produkt.GetBavVwlAn() > 0))
            {
            if (vwlGesamt - vwlAg > 0)
              produkt.SetBeitrag(vwlGesamt - vwlAg, BT_EnumBeitragErweitert.VwlAn);
            else
              produkt.SetBeitrag(null, BT_EnumBeitragErweitert.VwlAn);

            if (vwlAg > 0)
              produkt.SetBeitrag(vwlAg, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            else
              produkt.SetBeitrag(null, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            }
          break;
          }
        case "VwlZahlung":
          {
          if (person == null)
            break;
          // The tax year comes from the income tax object, or null without one, and is handed to
          // the payment helper.
          int? steuerJahr = person.Einkommenssteuer == null ? null : person.Einkommenssteuer.SteuerJahr;
          int? jahr = steuerJahr;
          BT_VwlZahlungInfo.FuelleBipro(efi.WertText(), person, jahr);
          break;
          }
        default:
          // Every key not matched above is handled by the new-bAV setter.
          SetWertAnalyseNeueBav(efi);
          break;
        }
      }

    /// <summary>
    /// Returns null when there is no person or no occupation object; otherwise it returns the
    /// stored exemption flag boxed as an object.
    /// </summary>
    private object GetWertSvBefreit(BT_ErfassungsfeldInfo efi)
      {
      BT_Person person = KundeAlsPerson;
      if (person == null || person.Berufstaetigkeit == null)
        return null;
      return person.Berufstaetigkeit.SozVersBefreit;
      }

    internal void SetWertSvBefreit(BT_ErfassungsfeldInfo efi)
      {
      BT_Person person = KundeAlsPerson;
      if (person == null)
        return;
      // An occupation object is created only for a non-null flag; an empty entry clears the flag
      // on an existing object and creates nothing.
      bool? befreit = efi.WertBool();
      if (befreit != null && person.Berufstaetigkeit == null)
        person.Berufstaetigkeit = new BT_Berufstaetigkeit();
      if (person.Berufstaetigkeit != null)
        person.Berufstaetigkeit.SozVersBefreit = befreit;
      }
    #endregion

    #region Konstruktor

    /// <summary>
    /// Konstruktor fuer den BT_BavOF-Typ.
    /// </summary>
    /// <param name="_daten">Der entgegen zu nehmende Geschaeftsvorgang.</param>

    public BT_BavOF(BT_Geschaeftsvorgang _daten)
      : base(_daten)
      {
      }

    /// <summary>
    /// Konstruktor fuer den BT_BavOF-Typ.
    /// </summary>

    public BT_BavOF()
      : this(null)
      {
      }

    #endregion

    #region Public-Instanzen-Methoden


    /// <summary>
    /// Liest ab, ob der Zero-Lizenzschlüssel für diese bAV-Version zum Einsatz kommt.
    /// </summary>
    protected internal bool IstZeroVersion =>
        AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen);

    /// <summary>
    /// Liest oder schreibt die <see cref="BT_Voreinstellungen"/>-Felder.
    /// </summary>
    internal BT_Voreinstellungen VoreinstellungsInfos
      {
      [DebuggerHidden()]

      get
        {
        return voreinstellungen;
        }
      [DebuggerHidden()]

      set
        {
        voreinstellungen = value;
        // The setter also copies the value's data package into the business case's field info, so
        // value must not be null.
        Daten.ErfassungsfeldInfo = value.DatenPaket;
        }
      }

    /// <summary>
    /// Liest oder schreibt die technische Hilfsdaten, für die bAV gilt, dass sie die Einstellungen zum Bundesland,
    /// in dem der Kalkulierte wohnt, enthaelt.
    /// </summary>
    public string BundeslandWohnort
      {
      [DebuggerHidden()]

      get
        {
        // Reads the first technical data entry among the additional business case data, and
        // returns null when there is none.
        BT_TechnischeDaten daten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        if (daten == null)
          return null;
        return daten.GetWertZuSchluessel("BundeslandWohnort");
        }
      [DebuggerHidden()]

      set
        {
        // The setter adds a new technical data entry when none exists, so writing always finds a
        // store for the key.
        BT_TechnischeDaten daten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        if (daten == null)
          Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(daten = new BT_TechnischeDaten());
        daten.SetzeWertZuSchluessel("BundeslandWohnort", value);
        }
      }

    /// <summary>
    /// Liest oder schreibt die technische Hilfsdaten, für die bAV gilt, dass sie die Einstellungen zum Bundesland,
    /// in dem der Kunde arbeitet, enthaelt.
    /// </summary>
    public string BundeslandArbeitsort
      {
      [DebuggerHidden()]

      get
        {
        // Uses the same first-entry lookup as BundeslandWohnort, under the key
        // BundeslandArbeitsort.
        BT_TechnischeDaten daten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        if (daten == null)
          return null;
        return daten.GetWertZuSchluessel("BundeslandArbeitsort");
        }
      [DebuggerHidden()]

      set
        {
        BT_TechnischeDaten daten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        if (daten == null)
          Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(daten = new BT_TechnischeDaten());
        daten.SetzeWertZuSchluessel("BundeslandArbeitsort", value);
        }
      }

    /// <summary>
    /// Liest oder schreibt die technische Hilfsdaten, für die bAV gilt, dass sie die Einstellungen der
    /// Vorgabeart für die Entgeltumwandlung enthaelt.
    /// </summary>
    public string VorgabeEntgeltumwandlung
      {
      [DebuggerHidden()]
      get
        {
        BT_TechnischeDaten daten =
            Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        // The null-conditional call returns null when no technical data entry exists, like the two
        // properties above.
        return daten?.GetWertZuSchluessel("VorgabeEntgeltumwandlung");
        }
      [DebuggerHidden()]
      set
        {
        BT_TechnischeDaten daten =
            Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
        if (daten == null)
          Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(daten = new BT_TechnischeDaten());
        daten.SetzeWertZuSchluessel("VorgabeEntgeltumwandlung", value);
        }
      }




    /// <summary>
    /// Liest ab oder schreibt den Bl Leben fuer die Kalkulation.
    /// </summary>
    public BT_LebenOF BLLebenOF
      {
      [DebuggerHidden()]
      get
        {
        // A life layer is built from the TAA only when BlLeben is not a BT_LebenOF; it is then
        // stored in BlLeben, so later reads reuse it.
        BT_TAA taa = TAA;
        var blLebenOf = BlLeben as BT_LebenOF;
        // Without a TAA nothing is created, and the result can be null.
        if (blLebenOf == null && taa != null)
          {
          var neuesBlLeben = new BT_LebenOF(taa) { AktuellerBenutzer = AktuellerBenutzer };
          blLebenOf = neuesBlLeben;
          BlLeben = blLebenOf;
          }
        return blLebenOf;
        }
      }


    /// <summary>
    /// Liest den aktuellen BL Basis ab.
    /// </summary>
    public BT_BasisOF BasisOF
      {
      [DebuggerHidden()]
      get
        {
        // The cached basis layer is rebuilt when it is missing or when its Daten differs from the
        // current Daten by the != comparison, so a changed business case is never served from the
        // old one.
        if (basisOF == null || basisOF.Daten != Daten)
          basisOF = new BT_BasisOF(Daten, AktuellerBenutzer);
        return basisOF;
        }
      }
    /// <summary>
    /// Liest den Dateinamen ab, den die einzelne bT.Net-Datei bekommen soll.
    /// </summary>
    public string CalneDexDateiname
      {
      [DebuggerHidden()]
      get
        {
        // Reads ZielPdfDateiname, so reading this name can also reset IstGutachtenButton.
        return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname);
        }
      }

    /// <summary>
    /// Liest den Namen der Zielpdfdatei
    /// </summary>
    public override string ZielPdfDateiname
      {
      get
        {
        // For an outsourcing or a pension commitment with the report flag set, the name is a new
        // GUID-based XML name and the flag is cleared; a second read therefore falls through to
        // the normal name.
        if (IstAuslagerung || IstPensionszusage)
          {
          if (IstGutachtenButton)
            {
            IstGutachtenButton = false;
            return String.Format("Gutachten-{0}.xml", Guid.NewGuid());
            }
         }
        var pdfDateiname = "";
        // The name normally comes from the life layer, which may be created here on first use.
        BT_LebenOF lebenOF = BLLebenOF;
        if (lebenOF != null)
          {
          pdfDateiname = lebenOF.ZielPdfDateiname;
          return pdfDateiname;
          }

        // Hier sollte man nicht vorbeikommen.
        pdfDateiname = BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname(pdfDateiname);

        // The fallback builds a date and GUID name, makes it conform, and halts in an attached
        // debugger before returning it.
        pdfDateiname = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(pdfDateiname);

        if (Debugger.IsAttached)
          Debugger.Break();
        return pdfDateiname;
        }
      }


    #endregion

    /// <summary>
    /// Liest oder schreibt eine Information, die angibt, ob der letzte "Speichern"-Button ein "Gutachten"-Button war.
    /// </summary>
    protected bool IstGutachtenButton
      {
      [DebuggerHidden]
      get
        {
        // The flag is the presence of the key in the technical data; the stored text is not read,
        // and false removes the entry.
        return TechnischeDaten.HatEintragMitSchluessel(KeyGutachtenButton);
        }
      set
        {
        if (value)
          TechnischeDaten.SetzeWertZuSchluessel(KeyGutachtenButton, "true");
        else
          TechnischeDaten.LoescheEintrag(KeyGutachtenButton);
        }
      }

    /// <summary>
    /// An auto-property kept apart from VoreinstellungsInfos and its backing field.
    /// </summary>
    internal BT_VoreinstellungenOF Voreinstellungen { get; set; }
    #region Oberflaechenmethoden

    /// <summary>
    /// Bereitstellkeit der Methode, um von außen Daten in die bAV zu bekommen. Base ist hier nicht zu rufen!
    /// </summary>
    public virtual void SetExterneDaten(string externeInformationenBase64codiert)
      {

      }

    /// <summary>
    /// Die Spezialmethode liefert die Workflow-Informatioen ab, in denen die Schritten der Rechnerbearbeitung geregelt sind.
    /// </summary>
    /// <returns>Die Informationen über den Workflow</returns>

    public virtual RahmenKundenrechner GetRahmenKundenrechner()
      {
      // Wraps GetWorkFlow with an empty list of instruction steps, so an override of GetWorkFlow
      // changes this result too.
      RahmenKundenrechner information = new RahmenKundenrechner
        {
        Workflow = GetWorkFlow(),
        Anleitung = new Anleitung
          {
          Arbeitsschritte = new List<string>()
          }
        };

      return information;
      }

    /// <summary>
    /// Die Spezialmethode liefert die Workflow-Informatioen ab, in denen die Schritten der Rechnerbearbeitung geregelt sind - ohne Rahmeninformationen für die Anleitung.
    /// </summary>
    /// <returns>Die Informationen über den Workflow</returns>
    public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
      {
      // Builds the pages in display order: Allgemein, Produkt, Analyse, Ausgabe, Gesundheit,
      // optionally Beratung, then Antrag and Abschluss; only the first is marked as a settings
      // page.
      List<WorkFlowSchrittDaten> workflow = new List<WorkFlowSchrittDaten>();
      var allgemein = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Einstellungen",
        IstVoreinstellungsSeite = true,
        EfiName = "Allgemein"
        };
      workflow.Add(allgemein);


      var versorgung = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        IstVoreinstellungsSeite = false,
        EfiName = "Produkt"
        };
      // The product page is called Versorgung only for a compact-calculator TAA with a life
      // product that is not for Pensionskasse employees; in every other case, including a null TAA
      // or product, it is VersorgungPlus.
      if (TAA != null && TAA.IstKompaktRechner() && (LebenProdukt != null && !LebenProdukt.IstPensionskasseMitarbeiter()))
        {
        versorgung.DisplayName = "Versorgung";
        }
      else
        {
        versorgung.DisplayName = "VersorgungPlus";
        }

      workflow.Add(versorgung);

      var analyse = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Steuer/SV",
        IstVoreinstellungsSeite = false,
        EfiName = "Analyse"
        };
      workflow.Add(analyse);

      var ausgabe = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Ausgabe",
        IstVoreinstellungsSeite = false,
        EfiName = "Ausgabe"
        };
      workflow.Add(ausgabe);

      var gesundheit = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Prüfung",
        IstVoreinstellungsSeite = false,
        EfiName = "Gesundheit"
        };
      workflow.Add(gesundheit);

      // The consultation page is added only when the setting is exactly true; for null or false,
      // Antrag follows Gesundheit directly.
      if (Programmeinstellung.BeratungsbogenJN == true)
        {
        var beratung = new WorkFlowSchrittDaten
          {
          WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
          DisplayName = "Beratungsbogen",
          IstVoreinstellungsSeite = false,
          EfiName = "Beratung"
          };
        workflow.Add(beratung);
        }


      var antrag = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Antrag",
        IstVoreinstellungsSeite = false,
        EfiName = "Antrag"
        };
      workflow.Add(antrag);

      var abschluss = new WorkFlowSchrittDaten
        {
        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
        DisplayName = "Abschluss",
        IstVoreinstellungsSeite = false,
        EfiName = "Abschluss"
        };
      workflow.Add(abschluss);
      return workflow;
      }
   #endregion
    }
  }
