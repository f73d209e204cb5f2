/*
 * Builds the input-field trees for the closing page and the output page of the health insurance
 * front end, and records consent to advisory reasons on a recommendation. The closing page takes
 * fields from the base front end, the application front end and the page selection built here, and
 * nests them under a start group. For glasses insurance it returns them as a flat list instead.
 * The output page gathers address, person, name, analysis, page-selection and debug fields. It
 * then appends a role suffix such as "_Kunde", "_Partner" or "_KindN" to the uids of nested
 * fields, up to six levels deep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using System.IO;

namespace SYRIVO.Net.BL.KrankenOF
{
  public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung , IBT_Druck
  {

    #region Methoden

    /// <summary>
    /// Maps an advisory-reason key to a reason code and its description, then sets the consent flag
    /// on the matching reason of the recommendation. An unknown key returns without any change.
    /// </summary>
    protected void SetzeBegruendungZustimmung(string _schluessel, BT_Empfehlung _emp, bool _wert)
    {
      BT_ST_GrundPro grund;
      string beschreibung;
      switch(_schluessel)
      {
        case "BeratungBegruendungUnfall":
          beschreibung = "Bessere Versorgung im Krankenhaus bei Unfall (Chefarzt und 2-Bett-Zimmer)";
          grund = BT_ST_GrundPro.CAA_D_32;
          break;
        case "BeratungBegruendungRisikoPro":
          beschreibung = "Schließung der Versorgungslücke bei längerer Arbeitsunfähigkeit";
          grund = BT_ST_GrundPro.CAA_D_29;
          break;
        case "BeratungBegruendungPflege":
          beschreibung = "Zusätzliche Leistungen im Pflegefall";
          grund = BT_ST_GrundPro.CAA_D_33;
          break;
        case "BeratungBegruendungOptionsrecht":
          beschreibung = "Sicherung des derzeitigen Gesundheitszustands für eine zukünftige private Vollversicherung";
          grund = BT_ST_GrundPro.CAA_D_34;
          break;
        case "BeratungBegruendungLuecke":
          beschreibung = "Schließung von Lücken in der ZALRORIX";
          grund = BT_ST_GrundPro.CAA_D_30;
          break;
        case "BeratungBegruendungAusland":
          beschreibung = "Absicherung bei Krankheit für private Auslandsaufenthalte";
          grund = BT_ST_GrundPro.CAA_D_35;
          break;
        case "BeratungBegruendungKrankenhausPro":
          beschreibung = "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft)";
          grund = BT_ST_GrundPro.CAA_D_31;
          break;
        default:
          return;
      }

      // Only the first reason with this code is looked at, so a duplicate code never has its
      // consent changed.
      var grundPro = _emp.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == grund);

      if (grundPro == null)
      {
        // The description is set only when the reason is created; an existing reason keeps its own
        // text and only gets the new consent value.
        grundPro = new BT_GrundPro { ArtID = grund, Beschreibung = beschreibung, Zustimmung = _wert };
        _emp.Grund.Add(grundPro);
      }
      else
      {
        grundPro.Zustimmung = _wert;
      }
    }

    /// <summary>
    /// Liest alle Abschluss-Erfassungsfelder ein
    /// </summary>
    /// <returns></returns>
    public virtual List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen)
    {
        // Uses the customer as a person as the e-mail recipient.
        return GetAbschlussErfassungsfelder(_pruefen, KundeAlsPerson);
    }

    /// <summary>
    /// Collects the closing-page fields. Outside glasses insurance, the result is the start group
    /// with the fields as its children. For glasses insurance, the result is the fields themselves
    /// with no start group.
    /// </summary>
    public List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen, BT_Partner _emailEmpfaenger = null)
    {
      List<BT_ErfassungsfeldInfo> lst = new List<BT_ErfassungsfeldInfo>();
      
      BT_Basis.GetModul(Daten);

      if (Daten.Modulname == Modul.KV_VollZusatz.ToString())
      { 
        // The full/supplementary module needs its own module setup before any fields are built,
        // but only when this instance is a BT_VollZusatzOF.
        var moduleGroupAusgabe = (this as BT_VollZusatzOF);
        if (moduleGroupAusgabe != null)
        {
          moduleGroupAusgabe.getVollZusatzModul();
        }
      }

      List<BT_ErfassungsfeldInfo> kindInfos;
      // Outside glasses insurance, fields are appended to the start group's KindInfos. Otherwise
      // they go into a separate list that is copied into the result at the end.
      if (!Daten.IstBrilleVersicherung())
      {
        BT_ErfassungsfeldInfo gruppeAusgabe = BT_BasisOF.GetStartModulGruppe();
        lst.Add(gruppeAusgabe);
        kindInfos = gruppeAusgabe.KindInfos;
      }
      else
      {
        kindInfos = new List<BT_ErfassungsfeldInfo>();
      }

      try
      {
        if (Daten == null)            
          Daten = new BT_Antrag(); 
         
        BT_BasisOF basisOF = new BT_BasisOF(Daten, AktuellerBenutzer);
        BT_BLAntragKrankenOF mopaAntrag = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);        

        // Tells the forms expander whether the first health product needs any attachments to the
        // application.
        bool anlagenVorhanden=  GetAlleBenoetigtenAnlagenZumAntrag(KrankenProdukte.FirstOrDefault(), this.Antrag).Any();
        BT_ErfassungsfeldInfo expanderForm = basisOF.GetExpanderZusatzformulareAushaendigen(_emailEmpfaenger, this.Antrag , anlagenVorhanden);
        if (expanderForm != null)
          kindInfos.Add(expanderForm);

        if (!TAA.IstBrilleVersicherung())
        {
          // Passes true, so the page selection uses the closing variant of the output-scope field.
          BT_ErfassungsfeldInfo seitenAuswahlGruppe = GetSeitenAuswahlErfassungsfelder(true);
          if (seitenAuswahlGruppe != null)
          {
            //Seitenauswahl Ausgabe verschlüsseln
            var test = new BT_BasisOF(Daten, AktuellerBenutzer);
            // Passes the flags false, true here, while the output page passes false, false for the
            // same call.
            test.GetGruppeAusgabeVerschluesseln(this.Kunde, Antrag, _pruefen, seitenAuswahlGruppe,false,true);

            kindInfos.Add(seitenAuswahlGruppe);
          }
        }

        //Erfassungsfelder aus der SpartenOF holen
        BT_ErfassungsfeldInfo erfGruppe = mopaAntrag.GetTabErfassungsfeld("Abschluss", _pruefen);
        // The first child of the closing tab group is searched for a group with the uid
        // "GruppeAntragUmfang".
        BT_ErfassungsfeldInfo erfelt = erfGruppe.KindInfos.FirstOrDefault()["GruppeAntragUmfang"];
        if (erfelt != null)
        {
            var eft = erfelt["AntragUmfang"];            
        }
        
        // The closing-tab fields from the application front end are appended after the forms
        // expander and the page selection.
        kindInfos.AddRange(erfGruppe.KindInfos);

        BT_ErfassungsfeldInfo debug = GetDebugButtonsFuerAngebotsseite();
        if (debug != null)
          kindInfos.Add(debug);

        // Only glasses insurance copies the children into the result, because no start group was
        // added to the result in that case.
        if (Daten.IstBrilleVersicherung())
        {
          lst.AddRange(kindInfos);
        }
      }
      catch (Exception e)
      {
        // Logs the error together with the serialized application data, then rethrows so the
        // caller still sees the exception.
        Log4BT.Fehler(BT_LogBereich.Eingabe, e, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Kein_Gespraech, default(BT_ST_Meldung)
          , "Fehler Hole Abschluss Erfassungsfelder").Text, BT_AllgemeineFunktionen.GetMemoryStream(Daten));
        throw;
      }

      return lst;
    }

    /// <summary>
    /// Builds the output-page fields under a single start group. The uid pass at the end renames
    /// the fields per person role, so it must run after every group has been added.
    /// </summary>
    public virtual List<BT_ErfassungsfeldInfo> GetAusgabeErfassungsfelder(bool pruefen)
    {

      var lst = new List<BT_ErfassungsfeldInfo>();

      //Seitenname ermitteln und eintragen
      BT_ErfassungsfeldInfo gruppeAusgabe = BT_BasisOF.GetStartModulGruppe();
      lst.Add(gruppeAusgabe);
      
      if (Daten == null)
        Daten = new BT_Antrag();

      var basisOF = new BT_BasisOF(Daten);

      var kunde = getKunde();
      var partner = getPartner();
      var minderjAnwaerter = getMinderjAnwaerter();

      // The address group "GruppeAnschrift" is what later gives the customer's fields the "_Kunde"
      // suffix.
      var gruppe1 = basisOF.GetAnschriftErfassungsfelder(Kunde, "GruppeAnschrift", "Angebot mit Kundenanschrift", true,
                                                       false, false, false                                   );
      basisOF.Telefon1FuerPersonHinzufuegen(kunde, gruppe1);

    
      //Personenspezifische Informationen des Kunden
      gruppe1.Add(basisOF.GetEMailErfassungsfeld(kunde));
      
      //Bei Minderjährigen gibt es keinen Familienstand
      var familienstandEfi = BT_BasisOF.GetFamilienstandEfi(kunde);
      if (familienstandEfi != null)
      {
        // The default is cleared so the marital-status field shows no preset value.
        familienstandEfi.StandardWert = null;
        familienstandEfi.AddTo(gruppe1, kunde, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj);
      }

      //Staatsangehörigkeit erfassen

      var staatsangehoerigkeitEfi = BT_BasisOF.GetStaatsangehoerigkeitEfi(kunde);
      if (staatsangehoerigkeitEfi != null)
      {
        staatsangehoerigkeitEfi.UpdateNoetig = true;
        staatsangehoerigkeitEfi.AddTo(gruppe1, kunde, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj);        
      }

      // Adds a hint when a nationality is set and is not Unbekannt_999.
      if (kunde.Staatsangehoerigkeit.HasValue && kunde.Staatsangehoerigkeit.Value != BT_ST_Laenderkennzeichen.Unbekannt_999)
        BT_DMSchnittstelleErweiterungen.AddHinweis(staatsangehoerigkeitEfi, "Für einen vollständigen Antrag sind weiteren Angaben erforderlich.");

      gruppeAusgabe.Add(gruppe1);

      //Wie viele Kinder haben wir aktuell?
      int i = 0;
      // Children are persons with at least one relation of type child, foster child or stepchild.
      List<BT_Person> kinder = PersonenListe.Where(
                                  person => person.Partnerbeziehung != null &&
                                  person.Partnerbeziehung.Any(
                                    pbez => pbez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                                            pbez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                                            pbez.Art ==
                                            BT_EnumPartnerbeziehungBasis.Stiefkind_04
                                  )
                                ).ToList();
      
      
      //Zeilen je nach Anzahl der erfassten Personen ausgeben

      //Es wird beim Minderjaehrigen Anwärter geprüft ob einer bereits in den Kindern enthalten ist. Dadurch wird eine Ausgabe
      //des Minderjaehrigen, der bereits bei den Kinder ausgegeben wird verhindert (Es geht bei dieser ausgabe um die Produkte des Minderjaehrigen )
      foreach (BT_Person person in PersonenListe.Where(person => (person.PersonenrolleMitRisiko.HasValue && person.PersonenrolleMitRisiko.Value)))
      {
        // The minor candidate and the partner each get a name group only if they are an at-risk
        // person and have a health product.
        if (minderjAnwaerter != null && person.PartnerID == minderjAnwaerter.PartnerID && KrankenProdukt(minderjAnwaerter) != null)
        {
          var gruppeNameVorname = GetExpanderNameVornameEfis("MinderjAnw", minderjAnwaerter, "Minderjähriger Anwärter");
          gruppe1.Add(gruppeNameVorname);
        }

        if(partner !=null && person.PartnerID == partner.PartnerID && KrankenProdukt(person) != null)
        {
          var gruppeNameVorname = GetExpanderNameVornameEfis("Partner", partner, "Partner");
          gruppe1.Add(gruppeNameVorname);
        }
      }

      // Iterates at-risk persons in list order, so child numbers follow PersonenListe.
      foreach (
        BT_Person kind in PersonenListe.Where(person => person.PersonenrolleMitRisiko.HasValue && person.PersonenrolleMitRisiko.Value)
        )
      {
        // The counter rises only for children who have a product, so child numbers have no gaps;
        // the name group belongs to the child in the loop.
        if (kinder.Contains(kind) && KrankenProdukt(kind) != null)
        {
          i++;
          // With exactly one child the label is "Kind " with no number. The uid still ends in
          // "Kind1", so the uid pass gives it "_Kind1".
          var gruppeNameVorname = GetExpanderNameVornameEfis("Kind" + i, kind, "Kind " + (kinder.Count == 1 ? "" : i.ToString()));
          gruppe1.Add(gruppeNameVorname);
          // Ties a value condition on "Nachname" to this child's Name field, addressed through the
          // group uid "GruppeNameVornameKind" plus the child number.
          BT_DMSchnittstelleErweiterungen.AddBedingung(gruppe1,
            BT_BedingungFabrik.Wert("Nachname", BT_Vergleich.Ungleich, "", "GruppeNameVornameKind" + i + ".Name",
                                    new[] { new Tuple<string, object>("Nachname", null) })
            );
        }
      }
      //Beratungsbogen Analyse hinzufügen
      var erw = Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
      if (erw != null)
      {
        // Analysis fields are added only when the advisory form flag is true; null or false skips
        // them.
        if (erw.BeratungsbogenJN == true)
        {
          foreach (
            BT_ErfassungsfeldInfo bef in GetAnalyseErfassungsfelder(false))
          {
            gruppeAusgabe.Add(bef);
          }
        }
      }      
      
      //Hier wird die Seitenauswahl gebaut
      BT_ErfassungsfeldInfo seitenAuswahlGruppe = GetSeitenAuswahlErfassungsfelder(false);      
      if (seitenAuswahlGruppe != null)
      {
        // The page selection here is built with the non-closing output scope.
        new BT_BasisOF(Daten, AktuellerBenutzer).GetGruppeAusgabeVerschluesseln(Kunde, Antrag, pruefen, seitenAuswahlGruppe, false, false);
        gruppeAusgabe.Add(seitenAuswahlGruppe);
      }

      BT_ErfassungsfeldInfo debug = GetDebugButtonsFuerAngebotsseite();      
      if (debug != null)
        gruppeAusgabe.Add(debug);        
           
       // Die Uids von einzelnen Felder anpassen. Es gibt nur eine einzelne Ausgabe für den Kunden
       //  und minderjAnwaerter oder Partner.
      if (gruppeAusgabe != null)
      {
        // Only fields two levels under the start group get a suffix chosen for them. Everything
        // below them inherits the same suffix.
        foreach (BT_ErfassungsfeldInfo gruppe in gruppeAusgabe.KindInfos)
        {
          foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
          {
            // Fields in the address group start with "_Kunde". The checks below can override this,
            // and later checks win.
            string uidKategorie = gruppe.Uid == "GruppeAnschrift" ? "_Kunde" : "";
            //Hier Anpassungen für Uids

            #region GruppeUids

            if (efi.Uid.StartsWith("GruppeDerzeitigeKV")) //Wird auf KV umgebaut
            {
              efi.Uid = "DerzeitigeKV";
            }

            if (efi.Uid.StartsWith("GruppeAnalyseEintrag")) //Wird auf analyseEintrag umgebaut
            {
              efi.Uid = "AnalyseEintrag";
            }

            if (efi.Uid.StartsWith("GruppeBeendigungBestehender")) //Wird auf GruppeBeendigung umgebaut
            {                                                 
              efi.Uid = "GruppeBeendigungBestehender";
            }
            #endregion            

            //Spezialfall keine Kategorie "_Kind1" etc
            if (efi.Uid.Contains("WeitereThemenbereiche"))             
              uidKategorie = "";

            if (efi.Uid == "GruppeNameVornamePartner")
              uidKategorie = "_Partner";           
       
            
            if (efi.AnzeigeText.Contains("Versicherungsnehmer"))
              uidKategorie = "_Kunde";            

            if (efi.AnzeigeText.Contains("Partner"))
              uidKategorie = "_Partner";

            // These text checks cover the first two children; a child's name group takes its
            // suffix from its own uid below.
            if (efi.AnzeigeText.Contains("1. Kind") || efi.AnzeigeText.Contains("Kind 1") || efi.Uid.Contains("Kind1"))
              uidKategorie = "_Kind1";

            if (efi.AnzeigeText.Contains("2. Kind") || efi.AnzeigeText.Contains("Kind 2") || efi.Uid.Contains("Kind2"))
              uidKategorie = "_Kind2";            

            //von GruppeNameVornameKind etc loeschen
            if (efi.Uid.StartsWith("GruppeNameVornameKind"))
            {
              // For example, "GruppeNameVornameKind2" yields the suffix "_Kind2" and the base uid
              // "GruppeNameVorname", so the field ends up as "GruppeNameVorname_Kind2". A
              // two-digit child such as "Kind10" gets "_Kind10" even though the text checks above
              // matched "Kind 1".
              uidKategorie = "_" + efi.Uid.Substring("GruppeNameVorname".Length);
              efi.Uid = "GruppeNameVorname";
            }

            // Uids containing "Button" never get a suffix, whatever was chosen above.
            if (efi.Uid.Contains("Button"))
              uidKategorie = "";

            // Grand-children below also get the suffix, e.g. "Vorname" under the second child
            // becomes "Vorname_Kind2".
            efi.Uid =efi.Uid + uidKategorie;

            //Jetzt in die Kinder

            foreach (BT_ErfassungsfeldInfo child1 in efi.KindInfos)
            {
             
              child1.Uid = child1.Uid + uidKategorie;

              // A customer field uid such as "kundeX_Kunde" loses its first five characters and
              // becomes "X_Kunde".
              if (child1.Uid.StartsWith("kunde") && child1.Uid.Contains("_Kunde"))//Vorangestelltes kunde löschen
                child1.Uid = 
                  child1.Uid.Substring(5);

              foreach (BT_ErfassungsfeldInfo child2 in child1.KindInfos)
              {
                // These fields take their key as uid before the suffix is added, which replaces
                // any uid given when they were built.
                if (child2.Uid.Contains("AbweichendeAbsicherungBegruendung"))
                  child2.Uid = child2.Schluessel;
                child2.Uid = child2.Uid + uidKategorie;

                foreach (BT_ErfassungsfeldInfo child3 in child2.KindInfos)
                {
                  child3.Uid = child3.Uid + uidKategorie;

                  foreach (BT_ErfassungsfeldInfo child4 in child3.KindInfos)
                  {
                    child4.Uid = child4.Uid + uidKategorie;

                    foreach (BT_ErfassungsfeldInfo child5 in child4.KindInfos)
                    {
                      child5.Uid = child5.Uid + uidKategorie;
                    }
                  }
                }                
              }
            }
          }
        }
      }

      return lst;
    }


    /// <summary>
    /// Creates an expander group "GruppeNameVorname" plus the given suffix, holding first-name and
    /// last-name string fields bound to the person. For example, the suffix "Partner" produces
    /// "GruppeNameVornamePartner", which the uid pass on the output page recognises.
    /// </summary>
    public BT_ErfassungsfeldInfo GetExpanderNameVornameEfis(string schluesselZusatz, BT_Person person, string bezeichnung)
    {

      BT_ErfassungsfeldInfo gruppeNameVorname = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeNameVorname" + schluesselZusatz, bezeichnung);

      //Vorname
      BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname").AddTo(gruppeNameVorname,
                                                                                               person,
                                                                                               GetWertPersonObj,
                                                                                               SetWertPersonObj);
      //Nachname
      BT_ErfassungsfeldFabrik.InfoString("Name", "Nachname").AddTo(gruppeNameVorname, person,
                                                                                               GetWertPersonObj,
                                                                                               SetWertPersonObj);

      return gruppeNameVorname;
    }

    /// <summary>
    /// Builds the expanded "Angebotsausgabe" group with the output-scope choice, the individual
    /// page selection and the conditions that link them. An error field is added when a print error
    /// flag is set.
    /// </summary>
    public virtual BT_ErfassungsfeldInfo GetSeitenAuswahlErfassungsfelder(bool istabschluss = false)
    {
      BT_ErfassungsfeldInfo gruppeAngebotausgabe =
        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Angebotsausgabe");
      gruppeAngebotausgabe.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);

      // The closing page and the output page use different scope fields, but both get the same KV
      // option list and default.
      BT_ErfassungsfeldInfo<string> umfangAusgabe = istabschluss ? BT_BasisEfiFactory.UmfangAusgabeAbschlussEfi : BT_BasisEfiFactory.UmfangAusgabeEfi;
      umfangAusgabe.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAusgabeReiterKV().ToList();
      umfangAusgabe.StandardWert = BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel;
      BT_UmfangDerAusgabeReiterAusgabe umfang = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
      // The current scope is read from the application data. If none can be created, it falls back
      // to the full offer including application, customer and VVG information.
      umfangAusgabe.Wert = umfang != null ? umfang.Schluessel : umfangAusgabe.StandardWert;
      umfangAusgabe.AddTo(gruppeAngebotausgabe, Daten, GetWertFuerAngebotsausgabeObj, SetWertAngebotObj);

      gruppeAngebotausgabe.Add(GruppeIndividuelleSeitenauswahl());

      // Conditions are added after the scope field and the individual page selection are in the
      // group.
      BT_BasisOF.FuegeBedingungenFuerSeitenauswahlHinzu(gruppeAngebotausgabe);
      BT_BasisOF.FuegeBedingungenFuerUmfangDesAngebotsHinzu(gruppeAngebotausgabe, Daten);

      // When m_druckFehler is set, an error field "Keine zu versichernde Person erfasst" is
      // appended at the end of the group.
      if (m_druckFehler)
      {

        BT_ErfassungsfeldInfo<string> efi = BT_ErfassungsfeldFabrik.InfoFehler("Keine zu versichernde Person erfasst");

       gruppeAngebotausgabe.Add(efi);
      }

      return gruppeAngebotausgabe;
    }
    #endregion
  }
}
