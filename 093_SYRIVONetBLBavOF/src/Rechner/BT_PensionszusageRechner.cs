/*
 * Builds the screen output for a pension commitment. ErzeugeBildschirmausgabe either returns an
 * empty output with messages, rebuilds output from results already computed, or runs RechnePz
 * first. RechnePz runs a fixed chain: payout conflict check, balance sheet date adjustment,
 * appraisal, KapitalWandler.BerechneRenten, asset values of existing reinsurance, tariff
 * optimization and finally RechneAngebotPz. Every step reports into one shared list of field
 * infos, with blocking errors inserted at the front. HatAktuelleErgebnisse is set true only after
 * a successful offer calculation and is reset on any failure, so a later call can skip the
 * recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Pensionszusage;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using Resource = SYRIVO.Net.BL.BAV.Resource;
using static SYRIVO.Net.BL.BasisOF.BT_BasisOF;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
  public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
  {
    private BT_PensionszusageRechner voreinstellungsBl;

    /// <summary>
    /// Erstellt die Ausgabe in Abhängigkeit vom Zustand der Anwendung.
    /// </summary>
    /// <returns>Tuple aus Ausgabeobjekten und Erfassungsfeldinfo</returns>
    public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string tabSchluessel)
    {
      Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> returnValue = null;
      var fehler = new List<BT_ErfassungsfeldInfo>();
      // Fetched once before the branches; RechnePz may replace it through ref with the product
      // re-read after the offer calculation, so the output is built from that updated product.
      var produkt = BavProdukt();

      try
      {
        // Pending error messages take priority over everything else: results are marked stale and
        // only the messages are returned.
        if (FehlerMeldungen.Any())
        {
          HatAktuelleErgebnisse = false;
          fehler.AddRange(MeldungInEfi(Meldungen));
          returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(LeereBildschirmausgabe, fehler); 
        }
        else if (HatAktuelleErgebnisse)
        {
          // Results are still current, so nothing is recalculated and the output is rebuilt from
          // the product as it stands.
          returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErzeugeAusgabeObjekte(produkt, false), fehler); 
        }
        else
        {
          // The calculation runs before the fully-financed check, so its messages are collected
          // even when the commitment turns out to be fully financed.
          bool istBerechenbar = RechnePz(ref produkt, fehler);
          // When fully financed, the output is built with the fully-financed flag regardless of
          // whether RechnePz succeeded.
          if (IstPensionszusageAusfinanziert())
          {
            var zusage  = GetZusage();
            if (zusage != null)
            {
              // The "no tariff offer" note is added only when no tariff optimization is set on the
              // commitment.
              if (zusage.TarifOptimierung == null)
              {
                var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die Pensionszusage ist gemäß Vorgaben ausfinanziert. Ein Tarifangebot wird daher nicht erstellt.");
                fehler.Add(Meldung2Efi(meldung));
              }
            }

            returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErzeugeAusgabeObjekte(produkt, true), fehler); 
          }
          else if (istBerechenbar)
          {
            returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErzeugeAusgabeObjekte(produkt, false), fehler); 
          }
          else
          {
            // Not computable: the screen stays empty and the list carries the reasons RechnePz
            // collected.
            returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(LeereBildschirmausgabe, fehler);
          }
        }
      }
      catch (System.Exception e)
      {
        // Any exception invalidates the results, and its full text goes first in the message list.
        HatAktuelleErgebnisse = false;
        var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in ErzeugeBildschirmausgabe: " + e.ToString());
        fehler.Insert(0, Meldung2Efi(meldung));
        returnValue = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(LeereBildschirmausgabe, fehler); 
      }

      // Runs after every branch, including the caught exception, so each message is shown once and
      // does not block the next call.
      Meldungen.Clear();
      return returnValue;
    }

    private bool RechnePz(ref BT_Produkt produkt, List<BT_ErfassungsfeldInfo> fehler)
    {
      BT_Zusage zusage = produkt.GetZusage();
      BT_Person vp = produkt.GetVersichertePersonHV(PartnerListe);

      // Fails before any data is changed, so a conflicting payout setup leaves the commitment
      // untouched.
      if (!CheckUmwandlungRente(zusage, fehler))
      {
        return false;
      }

      // Also clears the commitment's present-value results before the new calculation.
      KorrigiereBilanztermin();

      // Without Bolz the appraisal runs here, before the offer; with Bolz it runs in
      // RechneAngebotPz after the commitment has been filled from the offer.
      if (!produkt.HatBolz())
      {
        fehler.AddRange(AufrufGutachten());
      }

      KapitalWandler.BerechneRenten(vp, Daten.GetLebenspartnerEhepartner(vp.PartnerID), produkt);

      if (!BerechneAktivwerteBisherigerRdv(zusage, vp, fehler))
      {
        return false;
      }

      // RechneTop also returns true when there is no tariff optimization, so the offer is still
      // calculated in that case.
      if (RechneTop(fehler))
      {
        return RechneAngebotPz(ref produkt, fehler);
      }

      // The general failure message is inserted last, so it ends up first, ahead of the pending
      // Meldungen and then the earlier entries.
      fehler.InsertRange(0, MeldungInEfi(Meldungen));

      var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die Tarifoptimierung ist fehlgeschlagen.");
      fehler.Insert(0, Meldung2Efi(meldung));

      HatAktuelleErgebnisse = false;

      return false;
    }

    private bool CheckUmwandlungRente(BT_Zusage zusage, List<BT_ErfassungsfeldInfo> fehler)
    {
      // A missing tariff optimization counts as the annuity case; a null commitment passes both
      // checks.
      BT_TarifOptimierung to = zusage?.GetTarifOptimierung();

      bool hatRente = to == null || to.ArtID == BT_ST_TopArt.Rente;
      bool hatKapitalOdRdv = to != null && (to.ArtID == BT_ST_TopArt.Kapitalzusage || to.ArtID == BT_ST_TopArt.Rueckdeckung);

      if (zusage != null && hatRente)
      {
        foreach (var versorgung in zusage.Versorgung)
        {
          if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
          {
            // The existing reinsurance is matched by exact runtime type, taking the first entry of
            // the same benefit type. Example: an old-age benefit with one-off payout whose
            // matching existing reinsurance is also paid once fails the check.
            var bisherigeRdv = zusage.BisherigeRueckdeckung.FirstOrDefault(x => x.GetType() == versorgung.GetType());
            if (bisherigeRdv?.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
              var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.HinweisPzuKapitalRente);
              fehler.Insert(0, Meldung2Efi(meldung));
              return false;
            }
          }
        }
      }

      if (zusage != null && hatKapitalOdRdv)
      {
        // For capital or reinsurance optimization, any existing old-age or widow reinsurance paid
        // once blocks the calculation.
        if (zusage.BisherigeRueckdeckung.Any(x => (x is BT_AltersVersorgung || x is BT_WitwenVersorgung) && x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
        {
          var meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.HinweisPzuBarwertRente);
          fehler.Insert(0, Meldung2Efi(meldung));
          return false;
        }
      }

      return true;
    }

    private void KorrigiereBilanztermin()
    {
      var produkt = BavProdukt();
      var zusage = GetZusage();

      if (zusage != null)
      {
        zusage.BarwertErgebnis.Clear();

        var beginn = produkt.Beginn_DateTime;
        if (zusage.TarifOptimierung != null)
        {
          // The tariff optimization's start date, when present, replaces the product start as the
          // reference.
          beginn = zusage.TarifOptimierung.Beginn_DateTime;
        }

        var barwert = zusage.BarwertFirma;
        if (barwert != null)
        {
          if (barwert.Bilanzstichtag_DateTime.HasValue && beginn.HasValue)
          {
            var bilanztag = barwert.Bilanzstichtag_DateTime.Value;
            // Keeps month and day of the balance sheet date but moves it to the start year,
            // clipping the day to that month's length. Example: 29 Feb 2020 with start 15 Mar 2023
            // gives 28 Feb 2023; that lies before the start, so it becomes 28 Feb 2024. A date
            // equal to the start stays.
            var tag = Math.Min(bilanztag.Day, DateTime.DaysInMonth(beginn.Value.Year, bilanztag.Month));
            barwert.Bilanzstichtag_DateTime = new DateTime(beginn.Value.Year, bilanztag.Month, tag);
            if (barwert.Bilanzstichtag_DateTime.Value < beginn.Value)
            {
              barwert.Bilanzstichtag_DateTime = barwert.Bilanzstichtag_DateTime.Value.AddYears(1);
            }
          }
        }
      }
    }

    private bool BerechneAktivwerteBisherigerRdv(BT_Zusage zusage, BT_Person vp, List<BT_ErfassungsfeldInfo> fehler)
    {
      // Runs only when the commitment has balance data for existing reinsurance.
      if (zusage.HatBilanzBisherigeRueckdeckung())
      {
        var bav = new BT_AktivwertBerechnung(zusage, vp);
        var meldung = bav.BelegeAktivwertverlauf();

        if (meldung != null)
        {
          // Any message is passed on, but only one of kind Fehler stops the calculation; warnings
          // let it continue.
          fehler.Add(Meldung2Efi(meldung));
          if (meldung.ArtID == BT_ST_Meldungsart.Fehler)
          {
            return false;
          }
        }
      }

      return true;
    }

    private bool RechneTop(List<BT_ErfassungsfeldInfo> fehler)
    {
      BT_TarifOptimierung tarifOptimierung = GetTarifOptimierung();
      bool istTopBerechenbar;
      if (tarifOptimierung != null)
      {
        // An entry keyed "Fehler" from earlier steps, such as the appraisal, skips the
        // optimization and counts as failure.
        if (fehler.Any(x => x.Schluessel == "Fehler"))
        {
          istTopBerechenbar = false;
        }
        else
        {
          var meldungen = new List<IBT_Meldung>();
          istTopBerechenbar = RechneTarifoptimierung(meldungen);
          fehler.AddRange(Meldungen2Efi(meldungen));
        }
      }
      else
      {
        istTopBerechenbar = true;
      }
      return istTopBerechenbar;
    }

    private bool RechneAngebotPz(ref BT_Produkt produkt, List<BT_ErfassungsfeldInfo> fehler)
    {
      var meldungen = RechneAngebot();

      // Offer messages are put ahead of messages from earlier steps.
      fehler.InsertRange(0, MeldungInEfi(meldungen));

      // Produkt neu holen, da es sich geändert hat
      produkt = BavProdukt();

      // Checked after the re-read, so the caller's product is refreshed even when the offer
      // failed.
      if (meldungen.HatFehler())
      {
        HatAktuelleErgebnisse = false;
        return false;
      }

      if (produkt.HatBolz())
      {
        // Must precede the appraisal, which then works on the commitment values taken from the
        // offer.
        FuelleZusageAusAngebot(produkt);

        fehler.AddRange(AufrufGutachten());
      }

      // The amount to be reinsured is derived here only for a defined-benefit commitment without
      // tariff optimization.
      if (produkt.HatLeistungszusage() && !produkt.HatTarifoptimierung())
      {
        BerechneRueckzudeckendeLeistung();
      }

      // The only place that marks results as current.
      HatAktuelleErgebnisse = true;

      return true;
    }

    private List<BT_AusgabeObjekt> ErzeugeAusgabeObjekte(BT_Produkt produkt, bool istAusfinanziert)
    {
      var ausgabeObjekte = new List<BT_AusgabeObjekt>();

      var vp = produkt.GetVersichertePersonHV(PartnerListe);
      var zusage = produkt.GetZusage();

      // Bolz is decided here through BT_ZusageArtInfo, whereas the calculation path uses
      // produkt.HatBolz.
      bool istBolz = BT_ZusageArtInfo.IstBolz(produkt);

      // Built once and shared by the reinsurance and component expanders so both show the same
      // three benefit parts: old age, invalidity and widow.
      var rueckzudeckendeLeistungskomponenten = new List<BT_PzBildschirmausgabe>()
      {
        new BT_PzBildschirmausgabeAlter(zusage, produkt, vp, Daten), 
        new BT_PzBildschirmausgabeInvaliden(zusage, produkt, vp, Daten),
        new BT_PzBildschirmausgabeWitwen(zusage, produkt, vp, Daten)
      };

      // The order of these calls is the display order of the expanders.
      AddExpanderVersorgungszusage(ausgabeObjekte, produkt, zusage, vp, istBolz);

      if (!istBolz)
      {
        AddExpanderRueckdeckung(ausgabeObjekte, rueckzudeckendeLeistungskomponenten, zusage, vp);
      }

      AddExpanderRueckzudeckendeLeistungskomponenten(ausgabeObjekte, rueckzudeckendeLeistungskomponenten, istBolz);
      AddExpanderTarifausgabe(ausgabeObjekte, istAusfinanziert);

      return ausgabeObjekte;
    }

    private void AddExpanderVersorgungszusage(List<BT_AusgabeObjekt> ausgabeObjekte, BT_Produkt produkt, BT_Zusage zusage, BT_Person vp, bool istBolz)
    {
      // The expander is added before it is filled; the rows below are added to the same object.
      var expander = new BT_ExpanderObjekt { AnzeigeText = "Versorgungszusage" };
      ausgabeObjekte.Add(expander);

      var bt = vp.Berufstaetigkeit;
      if (bt != null)
      {
        var bsi = BT_BerufsstatusInfo.Create(bt.Berufsstatus);
        if (bsi != null)
        {
          // Full-time staff are shown as "Aktive(r)"; any other status shows its own text.
          var status = bsi.Berufsstatus == BT_ST_Berufsstatus.Vollzeit ? "Aktive(r)" : bsi.Text;

          expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Status", status, true, false));
        }

        var velBi = BT_StellungImBetriebInfo.Create(vp, true);
        if (velBi != null)
        {
          expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Stellung im Betrieb", velBi.Text, true, false));
        }
      }

      // When neither financing kind applies, no financing row is shown.
      if (produkt.IstArbeitgeberfinanzierteBav())
      {
        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Finanzierungsform", "Arbeitgeberfinanziert", true, false));
      }
      else if (produkt.IstEntgeltumwandlungBav())
      {
        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Finanzierungsform", "Entgeltumwandlung", true, false));
      }

      if (produkt.HatBolz())
      {
        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Zusageart", "Beitragsorientierte Leistungszusage", true, false));
      }
      else if (produkt.HatLeistungszusage())
      {
        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Zusageart", "Leistungszusage", true, false));
      }

      // The main benefit row appears only for Bolz, as capital or monthly pension.
      if (istBolz)
      {
        if (zusage.IstHauptleistungKapital())
        {
          expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("(Haupt-)Leistung", "Kapital", false, false));
        }
        else
        {
          expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("(Haupt-)Leistung", "mtl. Rente", false, false));
        }
      }

      BildschirmausgabeAltersleistungsbeginn(expander);

      if (!istBolz)
      {
        BildschirmausgabeGehaltsabhaengigkeit(expander);
      }

      BildschirmausgabeSteigerungLfdLeistungen(expander);

      expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

      // The component sections are listed only for non-Bolz commitments.
      if (!istBolz)
      {
        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Zusagekomponenten"));
        BildschirmausgabeAltersleistung(expander);
        BildschirmausgabeInvalidenleistung(expander);

        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Hinterbliebenenleistung"));
        BildschirmausgabeHinterbliebenenleistung(expander);
      }
    }
  }
}
