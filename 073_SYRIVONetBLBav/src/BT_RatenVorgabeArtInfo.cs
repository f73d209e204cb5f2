/*
 * Describes the three ways instalment amounts can be specified (percent, weighted, euro-weighted)
 * as keyed selection entries, and maps them to and from the instalment data of a balance-sheet
 * record. Each entry pairs the enum value's name as key with a display text, the enum value and a
 * separate lower-case key. The static properties feed Alle, which the Create overloads search, and
 * FuelleBipro writes a selected key back into a record.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using vkben = SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BAV
{
  public class BT_RatenVorgabeArtInfo : BT_InfoMitSchluessel
  {
    private BT_RatenVorgabeArtInfo(string schluessel, string text, BT_ST_RatenVorgabeArt vorgabeArt, string gutachtenSchluessel)
      : base(text, schluessel)
    {
      this.VorgabeArt   = vorgabeArt;
      this.GutachtenSchluessel   = gutachtenSchluessel;
    }

    public BT_ST_RatenVorgabeArt VorgabeArt { get; private set; }
    public string GutachtenSchluessel { get; private set; }

    /// <summary>
    /// Each access builds a new instance, so callers never share or alter one object.
    /// </summary>
    public static BT_RatenVorgabeArtInfo Prozent
    {
      get { return new BT_RatenVorgabeArtInfo(BT_ST_RatenVorgabeArt.Prozent.ToString(), "Prozent", BT_ST_RatenVorgabeArt.Prozent, "prozent"); }
    }
    public static BT_RatenVorgabeArtInfo Gewichtet
    {
      get { return new BT_RatenVorgabeArtInfo(BT_ST_RatenVorgabeArt.Gewichtet.ToString(), "Gewichtet", BT_ST_RatenVorgabeArt.Gewichtet, "gewicht"); }
    }
    public static BT_RatenVorgabeArtInfo EuroGewichtet
    {
      get { return new BT_RatenVorgabeArtInfo(BT_ST_RatenVorgabeArt.EuroGewichtet.ToString(), "EUR/Gewichtet", BT_ST_RatenVorgabeArt.EuroGewichtet, "eurgewicht"); }
    }

    /// <summary>
    /// The yield order sets the search order for Create.
    /// </summary>
    public static IEnumerable<BT_RatenVorgabeArtInfo> Alle()
    {
      yield return Prozent;
      yield return EuroGewichtet;
      yield return Gewichtet;
    }

    /// <summary>
    /// The selection offers only Prozent and EuroGewichtet, while Alle also holds Gewichtet, which
    /// Create still resolves.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> Liste()
    {
      List<BT_AuswahlEintrag<string>> result = new List<BT_AuswahlEintrag<string>>
        {
          Prozent.AuswahlEintrag(),
          EuroGewichtet.AuswahlEintrag()
        };
      return result;
    }

    /// <summary>
    /// Matches the key, which is the enum name, e.g. "Gewichtet"; an unknown or null key yields
    /// null.
    /// </summary>
    public static BT_RatenVorgabeArtInfo Create(string schluessel)
    {
      return Alle().SingleOrDefault(x => x.Schluessel == schluessel);
    }

    /// <summary>
    /// Returns null as soon as the record, its Ratenzahlung or its VorgabeArt is missing, so the
    /// lookup always compares against a set value.
    /// </summary>
    public static BT_RatenVorgabeArtInfo Create(BT_TaldazaBilanzfoermig taldazaBilanz)
    {
      if (taldazaBilanz == null || taldazaBilanz.Ratenzahlung == null || taldazaBilanz.Ratenzahlung.VorgabeArt == null)
        return null;
      return Alle().SingleOrDefault(x => x.VorgabeArt == taldazaBilanz.Ratenzahlung.VorgabeArt);
    }

    /// <summary>
    /// An unknown key or a null record changes nothing; otherwise a missing Ratenzahlung is created
    /// before its VorgabeArt is set.
    /// </summary>
    public static void FuelleBipro(string schluessel, BT_TaldazaBilanzfoermig taldazaBilanz)
    {
      var art = Create(schluessel);
      if (taldazaBilanz == null || art == null)
        return;
      if (taldazaBilanz.Ratenzahlung == null)
        taldazaBilanz.Ratenzahlung = new BT_Ratenzahlung();
      taldazaBilanz.Ratenzahlung.VorgabeArt = art.VorgabeArt;
    }
  }
}
