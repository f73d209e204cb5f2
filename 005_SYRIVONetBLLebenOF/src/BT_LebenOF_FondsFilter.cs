/*
 * Builds the input-field tree for choosing individual funds in a life product's main insurance,
 * and writes the entered values back into its fund portfolio. GetEinzelfondsdepotFilterEfis is the
 * entry point: for a single-fund portfolio it may preset a first fund and then builds the depot
 * display, and for any other portfolio type it drops the investment portfolio.
 * FondsZeileHinzufuegen builds one fund row per index: a heading group, optional filter fields,
 * the fund choice and a percentage field capped by the earlier rows. EinzelneFondsanteilePADSetzen
 * works the other way, copying each row's entries into the portfolio share at the same position
 * and removing rows whose delete button is present. GetEfiSchluessel and GetIndexZuPADSchluessel
 * map row indexes 0 to 9 to their keys and back.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
  public partial class BT_LebenOF
  {
    /// <summary>
    /// fügt eine Fondszeile hinzu
    /// </summary>
    /// <param name="_efi"></param>
    /// <param name="_fp"></param>
    /// <param name="_index"></param>
    /// <param name="_fondsInfo"></param>
    /// <param name="_pruefen"></param>
    /// <param name="_lebenProdukt"></param>
    private void FondsZeileHinzufuegen(BT_ErfassungsfeldInfo _efi, BT_FondsPortfolio _fp, int _index, BT_FondsInfo _fondsInfo, bool _pruefen, BT_Produkt _lebenProdukt)
    {
      // Without a product or a main insurance the method returns early and _efi stays unchanged.
      if (_lebenProdukt == null)
        return;
      BT_Elementarprodukt hauptversicherung = _lebenProdukt.GetHauptVersicherung();
      if (hauptversicherung == null)
        return;

      // Each row gets its own heading group, and its text counts from one. For example, _index 2
      // gives key "ProfiAuswahlDepotZeile2" and text "3. Fonds". An index above 9 gets a null key.
      BT_ErfassungsfeldInfo eFuehrung = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe(GetEfiSchluessel(_index), string.Format("{0}. Fonds", _index + 1));
      _efi.Add(eFuehrung);
      // Appends one empty share when no entry exists at _index. It ends up at _index only when the
      // list held exactly _index entries.
      if (_fp.FondsAnteil.ElementAtOrDefault(_index) == null)
        _fp.FondsAnteil.Add(new BT_FondsAnteil());

      int? elementfondsidpflicht = BT_PadFondsauswahlInfo.GetFondsnummer(_fp, _index);
      // A row that already has a stored fund number gets a bold heading.
      if (elementfondsidpflicht.HasValue)
      {
        eFuehrung.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
      }

      // Starts empty so that, when no matching share is found, the single-candidate preset below
      // is skipped.
      List<BT_AuswahlEintrag<int?>> fundAuswahl = new List<BT_AuswahlEintrag<int?>>();
      BT_FondsAnteil fa = GetEntsprechendenFondsanteil(_fp, _index);
      if (fa != null)
      {
        fundAuswahl = _fondsInfo.EinzelfondsPADListe(hauptversicherung, AktuellerBenutzer, fa, true);
      }

      // The filter fields and the automatic preset appear only when the user lacks the tariff
      // access L_FondsfilterungSperren.
      if (!BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren, AktuellerBenutzer))
      {
        // When the filters leave exactly one fund, it is stored at once, so the filter fields and
        // the choice field built next already see it.
        if (fundAuswahl.Count == 1)
        {
          BT_AuswahlEintrag<int?> auswahl = fundAuswahl.FirstOrDefault();
          if (auswahl != null)
            BT_PadFondsauswahlInfo.Set(auswahl.Schluessel, _fp, _index, AktuellerBenutzer, _lebenProdukt);
        }

        // The five filter fields become children of the row heading and are shown in the order of
        // these calls.
        FuegeKategorieEfiHinzu(hauptversicherung, _fp, _fondsInfo, _index, eFuehrung, AktuellerBenutzer);
        FuegeRegionEfiHinzu(hauptversicherung, _fp, _fondsInfo, _index, eFuehrung, AktuellerBenutzer);
        FuegeBesonderheitEfiHinzu(hauptversicherung, _fp, _fondsInfo, _index, eFuehrung, AktuellerBenutzer);
        FuegeRatingEfiHinzu(hauptversicherung, _fp, _fondsInfo, _index, eFuehrung, AktuellerBenutzer);
        FuegeFondsrisikoklasseEfiHinzu(hauptversicherung, _fp, _fondsInfo, _index, eFuehrung, AktuellerBenutzer);
      }

      BT_ErfassungsfeldInfo<int?> efPadFondsauswahl = new BT_ErfassungsfeldInfo<int?>()
      {
        Schluessel = "PadFondsauswahl",
        AnzeigeText = "Fonds",
        PflichtFeld = true,
        UpdateNoetig = true,
        StandardWert = null,
      };

      // The share and the candidate list are read again after the possible Set above, so the
      // choice field reflects the current state.
      fa = GetEntsprechendenFondsanteil(_fp, _index);
      if (fa != null)
      {
        efPadFondsauswahl.AuswahlListe = _fondsInfo.EinzelfondsPADListe(hauptversicherung, AktuellerBenutzer, fa, true);
      }
      int? aktuellerFonds = BT_PadFondsauswahlInfo.GetFondsnummer(_fp, _index);
      // A stored fund that is no longer in the filtered list is replaced by the first entry, which
      // is also stored. If the list is empty, only the field value becomes null. Otherwise the
      // stored value is shown as is, even when it is null.
      if (efPadFondsauswahl.AuswahlListe != null && aktuellerFonds.HasValue && !efPadFondsauswahl.AuswahlListe.Any(_f => _f.Schluessel == aktuellerFonds))
      {
        BT_AuswahlEintrag<int?> auswahl = efPadFondsauswahl.AuswahlListe.FirstOrDefault();
        if (auswahl != null)
        {
          efPadFondsauswahl.Wert = auswahl.Schluessel;
          BT_PadFondsauswahlInfo.Set(efPadFondsauswahl.Wert, _fp, _index, AktuellerBenutzer, _lebenProdukt);
        }
        else
          efPadFondsauswahl.Wert = null;
      }
      else
      {
        efPadFondsauswahl.Wert = aktuellerFonds;
      }
      // With the filters active and a single candidate, the field becomes display-only and is
      // forced to that fund.
      if (!BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren, AktuellerBenutzer) && efPadFondsauswahl.AuswahlListe.Count == 1)
      {
        efPadFondsauswahl.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        BT_AuswahlEintrag<int?> auswahl = efPadFondsauswahl.AuswahlListe.FirstOrDefault();
        if (auswahl != null)
          efPadFondsauswahl.Wert = auswahl.Schluessel;
      }
      // An empty result drops the list and the value and shows a notice in their place.
      if (efPadFondsauswahl.AuswahlListe.Count() == 0)
      {
        efPadFondsauswahl.AuswahlListe = null;
        efPadFondsauswahl.Wert = null;
        efPadFondsauswahl.AddHinweis("In dieser Filtereinstellung konnte kein Fonds gefunden werden!");
      }
      eFuehrung.Add(efPadFondsauswahl);

      BT_ErfassungsfeldInfo<int?> efFondsanteil = FuegeFondsanteilEfiHinzu(_fp, _index);

      // maximal mögliche Prozentzahl für Fonds errechnen
      int max = 100;
      // The cap is 100 minus the whole-number percentages of all earlier rows; later rows are
      // ignored. For example, with rows of 40 and 35 and _index 2, max is 100 − 40 − 35 = 25.
      for (int i = 0; i < _fp.FondsAnteil.Count; i++)
      {
        if ((i >= _index))
          break;
        max = max - (int)(_fp.FondsAnteil[i].Prozentsatz ?? 0);
      }
      // The cap is applied only when it is not below the field's minimum; otherwise the field's
      // existing maximum stays.
      if (max >= efFondsanteil.Min)
      {
        efFondsanteil.Max = max;
      }

      // Prüfungen vornehmen
      if (_pruefen)
      {
        // Summe aller Fondsanteile muss 100% ergeben, wenn Fonds benutzt werden
        decimal pSumme = (_fp.FondsAnteil.Sum(_t => _t.Prozentsatz ?? 0));
        // The sum covers every row, including later ones, and any error is attached to this row's
        // percentage field. For example, shares of 60 and 30 sum to 90, so each checked row
        // reports the error.
        if (pSumme != 100)
        {
          efFondsanteil.AddMeldung(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, default(SYRIVO.Net.Global.Meldung.BT_ST_Meldung), SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerPADSumme100Prozent));
        }
      }
      eFuehrung.Add(efFondsanteil);

      // The fund-count field and the filter reset are added only without the filtering lock, and
      // after the percentage field.
      if (!AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren))
      {
        FuegeFondsanzahlEfiHinzu(eFuehrung, efPadFondsauswahl);
        FuegeFondsfilterZuruecksetzenHinzu(_index, eFuehrung);
      }
    }

    /// <summary>
    /// setzt aus den Infos die ausgewählten Einzelfondsanteile
    /// </summary>
    /// <param name="_lebenProdukt"></param>
    /// <param name="_erfassungInfo"></param>
    private void SetzeFondsanteilePADFilter(BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _erfassungInfo)
    {
      // Without a product or a main insurance nothing is written back.
      if (_lebenProdukt == null)
        return;
      if (_lebenProdukt.GetHauptVersicherung() == null)
        return;

      // Values are written back only when a professional selection depot exists and its PadInfo
      // supplies a portfolio.
      if (BT_PadInfo.ProfiAuswahlDepotVorhanden(_lebenProdukt))
      {
        BT_PadInfo padInfo = new BT_PadInfo(_lebenProdukt);
        if (padInfo.Pad != null)
          EinzelneFondsanteilePADSetzen(_lebenProdukt, _erfassungInfo, padInfo.Pad);
      }
    }

    /// <summary>
    /// setzt einzelne Fondsanteile
    /// </summary>
    /// <param name="_lebenProdukt"></param>
    /// <param name="_erfassungInfo"></param>
    /// <param name="fondsportfolio"></param>
    private void EinzelneFondsanteilePADSetzen(BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _erfassungInfo, BT_FondsPortfolio fondsportfolio)
    {
      // Each child of _erfassungInfo is treated as one fund row and is matched by position to the
      // share at the same index.
      BT_List<BT_FondsAnteil> fondsAnteile = fondsportfolio.FondsAnteil;
      int index = 0;
      List<BT_FondsAnteil> entfallendeFondsAnteile = new List<BT_FondsAnteil>();

      foreach (BT_ErfassungsfeldInfo infos in _erfassungInfo.KindInfos)
      {
        BT_FondsAnteil fondsAnteil = fondsAnteile.ElementAtOrDefault(index);
        // A row with no matching share gets a new empty share appended, so the setters below
        // always have an entry.
        if (fondsAnteil == null)
        {
          fondsAnteil = new BT_FondsAnteil();
          fondsportfolio.FondsAnteil.Add(fondsAnteil);
        }

        // The delete button is looked up by the row index. When it is present, the row's entries
        // are ignored and its share is marked for removal.
        BT_ErfassungsfeldInfo efButtonLoeschen = _erfassungInfo.KindInfos.SucheEfiMitAktualisiertenKindInfos(GetEfiSchluesselFuerButtonLoeschen(index), false);
        if (efButtonLoeschen != null)
        {
          entfallendeFondsAnteile.Add(fondsAnteil);
        }
        else
        {
          // Field keys select the setter: the risk class, fund choice and weighting are read as
          // numbers, the other filters as text, and unknown keys are ignored.
          foreach (BT_ErfassungsfeldInfo ef in infos.KindInfos)
          {
            if (ef.Schluessel == "AnlageKategorie")
              BT_AnlageKategorie.Set(ef.WertText(), fondsportfolio, index);
            else if (ef.Schluessel == "AnlageRegion")
              BT_AnlageRegion.Set(ef.WertText(), fondsportfolio, index);
            else if (ef.Schluessel == "AnlageBesonderheit")
              BT_AnlageBesonderheit.Set(ef.WertText(), fondsportfolio, index);
            else if (ef.Schluessel == "Rating")
              BT_Rating.Set(ef.WertText(), fondsportfolio, index);
            else if (ef.Schluessel == "Fondsrisikoklasse")
              BT_Fondsrisikoklasse.Set(ef.WertZahl(), fondsportfolio, index);
            else if (ef.Schluessel == "PadFondsauswahl")
              BT_PadFondsauswahlInfo.Set(ef.WertZahl(), fondsportfolio, index, AktuellerBenutzer, _lebenProdukt);
            else if (ef.Schluessel == "FondsGewichtung")
              BT_PadFondsanteilInfo.Set(ef.WertZahl(), fondsportfolio, index, AktuellerBenutzer.Rechte);
          }
        }
        // The index advances for deleted rows too, so the later rows stay aligned with their
        // shares.
        index += 1;
      }
      // Shares are removed only after the loop, because removing them earlier would shift the
      // positions used for matching.
      foreach (BT_FondsAnteil fondsAnteil in entfallendeFondsAnteile)
      {
        fondsportfolio.FondsAnteil.Remove(fondsAnteil);
      }
    }

    /// <summary>
    /// Liefert den Efi-Schlüssel zu einem Index
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    private static string GetEfiSchluessel(int _index)
    {
      // Only indexes 0 to 9 have a row key; any other index returns null.
      switch (_index)
      {
        case 0:
          return "ProfiAuswahlDepotZeile0";
        case 1:
          return "ProfiAuswahlDepotZeile1";
        case 2:
          return "ProfiAuswahlDepotZeile2";
        case 3:
          return "ProfiAuswahlDepotZeile3";
        case 4:
          return "ProfiAuswahlDepotZeile4";
        case 5:
          return "ProfiAuswahlDepotZeile5";
        case 6:
          return "ProfiAuswahlDepotZeile6";
        case 7:
          return "ProfiAuswahlDepotZeile7";
        case 8:
          return "ProfiAuswahlDepotZeile8";
        case 9:
          return "ProfiAuswahlDepotZeile9";
      }
      return null;
    }

    /// <summary>
    /// Liefert zum Efi-Schlüssel den Index
    /// </summary>
    /// <param name="_schluessel"></param>
    /// <returns></returns>
    public static int GetIndexZuPADSchluessel(string _schluessel)
    {
      // This is the reverse of GetEfiSchluessel. "Einzelfondsdepotzeile" also maps to 0, and any
      // unknown key falls through to 0, so it looks the same as the first row.
      switch (_schluessel)
      {
        case "Einzelfondsdepotzeile":
        case "ProfiAuswahlDepotZeile0":
          return 0;
        case "ProfiAuswahlDepotZeile1":
          return 1;
        case "ProfiAuswahlDepotZeile2":
          return 2;
        case "ProfiAuswahlDepotZeile3":
          return 3;
        case "ProfiAuswahlDepotZeile4":
          return 4;
        case "ProfiAuswahlDepotZeile5":
          return 5;
        case "ProfiAuswahlDepotZeile6":
          return 6;
        case "ProfiAuswahlDepotZeile7":
          return 7;
        case "ProfiAuswahlDepotZeile8":
          return 8;
        case "ProfiAuswahlDepotZeile9":
          return 9;
      }
      return 0;
    }

    /// <summary>
    /// Erstellt das erste Erfassungsfeld info inkl. typischer Einstellungen für den Fondsfilter
    /// </summary>
    /// <param name="_lebenProdukt"></param>
    /// <param name="_pruefen"></param>
    /// <param name="_voreinstellungen"></param>
    /// <returns></returns>
    public BT_ErfassungsfeldInfo GetEinzelfondsdepotFilterEfis(BT_Produkt _lebenProdukt,
      BT_FondsInfo _fondsInfo,
      bool _pruefen = false,
      List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
    {
      // Returns null when there is no product or no main insurance, so there is no field group.
      if (_lebenProdukt == null)
        return null;
      BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
      if (hauptVersicherung == null)
        return null;

      // When no fund info is passed in, one is built from the product and the current user.
      if (_fondsInfo == null)
        _fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);

      BT_ST_Portfolioart? elementArt = hauptVersicherung.GetInvestmentanlagePortfolioart();
      // True only when the main insurance's portfolio type equals the single-fund type. A missing
      // type gives false.
      bool einzelfonds = (elementArt == BT_PortfolioartInfo.Einzelfonds.Portfolioart);

      // Einzelfonds-Auswahl
      BT_FondsPortfolio fondsportfolioElement = hauptVersicherung.GetInvestmentanlagePortfolio();
      // A single-fund portfolio gets the depot group. Any other type has its investment portfolio
      // removed from the main insurance and gets null.
      if (einzelfonds == true)
      {
        // Filter für Einzelfonds holen
        BT_ErfassungsfeldInfo efEinzelfondsDepots = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("EinzelfondsDepots", "Einzelfonds-Auswahl");

        // Elementarfondsdepot initialisieren
        int? elementfonds = null;
        if (fondsportfolioElement != null)
        {
          // A preset applies only to a portfolio with neither a depot number nor a name. The order
          // is the first right-based fund, then the second right-based fund, and last the standard
          // value taken from _voreinstellungen.
          if (fondsportfolioElement.Depotnummer == null && string.IsNullOrEmpty(fondsportfolioElement.Bezeichnung))
          {
            // Elementardepot fehlt noch

            // Vorbelegung DWS-Akkumula LC (EUR)
            if (AktuellerBenutzer != null
              && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DWSAkkumulaLCVorbelegen))
              elementfonds = BT_Elementarprodukt.EinzelDepotDWSAkkumula;
            else if (AktuellerBenutzer != null
              && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_HendersonGartmoreContinentalEuropeanVorbelegen))
              elementfonds = BT_Elementarprodukt.EinzelDepotHendersonGartmoreContinentalEuropean;
            else if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
            {
              int? voreinstellung = LiefereStandardwertFuerEinzelfondsauswahl(_voreinstellungen);
              if (voreinstellung != null)
                elementfonds = voreinstellung.Value;
            }

            // Makes sure share slot 0 exists before the preset fund is stored.
            if (elementfonds != null)
            {
              // Element Fonds initialisieren
              if (fondsportfolioElement.FondsAnteil.ElementAtOrDefault(0) == null)
                fondsportfolioElement.FondsAnteil.Add(new BT_FondsAnteil());
              BT_EinzelfondsDepotAuswahl.Set(elementfonds, _fondsInfo, fondsportfolioElement, AktuellerBenutzer, _lebenProdukt, false);
            }
          }
        }

        // Element Fonds anzeigen
        EinzelFondsDepotZeileHinzufuegen(efEinzelfondsDepots, fondsportfolioElement, _fondsInfo, _pruefen, _lebenProdukt, einzelfonds);
        // The caller receives the group filled with the depot row.
        return efEinzelfondsDepots;
      }
      else
      {
        // das Element ist entweder kein Fondsprodukt oder aber ein Profi Auswahl Depot
        if (fondsportfolioElement != null)
          hauptVersicherung.FondsPortfolio.Remove(fondsportfolioElement);
      }
      return null;
    }
  }
}
