/*
 * Works out the contribution amounts of an existing occupational pension contract and builds the
 * consultation data and input-field groups for the consultation form. The amount overload that
 * takes only the contract picks one amount from the contract's current entries and hands it to the
 * overload that takes an amount. That overload writes the amount as an employee, employer or total
 * contribution, or as a guaranteed pension, according to the calculation target and the financing
 * form. It then removes the contribution entries that no longer apply. The Get and Lege methods
 * create a consultation, recommendation or analysis data on first access, and the Ist methods
 * decide whether the employer and employee forms can be entered, shown or printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
  public partial class BT_BeratungsbogenOF : BT_BavBasis
  {
    /// <summary>
    /// The calculation target chooses where the amount goes. With no target, it becomes the total
    /// contribution and nothing is removed. Other target kinds leave the contract unchanged. The
    /// three entries are looked up before any change, so the removals and the cleared percentage
    /// only affect entries that already existed. For example, under employer financing with no
    /// employer entry yet, SetArbeitgeberbetrag adds a new one whose percentage is not touched.
    /// </summary>
    private void SetBetragBavBeratungsbogen(decimal? betrag,
      BT_BestehenderBavVertrag vertrag)
    {
      BT_Beitrag arbeitnehmerbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
      BT_Beitrag arbeitgeberbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
      BT_Beitrag gesamtbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

      if (vertrag.VorgabeBerechnung == null)
      {
        SetBruttoBeitrag(betrag,
          vertrag);
        return;
      }

      // With a gross contribution target, only the entry that fits the financing form keeps the
      // amount. Any guaranteed pension value is then dropped, so the two targets never hold values
      // side by side.
      if (vertrag.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
      {
        // AN-Finanzierung
        if (vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.Arbeitnehmer_1))
        {
          SetArbeitnehmerbetrag(betrag,
            vertrag);
          vertrag.Beitrag.Remove(gesamtbeitrag);
        }
        // GF-Finanzierung
        else if (vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.AG))
        {
          SetArbeitgeberbetrag(betrag,
            vertrag);
          if (arbeitgeberbeitrag != null)
          {
            // The employer entry now carries a fixed amount, so its percentage is cleared.
            arbeitgeberbeitrag.Prozentsatz = null;
          }
          vertrag.Beitrag.Remove(arbeitnehmerbeitrag);
          vertrag.Beitrag.Remove(gesamtbeitrag);
        }
        else
        {
          SetBruttoBeitrag(betrag,
            vertrag);
          vertrag.Beitrag.Remove(arbeitnehmerbeitrag);
          vertrag.Beitrag.Remove(arbeitgeberbeitrag);
        }
        vertrag.VersicherungssummeOderLeistung = null;
      }
      else if (vertrag.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente)
      {
        // The benefit object is created with the guaranteed pension kind only when it is missing.
        // An existing object keeps its kind, and only its value is overwritten.
        if (vertrag.VersicherungssummeOderLeistung == null)
        {
          vertrag.VersicherungssummeOderLeistung =
            new BT_VersicherungssummeOderLeistung
            {
              ArtID =
                BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
            };
        }
        vertrag.VersicherungssummeOderLeistung.Wert = betrag;
        vertrag.Beitrag.Remove(arbeitnehmerbeitrag);
        vertrag.Beitrag.Remove(gesamtbeitrag);

        // The employer entry survives a guaranteed pension target only when IstEntgeltOderKeine
        // holds for the contract.
        if (!BT_BavBeratungsbogenHelper.IstEntgeltOderKeine(vertrag))
        {
          vertrag.Beitrag.Remove(arbeitgeberbeitrag);
        }
      }
    }

    /// <summary>
    /// Picks the amount to carry over and applies it again after a change to the contract. Later
    /// checks override earlier ones, so the priority is: benefit value, then total contribution,
    /// then employee contribution, then employer contribution. For example, a total of 100 and an
    /// employee amount of 50 with no benefit object yield 100. If nothing matches, null is passed
    /// on.
    /// </summary>
    private void SetBetragBavBeratungsbogen(BT_BestehenderBavVertrag vertrag,
      bool changeFinanzierung)
    {
      BT_Beitrag arbeitnehmerbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
      BT_Beitrag arbeitgeberbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
      BT_Beitrag gesamtbeitrag = vertrag.GetEinBeitragObjekt(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

      decimal? betrag = null;

      // Betrag des Arbeitgeber entfernen, falls Arbeitnehmer
      if (BT_BavBeratungsbogenHelper.IstEntgeltOderKeine(vertrag))
      {
        // The employer amount is taken over, and its entry removed, only when the financing form
        // actually changes and IstEntgeltOderKeine holds.
        if (changeFinanzierung && arbeitgeberbeitrag != null)
        {
          betrag = arbeitgeberbeitrag.Betrag;
          vertrag.Beitrag.Remove(arbeitgeberbeitrag);
        }
      }

      if ((vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.AG) ||
           vertrag.Finanzierungsform.Equals(BT_ST_Finanzierungsform.Arbeitnehmer_1)) &&
          arbeitnehmerbeitrag != null)
      {
        // Under employee financing the employee amount is kept. Under employer financing an
        // employee amount still left from the previous form becomes the new employer amount.
        betrag = arbeitnehmerbeitrag.Betrag;
      }

      if (gesamtbeitrag != null)
      {
        betrag = gesamtbeitrag.Betrag;
      }

      // Garantierte Rente aus Tarifierung holen
      if (vertrag.VersicherungssummeOderLeistung != null)
      {
        // A present benefit object always wins, even when its value is null.
        betrag = vertrag.VersicherungssummeOderLeistung.Wert;
      }

      SetBetragBavBeratungsbogen(betrag,
        vertrag);
    }

    /// <summary>
    /// Adds a total contribution entry first if none exists, so one is there when SetBeitrag writes
    /// the amount.
    /// </summary>
    private void SetBruttoBeitrag(decimal? betrag,
      BT_BestehenderBavVertrag vertrag)
    {
      if (vertrag.GetEinBeitragObjekt(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) == null)
      {
        var gesamtbeitrag = new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 };
        vertrag.Beitrag.Add(gesamtbeitrag);
      }
      vertrag.SetBeitrag(betrag, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
    }

    /// <summary>
    /// Same pattern as SetBruttoBeitrag, for the employer contribution entry.
    /// </summary>
    private void SetArbeitgeberbetrag(decimal? betrag,
      BT_BestehenderBavVertrag vertrag)
    {
      if (vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitgeberbeitrag) == null)
      {
        var arbeitgeberbeitrag = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag };
        vertrag.Beitrag.Add(arbeitgeberbeitrag);
      }
      vertrag.SetBeitrag(betrag, BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
    }

    /// <summary>
    /// Same pattern as SetBruttoBeitrag, for the employee contribution entry.
    /// </summary>
    private void SetArbeitnehmerbetrag(decimal? betrag,
      BT_BestehenderBavVertrag vertrag)
    {
      if (vertrag.GetEinBeitragObjekt(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) == null)
      {
        var arbeitnehmerbeitrag = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag };
        vertrag.Beitrag.Add(arbeitnehmerbeitrag);
      }
      vertrag.SetBeitrag(betrag, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
    }

    /// <summary>
    /// Returns null when GetBeratungArbeitgeber(false) yields no employer consultation. Otherwise
    /// it adds a pension recommendation if the list is empty and returns the first entry, so
    /// repeated calls return the same object.
    /// </summary>
    private BT_Empfehlung GetEmpfehlungArbeitgeber()
    {
      BT_BeratungArbeitgeber beratungArbeitgeber = GetBeratungArbeitgeber(false);

      if (beratungArbeitgeber == null)
      {
        return null;
      }

      if (beratungArbeitgeber.Empfehlung.Count == 0)
      {
        // Unabhängig vom Produkt die BT_EmpfehlungBav anlegen.
        beratungArbeitgeber.Empfehlung.Add(new BT_EmpfehlungBav());
      }

      // EnumEmpfehlungAnlage ist egal bei einer BAV-Empfehlung.
      return beratungArbeitgeber.Empfehlung.First();
    }

    /// <summary>
    /// Keeps only the elements of Grund that are BT_Grund and also BT_GrundPro. An empty Grund list
    /// gives an empty list. The three methods that follow use the same filter for their own
    /// subtype.
    /// </summary>
    public static List<BT_GrundPro> ErstelleGrundProListe(BT_Empfehlung empfehlung)
    {
      List<BT_GrundPro> grundProListe = empfehlung.Grund.OfType<BT_Grund>().ToList().OfType<BT_GrundPro>().ToList();
      if (grundProListe == null)
      {
        return new List<BT_GrundPro>();
      }
      return grundProListe;
    }

    public static List<BT_GrundContra> ErstelleGrundContraListe(BT_Empfehlung empfehlung)
    {
      List<BT_GrundContra> grundContraListe = empfehlung.Grund.OfType<BT_Grund>().ToList().OfType<BT_GrundContra>().ToList();
      if (grundContraListe == null)
      {
        return new List<BT_GrundContra>();
      }
      return grundContraListe;
    }

    public static List<BT_GrundBav> ErstelleGrundBavListe(BT_Empfehlung empfehlung)
    {
      List<BT_GrundBav> grundBavListe = empfehlung.Grund.OfType<BT_Grund>().ToList().OfType<BT_GrundBav>().ToList();
      if (grundBavListe == null)
      {
        return new List<BT_GrundBav>();
      }
      return grundBavListe;
    }

    public static List<BT_Erlaeuterung> ErstelleErlaeuterungListe(BT_Empfehlung empfehlung)
    {
      List<BT_Erlaeuterung> erlaeuterungListe = empfehlung.Grund.OfType<BT_Grund>().ToList().OfType<BT_Erlaeuterung>().ToList();
      if (erlaeuterungListe == null)
      {
        return new List<BT_Erlaeuterung>();
      }
      return erlaeuterungListe;
    }

    /// <summary>
    /// The new consultation is added to the transaction's additional data before it is returned.
    /// </summary>
    private BT_Beratung LegeBeratungAn()
    {
      var beratungsbogen = new BT_Beratung();
      Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungsbogen);
      return beratungsbogen;
    }

    /// <summary>
    /// Creates a consultation if none exists yet. It then adds a new person with a fresh GUID as
    /// PartnerID to the partner list, and registers a conversation participant with the same ID.
    /// That shared ID is the only link between the two. Each call adds one more person and one more
    /// participant.
    /// </summary>
    private BT_Person LegeGespraechspartnerBeratungArbeitnehmerAn()
    {
      BT_Beratung beratung = GetBeratung();

      if (beratung == null)
      {
        beratung = LegeBeratungAn();
      }

      var gespraechspartner = new BT_GespraechsPartner();

      var person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
      PartnerListe.Add(person);

      gespraechspartner.PartnerID = person.PartnerID;

      beratung.WeitereGespraechsTeilnehmer.Add(gespraechspartner);

      return person;
    }

    /// <summary>
    /// Unlike GetEmpfehlungArbeitgeber, this never returns null: a missing consultation is created
    /// first.
    /// </summary>
    private BT_Empfehlung GetEmpfehlungArbeitnehmer()
    {
      BT_Beratung beratung = GetBeratung();

      if (beratung == null)
      {
        beratung = LegeBeratungAn();
      }

      if (beratung.Empfehlung.Count == 0)
      {
        // Unabhängig vom Produkt die BT_EmpfehlungBav anlegen.
        beratung.Empfehlung.Add(new BT_EmpfehlungBav());
      }

      // EnumEmpfehlungAnlage ist egal bei einer BAV-Empfehlung.
      return beratung.Empfehlung.First();
    }

    /// <summary>
    /// Returns null only when there is no insured person. Missing analysis data is created and then
    /// read back through the getter, so the caller gets the object the person actually holds.
    /// </summary>
    private BT_AnalysePartnerDaten GetAnalysePartnerDatenBeratungsbogen()
    {
      if (VersichertePerson == null)
      {
        return null;
      }

      BT_AnalysePartnerDaten analysePartnerDaten = VersichertePerson.GetAnalysePartnerDaten();

      if (analysePartnerDaten == null)
      {
        VersichertePerson.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
        analysePartnerDaten = VersichertePerson.GetAnalysePartnerDaten();
      }

      return analysePartnerDaten;
    }

    /// <summary>
    /// The employer form can be entered only when a product exists, it is not an outsourced pension
    /// commitment, and it is not an employee tariff. In addition, either there is no employer
    /// consultation, or that consultation is neither marked present nor waived. Any other case
    /// gives false.
    /// </summary>
    private bool IstBeratungsbogenAgErfassbar()
    {
      bool istBeratungsbogenAgErfassbar = false;
      BT_Produkt bavProdukt = BavProdukt();

      if (bavProdukt == null)
      {
        return istBeratungsbogenAgErfassbar;
      }

      if (bavProdukt.IstAuslagerungPensionszusage() == false)
      {
        BT_BeratungArbeitgeber beratungArbeitgeber = GetBeratungArbeitgeber(false);

        if (bavProdukt.IstMitarbeiterTarif() == false &&
            (beratungArbeitgeber == null ||
             (beratungArbeitgeber.Vorhanden != true &&
              beratungArbeitgeber.Beratungsverzicht != true)))
        {
          istBeratungsbogenAgErfassbar = true;
        }
        else
        {
          istBeratungsbogenAgErfassbar = false;
        }
      }
      return istBeratungsbogenAgErfassbar;
    }

    /// <summary>
    /// Anything that cannot be shown cannot be entered. A recorded waiver blocks entry even when
    /// the form could be shown.
    /// </summary>
    private bool IstBeratungsbogenAnErfassbar()
    {
      bool istBeratungsbogenAnErfassbar = IstBeratungsbogenAnAnzeigbar();
      BT_Beratung beratung = GetBeratung();

      if (beratung != null && beratung.Beratungsverzicht == true)
      {
        istBeratungsbogenAnErfassbar = false;
      }
      return istBeratungsbogenAnErfassbar;
    }

    /// <summary>
    /// Shown only for products that are neither employer-financed nor an outsourced pension
    /// commitment. Without a product, the result is false.
    /// </summary>
    private bool IstBeratungsbogenAnAnzeigbar()
    {
      bool istBeratungsbogenAnAnzeigbar = false;
      BT_Produkt bavProdukt = BavProdukt();

      if (bavProdukt == null)
      {
        return istBeratungsbogenAnAnzeigbar;
      }
      
      if (bavProdukt.IstArbeitgeberfinanzierteBav() == false && 
        bavProdukt.IstAuslagerungPensionszusage() == false)
      {
        istBeratungsbogenAnAnzeigbar = true;
      }
      return istBeratungsbogenAnAnzeigbar;
    }

    /// <summary>
    /// Same rules as IstBeratungsbogenAgErfassbar, except that a waiver is ignored. A waived but
    /// not present employer consultation can therefore still be printed.
    /// </summary>
    private bool IstBeratungsbogenAgDruckbar()
    {
      bool istBeratungsbogenAgDruckbar = false;
      BT_Produkt bavProdukt = BavProdukt();

      if (bavProdukt == null)
      {
        return istBeratungsbogenAgDruckbar;
      }

      if (bavProdukt.IstAuslagerungPensionszusage() == false)
      {
        BT_BeratungArbeitgeber beratungArbeitgeber = GetBeratungArbeitgeber(false);

        if (bavProdukt.IstMitarbeiterTarif() == false &&
            (beratungArbeitgeber == null || beratungArbeitgeber.Vorhanden != true))
        {
          istBeratungsbogenAgDruckbar = true;
        }
        else
        {
          istBeratungsbogenAgDruckbar = false;
        }
      }
      return istBeratungsbogenAgDruckbar;
    }

    /// <summary>
    /// Printable when the form can be shown, or when a waiver is recorded. A waiver makes it
    /// printable even for products whose form is not shown.
    /// </summary>
    private bool IstBeratungsbogenAnDruckbar()
    {
      bool istBeratungsbogenAnDruckbar = IstBeratungsbogenAnAnzeigbar();
      BT_Beratung beratung = GetBeratung();

      if (beratung != null && beratung.Beratungsverzicht == true)
      {
        istBeratungsbogenAnDruckbar = true;
      }
      return istBeratungsbogenAnDruckbar;
    }

    #region Allgemein

    /// <summary>
    /// Erstellen der Infos für den Oberpunkt AG-Beratungsbogen
    /// </summary>
    /// <param name="expander">Expander, an den der erstellte
    /// Oberpunkt für den AG-Beratungsbogen übergeben wird.</param>
    /// <param name="pruefen">Legt fest, ob die Eingaben im Beratungsbogenschritt geprüft werden sollen.</param>
    private void AddBeratungsbogenArbeitgeber(BT_ErfassungsfeldInfo expander, bool pruefen)
    {
      // Erstellung der BT_ErfassungsfeldInfo für den Oberpunkt des AG-Beratungbogens
      BT_ErfassungsfeldInfo infoOPAgBeratungsbogen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAgBeratungsbogen", "Beratungsbogen Arbeitgebergespräch");

      // angelegte Info's 'einhängen' in Expander Info
      AddUnternehmenWuenscheBeduerfnisse(infoOPAgBeratungsbogen, pruefen);
      // Child groups are added before this group is attached to the expander.
      // AddUnternehmenWuenscheBeduerfnisse attaches its group first and fills it afterwards.
      AddBegruendungKundenentscheidungAbschluss(infoOPAgBeratungsbogen, pruefen);

      // alle angelegten Info's in expander 'einhängen'
      infoOPAgBeratungsbogen.AddTo(expander);
    }

    /// <summary>
    /// Erstellen der Infos für den Oberpunkt Unternehmen & Wünsche/Bedürfnisse
    /// </summary>
    /// <param name="expanderAgBeratungsbogen">Expander, an den der erstellte
    /// Oberpunkt für den Arbeitgeber-Beratungsbogen übergeben wird.</param>
    /// <param name="pruefen">Legt fest, ob die Eingaben im Beratungsbogenschritt geprüft werden sollen.</param>
    private void AddUnternehmenWuenscheBeduerfnisse(BT_ErfassungsfeldInfo expanderAgBeratungsbogen, bool pruefen)
    {
      // Erstellung der BT_ErfassungsfeldInfo für den Oberpunkt
      BT_ErfassungsfeldInfo infoOPUnternehmenWuenscheBeduerfnisse = BT_ErfassungsfeldFabrik.InfoOberpunkt(
        "GruppeUnternehmenWuenscheBeduerfnisse",
        "Unternehmen & Wünsche/Bedürfnisse");

      // angelegte Info's 'einhängen' in Expander Info
      infoOPUnternehmenWuenscheBeduerfnisse.AddTo(expanderAgBeratungsbogen);

      // The four sections are added in this order, which is the order their fields appear in the
      // group.
      AddGespraechsteilnehmerArbeitgeberEfi(infoOPUnternehmenWuenscheBeduerfnisse);
      AddUnternehmenEfi(infoOPUnternehmenWuenscheBeduerfnisse, pruefen);
      AddBestehendeBavEfi(infoOPUnternehmenWuenscheBeduerfnisse, pruefen);
      AddWeitereWuenscheUndBeduerfnisseEfi(infoOPUnternehmenWuenscheBeduerfnisse);
    }

    /// <summary>
    /// Erstellung des Feldes für Gesprächsteilnehmer des Arbeitgebers.
    /// </summary>
    /// <param name="expander">Expander, an den das angelegte Feld 
    /// BT_ErfassungsfeldInfo übergeben wird</param>
    private void AddGespraechsteilnehmerArbeitgeberEfi(BT_ErfassungsfeldInfo expander)
    {
      // Erstellung des BT_ErfassungsfeldInfo für Vorname 
      BT_ErfassungsfeldInfo<String> efiVorname = BT_ErfassungsfeldFabrik.InfoStringPflicht(
        "Vorname",
        "Gesprächsteilnehmer");
      // The input length is capped at the model's field length for the person's first name.
      efiVorname.Max = BT_Basis.GetMaxFeldlaenge("Vorname",typeof(BT_Person));

      // Each field gets its value through GetWertEfiUnternehmenWuenscheBeduerfnisse instead of
      // holding one itself.
      efiVorname.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

      // Erstellung des BT_ErfassungsfeldInfo für Funktion
      BT_ErfassungsfeldInfo<String> efiFunktion = BT_ErfassungsfeldFabrik.InfoStringPflicht(
        "Funktion",
        "Funktion Gesprächsteilnehmer (z. B. Geschäftsführer)");
      efiFunktion.Max = BT_Basis.GetMaxFeldlaenge("Funktion", typeof(BT_Person));
      efiFunktion.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);

      // This field is optional, unlike the two required fields above.
      BT_ErfassungsfeldInfo<String> efiWeitereGespraechsteilnehmer = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer1", "Weitere Gesprächsteilnehmer");
      Int32? maxLengthName = BT_Basis.GetMaxFeldLaenge("Name", typeof(BT_Partner));
      Int32? maxLengthNamenszusatz = BT_Basis.GetMaxFeldLaenge("Namenszusatz3", typeof(BT_Partner));
      // The limit is the sum of the name and name-suffix lengths, for example 40 and 20 give "60".
      // If either length is null, the sum is null too.
      efiWeitereGespraechsteilnehmer.Max = (maxLengthName + maxLengthNamenszusatz).ToString();
      efiWeitereGespraechsteilnehmer.AddTo(expander, GetWertEfiUnternehmenWuenscheBeduerfnisse);
    }
    #endregion Allgemein
  }
}
