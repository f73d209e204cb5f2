/*
 * Appends the print data for a company-pension commitment summary to the shared m_variantenListe,
 * one variant group at a time, in the order they are appended: logos, the beneficiary block, the
 * commitment details, one model-calculation block picked by tariff kind, an optional disability
 * block, a common surplus block and the appendix. Each group is a BT_DruckInfoGruppen that carries
 * named text values in VariablenListe and table elements whose rows or columns are marked for
 * removal, so only the lines that fit the contract remain. Product data comes from fields of the
 * partial class, chiefly _vp, _mvp, _hvProd and _elProdHv, and projected amounts come from lookups
 * such as SucheBetragDecimal. The appendix steps depend on list order, because they flag whichever
 * entry was appended last.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavDruck
{
  public partial class BT_BavDruck : BavBasis.BT_BavBasis
  {
    /// <summary>
    /// Runs straight through without loops. Each section creates a group, fills its variables,
    /// registers row or column deletions on its tables and then adds the group to m_variantenListe.
    /// The locals l_infoGruppe and l_tabelleAktueller are reused by every section, so each group
    /// must be added to the list before the variable is pointed at the next one.
    /// </summary>
    private void SeiteBavZusammenfassungPensionszusage()
    {
      // Without an elementary product nothing is appended at all, not even the logos below.
      if (BavElementarProdukt() == null) return;
      BT_DruckInfoGruppen l_infoGruppe = null;
      BT_DruckInfoErweitert l_tabelleAktueller;

      // Daten zum Arbeitgeber holen
      DM.Bipro.Allgemein.BT_Geschaeftsvorgang l_aktOrginalGeschaeftsvorgangNurDatenUebertrag = TAA;
      DM.Bipro.Partner.BT_Partner l_arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
      BavBasis.BT_PzuDruckHelper l_helper = new BavBasis.BT_PzuDruckHelper(TAA);

      // Alle params Standard- und Firmenlogos in liste holen
      BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler);

      // Inform \\\\\\\\\\\\\\\\\\\\\\\\\\\\

      l_infoGruppe = new BT_DruckInfoGruppen("AV_0001");
      // Infogruppe/Baustein-Nummer
      l_infoGruppe.VariantenNrInReport = 5000;

      l_infoGruppe.ElmevexName = "BT_BavPensionszusage.elmevex";

      // Formatvarianten \\\\\\\\\\\\\\\\\\

      #region Versorgungsempfänger

      // Linke Spalte

      if (_vp != null)
      {
        // Dates print as day.month.year with leading zeros, e.g. 03.04.1975. A missing value still
        // adds the name, with empty text.
        if (_vp.Geburtsdatum_DateTime != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
        if (_vp.Geschlecht != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Geschlecht", Basis.BT_EnumToString.Geschlecht(_vp.Geschlecht)));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Geschlecht", ""));

        // StellungImBetrieb supplies the base text that the PSV suffix below may extend.
        string l_stellung = this.StellungImBetrieb(_vp);
        // && binds tighter than ||, so the suffix is added when the text contains both "nicht" and
        // "GGF/Vorstand", or when it contains "Familienangeh" alone.
        if (l_stellung.Contains("nicht") && l_stellung.Contains("GGF/Vorstand") ||
        l_stellung.Contains("Familienangeh"))
        {
          // PsvPflichtig is compared with true, so a null flag counts as false. For example, a
          // text containing "Familienangeh" with no Berufstaetigkeit ends with ", nicht
          // PSV-pflichtig".
          if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.PsvPflichtig == true) l_stellung += ", PSV-pflichtig";
          else l_stellung += ", nicht PSV-pflichtig";
        }
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Stellung", l_stellung));

        // Status, Beruf and BEintritt all need Berufstaetigkeit. When it is null, each of them
        // gets an empty value.
        if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Berufsstatus != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Status", _vp.Berufstaetigkeit.BerufsstatusText()));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Status", ""));

        if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Beruf != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Beruf", _vp.Berufstaetigkeit.Beruf));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Beruf", ""));

        if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Betriebseintritt_DateTime != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BEintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BEintritt", ""));
      }
      else
      {
        // Without an insured person the same six names are added with empty values, so the group
        // carries the same variable set as in the filled case.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Stellung", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Status", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Beruf", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Geschlecht", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BEintritt", ""));
      }


      // Rechte Spalte

      l_tabelleAktueller = new BT_DruckInfoErweitert("TabDaten1");
      // Element soll gelöscht werden wenn nicht Familienangehöriger oder GGF/Vorstand(0) bzw nur Ehepartner(1) oder weitere Pers bei BAV-Zusage (0-1)
      l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;
      // TabDaten1 loses one row either way: row 0 when a second person (_mvp) exists, row 1
      // otherwise. The second argument of AddDeleteZeile is a row count, as the counter
      // bookkeeping in the classic TabelleTod section further down shows.
      if (_mvp != null) l_tabelleAktueller.AddDeleteZeile(0, 1);
      else l_tabelleAktueller.AddDeleteZeile(1, 1);
      l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

      // Linke Spalte (Tabelle)

      if (_mvp != null)
      {
        // Gebdat2 and Geschlecht2 are set only here. Without _mvp they are not added, because the
        // element that would hold them is dropped.
        if (_mvp.Geburtsdatum_DateTime != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2", _mvp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2", ""));
        if (_mvp.Geschlecht != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Geschlecht2", Basis.BT_EnumToString.Geschlecht(_mvp.Geschlecht)));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Geschlecht2", ""));
      }
      else
      {
        // die ganze 2te Spalte löschen!
        l_tabelleAktueller = new BT_DruckInfoErweitert("TabDaten2");
        // Element soll gelöscht werden wenn nicht Familienangehöriger oder GGF/Vorstand(0) bzw nur Ehepartner(1) oder weitere Pers bei BAV-Zusage (0-1)
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;
        // DeleteObj removes the whole TabDaten2 element instead of single rows.
        l_tabelleAktueller.DeleteObj = true;
        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
      }

      // The beneficiary group is complete here; l_infoGruppe is reassigned right after.
      m_variantenListe.Add(l_infoGruppe);

      #endregion

      #region Pensionszusage

      // The product's Bezeichnung is printed unchanged as the tariff explanation.
      string tarifzusatzkombi = _hvProd.Bezeichnung;

      // AV_0002.1 holds the commitment details: tariff text, dates, premium texts, the insured
      // amount and the dynamic-increase age.
      l_infoGruppe = new BT_DruckInfoGruppen("AV_0002.1");
      l_infoGruppe.VariantenNrInReport = 5010;

      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Tariferlaeuterung", tarifzusatzkombi));
      // Start and end dates come from the main component _elProdHv and use the same dd.MM.yyyy
      // pattern.
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("DauerBis", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));


      // This check reads the component's payment mode through GetZahlweise. The inner check
      // further down reads the product's GewuenschteZahlungsweise instead.
      if (_elProdHv.GetZahlweise() == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgTxt", "Beitrag"));
      else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgTxt", "anfänglicher Beitrag"));

      //  oder verkürzter/erhoehter Beitragszahlungsdauer
      if (_elProdHv.DauerInJahren() * 12 + _elProdHv.DauerInMonate() != _elProdHv.GetBeitragszahlungsdauerInJahren() * 12 + this._elProdHv.GetBeitragszahlungsdauerLaufzeitMonate())
      {
        // Reached only when the contract term in months differs from the premium payment term in
        // months. For example, 30 years 0 months against 25 years 0 months gives 360 versus 300.
        // DauerInJahren is nullable, as its later coalescing shows, and a sum that is null on one
        // side only counts as different. Single-premium products still get empty Zahldauertext and
        // EndeBzd.
        if (_hvProd.GewuenschteZahlungsweise != DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Zahldauertext", "Beitragszahlungsdauer bis"));
          // The end of the shortened payment term comes from the first premium entry that has a
          // duration with years set and is neither a Folgebeitrag nor an Anfangsbeitrag.
          DM.Bipro.Tarifierung.BT_Beitrag lambda_beitrag = _elProdHv.Beitrag.FirstOrDefault(_btrg => _btrg.Dauer != null && _btrg.ArtID != DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Anfangsbeitrag &&
          _btrg.Dauer.LaufzeitJahre != null);
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("EndeBzd", lambda_beitrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
        }
        else
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Zahldauertext", ""));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("EndeBzd", ""));
        }
      }
      else
      {
        // When the terms are equal, both names are still added, with empty values.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Zahldauertext", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("EndeBzd", ""));
      }


      // BeginnLeistung derives the pension start date from the whole product, not from the
      // component.
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenBeg", LebenBasis.BT_LebenBasis.BeginnLeistung(_hvProd).ToString("dd.MM.yyyy")));

      // The label follows the tariff kind, and the first matching test wins. If none matches, no
      // SumText entry is added.
      if (_elProdHv.IstFondsgebunden() || _elProdHv.IstDaxRente()) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("SumText", "Beitragssumme"));
      else if (_elProdHv.IstRententarif()) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("SumText", "Jahresbetrag der Rente"));
      else if (_elProdHv.IstLebensversicherung()) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("SumText", "Versicherungssumme"));
      else if (_elProdHv is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("SumText", "Jahresrente"));

      // By precedence this reads as (fund-linked and not immediate) or DAX. An immediate
      // fund-linked pension therefore falls to the next branch and prints the guaranteed annual
      // pension.
      if (_elProdHv.IstFondsgebunden() && !_elProdHv.IstSofortbeginnendeRente() || _elProdHv.IstDaxRente())
      {
        decimal l_beitragssumme = _elProdHv.GetVersicherungssummeOderLeistungWert(DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
        // Rounding to two places and then formatting with N0 gives whole euros. For example,
        // 12345.678 becomes 12345.68 and prints as 12346 with the separators of m_nfi. A zero or
        // negative sum prints a fixed text instead.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Rente", l_beitragssumme <= 0 ? "keine Beitragssumme" : Math.Round(l_beitragssumme, 2).ToString("N0", m_nfi) + " EUR"));
      }
      else if (_elProdHv.IstSofortbeginnendeRente())
      {
        // For an immediate pension, a zero or negative guaranteed annual pension prints the error
        // placeholder text.
        decimal garJahresrente = m_lebenDruck.GarantierteJahresrente(_elProdHv);

        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Rente", garJahresrente <= 0 ? "<Fehler: keine Rente>" : Math.Round(garJahresrente, 2).ToString("N0", m_nfi) + " EUR"));
      }
      else if (_elProdHv.IstLebensversicherung())
      {
        decimal garVersicherungssumme = _elProdHv.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        // Unlike the branches above, this amount is formatted with the current culture rather than
        // m_nfi.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Rente", garVersicherungssumme <= 0 ? "keine Versicherungssumme" : Math.Round(garVersicherungssumme, 2).ToString("N0") + " EUR"));
      }
      else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Rente", m_lebenDruck.GarantierteJahresrente(_elProdHv) <= 0 ? "Keine garantierte Rente" : m_lebenDruck.GarantierteJahresrente(_elProdHv).ToString("N0") + " EUR"));

      // zw is the text form of the product's requested payment mode; Nettotext below reuses it.
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("zw", Basis.BT_EnumToString.Zahlweise(_hvProd.GewuenschteZahlungsweise)));

      // The gross premium is read at year 0. A null result prints as zero with two decimals, with
      // the separator of the current culture.
      decimal? wertBetrag = this.SucheBetragDecimal(_hvProd, 0, DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Btrg", (wertBetrag ?? 0).ToString("N2") + " EUR"));

      // Netto: BtrgNetto/Nettotext
      if (_hvProd.HatBeitragsabzug())
      {
        // The net premium is read from the IstWert scenario, while the gross lookup above passes
        // no scenario.
        wertBetrag = this.SucheBetragDecimal(_hvProd, 0, DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2,
          DM.Bipro.Datentypen.BT_ST_Szenario.IstWert);
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgNetto", (wertBetrag ?? 0).ToString("N2") + " EUR"));

        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Nettotext", "anfänglich zu zahlender Beitrag " + Basis.BT_EnumToString.Zahlweise(_hvProd.GewuenschteZahlungsweise)));
      }
      else
      {
        // Without a premium deduction both net variables are set empty.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BtrgNetto", ""));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Nettotext", ""));
      }

      // Alter

      l_tabelleAktueller = new BT_DruckInfoErweitert("TabDaten");
      // Rows 4 and 5 of this TabDaten go with the Proz and Alter values filled in the EvradorPlus
      // branch below.
      l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;
      // Sofern vorhanden, dann aber mit Ablauf
      // zu löschende Zeile(4), da nur eine Zeile loeschen
      if (_elProdHv.EvradorPlus())
      {
        // The age text starts empty and always gets " Jahre" appended, so a missing date prints
        // just " Jahre".
        string lambda_alter = "";

        // Only the first dynamic entry is used. Without such an entry or without an insured
        // person the age stays empty as well.
        DM.Bipro.Tarifierung.BT_Dynamik lambda_erhoehung = _elProdHv.Dynamik.FirstOrDefault();

        // The age needs both the insured person's birth date and an end date on the first dynamic
        // entry; Lebensalter computes it at that end date.
        if (_vp != null && _vp.Geburtsdatum_DateTime != null)
        {
          if (lambda_erhoehung != null && lambda_erhoehung.Ablauf_DateTime != null)
          {
            // A null result from Lebensalter prints as 0.
            lambda_alter = (_vp.Lebensalter(lambda_erhoehung.Ablauf_DateTime.Value)??0).ToString();
          }
        }
        lambda_alter = lambda_alter + " Jahre";

        // With employee-insurance dynamics the rate is the fixed text 5,0. Otherwise
        // DynamikProzentWert is printed, with null shown as 0.
        if (_elProdHv.HatDynamikAngestelltenversicherung()) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Proz", "5,0"));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Proz", (_elProdHv.DynamikProzentWert()??0).ToString()));

        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Alter", lambda_alter));

        // Only in the EvradorPlus case is one of rows 4 and 5 kept: row 4 goes when _mvp exists,
        // row 5 otherwise. All other tariffs lose both rows.
        if (_mvp != null) l_tabelleAktueller.AddDeleteZeile(4, 1);
        else l_tabelleAktueller.AddDeleteZeile(5, 1);
      }
      else l_tabelleAktueller.AddDeleteZeile(4, 2);


      // Baustein einfügen
      l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

      m_variantenListe.Add(l_infoGruppe);
      #endregion

      #region Modellrechnung_aktuell
      // Formatvarianten \\\\\\\\\\\\\\\\\\

      int HV_gebrochenesVersJahrDrucken = Math.Max(_elProdHv.DauerInJahren()??0, 0);
      decimal? versWertErlebenBasis = null;
      decimal? kapZumAblauf6proz_BasisNutzen = null;
      DateTime? versEnde_Datum;

      // HV_gebrochenesVersJahrDrucken is the term in whole years, with null read as 0 and
      // negatives raised to 0; for example, 25 stays 25 and -1 becomes 0. Both amounts here are
      // read at that year in the current scenario. Whether they are null decides later which rows
      // the Konzept and classic pension tables keep.
      versWertErlebenBasis = SucheBetragDecimal(_hvProd, HV_gebrochenesVersJahrDrucken, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario());
      // versEnde_Datum, set just below, is read only by the death-benefit calls of the
      // life-insurance branch.
      kapZumAblauf6proz_BasisNutzen = SucheBetragDecimal(_hvProd, HV_gebrochenesVersJahrDrucken, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario());

      // Gesamte Erlebensfallsumme am Versicherungsende, Zielwert bei permanent 6,00 %
      if (_hvProd.GetHauptVersicherung().HatGebrochenesVersJahr())
        versEnde_Datum = SucheTerminZuBetragDateTime(_hvProd, 0, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, DM.Bipro.Datentypen.BT_ST_Szenario.Zielwert);
      else versEnde_Datum = SucheTerminZuBetragDateTime(_hvProd, 0, DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);

      // \\\\\\\\\\\\\\\\\
      //    RT:2.1a     \\
      // \\\\\\\\\\\\\\\\\

      DM.Bipro.Leben.BT_TodesfallAbsicherung hvToEpRisikoTodKap_Az = null;
      DM.Bipro.Leben.BT_TodesfallAbsicherung hvToEpRisikoKap_Az = null;
      // l_infoGruppe still points at the commitment group already in the list. Resetting it lets
      // the check before the shared W_RT values tell whether a model-calculation branch ran, and
      // keeps those values out of the earlier group.
      l_infoGruppe = null;

      // At most one model-calculation variant is built. Pension tariffs split into fund-linked
      // (2.1b), DAX (2.1c), Konzept (2.1d) and all others (2.1a). Non-pension products go to life
      // insurance (2.1f) or disability (2.1e), and any other product leaves l_infoGruppe null.
      if (_elProdHv.IstRententarif())
      {
        if (_elProdHv.IstFondsgebunden())
        {
          l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1b");
          l_infoGruppe.VariantenNrInReport = 5012;

          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;
          // In every model-calculation variant TabelleErleben drops column 0. TabelleTod drops
          // column 3, except in the disability variant, which removes that table entirely unless
          // the product is an IBU.
          l_tabelleAktueller.AddDeleteSpalte(0, 1);
          // 8-9- durchgestrichene Werte in linker Spalte im Baustein immer löschen                                                              
          if (_elProdHv.HatSicherungskonzept() || _elProdHv.IstGTarif()) l_tabelleAktueller.AddDeleteZeile(8, 2);
          else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenFak", (SucheBetragMit6NK(_hvProd, HV_gebrochenesVersJahrDrucken, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139)??0.0M).ToString("N6")));

          // When neither a Sicherungskonzept nor a G tariff applies, rows 6 and 2 are removed
          // here, rows 8 and 9 stay, and RenFak was filled above with six decimals. Otherwise rows
          // 8 and 9 go and rows 6 and 2 stay.
          if (!_elProdHv.HatSicherungskonzept() && !_elProdHv.IstGTarif()) l_tabelleAktueller.AddDeleteZeile(6, 1);
          // Rows 4 and 3 survive only for their matching surplus form: row 4 for a partially
          // dynamic bonus pension (I), row 3 for a dynamic surplus pension (H).
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(4, 1);
          if (!_elProdHv.IstDynamischeUeberschussrente_H()) l_tabelleAktueller.AddDeleteZeile(3, 1);
          if (!_elProdHv.HatSicherungskonzept() && !_elProdHv.IstGTarif()) l_tabelleAktueller.AddDeleteZeile(2, 1);

          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

          // Kapitalabfindung

          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(3, 1);
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Gesamter Vertragswert,"));
          // Single-premium contracts remove row 1 of TabelleTod; all others remove row 2.
          if (_elProdHv.GewuenschteZahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6) l_tabelleAktueller.AddDeleteZeile(1, 1);
          else l_tabelleAktueller.AddDeleteZeile(2, 1);
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

        }
        else if (_elProdHv.IstDaxRente())
        {
          // The DAX variant follows the fund-linked one but has no RenFak or Sicherungskonzept
          // rows. Rows 8 and 4 both depend on the partially dynamic bonus pension (I).
          l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1c");
          l_infoGruppe.VariantenNrInReport = 5013;

          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(0, 1);

          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(8, 1);
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(4, 1);
          if (!_elProdHv.IstDynamischeUeberschussrente_H()) l_tabelleAktueller.AddDeleteZeile(3, 1);

          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

          // Kapitalabfindung

          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(3, 1);
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Gesamter Vertragswert,"));
          if (_elProdHv.GewuenschteZahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6) l_tabelleAktueller.AddDeleteZeile(1, 1);
          else l_tabelleAktueller.AddDeleteZeile(2, 1);
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
        }
        else if (_elProdHv.IstKonzeptTarif())
        {
          l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1d");
          l_infoGruppe.VariantenNrInReport = 5014;
          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(0, 1);
          // Row 12 goes when the capital from valuation reserves read before the branch is null,
          // and row 4 goes when the monthly pension from valuation reserves is null.
          if (kapZumAblauf6proz_BasisNutzen == null) l_tabelleAktueller.AddDeleteZeile(12, 1);
          // Rows 8, 7, 6 and 3 follow the guaranteed increase and the two surplus forms; rows 7
          // and 3 both depend on the bonus pension (I).
          if (!_elProdHv.HatGarantierteRentensteigerung()) l_tabelleAktueller.AddDeleteZeile(8, 1);
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(7, 1);
          if (!_elProdHv.IstDynamischeUeberschussrente_H()) l_tabelleAktueller.AddDeleteZeile(6, 1);
          if (versWertErlebenBasis == null) l_tabelleAktueller.AddDeleteZeile(4, 1);
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(3, 1);
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

          // Kapitalabfindung

          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(3, 1);
          // Konzept and classic pension tariffs label this value Rückkaufswert; fund-linked and
          // DAX tariffs label it Vertragswert.
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Gesamter Rückkaufswert,"));
          // TarifEndung(_elProdHv, 1) is compared with fixed numbers. For value 1 only one of rows
          // 9 and 10 goes, chosen by single premium; for any other value both go.
          if (TarifEndung(_elProdHv, 1) == 1)
          {
            if (_elProdHv.GewuenschteZahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
              l_tabelleAktueller.AddDeleteZeile(9, 1);
            else l_tabelleAktueller.AddDeleteZeile(10, 1);
          }
          else l_tabelleAktueller.AddDeleteZeile(9, 2);
          // Row 8 stays only for a Comfort pension.
          if (!_elProdHv.IstComfortRente())
          {
            l_tabelleAktueller.AddDeleteZeile(8, 1);
          }
          if (TarifEndung(_elProdHv, 1) == 5 && hvToEpRisikoTodKap_Az == null && hvToEpRisikoKap_Az == null) l_tabelleAktueller.AddDeleteZeile(7, 1);
          // Only value 5 keeps rows 0 to 6, minus rows 5 and 4 when their surplus form is absent.
          // Every other value deletes the seven rows starting at row 0.
          if (TarifEndung(_elProdHv, 1) == 5)
          {
            if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(5, 1);
            if (!_elProdHv.IstDynamischeUeberschussrente_H()) l_tabelleAktueller.AddDeleteZeile(4, 1);
          }
          else l_tabelleAktueller.AddDeleteZeile(0, 7);
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
        }
        else
        {
          // The classic variant covers every pension tariff not caught by the fund-linked, DAX or
          // Konzept tests.
          l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1a");
          l_infoGruppe.VariantenNrInReport = 5011;
          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;
          l_tabelleAktueller.AddDeleteSpalte(0, 1);
          // Rente
          if (_elProdHv.IstSofortbeginnendeRente()) l_tabelleAktueller.AddDeleteZeile(10, 6);
          else
          {
            // Reached only for a deferred pension; an immediate one drops rows 10 to 15 in a
            // single call. Here row 14 goes when the reserve capital is null, and exactly one of
            // rows 12 and 13 goes: row 13 without InvestBonus, row 12 with it.
            if (kapZumAblauf6proz_BasisNutzen == null) l_tabelleAktueller.AddDeleteZeile(14, 1);
            if (!_elProdHv.HatInvestBonus()) l_tabelleAktueller.AddDeleteZeile(13, 1);
            else l_tabelleAktueller.AddDeleteZeile(12, 1);
          }
          // Rows 9, 8 and 7 follow the guaranteed increase and the two surplus forms. Row 4 also
          // depends on the bonus pension (I), and row 5 goes when the monthly pension from
          // reserves is null.
          if (!_elProdHv.HatGarantierteRentensteigerung()) l_tabelleAktueller.AddDeleteZeile(9, 1);
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(8, 1);
          if (!_elProdHv.IstDynamischeUeberschussrente_H()) l_tabelleAktueller.AddDeleteZeile(7, 1);
          // Row 6 goes only for an immediate pension without the bonus pension (I).
          if (_elProdHv.IstSofortbeginnendeRente() && !_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(6, 1);
          if (versWertErlebenBasis == null) l_tabelleAktueller.AddDeleteZeile(5, 1);
          if (!_elProdHv.IstTeildynamischeBonusrente_I()) l_tabelleAktueller.AddDeleteZeile(4, 1);
          // Rows 2 and 3 exclude each other for a deferred pension: with InvestBonus row 3 stays,
          // without it row 2 stays. An immediate pension loses both.
          if (_elProdHv.IstSofortbeginnendeRente() || !_elProdHv.HatInvestBonus()) l_tabelleAktueller.AddDeleteZeile(3, 1);
          if (_elProdHv.IstSofortbeginnendeRente() || _elProdHv.HatInvestBonus()) l_tabelleAktueller.AddDeleteZeile(2, 1);
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

          // Kapitalabfindung

          bool l_hasRows = false;
          // l_deleteRowCnt starts at 12 and is lowered by the number of rows each deletion call
          // removes. When it reaches 0, the whole TabelleTod is dropped through DeleteObj.
          // l_hasRows records whether TarifEndung value 4 or 1 left a row in place.
          int l_deleteRowCnt = 12;
          l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
          l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

          l_tabelleAktueller.AddDeleteSpalte(3, 1);
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Ruecktext", "Gesamter Rückkaufswert,"));
          // Row 11 stays only for TarifEndung value 4.
          if (TarifEndung(_elProdHv, 1) != 4)
          {
            l_tabelleAktueller.AddDeleteZeile(11, 1);
            l_deleteRowCnt--;
          }
          else l_hasRows = true;
          // Value 1 keeps one of rows 9 and 10, chosen by payment mode, and counts as having rows.
          // Other values remove both rows and lower the counter by 2.
          if (TarifEndung(_elProdHv, 1) != 1)
          {
            l_tabelleAktueller.AddDeleteZeile(9, 2);
            l_deleteRowCnt = l_deleteRowCnt - 2;
          }
          else
          {
            if (_elProdHv.GewuenschteZahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6) l_tabelleAktueller.AddDeleteZeile(9, 1);
            else l_tabelleAktueller.AddDeleteZeile(10, 1);
            l_hasRows = true;
            l_deleteRowCnt--;
          }
          // If neither value 4 nor 1 applied, rows 7 and 8 are removed as well. Otherwise only
          // values 5 and 6 keep row 7.
          if (!l_hasRows)
          {
            // Klassik, welche Version auch immer
            l_tabelleAktueller.AddDeleteZeile(7, 2);
            l_deleteRowCnt = l_deleteRowCnt - 2;
          }
          else
          {
            if (TarifEndung(_elProdHv, 1) != 5 && TarifEndung(_elProdHv, 1) != 6)
            {
              l_tabelleAktueller.AddDeleteZeile(7, 1);
              l_deleteRowCnt--;
            }
          }

          // Values 5 and 6 keep the upper block, trimmed by surplus form. Value 6 also loses rows
          // 3, 4 and 1, while value 5 loses row 0. Other values delete the seven rows starting at
          // row 0.
          if (TarifEndung(_elProdHv, 1) == 5 || TarifEndung(_elProdHv, 1) == 6)
          {
            if (!_elProdHv.IstTeildynamischeBonusrente_I())
            {
              l_tabelleAktueller.AddDeleteZeile(6, 1);
              l_deleteRowCnt--;
            }
            if (!_elProdHv.IstDynamischeUeberschussrente_H())
            {
              l_tabelleAktueller.AddDeleteZeile(5, 1);
              l_deleteRowCnt--;
            }
            if (TarifEndung(_elProdHv, 1) == 6)
            {
              l_tabelleAktueller.AddDeleteZeile(3, 2);
              l_deleteRowCnt = l_deleteRowCnt - 2;
            }
            if (TarifEndung(_elProdHv, 1) == 6)
            {
              l_tabelleAktueller.AddDeleteZeile(1, 1);
            }
            else
            {
              l_tabelleAktueller.AddDeleteZeile(0, 1);
            }
            // This decrement counts the single row removed by whichever of the two calls above
            // ran.
            l_deleteRowCnt--;
          }
          else
          {
            l_tabelleAktueller.AddDeleteZeile(0, 7);
            l_deleteRowCnt = l_deleteRowCnt - 7;
          }

          // Example for TarifEndung 2: 12, minus 1 for row 11, minus 2 for rows 9 and 10, minus 2
          // for rows 7 and 8, minus 7 for rows 0 to 6, gives 0, so the table is removed. For value
          // 4 the count ends at 2 and the table stays.
          if (l_deleteRowCnt == 0)
          {
            l_tabelleAktueller.DeleteObj = true;
          }
          l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
        }
      }
      // \\\\\\\\\\\\\\\\\
      //    LV:2.1f     \\
      // \\\\\\\\\\\\\\\\\

      else if (_elProdHv.IstLebensversicherung())
      {
        // Life insurance uses variant 2.1f. InvestBonus decides whether row 3 or row 2 of
        // TabelleErleben goes.
        l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1f");
        l_infoGruppe.VariantenNrInReport = 5016;

        l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

        l_tabelleAktueller.AddDeleteSpalte(0, 1);
        if (_elProdHv.HatInvestBonus()) l_tabelleAktueller.AddDeleteZeile(3, 1);
        else l_tabelleAktueller.AddDeleteZeile(2, 1);

        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

        // Kapitalabfindung

        l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

        l_tabelleAktueller.AddDeleteSpalte(3, 1);
        // KapTZ, RenteRZ and KapRZ are filled only when the matching risk component is set, using
        // versEnde_Datum. Otherwise row 5, or rows 3 and 4, are removed.
        if (hvToEpRisikoKap_Az != null) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapTZ", GarantierteTodesfallleistung(hvToEpRisikoKap_Az, 0, versEnde_Datum) + " EUR"));
        else l_tabelleAktueller.AddDeleteZeile(5, 1);
        if (hvToEpRisikoTodKap_Az != null)
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteRZ", GarantierteRenteMtl(hvToEpRisikoTodKap_Az, 0, versEnde_Datum) + " EUR"));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapRZ", GarantierteTodesfallleistung(hvToEpRisikoTodKap_Az, 1, versEnde_Datum) + " EUR"));
        }
        else l_tabelleAktueller.AddDeleteZeile(3, 2);
        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

      }
      // \\\\\\\\\\\\\\\\\
      //    BUV:2.1e    \\
      // \\\\\\\\\\\\\\\\\

      else if (_elProdHv is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung)
      {
        // Disability products use variant 2.1e. A Comfort product adds a fixed marker text, and
        // all others get an empty one.
        l_infoGruppe = new BT_DruckInfoGruppen("AV_2.1e");
        l_infoGruppe.VariantenNrInReport = 5015;

        l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleErleben");
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

        l_tabelleAktueller.AddDeleteSpalte(0, 1);

        // Comfort-Hinweis
        if (_hvProd.IstComfortBU()) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Comfort", "(Comfort-Schutz)"));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Comfort", ""));

        // Only an IBU keeps rows 8 and 9 and gets Fondsguthaben in whole euros. For an IBU the
        // TabelleTod below keeps its body; other disability products drop that table entirely.
        if (!_elProdHv.IstIbu()) l_tabelleAktueller.AddDeleteZeile(8, 2);
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Fondsguthaben", FondsguthabenBeiVertragsablauf(_hvProd).ToString("N0")));

        // A guaranteed pension increase removes row 6; otherwise row 7 goes, so one of the two
        // always remains.
        if (_elProdHv.HatGarantierteRentensteigerung()) l_tabelleAktueller.AddDeleteZeile(6, 1);
        else l_tabelleAktueller.AddDeleteZeile(7, 1);

        // Row 5 stays only for an SBU whose surplus before benefit is the bonus pension. Row 4
        // goes for every SBU. Row 3 and BonRente depend on the bonus pension alone.
        if (!_elProdHv.IstSbu() || UeberschussVerwendungVorLeistung(_elProdHv) != DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Bonusrente_10)
          l_tabelleAktueller.AddDeleteZeile(5, 1);

        if (_elProdHv.IstSbu()) l_tabelleAktueller.AddDeleteZeile(4, 1);
        if (UeberschussVerwendungVorLeistung(_elProdHv) != DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Bonusrente_10) l_tabelleAktueller.AddDeleteZeile(3, 1);
        else
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BonRente", _elProdHv.GetVersicherungssummeOderLeistungWert(DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.PraemienHoechsterTart).ToString("N2")));
        }

        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

        // Tabelle zweiter Absatz selbst berechnen

        l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleTod");
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

        if (!_elProdHv.IstIbu()) l_tabelleAktueller.DeleteObj = true;
        else l_tabelleAktueller.AddDeleteSpalte(3, 1);
        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
      }

      // \\\\\\\\\\\\\\\\\
      //      W_RT      \\
      // \\\\\\\\\\\\\\\\\

      if (l_infoGruppe != null)
      {
        // Filled for whichever model-calculation group was built, using the same year index and
        // GetSzenario() as the lookups above.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarSteigerung", (_elProdHv.GetRentensteigerung()??0).ToString("N1")));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("IProz", m_lebenDruck.ProzentsatzFondsanteile(_hvProd, GetSzenario())));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapGes", GesamteKapitalabfindungMitBwr(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapUeb", KapitalabfindungAusUeberschuessen(_hvProd, GetSzenario())));
        // GarantierteKapitalabfindung and KapitalzahlungAusBewertungsreserven may return the text
        // NULL, which prints as 0. Each is called twice, once for the test and once for the value.
        if (GarantierteKapitalabfindung(_hvProd, HV_gebrochenesVersJahrDrucken) == "NULL") l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapGar", "0"));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapGar", GarantierteKapitalabfindung(_hvProd, HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapSUEB", SchlussUeberschussKapital(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        if (KapitalzahlungAusBewertungsreserven(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken) == "NULL") l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapBWR", "0"));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("KapBWR", KapitalzahlungAusBewertungsreserven(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));

        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteGes", GesamteRenteMtlMitBwr(_hvProd, HV_gebrochenesVersJahrDrucken, GetSzenario(), 2)));
        decimal? l_betragMonatsnen6proz = SucheBetragDecimal(_hvProd, HV_gebrochenesVersJahrDrucken, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschuss_144, GetSzenario());
        decimal? l_betragMonatsnenUeb6proz = SucheBetragDecimal(_hvProd, HV_gebrochenesVersJahrDrucken, DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheTeildynamische_177, GetSzenario());
        // RenteUeb is the surplus pension minus its partially dynamic part, with nulls read as 0.
        // For example, 120.50 minus 20.00 prints 100.50.
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteUeb", ((l_betragMonatsnen6proz??0) - (l_betragMonatsnenUeb6proz??0)).ToString("N2")));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_hvProd, HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteSUEB", SchlussUeberschussRente(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteBWR", RenteMtlAusBewertungsreserven(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteTeil", TeildynamischeBonusrente(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("LeistTod", GarantierteTodesfallleistungAusVsol(_elProdHv)));
        // Both branches add the same three survivor-pension names with the same calls; only their
        // order in VariablenListe differs.
        if (_elProdHv.IstKonzeptTarif())
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GesHinter", HinterbliebenenrenteMonatlichGesamt(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("UebHinter", HinterbliebenenrenteMonatlichAusUeberschuss(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarHinter", HinterbliebenenrenteMonatlichGarantiert(_hvProd, HV_gebrochenesVersJahrDrucken)));
        }
        else
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GesHinter", HinterbliebenenrenteMonatlichGesamt(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarHinter", HinterbliebenenrenteMonatlichGarantiert(_hvProd, HV_gebrochenesVersJahrDrucken)));
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("UebHinter", HinterbliebenenrenteMonatlichAusUeberschuss(_hvProd, GetSzenario(), HV_gebrochenesVersJahrDrucken)));
        }

        m_variantenListe.Add(l_infoGruppe);
      }

      // \\\\\\\\\\\\\
      // BUZ-Tabelle
      // \\\\\\\\\\\\\

      if (_hvProd.GetBUZen(_vp).Count() > 0)
      {

        // AV_BUZ is built only when the product has at least one BUZ for _vp, and it uses its own
        // spacing.
        l_infoGruppe = new BT_DruckInfoGruppen("AV_BUZ");
        l_infoGruppe.VariantenNrInReport = 5049;
        l_infoGruppe.Abstand = BT_BausteinAbstand.Zahlen5;

        l_tabelleAktueller = new BT_DruckInfoErweitert("TabelleBUZ");
        l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

        // The BU pension component is the first one found among R, Ra, Rd and RR, in that order.
        // Each getter is called once for the test and again for the value.
        DM.Bipro.Leben.BT_ArbeitskraftAbsicherung l_elProdBu = null;

        // BU-Rentengruppe einfuegen

        if (_hvProd.GetBuzRenteR(_vp) != null)
        {
          l_elProdBu = _hvProd.GetBuzRenteR(_vp);
        }
        else if (_hvProd.GetBuzRenteRa(_vp) != null)
        {
          l_elProdBu = _hvProd.GetBuzRenteRa(_vp);
        }
        else if (_hvProd.GetBuzRenteRd(_vp) != null)
        {
          l_elProdBu = _hvProd.GetBuzRenteRd(_vp);
        }
        else if (_hvProd.GetBuzRenteRR(_vp) != null)
        {
          l_elProdBu = _hvProd.GetBuzRenteRR(_vp);
        }

        // Without any BU pension component, rows 3 to 7 are removed in one call.
        if (l_elProdBu != null)
        {

          // Values in this block come from the chosen BU component l_elProdBu, not from _elProdHv.
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("WertAbsicherung", WertDerAbsicherungFuerEp(l_elProdBu).ToString("N2")));

          // Row 6 stays only when the surplus before benefit is the bonus pension.
          if (UeberschussVerwendungVorLeistung(l_elProdBu) == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Bonusrente_10)
          {
            l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("BonRente", l_elProdBu.GetVersicherungssummeOderLeistungWert(DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.PraemienHoechsterTart).ToString("N2")));
          }
          else l_tabelleAktueller.AddDeleteZeile(6, 1);

          // Rente bei gleichbleibenden Beiträgen
          if (_hvProd.HatBuzRd(_vp))
          {
            // With Rd, row 3 goes and GarSteigerung is read, with one decimal, from the first
            // guaranteed increase of the guaranteed-pension entry. Without a usable value the text
            // "Fehler Rd" is printed. Without Rd, rows 4 and 5 go.
            l_tabelleAktueller.AddDeleteZeile(3, 1);
            DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung l_vsol = l_elProdBu.VersicherungssummeOderLeistung.Where(_vs =>
            _vs.ArtID == DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).FirstOrDefault();
            // second condition has to be=> already checked in 'IstBURd'
            if (l_vsol != null && l_vsol.ArtID == DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && l_vsol.GarantierteErhoehung.Count > 0 && l_vsol.GarantierteErhoehung[0].Wert != null)
            {
              l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarSteigerung", (l_vsol.GarantierteErhoehung[0].Wert??0).ToString("N1")));
            }
            else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("GarSteigerung", "Fehler Rd"));
          }
          else
          {
            l_tabelleAktueller.AddDeleteZeile(4, 2);
          }

          // Alter

          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("AlterR", l_elProdBu.Endalter.ToString()));

          // Wert einsetzen
          decimal l_versRenteValue = l_elProdBu.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
          DM.Bipro.Datentypen.BT_ST_Zahlungsweise.PraemienHoechsterTart);

          // RenteR is the guaranteed pension of the BU component at the highest-premium payment
          // mode, with two decimals.
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("RenteR", l_versRenteValue.ToString("N2")));
        }
        else l_tabelleAktueller.AddDeleteZeile(3, 5);

        // BU Rentengruppe Ende

        // Beitragsbefreiungabsicherung einfuegen

        DM.Bipro.Leben.BT_ArbeitskraftAbsicherung l_elProdBb = null;

        // B is preferred over Bp when choosing l_elProdBb.
        if (_hvProd.GetBeitragsbefreiungB(_vp) != null)
        {
          l_elProdBb = _hvProd.GetBeitragsbefreiungB(_vp);
        }
        else
        {
          if (_hvProd.GetBeitragsbefreiungBp(_vp) != null)
          {
            l_elProdBb = _hvProd.GetBeitragsbefreiungBp(_vp);
          }
        }

        // BB-Rentengruppe einfuegen
        if (l_elProdBb != null)
        {
          // The row choice tests Bp directly. A product with both B and Bp therefore removes row 1
          // and gets Proz, while AlterB comes from B.
          if (_hvProd.GetBeitragsbefreiungBp(_vp) != null)
          {
            l_tabelleAktueller.AddDeleteZeile(1, 1);

            l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Proz", _elProdHv.DynamikProzentWert()));
          }
          else
          {
            l_tabelleAktueller.AddDeleteZeile(2, 1);
          }
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("AlterB", l_elProdBb.Endalter.ToString()));
        }
        else
        {
          // Without any premium-waiver component, rows 1 and 2 go.
          l_tabelleAktueller.AddDeleteZeile(1, 2);
        }

        // Baustein einfügen

        if (_hvProd.HatBuzC())
        {
          // Comfort is set in both cases, so the name always exists in this group.
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Comfort", "(Comfort-Schutz)"));
        }
        else
        {
          l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Comfort", ""));
        }
        l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);
        m_variantenListe.Add(l_infoGruppe);
      }

      // Gemeinsam

      l_infoGruppe = new BT_DruckInfoGruppen("AV_0002x");
      // AV_0002x carries the surplus texts and a TabDaten table shaped by the tariff kind and the
      // number of supplementary insurances.
      l_infoGruppe.VariantenNrInReport = 5040;
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", UeberschussVerwendungVorLeistungAsString(_hvProd, _elProdHv, null)));
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("UeberschussNR", UeberschussVerwendungNachLeistungAsString(_elProdHv)));
      l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("UebZvs", UeberschussVerwendungVorLeistungZvsAsString(_hvProd, false)));

      l_tabelleAktueller = new BT_DruckInfoErweitert("TabDaten");
      l_tabelleAktueller.ZusatzInfo = BT_BausteinZusatzInfo.VarianteAktiv | BT_BausteinZusatzInfo.MitErlaeuterungstexten;

      int l_anzahlZusatzbausteine = _hvProd.GetZusatzVersicherungen().Count();
      // Row 6 stays only for a deferred contract with InvestBonus, or with a Konzept, DAX or
      // fund-linked tariff.
      if (_elProdHv.IstSofortbeginnendeRente()) l_tabelleAktueller.AddDeleteZeile(6, 1);
      else if (!_elProdHv.HatInvestBonus() && !_elProdHv.IstKonzeptTarif() && !_elProdHv.IstDaxRente() && !_elProdHv.IstFondsgebunden())
        l_tabelleAktueller.AddDeleteZeile(6, 1);
      // ZVSText is singular for one supplement and plural for more. Without any supplement, row 5
      // goes.
      if (l_anzahlZusatzbausteine > 0)
      {
        if (l_anzahlZusatzbausteine > 1) l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("ZVSText", "Zusatzversicherungen:"));
        else l_infoGruppe.VariablenListe.Add(new BT_DruckVarWert("ZVSText", "Zusatzversicherung:"));
      }
      else l_tabelleAktueller.AddDeleteZeile(5, 1);

      // wenn Rententarif -> Zulagenkorrekturberechnung löschen, 
      // weil zulagen bei Rente eine Steuergutschrift bei monatl Ende auszahlung ist        
      if (_hvProd.IstRententarif())
      {
        // This test reads _hvProd, while the model-calculation branches read _elProdHv. For
        // pension tariffs row 4 goes. With no supplements rows 2 and 3 go and two column widths
        // are set; otherwise rows 0 and 1 go.
        l_tabelleAktueller.AddDeleteZeile(4, 1);

        // Sofern keine Zusatzbausteine enthalten sind: Zeile 1 und 2 nicht löschen, weil 
        // Zeile 0 die Überschrift 'Zusatzversicherung(en): - hier: 'keine'
        if (l_anzahlZusatzbausteine == 0)
        {
          l_tabelleAktueller.SpaltenSetzen = true;
          l_tabelleAktueller.AddDeleteZeile(2, 2);
          // The two widths add up to 2000; the non-pension branch below registers a single width
          // of 1700.
          l_tabelleAktueller.AddListSpaltenBreite(0, 350);
          l_tabelleAktueller.AddListSpaltenBreite(1, 1650);
        }
        else
        {
          l_tabelleAktueller.AddDeleteZeile(0, 2);
        }

      }
      else
      {

        // Sofern keine Zusatzbausteine enthalten sind: Spalte. Balken berechnen d.h. 
        // zweite Spalte nicht löschen, bzw erste Spalte löschen wenns schon mehr als 1 BS gibt
        if (l_anzahlZusatzbausteine == 0)
        {
          // For other tariffs without supplements, column 0 is dropped and width 1700 is
          // registered for index 0. In every non-pension case rows 0 to 3 are then removed.
          l_tabelleAktueller.SpaltenSetzen = true;
          l_tabelleAktueller.AddDeleteSpalte(0, 1);
          l_tabelleAktueller.AddListSpaltenBreite(0, 1700);
        }
        // unwichtige Zeilen löschen.
        l_tabelleAktueller.AddDeleteZeile(0, 4);
      }

      // Adds the TabDaten table to AV_0002x before the group joins m_variantenListe.
      l_infoGruppe.AddGruppeelemente(l_tabelleAktueller);

      m_variantenListe.Add(l_infoGruppe);

      #endregion

      #region Anhang
      // Infogruppe/Baustein-Nummer
      l_infoGruppe = new BT_DruckInfoGruppen("AV_0003");
      // AV_0003 opens an appendix group. The blocks added by the next call join it, and the last
      // of them closes it.
      l_infoGruppe.VariantenNrInReport = 5050;
      l_infoGruppe.ErsterBausteinInGruppe = true;
      l_infoGruppe.AnGruppeAnhaengen = true;
      m_variantenListe.Add(l_infoGruppe);
            
      // The appendix form depends on WeitereZusageform: without guaranteed interest V1_1 is used,
      // otherwise V1_2 with an extra false argument.
      if(BavProdukt().BAV.WeitereZusageform == DM.Zendelio.Leben.BT_ST_WeitereZusageform.ohne_Garantieverzinsung)
        Anhaengen_BausteinBT000_V1_1(BavProdukt(), 9);
      else
        Anhaengen_BausteinBT000_V1_2(BavProdukt(), 9,
         false );
      // Last() is the entry the Anhaengen call appended last, or AV_0003 itself if it appended
      // nothing, so these two lines must directly follow that call.
      m_variantenListe.Last().AnGruppeAnhaengen = true;
      m_variantenListe.Last().LetzterBausteinInGruppe = true;


      // Only commitments without guaranteed interest get the further groups AV_0004 and AV_0005,
      // each opened as the first block of its own group.
      if (BavProdukt().BAV.WeitereZusageform == DM.Zendelio.Leben.BT_ST_WeitereZusageform.ohne_Garantieverzinsung)
      {
        // Infogruppe/Baustein-Nummer
        l_infoGruppe = new BT_DruckInfoGruppen("AV_0004");
        l_infoGruppe.VariantenNrInReport = 5060;
        l_infoGruppe.ErsterBausteinInGruppe = true;
        l_infoGruppe.AnGruppeAnhaengen = true;
        m_variantenListe.Add(l_infoGruppe);

        Anhaengen_Baustein_BT000_xx2(BavProdukt(),
            true,
            9, true);

        // Closes the AV_0004 group on the entry appended last by Anhaengen_Baustein_BT000_xx2.
        m_variantenListe.Last().LetzterBausteinInGruppe = true;

        // Infogruppe/Baustein-Nummer
        l_infoGruppe = new BT_DruckInfoGruppen("AV_0005");
        l_infoGruppe.VariantenNrInReport = 5070;
        l_infoGruppe.ErsterBausteinInGruppe = true;
        l_infoGruppe.AnGruppeAnhaengen = true;
        m_variantenListe.Add(l_infoGruppe);

        // AV_0005 is filled by Anhaengen_BausteinBT000_xx3 with the same arguments as the call for
        // AV_0004.
        Anhaengen_BausteinBT000_xx3(BavProdukt(),
        true,
        9, true);

      }

      #endregion
    }
  }

}
