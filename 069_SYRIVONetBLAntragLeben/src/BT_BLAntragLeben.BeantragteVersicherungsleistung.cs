/*
 * Builds selection lists for a life-insurance application and turns the application state into
 * case objects, attributes and relations returned as lists of objects. The static list methods
 * return key/text entries, keyed by enum names or fixed strings, and some also pick a default key
 * through a ref parameter. The instance factories read the application through TAA and Antrag, add
 * attributes with fixed labels, reference ids and units, and return the filled objects in the
 * order they were created. The Db helpers map a product or benefit path to a name/id pair through
 * out parameters. BeantragteVersicherungsleistungFactory expects the caller to build its
 * event-type attribute beforehand.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
  public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
  {
    /// <summary>
    /// Produces one entry for each item of BT_StellungImBetriebInfo.Alle(), in that order. The key
    /// is the Stellung value as a string and the text is the item's own text.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> VollstandigeBetieblicheStellung()
    {
      return BT_StellungImBetriebInfo.Alle()
        .Select(eintrag => new BT_AuswahlEintrag<string>(eintrag.Stellung.ToString(), eintrag.Text.ToString())).ToList();
    }

    /// <summary>
    /// Entries and default are built in sequence, and a later matching branch overwrites
    /// _standardwert set by an earlier one. If no branch matches, the list is empty and the
    /// caller's value is left unchanged. Example: an employer-financed Direktversicherung gets
    /// "Vpwiderruflich" and then "Vpunwiderruflich", and the default stays "Vpwiderruflich".
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> BezugsrechtListeLebenBav(BT_Produkt _produkt, ref string _standardwert)
    {
      var result = new List<BT_AuswahlEintrag<string>>();
      // Both of these cases use the same enum key and differ only in the text shown.
      if (_produkt.IstPensionszusage())
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.VersichertePerson_2.ToString(), "Versicherungsnehmer"));
        _standardwert = BT_ST_Bezugsrecht.VersichertePerson_2.ToString();
      }
      else if (_produkt.IstRueckdeckungsversicherungMitUk() || _produkt.IstAuslagerungPensionszusage())
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.VersichertePerson_2.ToString(), "(Haupt-)versorgungsberechtigte Person"));
        _standardwert = BT_ST_Bezugsrecht.VersichertePerson_2.ToString();
      }
      // Only Direktversicherung or Pensionskasse products get the revocable option, and that entry
      // is always listed before the irrevocable one.
      if (_produkt.IstArbeitgeberfinanzierteBav())
      {
        if (_produkt.IstDirektversicherung() || _produkt.IstPensionskasse())
        {
          result.Add(new BT_AuswahlEintrag<string>("Vpwiderruflich", "versicherte Person widerruflich bis zum Eintritt der gesetzlichen Unverfallbarkeit, danach unwiderruflich"));
          _standardwert = "Vpwiderruflich";
        }
      }
      if (_produkt.IstDirektversicherung() || _produkt.IstPensionskasse())
      {
        result.Add(new BT_AuswahlEintrag<string>("Vpunwiderruflich", "versicherte Person unwiderruflich"));
        // For employee-converted or mixed financing, this replaces any default chosen above with
        // the irrevocable entry.
        if (_produkt.IstEntgeltumwandlungBav() || _produkt.IstMischfinanzierteBav())
        {
          _standardwert = "Vpunwiderruflich";
        }
      }

      return result;
    }

    /// <summary>
    /// Fixed list that needs no product. The irrevocable entry comes first and the keys match those
    /// used in BezugsrechtListeLebenBav.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> BezugsrechtListeAgAnteilLebenBav()
    {
      var result = new List<BT_AuswahlEintrag<string>>
      {
        new BT_AuswahlEintrag<string>("Vpunwiderruflich", "versicherte Person unwiderruflich"),
        new BT_AuswahlEintrag<string>("Vpwiderruflich", "versicherte Person widerruflich bis zum Eintritt der gesetzlichen Unverfallbarkeit, danach unwiderruflich")
      };
      return result;
    }

    /// <summary>
    /// Checks run in priority order and each early return ends the list. A pension commitment gives
    /// only the policyholder. A main coverage with survivor pension gives only the co-insured
    /// person. Otherwise the spouse entry is always present, optionally preceded by the
    /// policyholder.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> BezugsrechtListeTodBav(BT_Produkt _produkt)
    {
      var result = new List<BT_AuswahlEintrag<string>>();
      if(_produkt.IstPensionszusage())
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.VersichertePerson_2.ToString(), "Versicherungsnehmer"));
        return result;
      }
      // GetHauptVersicherung() is dereferenced directly, so the product is expected to have a main
      // coverage at this point.
      if (_produkt.GetHauptVersicherung().HatHinterbliebenenrente())
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.MitversichertePerson_4.ToString(), "mitversicherte Person"));
        return result;
      }
      // Only Gesellschafterversicherung products get the policyholder entry, placed before the
      // spouse entry.
      if (_produkt.FirmenProdukt != null && _produkt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Gesellschafterversicherung))
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.VersichertePerson_2.ToString(), "Versicherungsnehmer"));
      } 
      result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3.ToString(), "Ehegatte/Lebenspartner/in zum Zeitpunkt des Ablebens"));
      // Products of this kind stop after the spouse with a single free-entry option and skip
      // children, partner and death-benefit entries.
      if (_produkt.IstDirektversicherungNach40B())
      {
        result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.abweichendeBezugsberechtigung.ToString(), "Anderen Bezugsberechtigten erfassen"));
        return result;
      }
      result.Add(new BT_AuswahlEintrag<string>(BT_ST_BezugsrechtBav.Kinder.ToString(), "Kinder zu gleichen Teilen im Sinne des § 32 Abs. 3, 4 Satz 1 Nr. 1-3 und Absatz 5 EStG"));
      result.Add(new BT_AuswahlEintrag<string>(BT_ST_BezugsrechtBav.Lebensgefaehrte.ToString(), "Lebensgefährte/in"));
      // The abweichendeBezugsberechtigung key is reused here with a different text than in the
      // branch above.
      result.Add(new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.abweichendeBezugsberechtigung.ToString(), "Sterbegeldberechtigter"));
      return result;
    }

    /// <summary>
    /// Fixed two-entry list keyed by the Finanzierungsform enum names, employer first.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> BeitragstraegerListeUk()
    {
      var result = new List<BT_AuswahlEintrag<string>>()
                     {
                       new BT_AuswahlEintrag<string>(BT_ST_Finanzierungsform.Arbeitgeberfinanziert.ToString(), "Arbeitgeber"),
                       new BT_AuswahlEintrag<string>(BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert.ToString(), "Arbeitnehmer")
                     };

      return result;
    }


    /// <summary>
    /// Returns a one-element list holding the application case object. Its attribute list is
    /// replaced, so only the attributes added here are present.
    /// </summary>
    private List<object> AntragsFactory(string _antragsId, string _antragsName, string _source)
    {
      var result = new List<object>();

      // Id and attributes are set on the object returned by CaseObject.Antrag, and that same
      // object goes into the result.
      var antragsLeben = CaseObject.Antrag;
      antragsLeben.Id = _antragsId;
      antragsLeben.CaseAttribute = new List<CaseAttribute>();
      antragsLeben.CaseAttribute.Add(new CaseAttribute("Antrags-ID", "0", _source, _antragsId));

      // Defaults to true, so without a premium payer or a premium account the deviating-holder
      // flag is written as false.
      bool gleicherKontoinhaber = true;

      // The holder is compared only when the premium payer exists and has a premium-payment
      // account. The flag is true when payer and policyholder have different PartnerIDs.
      if (TAA.GetBeitragszahler() != null && 
          TAA.GetBeitragszahler().GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01) != null)
      {
        gleicherKontoinhaber = TAA.Versicherungsnehmer.PartnerID == TAA.GetBeitragszahler().PartnerID;
      }

      antragsLeben.CaseAttribute.Add(new CaseAttribute("abweichender Kontoinhaber (j/n)", "362", _source, !gleicherKontoinhaber));
      
      // The date attribute is left out entirely when no application date is set.
      if (Antrag.Antragsdatum != null)
      {
        antragsLeben.CaseAttribute.Add(new CaseAttribute("Antragstellungsdatum", "214", _source, Antrag.Antragsdatum_DateTime));
      }

      string betrieblicheAltersvorsorge;
      string betrieblicheAltersvorsorgeRef;

      // Only the first life product that has a BAV part is considered. With none, BavDb gets null
      // and yields the no-BAV pair.
      var bavProdukt = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.BAV != null);
      if (bavProdukt!=null)
      {
        BavDb(bavProdukt.BAV.Durchfuehrungsweg, out betrieblicheAltersvorsorge, out betrieblicheAltersvorsorgeRef);      
      }
      else
      {
        BavDb(null, out betrieblicheAltersvorsorge, out betrieblicheAltersvorsorgeRef);   
      }
      antragsLeben.CaseAttribute.Add(new CaseAttribute("BAV", "175", _source, betrieblicheAltersvorsorge, betrieblicheAltersvorsorgeRef, ""));
      
      // Both flags are always written as false here, whatever the application holds.
      antragsLeben.CaseAttribute.Add(new CaseAttribute("Vorversicherungen (eigene) vorhanden (j/n)", "38", _source, false));
      antragsLeben.CaseAttribute.Add(new CaseAttribute("Sonderwagnisangaben vorhanden (j/n)", "250", _source, false));
        
      result.Add(antragsLeben);
      return result;
    }

    /// <summary>
    /// Any non-null Durchfuehrungsweg value yields the same name/id pair. Only null gives "keine
    /// BAV" with id "0".
    /// </summary>
    public void BavDb(BT_ST_Durchfuehrungsweg? _durchfuehrungsweg, out string _dbRefName, out string _dbRefId)
    {
      _dbRefName = "keine BAV";
      _dbRefId = "0";
      if (_durchfuehrungsweg != null)
      {
        _dbRefName = "Betriebliche Direktversicherung";
        _dbRefId = "3";
      }
    }

    /// <summary>
    /// Builds a requested benefit and returns it followed by its tariff and insured-person
    /// relations, plus dread-disease scope objects for some products. The benefit id is written to
    /// _leistungId before any branch returns. When the benefit kind matches no branch, the list
    /// comes back empty.
    /// </summary>
    private List<object> BeantragteVersicherungsleistungFactory(string _tarifId, string _vpId, string _source, int _indexLeistung, CaseAttribute _ereignisTyp,
      int _alter, BT_VersicherungssummeOderLeistung _leistung, BT_Elementarprodukt _lebenElementarprodukt, out string _leistungId)
    {
      #region bAV

      // Multiplier applied below to a guaranteed pension value paid once before it is recorded as
      // EUR/Jahr.
      const int rBMonate = 12;

      #endregion

      var result = new List<object>();
      string untersuchungsgruppe;
      string untersuchungsgruppeRef;
      // The id is "40" followed by the index, e.g. index 3 gives "403". The dread-disease ids
      // below append one more digit to it.
      var beantrageLeistung = new EventPayment()
      {
        TypeId = "1",
        TypeIdName = "beantragte Versicherungsleistung",
        Id = "40"+_indexLeistung
      };
      _leistungId = beantrageLeistung.Id;
      beantrageLeistung.CaseAttribute = new List<CaseAttribute>();

      beantrageLeistung.CaseAttribute.Add(_ereignisTyp); //Dieser muss einmalig im Aufrufer ausgewertet werden und dann übergeben werden

      // Both age attributes receive the same _alter value.
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Prüfungsalter", "292", _source, _alter, "Jahr(e)", "16"));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Ugrenzenalter", "37", _source, _alter, "Jahr(e)", "16"));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Bonus-Höhe", "259", _source, 0.00, "%", "12"));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Kapitalauszahlung", "351", _source, false));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Rückgewähr (j/n)", "177", _source, _lebenElementarprodukt.HatBeitragsRueckgewaehr()));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Umtauschrecht", "262", _source, false));
      // Duration comes from the benefit's own Dauer, then from the product's Dauer, and stays 0
      // when neither has years set.
      int vertragslaufzeitInJahren = 0;
      if (_leistung.Dauer != null && _leistung.Dauer.LaufzeitJahre.HasValue)
      {
        vertragslaufzeitInJahren = _leistung.Dauer.LaufzeitJahre.Value;
      }
      else if (_lebenElementarprodukt.Dauer != null && _lebenElementarprodukt.Dauer.LaufzeitJahre.HasValue)
      {
        vertragslaufzeitInJahren = _lebenElementarprodukt.Dauer.LaufzeitJahre.Value;
      }
      // Example: age 45 with 20 years gives min(10, 20) = 10.
      if (_alter < 55 && _lebenElementarprodukt.IstIba())
      {
        vertragslaufzeitInJahren = Math.Min((55 - _alter), vertragslaufzeitInJahren);        
      }
      // Runs after the cap above. Example: age 50 with 15 years exceeds 62, so the duration
      // becomes 12.
      if (_alter + vertragslaufzeitInJahren > 62 && _lebenElementarprodukt.IstSgu())
      {
        vertragslaufzeitInJahren = 62 - _alter;
      }
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Versicherungsdauer", "121", _source, Convert.ToDouble(vertragslaufzeitInJahren), "Jahr(e)", "16"));
      int leistungsdauerInJahren = 0;
      // Only a BT_ArbeitskraftAbsicherung with AbweichendeLeistungsdauer years can set a separate
      // benefit duration. In every other case it stays 0.
      if (_lebenElementarprodukt is BT_ArbeitskraftAbsicherung && (_lebenElementarprodukt as BT_ArbeitskraftAbsicherung).AbweichendeLeistungsdauer != null)
      {
        if ((_lebenElementarprodukt as BT_ArbeitskraftAbsicherung).AbweichendeLeistungsdauer.LaufzeitJahre.HasValue)
        {
          leistungsdauerInJahren = (_lebenElementarprodukt as BT_ArbeitskraftAbsicherung).AbweichendeLeistungsdauer.LaufzeitJahre.Value;
        }
      }
      // Zero means "no separate duration", so the else branch records the contract duration
      // instead. Example for a set value: age 40 with 20 years gives min(15, 20) = 15.
      if (leistungsdauerInJahren != 0)
      {        
        leistungsdauerInJahren = Math.Min((55 - _alter), leistungsdauerInJahren);
        beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Leistungsdauer", "105", _source, Convert.ToDouble(leistungsdauerInJahren), "Jahr(e)", "16"));
      }
      else
      {
        beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Leistungsdauer", "105", _source, Convert.ToDouble(vertragslaufzeitInJahren), "Jahr(e)", "16"));
      }
      // The product is mapped to the name/id pair for the examination-group attribute.
      UntersuchungsgruppeDb(_lebenElementarprodukt, out untersuchungsgruppe, out untersuchungsgruppeRef);
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Untersuchungsgruppe", "333", _source, untersuchungsgruppe, untersuchungsgruppeRef, ""));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Wartefrist", "316", _source, 0.0, "Wochen", "8"));
      beantrageLeistung.CaseAttribute.Add(new CaseAttribute("inkclusive Unfalldeckung (j/n)", "394", _source, true));
      
      // The Rentenhöhe or Versicherungssumme attribute depends on ArtID. Without ArtID, a zero
      // pension is written.
      if (_leistung.ArtID == null)
      {
        //Beitragsbefreiung
        beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Rentenhöhe", "222", _source, Convert.ToDouble(0), "EUR/Jahr", "1"));
      }
      else if (_leistung.ArtID.Wert.Equals(BT_STE_VersicherungssummeOderLeistungBasis.GarantierteRente))
      {
        // If Wert or Auszahlungsweise is missing, no pension attribute is written, but the benefit
        // is still returned with its relations.
        if (_leistung.Wert != null)
        {
          if (_leistung.Auszahlungsweise != null)
          {
            // Example: a once-paid value of 100 is recorded as 1200 EUR/Jahr. Any other payment
            // mode is recorded unchanged.
            if(_leistung.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
            {
              beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Rentenhöhe", "222", _source,
                                                               Convert.ToDouble(_leistung.Wert * rBMonate)
                                                               , "EUR/Jahr", "1"));
            }
            else
            {
            beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Rentenhöhe", "222", _source, Convert.ToDouble(_leistung.Wert), "EUR/Jahr", "1"));
            }
          }
        }
      }
      else if (_leistung.ArtID.Wert.Equals(BT_STE_VersicherungssummeOderLeistungBasis.Versicherungssumme)
        || _leistung.ArtID.Wert.Equals(BT_STE_VersicherungssummeOderLeistungBasis.Grundrente)
        || _leistung.ArtID.Wert.Equals(BT_STE_VersicherungssummeOderLeistungBasis.Tagegeld)
        || _leistung.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme
          && TAA.GetLebenElementarProdukte().Any(ep => ep.IstHauptversicherung == true && (ep.IstFRV() || ep.IstFLV()))
        )                          
      {
        //Sollte nur bei Versicherungssummen gefüllt werden
        if (_leistung.Wert != null)
        {
          // Because && binds tighter than ||, the Beitragssumme case applies only when some main
          // coverage is FRV or FLV. The other three kinds need no such check.
          beantrageLeistung.CaseAttribute.Add(new CaseAttribute("Versicherungssumme", "103", _source, Convert.ToDouble(_leistung.Wert), "EUR", "14"));
        }        
      }
      else
      {      
      // This returns an empty list with no benefit and no relations, although _leistungId was
      // already set.
      return result;
      }


      // Result order is the benefit first, then tariff→benefit and benefit→insured-person
      // relations.
      result.Add(beantrageLeistung);

      // From and To are set on the object returned by the CaseObjectRelation member, and that
      // object is added to the result.
      var tariZuLeistung = CaseObjectRelation.Tarif_hat_beantragte_Versicherungsleistung;
      tariZuLeistung.From = _tarifId;
      tariZuLeistung.To = beantrageLeistung.Id;

      result.Add(tariZuLeistung);

      var leisZuVp = CaseObjectRelation.beantragte_Versicherungsleistung_hat_VP;
      leisZuVp.From = beantrageLeistung.Id;
      leisZuVp.To = _vpId;

      result.Add(leisZuVp);

      // These products get one scope object plus one relation for each condition. The label and id
      // of each scope object are taken from the attribute written into it.
      if (_lebenElementarprodukt.IstSchnellHilfeB() || _lebenElementarprodukt.IstSchnellHilfeR()
        || (_lebenElementarprodukt is BT_ArbeitskraftAbsicherung
          && (_lebenElementarprodukt as BT_ArbeitskraftAbsicherung).Auspraegung== BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
          )
      {
        /*
        Krebs [1]
        Herzinfarkt [3]
        Nervenversagen [4]
        Schlaganfall [7]
        gutartiger Hirntumor [9]
        Bypass [2]
         */

        var ddKrebsLeistung = new CaseObject();
        ddKrebsLeistung = CaseObject.Leistungsumfang_DD;
        ddKrebsLeistung.CaseAttribute = new List<CaseAttribute>();
        // Scope ids are the benefit id plus the condition id, e.g. "403" and "1" give "4031".
        ddKrebsLeistung.Id = beantrageLeistung.Id + "1";
        ddKrebsLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "Krebs", "1", ""));
        result.Add(ddKrebsLeistung);
        var ddKrebsLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
        ddKrebsLeistungZuLeistung.From = beantrageLeistung.Id;
        ddKrebsLeistungZuLeistung.To = ddKrebsLeistung.Id;
        result.Add(ddKrebsLeistungZuLeistung);

        var ddBypassLeistung = new CaseObject();
        ddBypassLeistung = CaseObject.Leistungsumfang_DD;
        ddBypassLeistung.CaseAttribute = new List<CaseAttribute>();
        ddBypassLeistung.Id = beantrageLeistung.Id + "3";
        ddBypassLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "Herzinfarkt", "3", ""));
        result.Add(ddBypassLeistung);
        var ddBypassLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
        ddBypassLeistungZuLeistung.From = beantrageLeistung.Id;
        ddBypassLeistungZuLeistung.To = ddBypassLeistung.Id;
        result.Add(ddBypassLeistungZuLeistung);

        var ddHerzinfarktLeistung = new CaseObject();
        ddHerzinfarktLeistung = CaseObject.Leistungsumfang_DD;
        ddHerzinfarktLeistung.CaseAttribute = new List<CaseAttribute>();
        ddHerzinfarktLeistung.Id = beantrageLeistung.Id + "4";
        ddHerzinfarktLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "Nervenversagen", "4", ""));
        result.Add(ddHerzinfarktLeistung);
        var ddHerzinfarktLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
        ddHerzinfarktLeistungZuLeistung.From = beantrageLeistung.Id;
        ddHerzinfarktLeistungZuLeistung.To = ddHerzinfarktLeistung.Id;
        result.Add(ddHerzinfarktLeistungZuLeistung);

        var ddNervenversagenLeistung = new CaseObject();
        ddNervenversagenLeistung = CaseObject.Leistungsumfang_DD;
        ddNervenversagenLeistung.CaseAttribute = new List<CaseAttribute>();
        ddNervenversagenLeistung.Id = beantrageLeistung.Id + "7";
        ddNervenversagenLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "Schlaganfall", "7", ""));
        result.Add(ddNervenversagenLeistung);
        var ddNervenversagenLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
        ddNervenversagenLeistungZuLeistung.From = beantrageLeistung.Id;
        ddNervenversagenLeistungZuLeistung.To = ddNervenversagenLeistung.Id;
        result.Add(ddNervenversagenLeistungZuLeistung);

        var ddSchlaganfallLeistung = new CaseObject();
        ddSchlaganfallLeistung = CaseObject.Leistungsumfang_DD;
        ddSchlaganfallLeistung.CaseAttribute = new List<CaseAttribute>();
        ddSchlaganfallLeistung.Id = beantrageLeistung.Id + "9";
        ddSchlaganfallLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "gutartiger Hirntumor", "9", ""));
        result.Add(ddSchlaganfallLeistung);
        var ddSchlaganfallLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
        ddSchlaganfallLeistungZuLeistung.From = beantrageLeistung.Id;
        ddSchlaganfallLeistungZuLeistung.To = ddSchlaganfallLeistung.Id;
        result.Add(ddSchlaganfallLeistungZuLeistung);

        // The fifth scope entry is added only for SchnellHilfe products, not for the DD variant of
        // BT_ArbeitskraftAbsicherung.
        if (_lebenElementarprodukt.IstSchnellHilfeB() || _lebenElementarprodukt.IstSchnellHilfeR())
        {
          var ddTumorLeistung = new CaseObject();
          ddTumorLeistung = CaseObject.Leistungsumfang_DD;
          ddTumorLeistung.CaseAttribute = new List<CaseAttribute>();
          ddTumorLeistung.Id = beantrageLeistung.Id + "2";
          ddTumorLeistung.CaseAttribute.Add(new CaseAttribute("Leistung DD ID", "350", _source, "Bypass", "2", ""));
          result.Add(ddTumorLeistung);
          var ddTumorLeistungZuLeistung = CaseObjectRelation.DD_Leistung_hat_Umfang;
          ddTumorLeistungZuLeistung.From = beantrageLeistung.Id;
          ddTumorLeistungZuLeistung.To = ddTumorLeistung.Id;
          result.Add(ddTumorLeistungZuLeistung);
        }
      }
      // For benefits without dread-disease cover, the list holds three objects.
      return result;
    }

    /// <summary>
    /// Main coverages are classified by type checks in a fixed order, and the first match returns.
    /// Additional coverages are classified by BUZ or dread-disease checks.
    /// </summary>
    public void EreignistypDb(BT_Elementarprodukt _elementarprodukt, out string _dbRefName, out string _dbRefId)
    {
      // Default pair, which is kept whenever no branch below matches.
      _dbRefName = "Lebensversicherung (Kapital/Risiko)";
      _dbRefId = "2";
      if (_elementarprodukt.IstHauptversicherung == true)
      {
        if (_elementarprodukt is BT_ArbeitskraftAbsicherung)
        {
          _dbRefName = "Berufsunfähigkeitsversicherung";
          _dbRefId = "0";
          return;
        }
        if (_elementarprodukt is BT_SchwereErkrankungAbsicherung)
        {
          _dbRefName = "DD";
          _dbRefId = "13";
          return;
        }
        if (_elementarprodukt is BT_PflegeAbsicherung)
        {
          _dbRefName = "Pflegeversicherung";
          _dbRefId = "1";
          return;
        }
        // A fund-linked product with death benefit that is not a basic pension counts as life
        // insurance. Because this check runs first, the next branch only sees the remaining
        // fund-linked products.
        if (_elementarprodukt is BT_TodesfallAbsicherung 
          || _elementarprodukt is BT_KapitalbildendeVersicherung
          || (_elementarprodukt.IstFondsgebunden() && _elementarprodukt.HatTodesfallleistung() && !_elementarprodukt.IstBasisRente()) )
        {
          _dbRefName = "Lebensversicherung (Kapital/Risiko)";
          _dbRefId = "2";
          return;
        }
        if(_elementarprodukt.IstFondsgebunden())
        {
          _dbRefName = "Rentenversicherung";
          _dbRefId = "5";
          return;
        }
        // A pension tariff with death benefit that is not a basic pension is classified as life
        // insurance. Every other pension tariff becomes Rentenversicherung.
        if (_elementarprodukt.IstRententarif())
        {
          if (!_elementarprodukt.IstBasisRente() && _elementarprodukt.HatTodesfallleistung())
          {
            _dbRefName = "Lebensversicherung (Kapital/Risiko)";
            _dbRefId = "2";
            return;
          }
          _dbRefName = "Rentenversicherung";
          _dbRefId = "5";
          return;
        }
      }
      // Both BUZ checks give the same pair. Any other additional coverage keeps the default unless
      // the dread-disease check below matches.
      if (_elementarprodukt.IstHauptversicherung == false)
      {
        if (_elementarprodukt.IstBuzB() || _elementarprodukt.IstBuzBp())
        {
          _dbRefName = "Berufsunfähigkeitsversicherung";
          _dbRefId = "0";
          return;
        }
        if (_elementarprodukt.IstBuzRenteR() || _elementarprodukt.IstBuzRenteRa() || _elementarprodukt.IstBuzRenteRd())
        {
          _dbRefName = "Berufsunfähigkeitsversicherung";
          _dbRefId = "0";
          return;
        }
        // Same condition as the dread-disease scope check in
        // BeantragteVersicherungsleistungFactory, so these coverages get the "DD" pair.
        if (_elementarprodukt.IstSchnellHilfeB() || _elementarprodukt.IstSchnellHilfeR()
          || (_elementarprodukt is BT_ArbeitskraftAbsicherung
            && (_elementarprodukt as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
          )
        {
          _dbRefName = "DD";
          _dbRefId = "13";
        }
      }
    }
  }
}
