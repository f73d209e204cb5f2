/*
 * Models the death-benefit variants Gleichbleibend, Fallend and Steigend as sets of product
 * attributes, and converts between a selected key and the attributes on a life elementary product.
 * Both Create overloads scan Alle and return the first match. FuelleBipro either writes a chosen
 * entry's attributes into a product or, for empty text, strips every attribute any entry
 * contributes. Liste works out which entries to offer for a product from its product line and its
 * death-cover setting.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
  using System.Linq;

  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Schnittstelle;

  public class BT_TodesfallLeistungInfo : BT_ProduktAttributInfo
  {
    private BT_TodesfallLeistungInfo(
      string _text,
      System.Collections.Generic.IEnumerable<BT_ST_Produktattribut> _produktAttribute,
      System.Collections.Generic.IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute)
      : base(_text, _produktAttribute, _weitereProduktAttribute)
    {
    }

    /// <summary>
    /// Each getter builds a new instance on every call, so callers compare entries by Schluessel
    /// rather than by reference.
    /// </summary>
    public static BT_TodesfallLeistungInfo Gleichbleibend
    {
      get
      {
        return new BT_TodesfallLeistungInfo(
          "gleichbleibende Todesfallleistung",
          new[] { BT_ST_Produktattribut._50_, },
          null);
      }
    }

    /// <summary>
    /// Fallend and Steigend share the same text and differ only in the attribute code they carry.
    /// </summary>
    public static BT_TodesfallLeistungInfo Fallend
    {
      get
      {
        return new BT_TodesfallLeistungInfo(
          "variable Todesfallleistung",
          new[] { BT_ST_Produktattribut._2_, },
          null);
      }
    }

    public static BT_TodesfallLeistungInfo Steigend
    {
      get
      {
        return new BT_TodesfallLeistungInfo(
          "variable Todesfallleistung",
          new[] { BT_ST_Produktattribut._1_, },
          null);
      }
    }

    /// <summary>
    /// The order here decides which entry wins in the FirstOrDefault lookups when more than one
    /// matches.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<BT_TodesfallLeistungInfo> Alle()
    {
      yield return Gleichbleibend;
      yield return Fallend;
      yield return Steigend;
    }

    public static BT_TodesfallLeistungInfo Create(string _tarifSchluessel)
    {
      // Null, empty or blank keys return null without scanning.
      if (string.IsNullOrWhiteSpace(_tarifSchluessel))
      {
        return null;
      }

      return Alle().FirstOrDefault(_info => _info.Schluessel == _tarifSchluessel);
    }

    public static BT_TodesfallLeistungInfo Create(BT_Elementarprodukt _lebenElementarProdukt)
    {
      if (_lebenElementarProdukt == null)
      {
        return null;
      }

      // Each candidate is checked against the product together with the full set of entries, and
      // the first match wins. If nothing matches, the result is null.
      return Alle().FirstOrDefault(_info => _info.Equals(Alle(), _lebenElementarProdukt));
    }

    public static void FuelleBipro(
      string _text,
      BT_Elementarprodukt _lebenElementarProdukt)
    {
      if (_lebenElementarProdukt == null)
      {
        return;
      }

      // Empty text means the choice is cleared, so every attribute any entry carries is removed
      // from the product. Whitespace-only text is not caught here; it falls through to Create,
      // which returns null, so the product is left unchanged.
      if (string.IsNullOrEmpty(_text))
      {
        // Where skips entries without an attribute list, and Distinct removes a code shared by
        // several entries only once.
        foreach (var attribut in Alle()
                                   .Where(_info => _info.ProduktAttribute != null)
                                   .SelectMany(_info => _info.ProduktAttribute)
                                   .Distinct())
        {
          _lebenElementarProdukt.Produktattribut.RemoveAll(_a => _a == attribut);
        }

        foreach (var attribut in Alle()
                                   .Where(_info => _info.WeitereProduktAttribute != null)
                                   .SelectMany(_info => _info.WeitereProduktAttribute)
                                   .Distinct())
        {
          _lebenElementarProdukt.WeiteresProduktAttribut.RemoveAll(_a => _a == attribut);
        }

        return;
      }

      // An unknown key also leaves the product untouched.
      var detail = Create(_text);

      if (detail == null)
      {
        return;
      }

      detail.FuelleBiproProduktAttribut(Alle(), _lebenElementarProdukt);
    }

    public static System.Collections.Generic.IEnumerable<BT_AuswahlEintrag<string>> Liste(
      BT_Produkt _produkt)
    {
      // Because this is an iterator, none of these lookups run until the result is enumerated.
      var hauptVersicherung = _produkt.GetHauptVersicherung();

      var produktlinie = BT_ProduktlinieInfo.Create(_produkt);

      var todesfallschutz = BT_TodesfallschutzInfo.Create(hauptVersicherung);

      // This check comes before the product-line rules, so such products are only ever offered
      // Gleichbleibend.
      if (_produkt.IstHauptversicherungBieneMaja())
      {
        yield return Gleichbleibend.AuswahlEintrag();

        yield break;
      }

      // Without a known product line, or when no rule below matches, the list is empty, and
      // Steigend is never offered. Example: KonzeptRentePrivatRente with
      // TodesfallleistungUndRentengarantiezeit yields only Fallend, while the same line with any
      // other death cover yields nothing.
      if (produktlinie != null)
      {
        if (produktlinie.Schluessel == BT_ProduktlinieInfo.KonventionellPrivatRente.Schluessel)
        {
          if (todesfallschutz != null
              && todesfallschutz.Schluessel
                 == BT_TodesfallschutzInfo.TodesfallleistungUndRentengarantiezeit.Schluessel)
          {
            yield return Gleichbleibend.AuswahlEintrag();

            yield break;
          }
        }

        if (produktlinie.Schluessel == BT_ProduktlinieInfo.KonzeptRentePrivatRente.Schluessel)
        {
          if (todesfallschutz != null
              && todesfallschutz.Schluessel
              == BT_TodesfallschutzInfo.TodesfallleistungUndRentengarantiezeit.Schluessel)
          {
            yield return Fallend.AuswahlEintrag();

            yield break;
          }
        }

        if (produktlinie.Schluessel == BT_ProduktlinieInfo.FondsgebundenPrivatRente.Schluessel)
        {
          if (todesfallschutz != null
              && todesfallschutz.Schluessel
              == BT_TodesfallschutzInfo.TodesfallleistungUndRentengarantiezeit.Schluessel)
          {
            yield return Gleichbleibend.AuswahlEintrag();

            yield break;
          }
        }
      }
    }
  }
}
