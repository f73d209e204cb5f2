/*
 * Builds the opening group of print blocks for a provision report, choosing blocks by the insured
 * person's occupation and by which module is running (the LV or the BU check). Each block is a
 * BT_DruckInfo that names a template and a report variant number and carries its placeholder
 * values as formatted strings. Blocks are appended to the shared m_variantenListe in print order.
 * Statutory disability amounts come from ots, and monthly, gross and net provision sums come from
 * AnalysePartnerDatenKunde. The LiefereBausteinBT000_VZ2, VZ4, VZ5 and VZ14 helpers are called
 * between a group's first and last block, so anything they append falls inside that group.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using Version = SYRIVO.Net.Global.Version;


namespace SYRIVO.Net.BL.LebenDruck
{
  public partial class BT_LebenDruck:BT_LebenBasis
  {
    /// <summary>
    /// LiefereBausteinBT000_V1a(_prod)
    /// </summary>
    /// <param name="_prod">BT_Produkt</param>
    public void LiefereBausteinBT000_V1a(BT_Produkt _prod)
    {
      // The occupation of this person, taken from _prod with PartnerListe, selects the branch. The
      // civil-servant branch reads its salary data from insuredPerson instead.
      BT_Person poVFehlendHV = _prod.GetVersichertePersonHV(PartnerListe);
      BT_VersorgungBasis ots = new BT_VersorgungBasis(Daten);
      BT_ST_Versorgungsart dokart = BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0;
      BT_DruckInfo di;
      // This runs once, before any sum is queried. Its return value is not used here.
      AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(dokart); //lese Pension Daten

      // The civil-servant branch relies on di starting as null. If the module is neither LV nor
      // BU, no opening block is created there and nothing is added.
      di = null;
      // Public service is tested before civil servant, so a person for whom both checks hold takes
      // this branch. Here a module other than LV or BU adds no blocks.
      if (poVFehlendHV.IstOeffentlicherDienst())
      {
        // für LV und BU, öffentlicher Dienst
        if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_LV.ToString())
        {
          // The LV group has two blocks. Variant 500 opens it with minimal spacing, and variant
          // 501 closes it with no spacing.
          di = new BT_DruckInfo("0_V1a.1a") { VariantenNrInReport = 500, Abstand = BT_BausteinAbstand.Minimaler_Abstand_2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
          // Only the VZ12 wording follows the Vorgabe here. Any value other than half or full, not
          // only KeineVorgabe, prints "keine".
          if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "halbe"));
          }
          else if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente)
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "volle"));
          }
          else // KeineVorgabe
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "keine"));
          }
          // The full and half statutory amounts are both set whatever the Vorgabe is. "N0" rounds
          // to a whole number with culture group separators, so 1234.56 becomes "1,235" under
          // en-US.
          di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", ots.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N0")));
          di.VariablenListe.Add(new BT_DruckVarWert("HErwerbGrv", ots.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde().ToString("N0")));
          // HErwerbZ reads the BEAMTENVERSORGUNGSWERK_9 kind and VErwerbZ reads the statutory
          // kind. Both are limited to BasisRente.
          di.VariablenListe.Add(new BT_DruckVarWert("HErwerbZ", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9, BT_ST_RechtlicheGestaltung.BasisRente).ToString("N0")));
          di.VariablenListe.Add(new BT_DruckVarWert("VErwerbZ", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0, BT_ST_RechtlicheGestaltung.BasisRente).ToString("N0")));
          di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG2", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          m_variantenListe.Add(di);
          //Baustein b

          di = new BT_DruckInfo("0_V1a.1b") { VariantenNrInReport = 501, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };
          // The closing block takes its VZ7 text from LiefereTextBT000_VZ7, as the closing blocks
          // of every BU group below do.
          di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", LiefereTextBT000_VZ7()));
          m_variantenListe.Add(di);
        }
        else if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_BU.ToString())
        {
          // The BU group runs in this order: opening 515, then the VZ4 and VZ5 helpers, then 516
          // (gross), 518 (net) and the closing block 519.
          di = new BT_DruckInfo("0_V1a.4a") { VariantenNrInReport = 515, Abstand = BT_BausteinAbstand.Minimaler_Abstand_2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
          // Here the Vorgabe picks both the wording and the amounts. Half uses the half statutory
          // pension with the BEAMTENVERSORGUNGSWERK_9 monthly sum, and full uses the full pension
          // with the statutory monthly sum.
          if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "halbe"));
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", ots.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde().ToString("N0")));
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbZ", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9, BT_ST_RechtlicheGestaltung.BasisRente).ToString("N0")));
          }
          else if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente)
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "volle"));
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", ots.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N0")));
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbZ", AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0, BT_ST_RechtlicheGestaltung.BasisRente).ToString("N0")));
          }
          else// KeineVorgabe
          {
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "keine"));
            // Any other value prints literal "0" strings without querying any amount.
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", "0"));
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbZ", "0"));
          }
          m_variantenListe.Add(di);

          // These run after the opening block is added and before 516, so blocks they append sit
          // inside the group. Both receive false.
          LiefereBausteinBT000_VZ4(_hvProd, false);
          LiefereBausteinBT000_VZ5(_hvProd, false);
          //Baustein b
          di = new BT_DruckInfo("0_V1a.4b") { VariantenNrInReport = 516, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
          if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
          {
            // A half Vorgabe switches the gross sum to the BEAMTENVERSORGUNGSWERK_9 kind, and
            // every other value uses the statutory kind. The net sum in 0_V1a.4d follows the same
            // rule.
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
          }
          else
          {
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          }
          m_variantenListe.Add(di);

          //Baustein d          
          di = new BT_DruckInfo("0_V1a.4d") { VariantenNrInReport = 518, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
          if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
          {
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG2", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
          }
          else
          {
            di.VariablenListe.Add(new BT_DruckVarWert("VErwerbG2", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          }
          m_variantenListe.Add(di);

          //Baustein e
          di = new BT_DruckInfo("0_V1a.4e") { VariantenNrInReport = 519, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };
          di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", LiefereTextBT000_VZ7()));
          m_variantenListe.Add(di);
        }
      }
      else if (poVFehlendHV.IstBeamter())
      {
        // This stays null when insuredPerson has no employment record. The null-conditional
        // accesses below then yield no result.
        BT_Besoldungsdaten boBesoldungsDaten = null;
        if (insuredPerson.Berufstaetigkeit != null)
          boBesoldungsDaten = insuredPerson.Berufstaetigkeit.Besoldungsdaten;
        // für LV und BU und Beamter
        // Bausteine 0_V1a.3a

        if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_LV.ToString())
        {

          // LV uses template 3a with variant 510, and BU uses 5a with variant 525. Both open the
          // group without setting Abstand.
          di = new BT_DruckInfo("0_V1a.3a") { VariantenNrInReport = 510, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
        }
        else if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_BU.ToString())
        {
          di = new BT_DruckInfo("0_V1a.5a") { VariantenNrInReport = 525, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
        }
        // di is still null here when the module is neither LV nor BU, and then the opening block
        // is skipped.
        if (di != null)
        {
          List<BT_DruckVarWert> diList = new List<BT_DruckVarWert>();
          // Takes the first result of the statutory kind. If no result matches, or the insured
          // person has no employment record, BrainRes is null and its values below count as missing.
          BT_BrainForceErgebnis BrainRes = boBesoldungsDaten?.GetBrainForceErgebnisBu().FirstOrDefault(x => x.Art == BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0);

          decimal ruhegehalBasisVorAbschlag, ruhegehalBasis;
          // With no result the pension counts as 0, so both RuhegehaltBrutto and Abschlag print
          // "0".
          ruhegehalBasisVorAbschlag = (BrainRes?.Pension ?? 0);
          ruhegehalBasis = ruhegehalBasisVorAbschlag;
          if (BrainRes?.Versorgungsabschlag != null)
          {
            // This turns the pension after deduction back into the amount before it. With a
            // pension of 2,000 and a rate of 10, it gives 2000 * 100 / 90 = 2222.22, printed as
            // "2,222". Without a rate the base equals the pension.
            ruhegehalBasis = (ruhegehalBasisVorAbschlag * 100) / (100 - BrainRes.Versorgungsabschlag.Value);
          }

          // Minimum provision takes precedence over the rate. Comparing with true makes a null
          // result count as false.
          if (BrainRes?.IstMindestversorgung == true)
          {
            diList.Add(new BT_DruckVarWert("Proz", "(Mindestversorgung)"));
          }
          else if (BrainRes?.Ruhegehaltssatz != null)
          {
            // The rate keeps two decimals inside parentheses, so 71.75 prints "(71.75 %)" under
            // en-US.
            diList.Add(new BT_DruckVarWert("Proz", "(" + BrainRes.Ruhegehaltssatz.Value.ToString("N2") + " %)"));
          }
          else
          {
            diList.Add(new BT_DruckVarWert("Proz", ""));
          }
          diList.Add(new BT_DruckVarWert("RuhegehaltBrutto", ruhegehalBasis.ToString("N0")));
          // The deduction is the unrounded difference, rounded once. In the example, 222.22 prints
          // "222".
          diList.Add(new BT_DruckVarWert("Abschlag", (ruhegehalBasis - ruhegehalBasisVorAbschlag).ToString("N0")));
          // This branch replaces the block's variable list outright instead of adding to the
          // existing list.
          di.VariablenListe = diList;
          m_variantenListe.Add(di);
        }
        if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_LV.ToString())
        {
          // Both modules call VZ2 with the same arguments, and BU also calls VZ5. Both calls come
          // before the closing block.
          LiefereBausteinBT000_VZ2(_hvProd, boBesoldungsDaten, BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0);
        }
        else if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_BU.ToString())
        {
          LiefereBausteinBT000_VZ2(_hvProd, boBesoldungsDaten, BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0);
          LiefereBausteinBT000_VZ5(_hvProd, false);
        }
        // Resetting di keeps the opening block from being added a second time when the module is
        // neither LV nor BU.
        di = null;
        if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_LV.ToString())
        {
          // Both modules close with template 0_V1a.3b. Only the variant number differs: 511 for
          // LV, 526 for BU.
          di = new BT_DruckInfo("0_V1a.3b") { VariantenNrInReport = 511, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5 };
        }
        else if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_BU.ToString())
        {
          di = new BT_DruckInfo("0_V1a.3b") { VariantenNrInReport = 526, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5 };
        }
        if (di != null)
        {
          List<BT_DruckVarWert> diList = new List<BT_DruckVarWert>();
          // These gross and net statutory sums come from AnalysePartnerDatenKunde and do not
          // depend on the pension computed above.
          diList.Add(new BT_DruckVarWert("RuhegehaltBrutto", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          diList.Add(new BT_DruckVarWert("RuhegehaltNetto", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
          di.VariablenListe = diList;
          m_variantenListe.Add(di);
        }
      }
      else /// Arbeiter
      {
        // Other occupations produce blocks only in the BU module, so LV adds nothing here. The
        // employed test also admits Lehramtsstudent_55 and UnbeschaeftigerNicht_14 by
        // StellungImBeruf, guarded against a null Berufstaetigkeit. Such a person takes this path
        // before the self-employed test.
        if (Daten.Modulname == Version.Modul.BT_VersorgungsCheck_BU.ToString())
        {
          // für BU und Angestellter
          if (poVFehlendHV.IstAngestellt() ||
              (poVFehlendHV.Berufstaetigkeit != null &&
               (poVFehlendHV.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55 ||
               poVFehlendHV.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14
               )))
          {
            // The group runs in this order: opening 505, then VZ4 and VZ5, then 506 (gross), 507
            // (net) and the closing block 508.
            di = new BT_DruckInfo("0_V1a.2a") { VariantenNrInReport = 505, Abstand = BT_BausteinAbstand.Minimaler_Abstand_2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            // Unlike the public-service branches, the fallback here is "volle". KeineVorgabe and
            // any value other than half or none print the full statutory pension.
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "halbe"));
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", ots.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde().ToString("N0")));
            }
            else if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.KeineErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "keine"));
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", "0"));
            }
            else // KeineVorgabe
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "volle"));
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", ots.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N0")));
            }
            m_variantenListe.Add(di);

            LiefereBausteinBT000_VZ4(_hvProd, false);
            LiefereBausteinBT000_VZ5(_hvProd, false);
            //Baustein b
            di = new BT_DruckInfo("0_V1a.2b") { VariantenNrInReport = 506, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
            // Blocks 506 and 507 share the VErwerbGes key. The "bruttonettto" label and the
            // queried sum tell them apart.
            di.VariablenListe.Add(new BT_DruckVarWert("bruttonettto", "(brutto)"));
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              // A half Vorgabe reads the BEAMTENVERSORGUNGSWERK_9 kind, and every other value
              // reads the statutory kind. The net block follows the same rule.
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
            }
            else
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
            }
            m_variantenListe.Add(di);

            //Baustein c
            di = new BT_DruckInfo("0_V1a.2c") { VariantenNrInReport = 507, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
            di.VariablenListe.Add(new BT_DruckVarWert("bruttonettto", "(netto)"));
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
            }
            else
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
            }
            m_variantenListe.Add(di);
            //Baustein d
            di = new BT_DruckInfo("0_V1a.2d") { VariantenNrInReport = 508, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", LiefereTextBT000_VZ7()));
            m_variantenListe.Add(di);
          }
          else if (poVFehlendHV.IstSelbststaendig())
          {
            // für BU und selbstständige
            // Bausteine 0_V1a.7a

            bool boVergleichsberechnung = false;

            // The self-employed group runs in this order: opening 530, then VZ14, VZ4 and VZ5,
            // then 531 (gross), 532 (net) and the closing block 533.
            di = new BT_DruckInfo("0_V1a.7a") { VariantenNrInReport = 530, Abstand = BT_BausteinAbstand.Minimaler_Abstand_2, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "halbe"));
              // When IstSelbststaendigVersorgungswerk holds, 0 is printed instead of the statutory
              // half pension. The full case below applies the same rule.
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", (poVFehlendHV.IstSelbststaendigVersorgungswerk() ? 0 : ots.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde()).ToString("N0")));
            }
            else if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.KeineErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "keine"));
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", "0"));
            }
            else // KeineVorgabe
            {
              di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ12", "volle"));
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGrv", (poVFehlendHV.IstSelbststaendigVersorgungswerk() ? 0 : ots.MtlGesetzlicheVolleErwerbsminderungsRenteKunde()).ToString("N0")));
            }
            m_variantenListe.Add(di);
            // boVergleichsberechnung is never changed, so VZ14 always receives false. It runs
            // before VZ4 and VZ5, so its output precedes theirs.
            LiefereBausteinBT000_VZ14(_hvProd, boVergleichsberechnung);
            LiefereBausteinBT000_VZ4(_hvProd, false);
            LiefereBausteinBT000_VZ5(_hvProd, false);


            //Baustein b
            di = new BT_DruckInfo("0_V1a.7b") { VariantenNrInReport = 531, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
            di.VariablenListe.Add(new BT_DruckVarWert("bruttonettto", "(brutto)"));
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
            }
            else
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
            }
            m_variantenListe.Add(di);

            //Baustein c
            di = new BT_DruckInfo("0_V1a.7c") { VariantenNrInReport = 532, Abstand = BT_BausteinAbstand.Kleiner_Abstand_5, AnGruppeAnhaengen = true };
            di.VariablenListe.Add(new BT_DruckVarWert("bruttonettto", "(netto)"));
            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente)
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.BEAMTENVERSORGUNGSWERK_9).ToString("N0")));
            }
            else
            {
              di.VariablenListe.Add(new BT_DruckVarWert("VErwerbGes", AnalysePartnerDatenKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.GESETZLICHE_VERSORGUNG_0).ToString("N0")));
            }
            m_variantenListe.Add(di);
            //Baustein d
            di = new BT_DruckInfo("0_V1a.7d") { VariantenNrInReport = 533, Abstand = BT_BausteinAbstand.KeinAbstand, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            // Block 533 closes the self-employed group with no spacing, like the other closing
            // blocks.
            di.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", LiefereTextBT000_VZ7()));
            m_variantenListe.Add(di);
          }
        }
      }
    }
  }
}
