/*
 * Offers three fluctuation-rate levels as a selection list and converts between their string keys
 * and the Int16 Fluktuationsrate stored in BT_Unternehmensdaten. Each static property returns a
 * new instance. FuelleBiproFluktuationrate writes the selected key as a number, and
 * LeseBiproFluktuationsrate maps a stored number back to its key, so for the three known values
 * the two are inverse.
 */
namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
  using System.Collections;
  using System.Collections.Generic;

  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.DM.Zendelio.Tarifierung;
  using SYRIVO.Net.DM.Schnittstelle;

  public class BT_FluktuationsrateInfo : BT_InfoMitSchluessel
  {
    /// <summary>
    /// Parameters come key first, but the base constructor takes text first, so the arguments are
    /// swapped when passed on.
    /// </summary>
    private BT_FluktuationsrateInfo(string _schluessel, string _text)
      : base(_text, _schluessel)
    {
    }

    public static BT_FluktuationsrateInfo KleinerZehn
    {
      get { return new BT_FluktuationsrateInfo("9", "niedrig"); }
    }

    public static BT_FluktuationsrateInfo KleinerFuenfundzwanzig
    {
      get { return new BT_FluktuationsrateInfo("24", "mittel"); }
    }

    public static BT_FluktuationsrateInfo GroesserFuenfundzwanzig
    {
      get { return new BT_FluktuationsrateInfo("26", "hoch"); }
    }

    public static IEnumerable<BT_FluktuationsrateInfo> Alle()
    {
      yield return KleinerZehn;
      yield return KleinerFuenfundzwanzig;
      yield return GroesserFuenfundzwanzig;
    }

    public BT_AuswahlEintrag<string> Auswahleintrag
    {
      get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
    }


    /// <summary>
    /// Lists the same three entries in the same order as Alle, but builds them directly instead of
    /// going through Alle.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> GetAuswahllisteFluktuation()
    {
      return new List<BT_AuswahlEintrag<string>>
      {
        KleinerZehn.Auswahleintrag,
        KleinerFuenfundzwanzig.Auswahleintrag,
        GroesserFuenfundzwanzig.Auswahleintrag,
      };
    }

    public static void FuelleBiproFluktuationrate(
      string _auswahl,
      BT_Unternehmensdaten _unternehmensdaten)
    {
      if (_unternehmensdaten == null)
      {
        return;
      }

      // The key string itself is the stored value: selecting "24" stores 24. A selection matching
      // none of the three keys leaves Fluktuationsrate unchanged.
      if (_auswahl.Equals(KleinerZehn.Schluessel))
      {
        _unternehmensdaten.Fluktuationsrate =
          System.Convert.ToInt16(KleinerZehn.Schluessel);
      }
      else if (_auswahl.Equals(KleinerFuenfundzwanzig.Schluessel))
      {
        _unternehmensdaten.Fluktuationsrate =
          System.Convert.ToInt16(KleinerFuenfundzwanzig.Schluessel);
      }
      else if (_auswahl.Equals(GroesserFuenfundzwanzig.Schluessel))
      {
        _unternehmensdaten.Fluktuationsrate =
          System.Convert.ToInt16(GroesserFuenfundzwanzig.Schluessel);
      }
    }

    public static string LeseBiproFluktuationsrate(
      BT_Unternehmensdaten _unternehmensdaten)
    {
      if (_unternehmensdaten == null)
      {
        return null;
      }

      // Only exact matches of 9, 24 or 26 map back to a key; any other stored number, such as 10,
      // returns null rather than the nearest level.
      if (_unternehmensdaten.Fluktuationsrate ==
        System.Convert.ToInt16(KleinerZehn.Schluessel))
      {
        return KleinerZehn.Schluessel;
      }
      else if (_unternehmensdaten.Fluktuationsrate ==
        System.Convert.ToInt16(KleinerFuenfundzwanzig.Schluessel))
      {
        return KleinerFuenfundzwanzig.Schluessel;
      }
      else if (_unternehmensdaten.Fluktuationsrate ==
        System.Convert.ToInt16(GroesserFuenfundzwanzig.Schluessel))
      {
        return GroesserFuenfundzwanzig.Schluessel;
      }

      return null;
    }
  }
}
