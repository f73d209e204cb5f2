/*
 * Builds the print variants for a reinvestment offer and appends them in order to
 * m_variantenListe. Logos go first. Next comes group "0_W1.2a", whose variable list is filled from
 * insuredPerson, _hvProd, _elProdHv and _mStandUeberschuss, and whose two table blocks lose rows
 * when amounts are missing. After that comes group "0_W1.2b" on a new page, carrying interest
 * values, and last the plain variant "0_W1.2c". The order of the Add calls is the order of the
 * variants in the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    #region Angebot
    
    /// <summary>
    /// Appends to the shared m_variantenListe rather than replacing it, so whatever the list
    /// already holds stays ahead of these variants.
    /// </summary>
    public void angebotWiederanlage()
    {
      // The logos are added before any offer variant, so they come first among the entries this
      // method adds; the list is passed by ref.
      AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, false, false);
      
      // The first group is included without a page break; its table blocks and its variable list
      // are attached further down, after all row deletions are set.
      BT_DruckInfoGruppen druckInfoGruppen = new BT_DruckInfoGruppen("0_W1.2a") 
      { 
        VariantenNrInReport = 1, 
        ZusatzInfo = BT_BausteinZusatzInfo.EinbindenOhneSeitenumbruch, 
        ElmevexName = "BT_Leben_W.elmevex" 
      };
      
      List<BT_DruckVarWert> druckVarWert = new List<BT_DruckVarWert>();
      
      // NameVP + GebdatVP
      if (insuredPerson != null)
      {
        // Produces "Anrede Name"; the salutation and its trailing space are added only when the
        // enum converts to non-empty text, so the name never gets a leading blank.
        StringBuilder anrede = new StringBuilder();
        if (insuredPerson.Anrede != null)
        {
          if (!string.IsNullOrEmpty(BT_EnumToString.Anrede(insuredPerson.Anrede)))
          {
            anrede.Append(BT_EnumToString.Anrede(insuredPerson.Anrede));
            anrede.Append(" ");
          }
        }
        anrede.Append(insuredPerson.NamensString(true));
        druckVarWert.Add(new BT_DruckVarWert("NameVP", anrede.ToString()));
        druckVarWert.Add(new BT_DruckVarWert("GebdatVP", insuredPerson.Geburtsdatum_Datum));
      }
      else
      {
        // Without an insured person both placeholders still receive empty values rather than being
        // left out of the list.
        druckVarWert.Add(new BT_DruckVarWert("NameVP", ""));
        druckVarWert.Add(new BT_DruckVarWert("GebdatVP", ""));
      }
      /* Tarif */
      druckVarWert.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_hvProd)));

      /* Beginn */
      druckVarWert.Add(_elProdHv.Beginn_DateTime == null ? new BT_DruckVarWert("Beginn", "<nicht vorhanden>") : new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

      /* Aufschubdauer */
      druckVarWert.Add(!_elProdHv.IstSofortbeginnendeRente() && _elProdHv.Ablauf_DateTime != null ? new BT_DruckVarWert("Aufschubdauer",
                                                                                                   "bis " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\n" +
                                                                                                   "Endalter " + _elProdHv.Endalter) :
                                                                                                   new BT_DruckVarWert("Aufschubdauer", ""));

      /* Beitrag */
      BT_Beitrag beitr = _elProdHv.Beitrag.FirstOrDefault(b => b.Zahlungsweise == _hvProd.GetZahlweise() &&
                                                           b.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
      // The premium is taken from the entry matching the product's current payment mode and the
      // total-premium type; if there is no such entry or it has no amount, the text "<kein
      // Beitrag>" is printed instead.
      if ((beitr != null) && (beitr.Betrag != null))
        druckVarWert.Add(new BT_DruckVarWert("Beitrag", beitr.Betrag.Value.ToString("N2") + " EUR"));
      else
        druckVarWert.Add(new BT_DruckVarWert("Beitrag", "<kein Beitrag>"));
      
      /* Datum */
      DateTime d = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
      // The date is rebuilt from year, month and day only, so the time of day never affects the
      // printed value.
      druckVarWert.Add(new BT_DruckVarWert("Datum", d.ToString("dd.MM.yyyy")));

      /* GesZins */
      druckVarWert.Add(new BT_DruckVarWert("GesZins", Gesamtzins().ToString()));

      /* GarZins */
      druckVarWert.Add(new BT_DruckVarWert("GarZins", _elProdHv.Rechnungszins == null ? "<wird nicht geliefert>" : _elProdHv.Rechnungszins.Value.ToString("N2")));

      /* UebZins */
      druckVarWert.Add(new BT_DruckVarWert("UebZins", _elProdHv.Rechnungszins == null ? "<wird nicht geliefert>" :
                                                                                    (Gesamtzins() - _elProdHv.Rechnungszins).ToString()));
      
      /* AufschubDauer */
      int dauer = _elProdHv.DauerInJahren() ?? 0;

      /* Rentenbeginn */
      druckVarWert.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_hvProd).ToString("dd.MM.yyyy")));

      // Szenario ermitteln.
      var szenario = this.GetSzenario();
      // These two values decide which rows of the TabLeistung block stay and which lookup type is
      // used for the total pension; null and zero are treated alike.
      decimal? bwrRente = null;
      decimal? bwrKapitalspeicher = null;
      
      /* RenteMtl */
      bwrRente = SucheBetragDecimal(_hvProd, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, szenario);

      /* KapitalzahlungAusBW */
      bwrKapitalspeicher = SucheBetragDecimal(_hvProd, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, szenario);
      
      /* GesamtKapital */
      druckVarWert.Add(new BT_DruckVarWert("GesKapital", GesamteKapitalabfindungMitBwr(_hvProd, szenario, dauer) + " EUR"));

      // Rows are removed by index: row 7 when there is no capital from reserves, row 3 when the
      // product is not a partially dynamic bonus pension, and row 2 when there is no reserve
      // pension.
      BT_DruckInfoErweitert tabBlatt3 = new BT_DruckInfoErweitert("TabLeistung") { ZusatzInfo = BT_BausteinZusatzInfo.EinbindenOhneLeerzeichenDanach };

      /* BwrKapital */
      if (bwrKapitalspeicher == null || bwrKapitalspeicher == 0)
        tabBlatt3.AddDeleteZeile(7, 1);
      else
        druckVarWert.Add(new BT_DruckVarWert("BwrKapital", bwrKapitalspeicher.Value.ToString("N0") + " EUR"));
      
		  /* UebKapital */
		  druckVarWert.Add(new BT_DruckVarWert("UebKapital", KapitalabfindungAusUeberschuessen(_hvProd, szenario) + " EUR"));
       
		  /* GarKapital */
		  druckVarWert.Add(new BT_DruckVarWert("GarKapital", GarantierteKapitalabfindung(_hvProd, dauer) + " EUR"));
       

      // Stays false for every product that is not a BT_ZulagenRente; for one that is, it becomes
      // true unless Verrechnungsmodell is exactly true, so null counts like false.
      bool usePosition115 = false;
      if (_elProdHv.IstZulagenRente() && _elProdHv is BT_ZulagenRente)
      {
        if ((_elProdHv as BT_ZulagenRente).ZulagenDaten.Verrechnungsmodell != null && (_elProdHv as BT_ZulagenRente).ZulagenDaten.Verrechnungsmodell == true)
          usePosition115 = false;
        else
          usePosition115 = true;
      }
       // Four-way choice of lookup type: with no reserve pension (null or 0) it is 114 or 4,
       // otherwise 135 or 134, with usePosition115 picking the first of each pair.
       var nvgLeistungsart = bwrRente == null || bwrRente == 0 ?
                             (usePosition115 ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_114 
                                             : BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4)
                                             : (usePosition115 ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135
                                                               : BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134);

      /* GesRente */
      var gesRente = SucheBetragDecimal(_hvProd, dauer, nvgLeistungsart, szenario) ?? 0.00m;
      // The printed GesRente comes from GesamteRenteMtlMitBwr; the looked-up gesRente is used only
      // for the surplus pension computed below.
      druckVarWert.Add(new BT_DruckVarWert("GesRente", GesamteRenteMtlMitBwr(_hvProd, dauer, szenario, 2) + " EUR"));
      
      /*TdrRente*/
      var tdrRente = SucheBetragDecimal(_hvProd, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, szenario) ?? 0.00m;
      // The TeilDynRente variable is printed only for this product type, otherwise row 3 is
      // removed; tdrRente is still subtracted from the surplus in both cases.
      if (_elProdHv.IstTeildynamischeBonusrente_I())
        druckVarWert.Add(new BT_DruckVarWert("TeilDynRente", TeildynamischeBonusrente(_hvProd, szenario, dauer) + " EUR"));
      else
        tabBlatt3.AddDeleteZeile(3, 1);

      /* BwrRente */
      if (bwrRente == null || bwrRente == 0)
        tabBlatt3.AddDeleteZeile(2, 1);
      else
        druckVarWert.Add(new BT_DruckVarWert("BwrRente", bwrRente.Value.ToString("N2") + " EUR"));

      // The guaranteed pension lookup reuses the variable and is made without the scenario, unlike
      // the earlier lookups.
      nvgLeistungsart = usePosition115 ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113 : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;
      /* GarRente */
      var garRente = SucheBetragDecimal(_hvProd, dauer, nvgLeistungsart) ?? 0.00m;
      // The surplus pension printed next is gesRente minus garRente minus tdrRente minus bwrRente,
      // with missing values as 0; for example 500 − 300 − 50 − 20 = 130.00.
      druckVarWert.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_hvProd, dauer) + " EUR"));

      /* nueberschuesse */
      var ueberschRente = (gesRente - garRente - tdrRente) - (bwrRente ?? 0.00m);

      /* UebRente */
      druckVarWert.Add(new BT_DruckVarWert("UebRente", ueberschRente.ToString("N2") + " EUR"));
      
      /* Stand */
      druckVarWert.Add(new BT_DruckVarWert("Stand", _mStandUeberschuss));
       
    
      // The block is attached after all row deletions for it have been registered.
      druckInfoGruppen.AddGruppeelemente(tabBlatt3);
      
      // Block 4.2
      BT_DruckInfoErweitert tabBlatt4 = new BT_DruckInfoErweitert("BlockTarifbeschreibung") { ZusatzInfo = BT_BausteinZusatzInfo.Einbinden };

      // When the product has no care option, row 2 of the tariff description is dropped.
      if (_elProdHv.HatPflegeoption() == false)
        tabBlatt4.AddDeleteZeile(2, 1);

      druckInfoGruppen.AddGruppeelemente(tabBlatt4);
      
      /* Draufschreiben: Der Gesamtzinssatz nach Rechnungsmodell */
      druckVarWert.Add(new BT_DruckVarWert("GesZinsNR", GesamtzinssatzNachRB(_hvProd, szenario)));

      /* Alle Variablen uebergeben */
      druckInfoGruppen.VariablenListe = druckVarWert;
      // The first group is added only after its variable list has been assigned, so it is complete
      // when it enters the list.
      m_variantenListe.Add(druckInfoGruppen);
      
      // The second group starts on a new page and fills its own VariablenListe directly instead of
      // assigning a prepared list.
      druckInfoGruppen = new BT_DruckInfoGruppen("0_W1.2b") 
      { 
        VariantenNrInReport = 2, 
        BausteinAufNeuerSeite = true 
      };
      // A missing Rechnungszins prints as 0.00 here, while UebZins below prints a placeholder text
      // for the same case.
      druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("RechZins", (_elProdHv.Rechnungszins == null ? 0.00m : _elProdHv.Rechnungszins.Value).ToString("N2")));
      // Here the Stand value carries a trailing colon, unlike the value in the first group.
      druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Stand", (_mStandUeberschuss + ":")));
      // Same derivation as in the first group: Gesamtzins minus Rechnungszins, or the placeholder
      // when Rechnungszins is null.
      druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("UebZins", _elProdHv.Rechnungszins == null ? "<wird nicht geliefert>" :
                                                                                                                    (Gesamtzins() - _elProdHv.Rechnungszins).ToString()));

      /* File uebergeben */    
      m_variantenListe.Add(druckInfoGruppen);
      
      // The third part has no variables and is only a fixed block with full blank-line spacing.
      BT_DruckInfo druckInfo = new BT_DruckInfo("0_W1.2c") 
      { 
        VariantenNrInReport = 3, 
        Abstand = BT_BausteinAbstand.GanzerLeerzeilenabstand 
      };
      // This is added last, so it closes the offer after the two groups.
      m_variantenListe.Add(druckInfo);
    }
    
    #endregion
  }
}
