/*
 * Defines three options for the daily-allowance default, each with a key taken from an
 * OptimierungEnum name and a display text. Liste turns them into selection entries. FuelleBipro
 * stores the key of the option whose display text matches in the product's Kurzbeschreibung, and
 * Create maps a stored key back to its display text. For example, "Analog Tarif NPV" is stored as
 * "AnalogNPV", which Create turns back into "Analog Tarif NPV".
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_VorgabeTagegeldInfo : BT_InfoBasis
  {
    public enum OptimierungEnum
    {
      Bedarfsgerecht,
      Individuell,
      AnalogNPV
    }

    /// <summary>
    /// The constructor is private, so the three static properties are the only way to create
    /// instances. The base class receives the display text.
    /// </summary>
    private BT_VorgabeTagegeldInfo(string _schluessel, string _text)
      : base(_text)
    {
      Schluessel = _schluessel;
    }

    public string Schluessel { get; set; }

    public static BT_VorgabeTagegeldInfo Bedarfsgerecht
    {
      get
      {
        return new BT_VorgabeTagegeldInfo(OptimierungEnum.Bedarfsgerecht.ToString(), "Bedarfsgerecht gemäß Bundesland");
      }
    }

    public static BT_VorgabeTagegeldInfo Individuell
    {
      get
      {
        return new BT_VorgabeTagegeldInfo(OptimierungEnum.Individuell.ToString(), "Individuell");
      }
    }

    public static BT_VorgabeTagegeldInfo AnalogNPV
    {
      get
      {
        return new BT_VorgabeTagegeldInfo(OptimierungEnum.AnalogNPV.ToString(), "Analog Tarif NPV");
      }
    }

    /// <summary>
    /// AuswahlEintrag is called on a fresh instance for each option, in the order Bedarfsgerecht,
    /// Individuell, AnalogNPV.
    /// </summary>
    public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
    {
      yield return Bedarfsgerecht.AuswahlEintrag();
      yield return Individuell.AuswahlEintrag();
      yield return AnalogNPV.AuswahlEintrag();
    }

    /// <summary>
    /// Findet die Tagegeld-Vorgaben im Produkt und gibt sie als string zurück 
    /// </summary>
    public static string Create(BT_KrankenProdukt _produkt)
    {
      if (_produkt == null)
      {
        return null;
      }

      // The comparison is against keys, not texts. Any other Kurzbeschreibung, including null,
      // makes the method return null.
      if (_produkt.Kurzbeschreibung == AnalogNPV.Schluessel)
      {
        return AnalogNPV.Text;
      }

      if (_produkt.Kurzbeschreibung == Bedarfsgerecht.Schluessel)
      {
        return Bedarfsgerecht.Text;
      }

      if (_produkt.Kurzbeschreibung == Individuell.Schluessel)
      {
        return Individuell.Text;
      }

      return null;
    }

    /// <summary>
    /// Matching is on the display text. Text that matches no option sets Kurzbeschreibung to null,
    /// overwriting whatever the product held before, while a null product is left unchanged.
    /// </summary>
    public static void FuelleBipro(string _text, BT_KrankenProdukt _produkt)
    {

      if (_produkt == null)
      {
        return;
      }

      if (_text == BT_VorgabeTagegeldInfo.AnalogNPV.Text)
      {
        _produkt.Kurzbeschreibung = BT_VorgabeTagegeldInfo.AnalogNPV.Schluessel;
        return;
      }

      if (_text == BT_VorgabeTagegeldInfo.Bedarfsgerecht.Text)
      {
        _produkt.Kurzbeschreibung = BT_VorgabeTagegeldInfo.Bedarfsgerecht.Schluessel;
        return;
      }

      if (_text == BT_VorgabeTagegeldInfo.Individuell.Text)
      {
        _produkt.Kurzbeschreibung = BT_VorgabeTagegeldInfo.Individuell.Schluessel;
        return;
      }

      _produkt.Kurzbeschreibung = null;
    }

  }
}
