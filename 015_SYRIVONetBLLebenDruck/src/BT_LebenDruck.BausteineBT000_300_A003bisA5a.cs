/*
 * Builds the print-template entries (BT_DruckInfo) for three appendix blocks and appends each one
 * to the shared m_variantenListe. Each method picks one template id and report variant number from
 * product, consulting or portfolio-action data, and links the given footer block to the entry. The
 * A003 and A5a methods also attach a list of named print variables (BT_DruckVarWert). Values that
 * have no data are added empty and flagged to stay as form fields with a fixed width. The A4 and
 * A5a methods can return early without adding anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenDruck
{
  /// <summary>
  /// Basisklasse für den Druck. Es werden alle nicht versicherungsspartenspezifische 
  /// Methoden bereitgestellt.
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// Method erzeugt ensprechenden Baustein für Anhang 0_3_A003A,0_3_A003W,0_3_A003, wenn evtl. Beratungsdaten vorhanden sind 
    /// wird der Baustein entsprechend dazu gesetzt
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_druckInfFuss"></param>
    /// <param name="_beratungsDaten"></param>
    /// <param name="_aktion"></param>
    #region public void AnhaengenBausteinBT000_300_A003(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_Beratung _beratungsDaten, Boolean _aktion)
    public void AnhaengenBausteinBT000_300_A003(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_Beratung _beratungsDaten, Boolean _aktion)
    {
      // The checks run in order, so _aktion301 wins over the Wertkonto check: a Wertkonto product
      // gets 0_3_A003A, not 0_3_A003W, while _aktion301 is set.
      BT_DruckInfo druckInfVarianten0_3_A003 = null;
      if (_aktion301)
      {
        //Anhang (Metavariante) für Varianten (nicht Wertkonto) eintragen
        //Hier werden evtl. Consulting Werte für den Anhang befüllt
        druckInfVarianten0_3_A003 = new BT_DruckInfo("0_3_A003A");
        druckInfVarianten0_3_A003.VariantenNrInReport = 2450;
      }
      else if (_prod.IstWertkonto())
      {
        //Anhang (Metavariante) für Varianten (Wertkonto) eintragen
        druckInfVarianten0_3_A003 = new BT_DruckInfo("0_3_A003W");
        druckInfVarianten0_3_A003.VariantenNrInReport = 2521;
      }
      else
      {
        //Anhang (Metavariante) für Varianten (nicht Wertkonto) eintragen
        //Hier werden evtl. Consulting Werte für den Anhang befüllt
        druckInfVarianten0_3_A003 = new BT_DruckInfo("0_3_A003");
        druckInfVarianten0_3_A003.VariantenNrInReport = 2520;
      }
      druckInfVarianten0_3_A003.FussBaustein = _druckInfFuss;

      // The list is attached before it is filled, so every later Add lands in the entry's
      // VariablenListe.
      List<BT_DruckVarWert> druckerListe_0_3_A003 = new List<BT_DruckVarWert>();
      druckInfVarianten0_3_A003.VariablenListe = druckerListe_0_3_A003;

      // Each Ja/Nein checkbox pair is written only when its flag is explicitly true or false, e.g.
      // Bav true gives Ja=1 and Nein=0. If the flag is null, or there is no Anlass, both
      // checkboxes of the pair are left out.
      if (_beratungsDaten != null && _beratungsDaten.Anlass != null)
      {
        if (_beratungsDaten.Anlass.Bav == true)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungAlterJa", 1) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungAlterNein", 0) { Checkbox = true });
        }
        else if (_beratungsDaten.Anlass.Bav == false)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungAlterJa", 0) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungAlterNein", 1) { Checkbox = true });
        }

        if (_beratungsDaten.Anlass.BavBu == true)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungBUJa", 1) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungBUNein", 0) { Checkbox = true });
        }
        else if (_beratungsDaten.Anlass.BavBu == false)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungBUJa", 0) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseAbsicherungBUNein", 1) { Checkbox = true });
        }
      }

      // Durch die Aktion301 ist das Feld optional anzusehen und wird
      // nicht von einem speziellen Artikel abhängig zur Eingabe verpflichtet.
      if (_aktion301)
      {
        // BT000_300_Z2 is added once on each path. Under _aktion301 it stays an empty form field
        // 300 wide; otherwise the product text is printed, or a 1330-wide empty field is kept when
        // that text is blank. The text lookup runs a second time when the text is printed.
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("BT000_300_Z2", "")
          { FormularfeldBleiben = true, FeldBreite = 300 });
      }
      else if (String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_Z2(_prod)))
      {
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("BT000_300_Z2", "")
          { FormularfeldBleiben = true, FeldBreite = 1330 });
      }
      else
      {
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("BT000_300_Z2", LiefereTextVariableBT000_300_Z2(_prod)));
      }

      // In this block each interest checkbox is set to 1 when its own flag is true. It is set to 0
      // only when InteresseTermin is non-null; otherwise the checkbox is omitted.
      if (_beratungsDaten != null)
      {
        //Für 0_3_A003

        #region Interesse

        if (_beratungsDaten.InteresseTerminLeben == true)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseLV", 1) { Checkbox = true });
        }
        else if (_beratungsDaten.InteresseTermin != null)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseLV", 0) { Checkbox = true });
        }

        if (_beratungsDaten.InteresseTerminSchaden == true)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseTALNETIX", 1) { Checkbox = true });
        }
        else if (_beratungsDaten.InteresseTermin != null)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseTALNETIX", 0) { Checkbox = true });
        }

        if (_beratungsDaten.InteresseTerminKranken == true)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseKV", 1) { Checkbox = true });
        }
        else if (_beratungsDaten.InteresseTermin != null)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseKV", 0) { Checkbox = true });
        }

        // With a description, the checkbox is ticked and the text is printed. With InteresseTermin
        // but no description, the checkbox is 0 and the text is empty. With neither, only an empty
        // 1270-wide form field is kept.
        if (!String.IsNullOrWhiteSpace(_beratungsDaten.InteresseTerminBeschreibung))
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseSonst", 1) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("InteresseSonst", _beratungsDaten.InteresseTerminBeschreibung));
        }
        else if (_beratungsDaten.InteresseTermin != null)
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("KInteresseSonst", 0) { Checkbox = true });
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("InteresseSonst", "" ));
        }
        else
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("InteresseSonst", "")
            { FormularfeldBleiben = true, FeldBreite = 1270 });
        }

        // A missing follow-up date leaves a 480-wide empty form field; otherwise the date is
        // printed as two-digit day, two-digit month and four-digit year, separated by dots.
        druckerListe_0_3_A003.Add(!_beratungsDaten.FolgeTermin_DateTime.HasValue
          ? new BT_DruckVarWert("FolgeTermin", "") { FormularfeldBleiben = true, FeldBreite = 480 }
          : new BT_DruckVarWert("FolgeTermin", _beratungsDaten.FolgeTermin_DateTime.Value.ToString("dd.MM.yyyy")));


        if (!String.IsNullOrWhiteSpace(_beratungsDaten.OrtDerBeratungAuswahl))
        {
          // Contains is case-sensitive and "Vermittler" is tested first, so a selection containing
          // both words prints "Beim Vermittler". The fallback prints OrtDerBeratung, not the
          // tested OrtDerBeratungAuswahl.
          if (_beratungsDaten.OrtDerBeratungAuswahl.Contains("Vermittler"))
          {
            druckerListe_0_3_A003.Add(new BT_DruckVarWert("OrtGespraech", "Beim Vermittler"));
          }
          else if (_beratungsDaten.OrtDerBeratungAuswahl.Contains("Kunden"))
          {
            druckerListe_0_3_A003.Add(new BT_DruckVarWert("OrtGespraech", "Beim Kunden"));
          }
          else
          {
            druckerListe_0_3_A003.Add(new BT_DruckVarWert("OrtGespraech", _beratungsDaten.OrtDerBeratung));
          }
        }
        else
        {
          druckerListe_0_3_A003.Add(new BT_DruckVarWert("OrtGespraech", "")
            { FormularfeldBleiben = true, FeldBreite = 480 });
        }
      }
      else
      {
        // Without consulting data the same three fields are kept as empty form fields with the
        // widths used above, and no interest checkboxes are written.
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("InteresseSonst", "")
          { FormularfeldBleiben = true, FeldBreite = 1270 });
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("FolgeTermin", "")
          { FormularfeldBleiben = true, FeldBreite = 480 });
        druckerListe_0_3_A003.Add(new BT_DruckVarWert("OrtGespraech", "")
          { FormularfeldBleiben = true, FeldBreite = 480 });
      }

        #endregion Interesse


      // The entry is appended to the shared variant list; the method adds exactly one entry per
      // call.
      m_variantenListe.Add(druckInfVarianten0_3_A003);
    }
    #endregion public void AnhaengenBausteinBT000_300_A003(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_Beratung _beratungsDaten, Boolean _aktion)

    #region public void AnhaengenBausteinBT000_300_A4(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
    /// <summary>
    /// Methode erzeugt entsprechenden Baustein für Anhang 0_3_A4.2, 0_3_A4.3, 0_3_A4.4
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_druckInfFuss"></param>
    public void AnhaengenBausteinBT000_300_A4(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
    {
      // The early returns below skip the appendix entirely, in this order: SBU switch option,
      // immediate annuity or single premium, then portfolio action 301.
      BT_Elementarprodukt hauptVersicherung = _prod.GetHauptVersicherung();

      //Kein Anhang, wenn die SBU-Wechseloption zur Verfügung steht.
      if (hauptVersicherung.HatSBUWechseloption())
      {
        return;
      }

      //Kein Anhang, wenn das Produkt keine Variabilität hat
      //(Einmalbeitrag, Sofortbeginnende Rente)
      if (hauptVersicherung.IstSofortbeginnendeRente() || _prod.IstEinmalbeitrag())
      {
        return;
      }

      //Anhang soll bei der Bestandsaktion 301 nicht gedruckt werden
      BT_BestandsaktionDaten bestandsAktion =
        Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
      // Only the last BT_BestandsaktionDaten in the additional business data is checked, by exact
      // string match on "301".
      if (bestandsAktion != null && 
        bestandsAktion.FachlicheNummer == "301")
      {
        return;
      }

      //Anhang (Metavariante) für Varianten eintragen (0_3_A4.2, 0_3_A4.3, 0_3_A4.4)
      BT_DynamikHV dynamikDa = new BT_DynamikHV(_prod, TarifBegrenzungen,
        AktuellerBenutzer, PartnerListe, GetModul(TAA));

      BT_DruckInfo druckInfoVarianten0_3_A004;
      List<IBT_Meldung> meldungListeDynamikDa = null;
      // Three outcomes: dynamics allowed and present on the main insurance gives 0_3_A4.2, allowed
      // but absent gives 0_3_A4.3, and not allowed gives 0_3_A4.4. Every path that gets here
      // assigns the entry before it is used.
      if (dynamikDa.DynamikErlaubt(meldungListeDynamikDa))
      {
        if (hauptVersicherung.HatDynamik())
        { //Anhang 0_3_A4.2 im Druck aufsetzen
          druckInfoVarianten0_3_A004 = new BT_DruckInfo("0_3_A4.2");
          druckInfoVarianten0_3_A004.VariantenNrInReport = 2850;
        }
        else
        { //Anhang 0_3_A4.3 im Druck aufsetzen
          druckInfoVarianten0_3_A004 = new BT_DruckInfo("0_3_A4.3");
          druckInfoVarianten0_3_A004.VariantenNrInReport = 2851;
        }
      }
      else
      { //Anhang 0_3_A4.4 im Druck aufsetzen
        druckInfoVarianten0_3_A004 = new BT_DruckInfo("0_3_A4.4");
        druckInfoVarianten0_3_A004.VariantenNrInReport = 2852;
      }
      // This appendix carries no variable list, only the template id, variant number and footer.
      druckInfoVarianten0_3_A004.FussBaustein = _druckInfFuss;

      m_variantenListe.Add(druckInfoVarianten0_3_A004);
    }
    #endregion public void AnhaengenBausteinBT000_300_A4(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)


    #region public void AnhaengenBausteinBT000_300_A5a(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
    /// <summary>
    /// Methode erzeugt entsprechenden Baustein für Anhang 0_3_A5a.2,0_3_A5a.3
    /// </summary>
    /// <param name="_prod"></param>
    /// <param name="_druckInfFuss"></param>
    public void AnhaengenBausteinBT000_300_A5a(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
    {
      // Only annuity tariffs get this appendix; Zulagen and Basis annuities are excluded next.
      if (! _prod.IstRententarif())
      {
        return;
      }

      if (_prod.IstZulagenRente() || _prod.IstBasisRente())
      {
        return;
      }

      BT_DruckInfo druckInfVarianten0_3_A005a;

      // The as-cast yields null when the main insurance is not a BT_Rente, which sends the method
      // to 0_3_A5a.3.
      BT_Rente rente = _prod.GetHauptVersicherung() as BT_Rente;
      // 0_3_A5a.2 needs all of these: the survivor-benefit attribute is offered, a VorgabeWert
      // above zero exists, and the value kind is Hoehe. For example, a VorgabeWert of 0, or any
      // other VorgabeArt, yields 0_3_A5a.3. Both templates are marked to attach to the group as
      // its last block.
      if (rente != null 
        && rente.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenversorgungAnbietbar)
        && rente.Hinterbliebenenversorgung != null && rente.Hinterbliebenenversorgung.VorgabeWert != null
        && rente.Hinterbliebenenversorgung.VorgabeWert > 0 
        && rente.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Hoehe)
      {
        //Anhang 0_3_A5a.2 im Druck aufsetzen
        druckInfVarianten0_3_A005a = new BT_DruckInfo("0_3_A5a.2") { 
          VariantenNrInReport = 2920,
          AnGruppeAnhaengen = true,
          LetzterBausteinInGruppe = true,
          FussBaustein = _druckInfFuss };
      }
      else
      {
        //Anhang 0_3_A5a.3 im Druck aufsetzen
        druckInfVarianten0_3_A005a = new BT_DruckInfo("0_3_A5a.3") { 
          VariantenNrInReport = 2921,
          AnGruppeAnhaengen = true,
          LetzterBausteinInGruppe = true,
          FussBaustein = _druckInfFuss };
      }

      List<BT_DruckVarWert> druckerListe = new List<BT_DruckVarWert>();
      // Like the template choice above, this check requires VorgabeArt Hoehe, so a value is
      // printed only when 0_3_A5a.2 was chosen.
      if (rente != null
        && rente.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenversorgungAnbietbar)
        && rente.Hinterbliebenenversorgung != null && rente.Hinterbliebenenversorgung.VorgabeWert != null
        && rente.Hinterbliebenenversorgung.VorgabeWert > 0
        && rente.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Hoehe)
      {
        // N2 formats with group separators and two decimals in the current culture, e.g. 1500
        // prints as "1.500,00" under a German culture and "1,500.00" under an English one.
        druckerListe.Add(new BT_DruckVarWert("ProzTod", rente.Hinterbliebenenversorgung.VorgabeWert != null ? rente.Hinterbliebenenversorgung.VorgabeWert.GetValueOrDefault().ToString("N2") : decimal.Zero.ToString("N2")));
      }
      else
      {
        // In the 0_3_A5a.3 case ProzTod is kept as an empty form field 540 wide.
        druckerListe.Add(new BT_DruckVarWert("ProzTod", "")
          { FormularfeldBleiben = true, FeldBreite = 540 });
      }
      druckInfVarianten0_3_A005a.VariablenListe = druckerListe;

      // As in the other methods, each call that gets past the early returns appends exactly one
      // entry.
      m_variantenListe.Add(druckInfVarianten0_3_A005a);
    }
    #endregion public void AnhaengenBausteinBT000_300_A5a(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
  }
}
