/*
 * Builds the print blocks for the advisory print and the case print of a life insurance product
 * and appends them to the shared m_variantenListe, one block or block group per call, in the order
 * the methods are called. Each method creates a block with a template key and a report variant
 * number, links the footer block passed in, and fills a variable list with name and value pairs
 * taken from the LiefereTextVariable helpers or from the advisory data. When a text comes back
 * null or whitespace, the block either keeps an empty form field of a fixed width or registers the
 * matching table row for deletion instead of adding the variable. Yes/no questions are written as
 * ja/nein checkbox pairs, with 1 for the ticked box and 0 for the other one.
 */
namespace SYRIVO.Net.BL.LebenDruck 
{ 
  using SYRIVO.Net.BL.Basis; 
  using SYRIVO.Net.BL.BasisDruck; 
  using SYRIVO.Net.BL.LebenBasis; 
  using SYRIVO.Net.DM.Bipro.Kranken; 
  using SYRIVO.Net.DM.Bipro.Leben; 
  using SYRIVO.Net.DM.Bipro.Partner; 
  using SYRIVO.Net.DM.Druck; 
  using SYRIVO.Net.DM.Zendelio.Tarifierung; 
  using SYRIVO.Net.DM.Schnittstelle; 
  using System; 
  using System.Collections.Generic; 
 
  /// <summary> 
  /// Klasse zum Aufbau des Datenpools zum Druck von Lebensversicherungen 
  /// Unbedingt die Bezeichnungen der Variablen und die Eigenschaften der Variablen genauestens beachten. 
  /// Das XDP und das Excel-File sind hierzu sehr hilfreich 
  /// </summary> 
  public partial class BT_LebenDruck : BT_LebenBasis 
  { 
 
    #region Bausteine für den Beratungsdruck 
 
    /// ---------------------------------------------------------------------------------------- 
    /// <summary> 
    /// Anhängen Baustein BT000_300_A016: Erklärung über Wünsche und Bedürfnisse – neu 
    /// </summary> 
    /// <param name="_prod">Produkt Leben</param> 
    /// <param name="_beratungsDaten">Beratungsdaten</param> 
    /// <param name="_druckInfFuss">Baustein mit dem jeweiligen Fuß</param> 
    public void AnhaengenBausteinBT000_300_A016(BT_Produkt _prod, BT_Beratung _beratungsDaten, BT_DruckInfo _druckInfFuss) 
    { 
      // Variantengruppe anhängen 
      BT_DruckInfoGruppen druckInfGrpA016 = new BT_DruckInfoGruppen("0_A016"); 
      // The variant number is fixed at 17 for this group, whereas the other methods use 900, 901,
      // 1001, 1502 or a number passed in by the caller.
      druckInfGrpA016.VariantenNrInReport = 17; 
      druckInfGrpA016.FussBaustein = _druckInfFuss; 
      List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>(); 
      // The local list is assigned to the group before any entry is added, so every later Add in
      // this method lands in the group's variable list through this shared reference.
      druckInfGrpA016.VariablenListe = VariablenListe; 
 
      // Verwendete Variablen anhängen 
      // BT000_300_Z2 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_Z2_neu(_prod))) 
      { 
        // The helper is called twice, once for the test and once for the value, so it must return
        // the same text both times; an empty result keeps a blank form field 1330 wide instead of
        // an empty value.
        VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z2", "") { FormularfeldBleiben = true, FeldBreite = 1330 }); 
      } 
      else 
      { 
        VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z2", this.LiefereTextVariableBT000_300_Z2_neu(_prod))); 
      } 
 
      // Beratungsdaten liegen vor 
      if (_beratungsDaten != null && _beratungsDaten.BeratungVorkenntnisKunde != null) 
      { 
        // Variablen mit Feldbreite definieren 
        BT_BeratungVorkenntnisKunde beratVorkKunde = _beratungsDaten.BeratungVorkenntnisKunde; 
 
        // Null means the question was not answered: then neither A015_Frage1 checkbox is added at
        // all, while true gives ja 1 / nein 0 and false gives ja 0 / nein 1.
        if (beratVorkKunde.BenoetigtUmfassendeBeratung != null) 
        { 
          if (beratVorkKunde.BenoetigtUmfassendeBeratung == true) 
          { 
            VariablenListe.Add(new BT_DruckVarWert("A015_Frage1_ja", 1) { Checkbox = true }); 
            VariablenListe.Add(new BT_DruckVarWert("A015_Frage1_nein", 0) { Checkbox = true }); 
          } 
          else 
          { 
            VariablenListe.Add(new BT_DruckVarWert("A015_Frage1_ja", 0) { Checkbox = true }); 
            VariablenListe.Add(new BT_DruckVarWert("A015_Frage1_nein", 1) { Checkbox = true }); 
          } 
        } 
 
        // Zusatzjanein (1. Variante mit der Bestimmung BenoetigtUmfassendeBeratung) 
        if (beratVorkKunde.BenoetigtUmfassendeBeratung == true) 
        { 
          // Histojanein ausgeblendet 
          VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true }); 
          // When a comprehensive consultation is needed, both follow-up question pairs are written
          // with 0 in both boxes, and A015_V1/A015_V2 are plain empty strings without the
          // FormularfeldBleiben flag and width used elsewhere for blank fields.
          VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_nein", 0) { Checkbox = true }); 
          // Fachjanein ausgeblendet 
          VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_ja", 0) { Checkbox = true }); 
          VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_nein", 0) { Checkbox = true }); 
          //A015_V1                                          
          VariablenListe.Add(new BT_DruckVarWert("A015_V1", "")); 
          //A015_V2 
          VariablenListe.Add(new BT_DruckVarWert("A015_V2", "")); 
        } 
        // Zusatzjanein (2. Variante mit der Bestimmung VertrautAufgrundBeruf) 
        else 
        { 
          // Histojanein 
          if (beratVorkKunde.VertrautAufgrundBeruf != null) 
          { 
            // This branch is reached when BenoetigtUmfassendeBeratung is false or null, so an
            // unanswered first question also enables the follow-up questions; each follow-up pair
            // is again omitted when its own answer is null.
            if (beratVorkKunde.VertrautAufgrundBeruf == true) 
            { 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 1) { Checkbox = true }); 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_nein", 0) { Checkbox = true }); 
            } 
            else 
            { 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_ja", 0) { Checkbox = true }); 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage2_nein", 1) { Checkbox = true }); 
            } 
          } 
          // Fachjanein 
          if (beratVorkKunde.DurchSpezialistenAufgeklaert != null) 
          { 
            // Only a true answer fills the name and date fields A015_V1/A015_V2; a false answer
            // writes them as plain empty strings, and a null answer (the outer else below) keeps
            // both as blank fields 720 and 290 wide.
            if (beratVorkKunde.DurchSpezialistenAufgeklaert == true) 
            { 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_ja", 1) { Checkbox = true }); 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_nein", 0) { Checkbox = true }); 
              // Variablen mit Feldbreite definieren 
              // A015_V1                                     
              if (String.IsNullOrWhiteSpace(beratVorkKunde.AufgeklaertDurch)) 
              { 
                // Example: BenoetigtUmfassendeBeratung false, VertrautAufgrundBeruf null,
                // DurchSpezialistenAufgeklaert true, AufgeklaertDurch empty and no date gives
                // Frage1 ja 0 / nein 1, no Frage2 entries, Frage3 ja 1 / nein 0, A015_V1 blank at
                // width 720 and A015_V2 blank at width 290.
                VariablenListe.Add(new BT_DruckVarWert("A015_V1", "") { FormularfeldBleiben = true, FeldBreite = 720 }); 
              } 
              else 
              { 
                VariablenListe.Add(new BT_DruckVarWert("A015_V1", beratVorkKunde.AufgeklaertDurch)); 
              } 
              // A015_V2                                     
              if (beratVorkKunde.AufgeklaertAm_DateTime == null) 
              { 
                VariablenListe.Add(new BT_DruckVarWert("A015_V2", "") { FormularfeldBleiben = true, FeldBreite = 290 }); 
              } 
              else 
              { 
                // The nullable date is formatted with two-digit day, two-digit month and
                // four-digit year, separated by dots.
                VariablenListe.Add(new BT_DruckVarWert("A015_V2", beratVorkKunde.AufgeklaertAm_DateTime.Value.ToString("dd.MM.yyyy"))); 
              } 
            } 
            else 
            { 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_ja", 0) { Checkbox = true }); 
              VariablenListe.Add(new BT_DruckVarWert("A015_Frage3_nein", 1) { Checkbox = true }); 
              // A015_V1                                     
              VariablenListe.Add(new BT_DruckVarWert("A015_V1", "")); 
              // A015_V2                                     
              VariablenListe.Add(new BT_DruckVarWert("A015_V2", "")); 
            } 
          } 
          else 
          { 
            // Variablen A015_V1 und A015_V2 mit Feldbreite definieren 
            // A015_V1                                     
            VariablenListe.Add(new BT_DruckVarWert("A015_V1", "") { FormularfeldBleiben = true, FeldBreite = 720 }); 
            // A015_V2                                     
            VariablenListe.Add(new BT_DruckVarWert("A015_V2", "") { FormularfeldBleiben = true, FeldBreite = 290 }); 
          } 
        } 
        // Variable A015_V3, A015_V4, A015_V5 mit Feldbreite erstellen wenn BeratungsInfo nicht da ist 
        // TabDaten mit BeratungsInfo 
        if (!String.IsNullOrWhiteSpace(beratVorkKunde.VerwendeteInformation)) 
        { 
          // When a used-information text exists, a TabDaten element with AddDeleteZeile(2, 2) is
          // attached to the group and only A015_V3 is filled, so A015_V4 and A015_V5 are not added
          // at all; without the text all three stay as blank fields 1660 wide.
          BT_DruckInfoErweitert tabDaten = new BT_DruckInfoErweitert("TabDaten"); 
          tabDaten.ZusatzInfo = BT_BausteinZusatzInfo.GesuchterFlexibleStruktur; 
          tabDaten.AddDeleteZeile(2, 2); 
          druckInfGrpA016.AddGruppeelemente(tabDaten); 
          VariablenListe.Add(new BT_DruckVarWert("A015_V3", beratVorkKunde.VerwendeteInformation)); 
        } 
        else 
        { 
          VariablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
          VariablenListe.Add(new BT_DruckVarWert("A015_V4", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
          VariablenListe.Add(new BT_DruckVarWert("A015_V5", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
        } 
      } 
      // _beratungsDaten sind NULL 
      else 
      { 
        // Variablen mit Feldbreite definieren 
        // A015_V1                                       
        VariablenListe.Add(new BT_DruckVarWert("A015_V1", "") { FormularfeldBleiben = true, FeldBreite = 720 }); 
        // A015_V2                                       
        VariablenListe.Add(new BT_DruckVarWert("A015_V2", "") { FormularfeldBleiben = true, FeldBreite = 290 }); 
        // A015_V3                                      
        VariablenListe.Add(new BT_DruckVarWert("A015_V3", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
        // A015_V4                                      
        VariablenListe.Add(new BT_DruckVarWert("A015_V4", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
        // A015_V5                                     
        VariablenListe.Add(new BT_DruckVarWert("A015_V5", "") { FormularfeldBleiben = true, FeldBreite = 1660 }); 
      } 
 
 
      // Baustein anhängen 
      this.m_variantenListe.Add(druckInfGrpA016); 
    } 
 
    /// ---------------------------------------------------------------------------------------- 
    /// <summary> 
    /// Anhängen Baustein BT005_300_EAB_B1 wenn nötig 
    /// </summary> 
    /// <param name="_prod">Leben-Produkt</param> 
    /// <param name="_druckInfFuss">Baustein mit dem jeweiligen Fuß</param> 
    /// <param name="_anhaengen">Stelle an der der Baustein angehängt wird </param> 
    public void AnhaengenBausteinBT000_300_EAB_B1(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen) 
    { 
      // Resolves the main insured and the co-insured person of the main contract from
      // PartnerListe; the co-insured may be null, which the check below handles.
      BT_Person versichertePerson = _prod.GetVersichertePersonHV(this.PartnerListe); 
      BT_Person mitVersichertePerson = _prod.GetMitVersichertePersonHV(this.PartnerListe); 
      // Skips the whole method when the main insured has none of UB, UnfallBUZvsUR and BuzRente,
      // the product has no Beitragsbefreiung, and the co-insured is missing or also has none of
      // those three. Example: a main insured without any of them but a co-insured with BuzRente
      // still gets both blocks. Beitragsbefreiung is checked only once, on the product.
      if (!_prod.HatUB(versichertePerson) && !_prod.HatUnfallBUZvsUR(versichertePerson) && !_prod.HatBuzRente(versichertePerson) && !_prod.hatBeitragsbefreiung()) 
      { 
        if (mitVersichertePerson == null || (!_prod.HatUnfallBUZvsUR(mitVersichertePerson) && !_prod.HatBuzRente(mitVersichertePerson) && !_prod.HatUB(mitVersichertePerson))) 
        { 
          // Returning here means neither block is appended and the Z13 helper is not called.
          return; 
        } 
      } 
 
      BT_DruckInfoErweitert druckInfB1 = null; 
      // First block 0_ABB1.2a with variant 900 holds the reason rows; the local is reassigned
      // later for the second block, which leaves this instance unchanged in m_variantenListe.
      druckInfB1 = new BT_DruckInfoErweitert("0_ABB1.2a"); 
      druckInfB1.VariantenNrInReport = 900; 
      druckInfB1.ZusatzInfo = BT_BausteinZusatzInfo.GesuchterFlexibleStruktur; 
      druckInfB1.Abstand = BT_BausteinAbstand.Leicht_2mm; 
      druckInfB1.FussBaustein = _druckInfFuss; 
      // The same _anhaengen value goes to both blocks, so they attach to the preceding group
      // together or not at all.
      druckInfB1.AnGruppeAnhaengen = _anhaengen; 
      // Rows are handled from 13 down to 2, and each text decides whether its variable is added or
      // its row is registered for deletion: 13 Z12, 12 Z11, 11 BT000 Z4, 10 BT000 Z3, 9 Z10, 8 Z9,
      // 7 Z8, 6 Z7, 5 Z5, 4 Z4, 3 Z3, 2 Z2. Keep this descending order and mapping when adding
      // rows.
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z12())) 
      { 
        druckInfB1.AddDeleteZeile(13, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z12", this.LiefereTextVariableBT005_300_EAB_Z12())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z11())) 
      { 
        druckInfB1.AddDeleteZeile(12, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z11", this.LiefereTextVariableBT005_300_EAB_Z11())); 
      } 
 
      // The BT000 texts and the BT005 Z10 and Z8 texts depend on the product, while the other
      // BT005 texts take no argument and are derived without it.
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAB_Z4(_prod))) 
      { 
        druckInfB1.AddDeleteZeile(11, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z4", this.LiefereTextVariableBT000_300_EAB_Z4(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAB_Z3(_prod))) 
      { 
        druckInfB1.AddDeleteZeile(10, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z3", this.LiefereTextVariableBT000_300_EAB_Z3(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z10(_prod))) 
      { 
        druckInfB1.AddDeleteZeile(9, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z10", this.LiefereTextVariableBT005_300_EAB_Z10(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z9())) 
      { 
        druckInfB1.AddDeleteZeile(8, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z9", this.LiefereTextVariableBT005_300_EAB_Z9())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z8(_prod))) 
      { 
        druckInfB1.AddDeleteZeile(7, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z8", this.LiefereTextVariableBT005_300_EAB_Z8(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z7())) 
      { 
        druckInfB1.AddDeleteZeile(6, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z7", this.LiefereTextVariableBT005_300_EAB_Z7())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z5())) 
      { 
        druckInfB1.AddDeleteZeile(5, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z5", this.LiefereTextVariableBT005_300_EAB_Z5())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z4())) 
      { 
        druckInfB1.AddDeleteZeile(4, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z4", this.LiefereTextVariableBT005_300_EAB_Z4())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z3())) 
      { 
        druckInfB1.AddDeleteZeile(3, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z3", this.LiefereTextVariableBT005_300_EAB_Z3())); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z2())) 
      { 
        druckInfB1.AddDeleteZeile(2, 1); 
      } 
      else 
      { 
        druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z2", this.LiefereTextVariableBT005_300_EAB_Z2())); 
      } 
 
      // The first block is appended before the Z13 helper runs, so anything that helper appends to
      // m_variantenListe lands after 0_ABB1.2a and before 0_ABB1.2b.
      this.m_variantenListe.Add(druckInfB1); 
      // ---------------------------------------------------------------------------------- 
      // 2. Anhängen weitere Begründungen 
      this.LiefereBausteinVariableBT005_300_EAB_Z13(_prod, _druckInfFuss, _anhaengen); 
 
      // ---------------------------------------------------------------------------------- 
      druckInfB1 = new BT_DruckInfoErweitert("0_ABB1.2b"); 
      // Second block 0_ABB1.2b with variant 901 gets the same footer and attach flag;
      // LetzterBausteinInGruppe mirrors _anhaengen, so it is marked as the last block of the group
      // only when the blocks are attached to one.
      druckInfB1.VariantenNrInReport = 901; 
      druckInfB1.ZusatzInfo = BT_BausteinZusatzInfo.GesuchterFlexibleStruktur; 
      druckInfB1.Abstand = BT_BausteinAbstand.Leicht_2mm; 
      druckInfB1.FussBaustein = _druckInfFuss; 
      druckInfB1.AnGruppeAnhaengen = _anhaengen; 
      druckInfB1.LetzterBausteinInGruppe = _anhaengen; 
      // "Liste Weiteres" 
      druckInfB1.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.B1.2_weitereAntwort", "") { FormularfeldBleiben = true, FeldBreite = 1630 }); 
      // Both the free-text answer (width 1630) and its checkbox are written empty with
      // FormularfeldBleiben instead of being filled from data; the checkbox starts at 0.
      druckInfB1.VariablenListe.Add(new BT_DruckVarWert("KBT000_300_EAB.B1.2_weitereAntwort", 0) { Checkbox = true, FormularfeldBleiben = true }); 
 
      this.m_variantenListe.Add(druckInfB1); 
    } 
 
    /// ---------------------------------------------------------------------------------------- 
    /// <summary> 
    /// Anhängen Bausteine mit den Sparten-Gründen wenn vorhanden 
    /// </summary> 
    /// <param name="_baustein">konkreter Gruppenbaustein</param> 
    /// <param name="_nrInReport">Nummer des Bausteins / Die Belegung der Variante muss laut Formatliste in der Klasse Beratungsdruck ZWINGEND erfolgen!</param> 
    /// <param name="_anhaengen">Stelle an der der Baustein angehängt wird</param> 
    /// <param name="_druckInfFuss">Baustein mit dem jeweiligen Fuß</param> 
    public void LiefereBausteinGrundBegruendungNachSparte(string _baustein, int _nrInReport, bool _anhaengen, BT_DruckInfo _druckInfFuss) 
    { 
      // Variantengruppe anhängen                                
      BT_DruckInfoGruppen druckInfGrpGrund = new BT_DruckInfoGruppen(_baustein); 
      // The variant number is taken from the caller as given, with no check in this method.
      druckInfGrpGrund.VariantenNrInReport = _nrInReport; 
      druckInfGrpGrund.AnGruppeAnhaengen = _anhaengen; 
      druckInfGrpGrund.Abstand = BT_BausteinAbstand.Leicht_2mm; 
      druckInfGrpGrund.FussBaustein = _druckInfFuss; 
      // Variablen 
      if (String.IsNullOrWhiteSpace(this.LiefereGrundProPerID(BT_ST_GrundPro.Leben))) 
      { 
        // The reason text is always looked up for BT_ST_GrundPro.Leben, whatever _baustein is, and
        // it is fetched twice; when empty, a blank Grund field 1630 wide is kept and no
        // KGrundSonst checkbox is added, otherwise Grund gets the text and KGrundSonst is ticked
        // with 1.
        druckInfGrpGrund.VariablenListe.Add(new BT_DruckVarWert("Grund", "") { FormularfeldBleiben = true, FeldBreite = 1630 }); 
      } 
      else 
      { 
        druckInfGrpGrund.VariablenListe.Add(new BT_DruckVarWert("Grund", this.LiefereGrundProPerID(BT_ST_GrundPro.Leben))); 
        druckInfGrpGrund.VariablenListe.Add(new BT_DruckVarWert("KGrundSonst", 1) { Checkbox = true }); 
      } 
      // Baustein anhängen 
      this.m_variantenListe.Add(druckInfGrpGrund); 
    } 
    #endregion 
 
    #region Bausteine für den Despool-Case-Druck 
    /// ---------------------------------------------------------------------------------------- 
    /// <summary> 
    /// Anhängen BT001_300_EAE 
    /// Fondsgebundenes Produkt 
    /// </summary> 
    /// <param name="_prod">Leben-Produkt</param> 
    /// <param name="_druckInfFuss">Baustein mit dem jeweiligen Fuß</param> 
    public void LiefereBausteinBT001_300_A002(BT_Produkt _prod, BT_DruckInfo _druckInfFuss) 
    { 
      // Group 1_A002 with variant 1001 always attaches to the preceding group and uses top spacing
      // Oben_1mm, regardless of the caller.
      BT_DruckInfoGruppen druckInfoGrpEAE = new BT_DruckInfoGruppen("1_A002"); 
      druckInfoGrpEAE.VariantenNrInReport = 1001; 
      druckInfoGrpEAE.AnGruppeAnhaengen = true; 
      druckInfoGrpEAE.Abstand = BT_BausteinAbstand.Oben_1mm; 
      druckInfoGrpEAE.FussBaustein = _druckInfFuss; 
 
      // Row deletions go to the Tabelle element while the texts go into the group's own variable
      // list; the element is attached to the group only after every row has been decided.
      BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle"); 
      tabelle.ZusatzInfo = BT_BausteinZusatzInfo.GesuchterFlexibleStruktur; 
      // Rows 7 down to 2 map to BT001 Z2, BT000 Z8, Z7, Z2, Z5 and Z1; BT000 Z2 sits in row 4 here
      // but in row 3 in LiefereBausteinBT002_300_A003, so row numbers belong to each template and
      // cannot be copied between the two methods.
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT001_300_EAE_Z2(_prod))) 
      { 
        tabelle.AddDeleteZeile(7, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT001_300_EAE.Z2", this.LiefereTextVariableBT001_300_EAE_Z2(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z8(_prod))) 
      { 
        tabelle.AddDeleteZeile(6, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z8", this.LiefereTextVariableBT000_300_EAE_Z8(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z7(_prod))) 
      { 
        tabelle.AddDeleteZeile(5, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", this.LiefereTextVariableBT000_300_EAE_Z7(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z2(_prod))) 
      { 
        tabelle.AddDeleteZeile(4, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z2", this.LiefereTextVariableBT000_300_EAE_Z2(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z5(_prod))) 
      { 
        tabelle.AddDeleteZeile(3, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z5", this.LiefereTextVariableBT000_300_EAE_Z5(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z1(_prod))) 
      { 
        tabelle.AddDeleteZeile(2, 1); 
      } 
      else 
      { 
        druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z1", this.LiefereTextVariableBT000_300_EAE_Z1(_prod))); 
      } 
 
      // BT001_300_EAE.Z1 is added unconditionally, even when its text is empty, and has no row of
      // its own to delete.
      druckInfoGrpEAE.VariablenListe.Add(new BT_DruckVarWert("BT001_300_EAE.Z1", this.LiefereTextVariableBT001_300_EAE_Z1(_prod))); 
 
      druckInfoGrpEAE.AddGruppeelemente(tabelle); 
      this.m_variantenListe.Add(druckInfoGrpEAE); 
    } 
 
    /// ---------------------------------------------------------------------------------------- 
    /// <summary> 
    /// Anhängen Baustein BT002_300_EAE 
    /// Konventionell 
    /// </summary> 
    /// <param name="_prod">Leben-Produkt</param> 
    /// <param name="_druckInfFuss">Baustein mit dem jeweiligen Fuß</param> 
    public void LiefereBausteinBT002_300_A003(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_Tarif _kv) 
    { 
      // Group 2_A003 with variant 1502 is built like LiefereBausteinBT001_300_A002 but with its
      // own row layout from 13 down to 2, and it takes one text from the tariff _kv instead of the
      // product.
      BT_DruckInfoGruppen druckInfEAE = new BT_DruckInfoGruppen("2_A003"); 
      druckInfEAE.VariantenNrInReport = 1502; 
      druckInfEAE.AnGruppeAnhaengen = true; 
      druckInfEAE.Abstand = BT_BausteinAbstand.Oben_1mm; 
      druckInfEAE.FussBaustein = _druckInfFuss; 
      // Tabelle 
      BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle"); 
      tabelle.ZusatzInfo = BT_BausteinZusatzInfo.GesuchterFlexibleStruktur; 
 
      // Ursprung ist Objekt BT_Tarif / $tbl/Itm/EAE/@Ktg1Nm   
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z7(_kv))) 
      { 
        // Only row 13 depends on _kv; every other row reads from _prod. Rows map as 13 BT005 Z7,
        // 12 BT002 Z3, 11 BT000 Z9, 10 Z8, 9 Z7, 8 Z6, 7 Z5, 6 BT002 Z2, 5 BT000 Z4, 4 Z3, 3 Z2, 2
        // Z1.
        tabelle.AddDeleteZeile(13, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z7", this.LiefereTextVariableBT005_300_EAE_Z7(_kv))); 
      } 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT002_300_EAE_Z3(_prod))) 
      { 
        tabelle.AddDeleteZeile(12, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT002_300_EAE.Z3", this.LiefereTextVariableBT002_300_EAE_Z3(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z9(_prod))) 
      { 
        tabelle.AddDeleteZeile(11, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z9", this.LiefereTextVariableBT000_300_EAE_Z9(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z8(_prod))) 
      { 
        tabelle.AddDeleteZeile(10, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z8", this.LiefereTextVariableBT000_300_EAE_Z8(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z7(_prod))) 
      { 
        tabelle.AddDeleteZeile(9, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", this.LiefereTextVariableBT000_300_EAE_Z7(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z6(_prod))) 
      { 
        tabelle.AddDeleteZeile(8, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z6", this.LiefereTextVariableBT000_300_EAE_Z6(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z5(_prod))) 
      { 
        tabelle.AddDeleteZeile(7, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z5", this.LiefereTextVariableBT000_300_EAE_Z5(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT002_300_EAE_Z2(_prod))) 
      { 
        tabelle.AddDeleteZeile(6, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT002_300_EAE.Z2", this.LiefereTextVariableBT002_300_EAE_Z2(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z4(_prod))) 
      { 
        tabelle.AddDeleteZeile(5, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z4", this.LiefereTextVariableBT000_300_EAE_Z4(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z3(_prod))) 
      { 
        tabelle.AddDeleteZeile(4, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z3", this.LiefereTextVariableBT000_300_EAE_Z3(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z2(_prod))) 
      { 
        tabelle.AddDeleteZeile(3, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z2", this.LiefereTextVariableBT000_300_EAE_Z2(_prod))); 
      } 
 
      if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z1(_prod))) 
      { 
        tabelle.AddDeleteZeile(2, 1); 
      } 
      else 
      { 
        druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z1", this.LiefereTextVariableBT000_300_EAE_Z1(_prod))); 
      } 
 
      // BT002_300_EAE.Z1 is always added with whatever text the helper returns, before the table
      // is attached and the group is appended.
      druckInfEAE.VariablenListe.Add(new BT_DruckVarWert("BT002_300_EAE.Z1", this.LiefereTextVariableBT002_300_EAE_Z1(_prod))); 
      druckInfEAE.AddGruppeelemente(tabelle); 
      this.m_variantenListe.Add(druckInfEAE); 
    } 
    #endregion 
  } 
} 
