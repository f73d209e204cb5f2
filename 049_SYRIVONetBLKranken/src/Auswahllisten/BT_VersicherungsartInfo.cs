/*
 * Builds the selection entries (key plus display text) for the kind of health insurance, decides
 * which of them a person may choose for a product, maps a product back to its entry, and writes a
 * chosen key into a product. Each static entry property builds a new instance on every access.
 * AuswahlListe combines the group contract's permissions, the entry age, occupation criteria for
 * business founders and the product's further calculation base into a list plus a hint text.
 * FuelleBipro checks a key against Alle() through Create(string) before it sets Versicherungsart
 * and rebuilds the product's elementary products.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_VersicherungsartInfo
  {
    public static BT_AuswahlEintrag<string> Vollversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung.ToString(),
          "Private Krankheitskostenvollversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> Zusatzversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Zusatzversicherung.ToString(),
          "ZALRORIX Zusatzversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> OptionVollversicherung
    {
      get
      {
        // String concatenation uses the enum's name, so the key is the option tariff ID followed
        // by "Vollversicherung"; FuelleBipro compares against this same expression.
        return new BT_AuswahlEintrag<string>(BT_Tarif.TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG + DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung,
          "Option auf eine Krankheitskostenvollversicherung nach Tarif " + BT_Tarif.TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG);
      }
    }

    public static BT_AuswahlEintrag<string> Beihilfeversicherung
    {
      get
      {
        return new BT_AuswahlEintrag<string>(DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Beihilfe.ToString(),
          "Beihilfeversicherung");
      }
    }

    public static BT_AuswahlEintrag<string> BeihilfeversicherungHessen
    {
      get
      {
        // The key has " Hessen" after the Beihilfe name; this entry is not in Alle(), so
        // Create(string) cannot find it and FuelleBipro handles such values separately.
        return new BT_AuswahlEintrag<string>(DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Beihilfe.ToString() + " Hessen",
          "Beihilfeversicherung (Hessen)");
      }
    }

    public static List<BT_AuswahlEintrag<string>> AuswahlBeihilfe()
    {
      return new List<BT_AuswahlEintrag<string>>() { Beihilfeversicherung };
    }

    /// <summary>
    /// Returns the entries the person may choose; _hinweis receives a message explaining a
    /// restriction, null when there is none, or an empty string when only Zusatzversicherung
    /// remains. The checks run in a fixed order and the first matching rule returns.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> AuswahlListe(DM.Bipro.Partner.BT_Person _person, DM.Bipro.Kranken.BT_KrankenProdukt _produkt,
      BT_Berufkriterien _berufKriterien, out string _hinweis, BL.Benutzerverwaltung.Contracts.IBT_Benutzer _benutzer = null)
    {
      // Stays 0 when the person or group partner is missing or the number does not parse; 0 is
      // still passed to both GruppenvertragTarife checks.
      int intGruppenvertragsnummer = 0;
      if (_person != null && _person.Gruppenvertragspartner != null)
        int.TryParse(_person.Gruppenvertragspartner.Gruppenvertragsnummer, out intGruppenvertragsnummer);
      bool boVollversicherungMoeglich = GruppenvertragTarife.IstVollKostenVersicherbar(intGruppenvertragsnummer);
      bool boOptionsTarifMoeglich = GruppenvertragTarife.IstTarifVersicherbar(intGruppenvertragsnummer, BT_Tarif.KV_TARIFE.OPT);

      //Alterskriterium
      if (_person != null && (_person.Lebensalter(_produkt.Beginn_DateTime) > KrankenEintrittsalter.GetMaxEintrittsalter(_benutzer, BT_Tarif.KV_TARIFE.VOL) || !boVollversicherungMoeglich))
      {
        // Reached when the person is older than the maximum entry age for the VOL tariff at
        // product start, or the group contract does not allow full insurance.
        _hinweis = string.Format(BL.KrankenBasis.Properties.Resources.HinweisAuswahllisteEingeschraenktAlter);
        if (boOptionsTarifMoeglich)
          return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung, OptionVollversicherung};
        else
        {
          // Without the option tariff the hint is cleared to an empty string rather than null, and
          // only Zusatzversicherung is offered.
          _hinweis = "";
          return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung };
        }
      }

      //Beruf kann Zusatz oder Vollversicherung
      if (_person != null && _person.PrivateKrankenversicherung != null && _person.PrivateKrankenversicherung.Vollversicherung != true)
      {
        // Applies only when the person has private insurance data without full cover and the
        // product has no further calculation base at all (null, not "keine").
        if (_produkt != null && _produkt.WeitereBerechnungsgrundlage == null)
        {
          if (boVollversicherungMoeglich)
          {
            if (_berufKriterien != null && _berufKriterien.IstNeugruendung)
            {
              bool? boKannVoll;
              // GetBegrenzung must find the limit and its value must be true or null; then the
              // empty block falls through to the unrestricted list below.
              if (_berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.VollversicherungFuerBerufVersicherbarNeugruendung, out boKannVoll) && boKannVoll != false)
              { }
              else
              {
                _hinweis = string.Format(BL.KrankenBasis.Properties.Resources.HinweisKeineVollversicherungFuerNeugruender,
                      _berufKriterien.BerufsbezeichnungKranken);
                if (boOptionsTarifMoeglich)
                  return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung, OptionVollversicherung };
                _hinweis = "";
                return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung };
              }
            }
            // Null hint signals no restriction; the option entry is added only if the group
            // contract allows the OPT tariff.
            _hinweis = null;
            List<BT_AuswahlEintrag<string>> listeRueck = new List<BT_AuswahlEintrag<string>>() { Vollversicherung, Zusatzversicherung };
            if (boOptionsTarifMoeglich)
              listeRueck.Add(OptionVollversicherung);
            return listeRueck;
          }
          else
          {
            _hinweis = string.Format(BL.KrankenBasis.Properties.Resources.HinweisKeineVollversicherungFuerNeugruender,
                      _berufKriterien.BerufsbezeichnungKranken);
            if (boOptionsTarifMoeglich)
              return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung, OptionVollversicherung };
            else
            {
              _hinweis = "";
              return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung };
            }
          }
        }
      }

      //Neugründerregel gegenprüfen
      if (boVollversicherungMoeglich)
      {
        // Reached when the person is null, already has full private cover, has no private
        // insurance data, or the product has a further calculation base.
        bool? boKannVoll;
        if (_berufKriterien != null && _berufKriterien.IstNeugruendung)
        {
          if (_berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.VollversicherungFuerBerufVersicherbarNeugruendung, out boKannVoll)
            && boKannVoll != false)
          { }
          else
          {
            _hinweis = string.Format(BL.KrankenBasis.Properties.Resources.HinweisBerufNeugruendungPrivatVollKeinVertragMoeglich,
              _berufKriterien.BerufsbezeichnungKranken);
            // A founder whose occupation forbids full cover gets an empty list here, so nothing
            // can be selected, unlike the earlier branch that still offers Zusatzversicherung.
            return new List<BT_AuswahlEintrag<string>>() { };
          }
        }
      }
      else
      {
        // Since a non-null person without full-cover permission already returned in the age check,
        // this branch is only reached with a null person.
        _hinweis = string.Format(BL.KrankenBasis.Properties.Resources.HinweisKeineVollversicherungFuerNeugruender,
                  _berufKriterien.BerufsbezeichnungKranken);
        if (boOptionsTarifMoeglich)
          return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung, OptionVollversicherung };
        _hinweis = "";
        return new List<BT_AuswahlEintrag<string>>() { Zusatzversicherung };
      }

      //Vollversicherung kann nur
      if (_produkt != null && _produkt.WeitereBerechnungsgrundlage == DM.Zendelio.Kranken.BT_ST_WeitereBerechnungsgrundlage.keine)
      {
        // A product whose further calculation base is explicitly "keine" may only be a
        // Vollversicherung.
        _hinweis = BL.KrankenBasis.Properties.Resources.HinweisNurVollversicherungenFuerGop;
        return new List<BT_AuswahlEintrag<string>>() { Vollversicherung };
      }

      // Default: both basic kinds, without the option entry and without a hint.
      _hinweis = null;
      return new List<BT_AuswahlEintrag<string>>() { Vollversicherung, Zusatzversicherung };
    }

    /// <summary>
    /// Lists the four entries that Create(string) can resolve; the Hessen variant is left out.
    /// </summary>
    public static IEnumerable<BT_AuswahlEintrag<string>> Alle()
    {
      yield return BT_VersicherungsartInfo.Vollversicherung;
      yield return BT_VersicherungsartInfo.Zusatzversicherung;
      yield return BT_VersicherungsartInfo.OptionVollversicherung;
      yield return BT_VersicherungsartInfo.Beihilfeversicherung;
    }

    public static BT_AuswahlEintrag<string> Create(string _schluessel)
    {
      // Exact key comparison; an unknown key, a null key or the Hessen key yields null.
      return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
    }

    public static BT_AuswahlEintrag<string> Create(BT_KrankenProdukt _produkt)
    {
      // Maps a product back to its entry; null when the product or its Versicherungsart is
      // missing.
      if (_produkt == null || _produkt.Versicherungsart == null)
        return null;
      if (_produkt.Versicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung)
      {
        // A full insurance consisting of exactly one tariff whose ID is "OPT" is shown as the
        // option entry; any other tariff set, including none, gives plain Vollversicherung.
        if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Count() == 1 && _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.TarifID == "OPT"))
          return BT_VersicherungsartInfo.OptionVollversicherung;
        else
          return BT_VersicherungsartInfo.Vollversicherung;
      }
      if (_produkt.Versicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Zusatzversicherung)
        return BT_VersicherungsartInfo.Zusatzversicherung;
      // Beihilfe, and below any other kind whose name starts with "Beihilfe", both map to the
      // plain Beihilfe entry.
      if (_produkt.Versicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Beihilfe)
        return BT_VersicherungsartInfo.Beihilfeversicherung;
      //Hotfix Hessen:
      if (_produkt.Versicherungsart.ToString().StartsWith("Beihilfe"))
        return BT_VersicherungsartInfo.Beihilfeversicherung;
      // Any other Versicherungsart has no entry.
      return null;
    }

    /// <summary>
    /// Writes a selected key into the product; a null product is ignored.
    /// </summary>
    public static void FuelleBipro(string _wert, BT_KrankenProdukt _produkt)
    {
      if (_produkt == null)
        return;
      // Only keys known to Alle() survive; anything else leads to the reset branch at the end.
      string strVersicherungsart = BT_VersicherungsartInfo.Create(_wert) != null ? BT_VersicherungsartInfo.Create(_wert).Schluessel : null;
      // Any value containing "Hessen" is stored as plain Beihilfe.
      if (_wert != null && _wert.Contains("Hessen")) //Hotfix Hessen:
        strVersicherungsart = BT_VersicherungsartInfo.Create("Beihilfe") != null ? BT_VersicherungsartInfo.Create("Beihilfe").Schluessel : null;
      if (strVersicherungsart != null)
      {
        // The first tariff's calculation base is remembered before Clear removes all elementary
        // products, so the option tariff can get it back.
        DM.Bipro.Datentypen.BT_ST_Berechnungsgrundlage? berechnungsgrundlage = null;
        if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Any())
        {
          BT_Tarif tarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();
          if (tarif != null)
            berechnungsgrundlage = tarif.Berechnungsgrundlage;
        }

        // Every valid selection starts from an empty product; only the option key adds a tariff
        // again.
        _produkt.Elementarprodukt.Clear();

        if (strVersicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung.ToString()
           || strVersicherungsart == BT_Tarif.TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG + DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung)
        {
          // The option key is stored as Vollversicherung too; Create(product) later tells the two
          // apart by the single OPT tariff.
          _produkt.Versicherungsart = DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung;
          if (strVersicherungsart == BT_Tarif.TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG + DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung)
          {
            _produkt.SetzeOderLoescheTarif(BT_Tarif.TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG, true);
            if (berechnungsgrundlage != null)
              _produkt.SetzeBerechnungsgrundlage(berechnungsgrundlage.Value);
          }
        }
        else if (strVersicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Zusatzversicherung.ToString())
        {
          _produkt.Versicherungsart = DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Zusatzversicherung;
        }
        else if (strVersicherungsart == DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Beihilfe.ToString())
        {
          _produkt.Versicherungsart = DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Beihilfe;
        }
      }
      else
      {
        // An unknown or null key removes both the insurance kind and all elementary products.
        _produkt.Versicherungsart = null;
        _produkt.Elementarprodukt.Clear();
      }
    }
  }
}
