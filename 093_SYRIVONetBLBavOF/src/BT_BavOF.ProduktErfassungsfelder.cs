/*
 * Brings the BAV life product into a consistent state and then builds the tree of entry fields
 * that the UI shows for it. GetProduktErfassungsfelder first recalculates any attached analysis
 * and corrects product data: it drops an orphaned maximum-rente calculation preset, fills missing
 * surplus usage on rider elements, adds a missing InvestGarant attribute, and tidies the start
 * time, dynamics, document requests and risk surcharge. After that it assembles one root row from
 * the group builders, including GetEfisVersorgungszusage. That builder uses
 * SetStandardwertFinanzierungsart to pick a default financing type. The groups read the product,
 * so the corrections must run before them.
 */
namespace SYRIVO.Net.BL.BavOF
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using SYRIVO.Net.BL.BAV;
  using SYRIVO.Net.BL.BAV.Auswahllisten;
  using SYRIVO.Net.BL.LebenOF;
  using SYRIVO.Net.BL.SteuerRechner;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Bipro.Allgemein;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Zendelio.Allgemein;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Schnittstelle;

  using BL = SYRIVO.Net.BL.LebenBasis;
  using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
  using BT_STE_VorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Leben.BT_STE_VorgabeBerechnungErweitert;

  public partial class BT_BavOF : BT_BAV, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
  {
    /// <summary>
    /// Returns a list with exactly one root row. pruefen is passed to the group builders that take
    /// it, and mitDruckbutton only controls whether the button row gets a print button.
    /// </summary>
    public List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool pruefen, bool mitDruckbutton)
    {
      if (Analyse != null)
      {
        // Recalculates the analysis and copies it into the application before LebenProdukt is
        // read, so the fields show the current analysis results.
        this.RechneAnalyse(false, false);
        this.AntragAusAnalyse();
      }

      BT_Produkt produkt = this.LebenProdukt;
      BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
      if (!produkt.Elementarprodukt.Any(x => x is BT_ArbeitskraftAbsicherung))
      {
        // The MaximaleRente preset is only valid with an ArbeitskraftAbsicherung element, so
        // without one it is removed and an error is logged. Enum values are compared through their
        // string form.
        if (produkt.VorgabeBerechnung.Any(x => x.ArtID.Wert.ToString() == BT_STE_VorgabeBerechnungErweitert.MaximaleRente.ToString()))
        {
          produkt.VorgabeBerechnung.RemoveAll(x => x.ArtID.Wert.ToString() == BT_STE_VorgabeBerechnungErweitert.MaximaleRente.ToString());
          var bvde =
            new BT_Fehler()
              {
                Nachricht =
                  "Fall mit Berechnungsvorgabe 'max BU-Rente' ohne das Vorhandensein einer Arbeitskraftabsicherung entdeckt"
              };
          bvde.FehlerLoggen();
        }
      }

      // Only rider elements are collected here; the main insurance is excluded even if it is an
      // ArbeitskraftAbsicherung.
      var buzList =
        produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
          .Where(x => x.IstHauptversicherung == false)
          .ToList();
      // Missing values are filled from the first rider that has one. Bonusrente_10 gives the empty
      // ones Beitragsverrechnung_08, Beitragsverrechnung_08 gives Bonusrente_10, and any other
      // value is copied. If no rider has a value, nothing is filled or logged.
      if (buzList.Any(x => x.UeberschussverwendungVorLeistung == null))
      {
        var buzMitUeberschuss =
          buzList.FirstOrDefault(x => x.UeberschussverwendungVorLeistung != null);
        if (buzMitUeberschuss != null)
        {
          if (buzMitUeberschuss.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
          {
            buzList.FindAll(x => x.UeberschussverwendungVorLeistung == null).ForEach(y => { y.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08; });
          }
          else if (buzMitUeberschuss.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
          {
            buzList.FindAll(x => x.UeberschussverwendungVorLeistung == null).ForEach(y => { y.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Bonusrente_10; });
          }
          else
          {
            buzList.FindAll(x => x.UeberschussverwendungVorLeistung == null).ForEach(y => { y.UeberschussverwendungVorLeistung = buzMitUeberschuss.UeberschussverwendungVorLeistung; });
          }

          var bvde = new BT_Fehler() { Nachricht = "Überschussverwendung vor Leistung bei Buz-Teilchen nicht bestückt" };
          bvde.FehlerLoggen();
        }
      }

      if (hauptVersicherung.IstInvestGarant())
      {
        // Adds InvestGarant_entgeltorientiert only when there is no potential premium refund
        // attribute. The Contains check keeps the attribute from being added twice on repeated
        // calls.
        if (!hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.potentielle_Beitragsrueckgewaehr) && !hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.InvestGarant_entgeltorientiert))
        {
          hauptVersicherung.Produktattribut.Add(BT_ST_Produktattribut.InvestGarant_entgeltorientiert);
        }
      }

      // A start time at midnight is moved to noon on the same day, for example 00:00 becomes
      // 12:00. A null start is skipped by the null-conditional.
      if (produkt.Beginn_DateTime?.Hour == 0) produkt.SetBeginn(produkt.Beginn_DateTime.Value.AddHours(12));
      // A single premium payment has no dynamics, so any dynamics entries are removed.
      if (hauptVersicherung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) hauptVersicherung.Dynamik.Clear();
      // Document requests without a source are dropped before the form is built.
      Daten.Dokumentanforderung.RemoveAll(x => !x.Dokumentquelle.HasValue);
      if (Voreinstellungsdaten.ManuellerRisikozuschlag == false) BLLebenOF.LoescheManuellerRisikozuschlag(produkt, VersichertePerson);

      // The order of the Add calls is the order of the groups in the form. GetEfisZuzahlung adds
      // its fields to zeile itself rather than returning them.
      BT_ErfassungsfeldInfo zeile = this.GetExpanderVersorgung(produkt);
      zeile.Add(this.GetEfisVersorgungsberechtigte(pruefen));
      zeile.Add(this.GetEfisVersorgungszusage());
      zeile.Add(this.GetEfisVersicherungsschutz(pruefen, null));
      zeile.Add(this.GetEfisUeberschuss(null, pruefen));
      this.GetEfisZuzahlung(zeile, pruefen);
      var buz = this.GetBuzErfassungsfelder(produkt, pruefen);
      if (buz != null) zeile.Add(buz);
      var gesundheitsfragenNoetig = GesundheitsfragenNoetig(produkt);
      // The manual risk surcharge group is shown only for a BL product whose presets allow it and
      // that needs health questions. In every other case any existing surcharge is deleted.
      if (IstProduktBl && Voreinstellungsdaten.ManuellerRisikozuschlag == true && gesundheitsfragenNoetig)
        zeile.Add(this.BLLebenOF.GetGruppeManuellerRisikozuschlag(produkt, this.VersichertePerson, pruefen));
      else this.LoescheManuellerRisikozuschlag(produkt, this.VersichertePerson);

      BT_ErfassungsfeldInfo buttonZeile = SYRIVO.Net.BL.BasisOF.BT_BasisOF.GetButtonZeile(this.AktuellerBenutzer, mitDruckbutton, false);
      if (buttonZeile != null) zeile.Add(buttonZeile);
      var debugButtonsFuerAngebotPlusReiter = BLLebenOF.GetDebugButtonsFuerAngebotPlusReiter();
      if (debugButtonsFuerAngebotPlusReiter != null)
      {
        // The debug button row gets a fixed key so it cannot clash with the regular button row.
        debugButtonsFuerAngebotPlusReiter.Schluessel = "ButtonZeileDebug";
        zeile.Add(debugButtonsFuerAngebotPlusReiter);
      }

      return new List<BT_ErfassungsfeldInfo> { zeile };
    }

    /// <summary>
    /// Builds the "GruppeZusage" group. Most fields are added with AddEfiMitVorbelegung and read
    /// and write through GetWertZusage and SetWertZusage.
    /// </summary>
    internal BT_ErfassungsfeldInfo GetEfisVersorgungszusage()
    {
      var produkt = LebenProdukt;
      var person = VersichertePerson;
      var efiGruppeZusage = new BT_ErfassungsfeldInfo("GruppeZusage", "Versorgungszusage");

      var efiZusageArt = BT_BavEFIs.ZusageArt(produkt, person, this.AktuellerBenutzer, IstProduktBl, IstSerienangebotBAV, IstAnalyseRechner);
      // In the analysis calculator the field is marked as needing no further input.
      if (IstAnalyseRechner) efiZusageArt.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);

      this.AddEfiMitVorbelegung(
        efiZusageArt,
        efiGruppeZusage,
        GetWertZusage,
        SetWertZusage);

      var efiFinanzierungsForm = BT_BavEFIs.Finanzierungsform(produkt, person, IstSerienangebotBAV, IstAuslagerung);
      // Finanzierungsform may return null, in which case no financing form field is added.
      if (efiFinanzierungsForm != null)
      {
        if (produkt.IstPensionskasseMitarbeiter())
        {
          // Pension fund employee products default to mixed financing and are added with plain
          // AddTo, so no preset value is applied.
          efiFinanzierungsForm.StandardWert = BT_FinanzierungInfo.Mischfinanziert.Schluessel;

          efiFinanzierungsForm.AddTo(
            efiGruppeZusage,
            GetWertZusage,
            SetWertZusage);
        }
        else
        {
          if (!IstProduktBl)
          {
            // Outside BL products the default comes from the presets, looked up by group key and
            // field key.
            efiFinanzierungsForm.StandardWert = this.GetWertVoreinstellung<string>(efiGruppeZusage.Schluessel, efiFinanzierungsForm.Schluessel);
          }

          if (IstAnalyseRechner) efiFinanzierungsForm.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
          this.AddEfiMitVorbelegung(
            efiFinanzierungsForm,
            efiGruppeZusage,
            GetWertZusage,
            SetWertZusage);
        }
      }

      if (IstProduktBl && !(produkt.IstUnterstuetzungskasse()))
      {
        var finanzierungsart = BT_BavEFIs.Finanzierungsart(produkt, person, this.AktuellerBenutzer, IstAnalyseRechner);

        // The presets or the analysis mode decide the default before the field is added with its
        // own preset value.
        SetStandardwertFinanzierungsart(finanzierungsart, this.VoreinstellungsInfos, IstAnalyseRechner);

        this.AddEfiMitVorbelegung(
          finanzierungsart,
          efiGruppeZusage,
          GetWertZusage,
          SetWertZusage);
        var hv = produkt.GetHauptVersicherung();
        // If the main insurance has no desired payment mode yet, it takes the preset "Zahlweise",
        // but only when Create returns a result.
        if (IstProduktBl && !hv.GewuenschteZahlungsweise.HasValue && this.VoreinstellungsInfos != null)
        {
          var zw = BL.BT_ZahlweiseInfo.Create(this.VoreinstellungsInfos.GetWertAusVersicherungsschutz<string>("Zahlweise"));
          if (zw != null)
          {
            hv.GewuenschteZahlungsweise = zw.Zahlweise;
          }
        }
      }

      if (produkt.IstVervielfaeltigung())
      {
        // Entry and exit dates are read from and written to the insured person, not the product.
        BT_BavEFIs.Betriebseintritt(person, produkt).AddTo(
          efiGruppeZusage,
          person,
          GetWertPersonObj);

        BT_BavEFIs.Betriebsaustritt(produkt, person, this.AktuellerBenutzer).AddTo(
          efiGruppeZusage,
          person,
          GetWertPersonObj);

        // The calculated fields (years of service, maximum amount) and the contribution fields
        // need both dates to be set.
        if (HatBetriebseintrittUndBetriebsaustritt(person))
        {
          var efiDienstjahre = BT_BavEFIs.AnzahlDienstjahre(produkt);
          efiDienstjahre.Wert = BT_BAV.BerechneAnzahlDienstjahre(produkt, person);
          efiDienstjahre.AddTo(efiGruppeZusage);

          BT_BavEFIs.Abfindungsbetrag().AddTo(
            efiGruppeZusage,
            GetWertVervielfaeltigung);

          BT_BavEFIs.UeberschriftGeleisteterBeitragBav(produkt).AddTo(efiGruppeZusage);

          int anzahl = BT_BAV.BerechneAnzahlGueltigeJahreVervielfaeltigung(produkt, person);
          // One contribution field is added per valid year, indexed from the exit date. For
          // example, anzahl 3 gives fields for indexes 0, 1 and 2.
          for (int i = 0; i < anzahl; i++)
          {
            BT_BavEFIs.GeleisteterBeitragBav(produkt, person.Betriebsaustritt, i).AddTo(
              efiGruppeZusage,
              GetWertVervielfaeltigung,
              SetWertVervielfaeltigung);
          }

          var efiMaxBeitrag = BT_BavEFIs.MaxVervielfaeltigungsbeitrag();
          efiMaxBeitrag.Wert = BT_BAV.BerechneMaxVervielfaeltigungsBetrag(produkt, person);
          efiMaxBeitrag.AddTo(efiGruppeZusage);
        }

        // Called for every multiplication product after its fields are added, whether or not both
        // dates are set.
        BT_BAV.LoescheGeleisteteBeitraegeBav(produkt, person);
      }

      // BezugsrechtAGBeitrag
      if (IstProduktBl && !(produkt.IstLiquidationsversicherung()))
      {
        // br stays null for a support fund, so the beneficiary field for the employer contribution
        // is added only for other products that have at least one choice.
        List<BT_AuswahlEintrag<string>> br = null;

        if (!produkt.IstUnterstuetzungskasse())
        {
          br = BL.BT_WiderruflichInfo.BezugsrechtAgBeitragAuswahlEintraege(produkt).ToList();
        }

        if ((br != null) && (br.Any()))
        {
          var efiAgBeitrag = new BT_ErfassungsfeldInfo<string>
          {
            Schluessel = "BezugsrechtAGBeitrag",
            AnzeigeText = "Bezugsrecht für Arbeitgeberbeitrag",
            PflichtFeld = true,
            AuswahlListe = br
          };

          // For a serial offer with direct commitment, the first beneficiary is made irrevocable
          // before the field is filled.
          if (IstSerienangebotBAV
              && Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktzusage
              && this.VerkaufsProdukt.Bezugsrecht.Any())
          {
            this.VerkaufsProdukt.Bezugsrecht.First().UnwiderruflichesBezugsrecht = true;
          }

          this.AddEfiMitVorbelegung(
            efiAgBeitrag,
            efiGruppeZusage,
            GetWertZusage,
            SetWertZusage);
        }
      }

      // AnspruchAN
      if (produkt.IstUnterstuetzungskasse())
      {
        // Only a support fund gets this field, and only when choices exist. It defaults to the
        // statutory option, and UpdateNoetig is set on it.
        var an = BL.BT_VerfallbarkeitInfo.AnspruchANAuswahlEintraege(produkt, person).ToList();
        if (an.Any())
        {
          var efiAnspruchAN = new BT_ErfassungsfeldInfo<string>
          {
            Schluessel = "AnspruchAN",
            AnzeigeText = "Anspruch Arbeitnehmer",
            PflichtFeld = true,
            AuswahlListe = an,
            StandardWert = BL.BT_VerfallbarkeitInfo.Gesetzlich.Schluessel,
            UpdateNoetig = true
          };

          efiAnspruchAN.AddTo(
            efiGruppeZusage,
            GetWertZusage,
            SetWertZusage);
        }
      }

      return efiGruppeZusage;
    }

    /// <summary>
    /// Presets take priority: first the "Finanzierungsart" value is used. If that is null, it is
    /// derived from the "Zahlweise" value, where Einmalig maps to Einmalig and any other value,
    /// including null, maps to Laufend12. With no presets, only the analysis calculator gets
    /// Laufend12, and otherwise the default is left unchanged.
    /// </summary>
    private static void SetStandardwertFinanzierungsart(BT_ErfassungsfeldInfo<string> efi, BT_Voreinstellungen voreinstellungsInfos, bool istAnalyseRechner)
    {
      if (voreinstellungsInfos != null)
      {
        efi.StandardWert = voreinstellungsInfos.GetWertAusZusage<string>("Finanzierungsart");

        if (efi.StandardWert == null)
        {
          var zw = voreinstellungsInfos.GetWertAusVersicherungsschutz<string>("Zahlweise");
          if (zw == BL.BT_ZahlweiseInfo.Einmalig.Schluessel)
          {
            efi.StandardWert = BT_ZahlweiseFinanzierungsartInfo.Einmalig.Schluessel;
          }
          else
          {
            efi.StandardWert = BT_ZahlweiseFinanzierungsartInfo.Laufend12.Schluessel;
          }
        }
      }
      else if (istAnalyseRechner)
      {
        efi.StandardWert = BT_ZahlweiseFinanzierungsartInfo.Laufend12.Schluessel;
      }
    }
  }
}
