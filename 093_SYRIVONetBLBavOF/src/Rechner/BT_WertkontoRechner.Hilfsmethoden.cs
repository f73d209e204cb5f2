/*
 * Validates the tax input tab, searches and cleans the tree of input fields, and supplies helpers
 * for the value-account calculator. Before a calculation run, the contributions are prepared and
 * the BAV projection is emptied. After the run, the results are written back and, if wanted, a
 * downstream tax analysis is started. Tariff-specific rewriting turns the building blocks of the
 * value account into single contributions. The top-up amounts, their sum and the overtime count
 * are all derived from the same Ansparbaustein list of the Wertkonto.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Linq;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
  public partial class BT_WertkontoRechner : BT_BavOF
  {
    #region Basisdatenerfassung

    #region Prüfungen TabGrunddaten

    /// <summary>
    /// Old errors and warnings below the child-indicator field are cleared first, so each check
    /// starts fresh. Only when the wage tax class equals the key of tax class II and the indicator
    /// is not true (false or null) is an error attached and RechnenVermeiden set.
    /// </summary>
    private void PruefungenTabSteuer(BT_ErfassungsfeldInfo tabSteuer)
    {
      BT_MeldungsFactory bt_MeldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

      var lstklasseEfi = HoleEfiAusBaum(tabSteuer, "LstKl") as BT_ErfassungsfeldInfo<string>;
      var analyseKinderOderUnterEfi = HoleEfiAusBaum(tabSteuer, "AnalyseKinderOderUnter23") as BT_ErfassungsfeldInfo<bool?>;

      FehlertexteEntfernen(analyseKinderOderUnterEfi);

      if (lstklasseEfi != null && lstklasseEfi.Wert == BT_SteuerklasseInfo.II.Schluessel)
      {
        if (analyseKinderOderUnterEfi.Wert != true)
        {
          analyseKinderOderUnterEfi.AddMeldung(bt_MeldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
            "Bitte erfassen Sie die Anzahl der Kinderfreibeträge."));

          RechnenVermeiden = true;
        }
      }

    }

    /// <summary>
    /// Searches depth-first in pre-order. It returns the node itself if its key matches, otherwise
    /// the first match among the children in list order, or null if the subtree has no such key.
    /// With duplicate keys, the first one found in this order wins.
    /// </summary>
    private static BT_ErfassungsfeldInfo HoleEfiAusBaum(BT_ErfassungsfeldInfo baumEfi, string schluessel)
    {
      BT_ErfassungsfeldInfo result = null;

      if (baumEfi.Schluessel == schluessel) return baumEfi;

      foreach (var kindInfo in baumEfi.KindInfos)
      {
        result = HoleEfiAusBaum(kindInfo, schluessel);
        if (result != null) break;
      }

      return result;
    }

    #endregion

    #endregion

    #region Hilfsmethoden

    /// <summary>
    /// Returns the amount of the projection entry of the given kind whose date equals datum
    /// exactly, or null if datum is null or nothing matches. A scenario narrows the search to that
    /// surplus-rate type; without one, the first projection of the kind is used. With mitZuzahlung,
    /// the matching top-up amount is added: 100 regular plus 20 top-up gives 120, and no regular
    /// entry plus 20 top-up gives 20.
    /// </summary>
    private decimal? VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragBasis verlaufsID, DateTime? datum,
      BT_ST_Szenario? szen, bool mitZuzahlung)
    {
      if (datum == null) return null;

      decimal? result = null;
      var prod = BavProdukt();
      BT_Verlauf verlauf = null;

      if (szen != null)
      {
        verlauf = prod.Verlauf.FirstOrDefault(x =>
          (x.ArtID == verlaufsID) && (x.UeberschussSatzTyp == szen));
      }
      else
      {
        verlauf = prod.Verlauf.FirstOrDefault(x => (x.ArtID == verlaufsID));
      }

      if (verlauf != null)
      {
        var vla = verlauf.Verlaufseintrag.FirstOrDefault(x => (x.Termin_DateTime == datum));
        if (vla != null) result = vla.Betrag;
      }

      if (mitZuzahlung)
      {
        if (szen != null)
        {
          verlauf = prod.VerlaufZuzahlung.FirstOrDefault(x =>
            (x.ArtID == verlaufsID) && (x.UeberschussSatzTyp == szen));
        }
        else
        {
          verlauf = prod.VerlaufZuzahlung.FirstOrDefault(x => (x.ArtID == verlaufsID));
        }

        if (verlauf != null)
        {
          var vla = verlauf.Verlaufseintrag.FirstOrDefault(x => (x.Termin_DateTime == datum));
          if (vla != null)
          {
            var wert = vla.Betrag;
            if (wert != null)
            {
              if (result == null) result = vla.Betrag;
              else result += vla.Betrag;
            }
          }
        }
      }

      return result;
    }

    #endregion

    #region Hilfsmethoden für andere Rechner

    /// <summary>
    /// Removes children keyed "Fehler" or "Warnung" at every level of the subtree. Removal happens
    /// before the recursion, so removed message nodes are not descended into. A null field is
    /// ignored.
    /// </summary>
    private static void FehlertexteEntfernen(BT_ErfassungsfeldInfo efi)
    {
      if (efi != null)
      {
        efi.KindInfos.RemoveAll(x=> x.Schluessel == "Fehler" || x.Schluessel == "Warnung");
        efi.KindInfos.ForEach(x => FehlertexteEntfernen(x));
      }
    }

    #endregion

    #region Aktionen


    /// <summary>
    /// Autocorrections run first, then the stored results are cleared. Emptying both the net
    /// projection and the BAV projection ensures that VerlaufBeiDatum cannot pick up entries left
    /// from an earlier run.
    /// </summary>
    private void AktionenVorRechnung()
    {
      Autokorrekturen();

      AnalyseDaten.NettoVerlauf.Clear();
      EinmalbeitraegeInZuzahlungenUmwandeln();
      BeitraegeBestuecken();
      SozVersProduktEntfernen();
      BavProdukt().Verlauf.Clear();
    }

    /// <summary>
    /// Counterpart of AktionenVorRechnung: it sets the payment durations, recreates the
    /// social-insurance product removed before the run and converts top-ups back into single
    /// contributions.
    /// </summary>
    private void AktionenNachRechnung()
    {
      alteWerteLoeschen();
      BeitragszahldauernSetzen();
      SozVersProduktErstellen();
      ZuzahlungenInEinmalbeitraegeUmwandeln();

      // Net projection entries without a period default to monthly. ToList materializes the
      // filtered entries before they are changed.
      AnalyseDaten.NettoVerlauf
        .SelectMany(x => x.Verlaufseintrag)
        .Where(x => x.Zeitraum == null)
        .ToList()
        .ForEach(x =>
        {
          x.Zeitraum = BT_ST_Zahlungsweise.Monatlich_8;
        });

      // The downstream analysis runs only if tax consideration is requested. It uses a new tax
      // calculator over Daten and the result of GetNeueBav.
      if (IstSteuerlicheBetrachtungGewuenscht)
      {
        var nBav = GetNeueBav();

        var lebProd = AnalyseDaten;
        BT_SteuerRechner steuerRechner = new BT_SteuerRechner(Daten);

        RechneNachgelagerteAnalyse(steuerRechner, nBav, LebenProdukt.ID, VersichertePerson, lebProd, false, false);

      }
    }

    /// <summary>
    /// Only two tariff keys change anything; every other tariff leaves the data untouched. For
    /// Kxx04Wk, each Ansparbaustein contribution becomes a one-off over one month from the product
    /// start, and both variants are cleared. The return ends the method, so the KBxx01 branch is
    /// never checked afterwards.
    /// </summary>
    private void AnpassungenAnTarif(string tarif)
    {
      var produkt = BavProdukt();
      var versicherung = produkt.GetHauptVersicherung();

      if (tarif == BT_TarifAuspraegungInfo.Kxx04Wk.Schluessel)
      {
        foreach (var beitrag in Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList())
        {
          beitrag.Erhebung = ErhebungszeitraumEinmalbeitrag;
          beitrag.Dauer = DauerEinmalbeitrag;
          beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
        }

        produkt.Beitrag.ForEach(x=> x.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6);
        produkt.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
        produkt.Variante = versicherung.Variante= null;
        versicherung.Bezeichnung = tarif;

        if(produkt.Versicherungsunternehmen == null) produkt.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
        produkt.Versicherungsunternehmen.Konzerngesellschaft = BT_ST_Konzerngesellschaft.Allzweck;
        return;
      }

      if (tarif == BT_TarifAuspraegungInfo.KBxx01.Schluessel)
      {
        // Regular contributions are dropped first, so only single contributions remain. These then
        // receive the tariff payment mode and the calculator's Beitragsart, and
        // Einmalbeitragseingabe is switched on.
        Wertkonto.Ansparbaustein.RemoveAll(x=> istEinmalbeitrag(x.Beitrag) == false);

        foreach (var beitrag in Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList())
        {
          beitrag.Erhebung = ErhebungszeitraumEinmalbeitrag;
          beitrag.Dauer = DauerEinmalbeitrag;
          beitrag.Zahlungsweise = BT_ST_Zahlungsweise.TARIF;
          beitrag.ArtID = Beitragsart;
        }

        Einmalbeitragseingabe = true;

        produkt.Beitrag.ForEach(x => x.Zahlungsweise = BT_ST_Zahlungsweise.TARIF);
        produkt.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.TARIF;
        versicherung.Bezeichnung = tarif;

        if (produkt.Versicherungsunternehmen == null) produkt.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
        produkt.Versicherungsunternehmen.Konzerngesellschaft = BT_ST_Konzerngesellschaft.Laufend;
      }
    }

    #endregion

    #region unspezifisch

    /// <summary>
    /// Formats without leading zeros: day 5, month 3 gives "5.3." followed by the year. Null gives
    /// an empty string.
    /// </summary>
    private static string alsDatum(DateTime? date)
    {
      return date != null
        ? $"{date.Value.Day}.{date.Value.Month}.{date.Value.Year}"
        : string.Empty;
    }

    /// <summary>
    /// Null if LebenProdukt or its BAV is null. The properties below read it without a null check,
    /// so they assume it is present.
    /// </summary>
    internal BT_Wertkonto Wertkonto => LebenProdukt?.BAV?.Wertkonto;

    /// <summary>
    /// A new instance is created on each read, so changing the duration of one contribution does
    /// not affect the others.
    /// </summary>
    private BT_Dauer DauerEinmalbeitrag => new BT_Dauer
    {
      LaufzeitJahre = 0,
      LaufzeitMonate = 1
    };

    /// <summary>
    /// Runs from the product start to one month later; a start on the 15th ends on the 15th of the
    /// next month. Without a start date, an empty period is returned. Each read creates a new
    /// instance.
    /// </summary>
    private BT_Zeitraum ErhebungszeitraumEinmalbeitrag
    {
      get
      {
        var produkt = BavProdukt();
        return produkt.Beginn_DateTime != null
          ? new BT_Zeitraum
          {
            Von_DateTime = produkt.Beginn_DateTime.Value,
            Bis_DateTime = produkt.Beginn_DateTime.Value.AddMonths(1)
          }
          : new BT_Zeitraum();
      }
    }

    /// <summary>
    /// True only if the tariff variant resolved from the BAV product, among the value-account
    /// variants of the current user, is KBxx01. A variant that cannot be resolved gives false.
    /// </summary>
    private bool NurEinmalbeitragMoeglich
    {
      get
      {
        var auspraegung = BT_TarifAuspraegungInfo.Create(BavProdukt(),
          BT_TarifAuspraegungInfo.ListeWertkonto(AktuellerBenutzer));

        if (auspraegung?.Schluessel == BT_TarifAuspraegungInfo.KBxx01.Schluessel)
        {
          return true;
        }

        return false;
      }
    }

    private bool HatLaufendenBeitrag => Wertkonto.Ansparbaustein.Any(x => istEinmalbeitrag(x.Beitrag) == false);

    private bool HatEinmalbeitrag => Wertkonto.Ansparbaustein.Any(x => istEinmalbeitrag(x.Beitrag));

    /// <summary>
    /// Missing top-ups count as zero, so the result is never null. A deposit of 200 plus leave of
    /// 50 with no overtime gives 250. Without a regular contribution, all three are null and the
    /// sum is 0.
    /// </summary>
    private decimal? WertDerZuzahlungen
    {
      get
      {
        var zuzahlungEinzahlungWertValue = ZuzahlungEinzahlungWert ?? 0m;
        var zuzahlungUeberstundenWertValue = ZuzahlungUeberstundenWert ?? 0m;
        var zuzahlungUrlaubWertValue = ZuzahlungUrlaubWert ?? 0m;

        return zuzahlungEinzahlungWertValue + zuzahlungUeberstundenWertValue + zuzahlungUrlaubWertValue;
      }
    }

    private decimal? ZuzahlungEinzahlungWert
    {
      get
      {
        // Top-ups count only alongside a regular contribution; otherwise the result is null
        // whatever building blocks exist. The overtime and leave getters follow the same rule.
        if (!HatLaufendenBeitrag) return null;

        // Only the first deposit block recognised as a top-up is used; any later ones are ignored.
        var einzahlung = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(x => istZuzahlungBetrag(x));

        if (einzahlung?.Beitrag != null)
        {
          return einzahlung.Beitrag.Betrag;
        }

        return null;
      }
    }

    private decimal? ZuzahlungUeberstundenWert
    {
      get
      {
        if (!HatLaufendenBeitrag) return null;

        var ueberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istZuzahlungUeberstunden(x));

        if (ueberstunden?.Beitrag != null)
        {
          return ueberstunden.Beitrag.Betrag;
        }

        return null;
      }
    }

    private decimal? ZuzahlungUrlaubWert
    {
      get
      {
        if (!HatLaufendenBeitrag) return null;

        var urlaub = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istZuzahlungUrlaub(x));

        if (urlaub?.Beitrag != null)
        {
          return urlaub.Beitrag.Betrag;
        }

        return null;
      }
    }

    /// <summary>
    /// Unlike the amount getters, the count is read even when no regular contribution exists.
    /// </summary>
    private decimal? ZuzahlungUeberstundenAnzahl
    {
      get
      {
        var ueberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istZuzahlungUeberstunden(x));

        if (ueberstunden != null)
        {
          return ueberstunden.Anzahl;
        }

        return null;
      }

      // If no top-up overtime block exists, one is added with a Zuzahlung contribution before the
      // count is stored. This way the setter never fails for lack of a target.
      set
      {
        var ueberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istZuzahlungUeberstunden(x));

        if (ueberstunden == null)
        {
          Wertkonto.Ansparbaustein.Add(ueberstunden = new BT_Ueberstunden
          {
            Beitrag = new BT_Beitrag
            {
              ArtID = BT_EnumBeitragErweitert.Zuzahlung
            }
          });
        }

        ueberstunden.Anzahl = value;
      }
    }

    #endregion
  }
}
