/*
 * Translates a flexible payout period, given as a number of years, to and from a date range on a
 * capital-forming life insurance. FuelleBiPro writes the range so that it ends at the contract's
 * maturity and starts that many years earlier. GetFlexibleAuszahlphase reads the range back as its
 * length in years, and Liste supplies the year counts a user can pick. Other elementary product
 * types are left untouched.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.LebenBasis
{
  public class BT_FlexibleAuszahlphaseInfo : BT_InfoBasis
  {
    /// <summary>
    /// Builds a new list on every access with the choices 0, 5, 10, 15 and 20 years, each shown as
    /// its own number.
    /// </summary>
    public static List<BT_AuswahlEintrag<int?>> Liste
    {
      get
      {
        var liste = new List<BT_AuswahlEintrag<int?>>
        {
          new BT_AuswahlEintrag<int?>(0, 0.ToString()),
          new BT_AuswahlEintrag<int?>(5, 5.ToString()),
          new BT_AuswahlEintrag<int?>(10, 10.ToString()),
          new BT_AuswahlEintrag<int?>(15, 15.ToString()),
          new BT_AuswahlEintrag<int?>(20, 20.ToString())
        };
        return liste;
      }
    }

    private BT_FlexibleAuszahlphaseInfo(string text) : base(text)
    {
    }

    public static void FuelleBiPro(int? zahl, BT_Elementarprodukt lebenElementarProdukt)
    {
      if (lebenElementarProdukt == null) return;

      var kapitalV = lebenElementarProdukt as BT_KapitalbildendeVersicherung;

      if (kapitalV == null) return;

      // A missing year count removes the payout period entirely rather than leaving an old range
      // behind.
      if (!zahl.HasValue)
      {
        kapitalV.FlexibleAuszahlphase = null;
        return;
      }

      // An existing range object is reused, so this method overwrites only its Bis and Von dates.
      if (kapitalV.FlexibleAuszahlphase == null) kapitalV.FlexibleAuszahlphase = new BT_Zeitraum();

      // Without a maturity date both Bis and Von are cleared; GetFlexibleAuszahlphase
      // then reads a missing start.
      kapitalV.FlexibleAuszahlphase.Bis_DateTime = kapitalV.Ablauf_DateTime;

      // With zahl 10, Von lands ten years before Ablauf; zahl 0 makes Von equal to Bis.
      kapitalV.FlexibleAuszahlphase.Von_DateTime =
        kapitalV.Ablauf_DateTime?.AddYears(-zahl.Value);
    }

    /// <summary>
    /// Returns null for no insurance, no payout range or a range without a start; otherwise the
    /// year count comes from the range's GetDauer.
    /// </summary>
    public static int? GetFlexibleAuszahlphase(BT_KapitalbildendeVersicherung kapitalVersicherung)
    {
      if (kapitalVersicherung == null || kapitalVersicherung.FlexibleAuszahlphase == null || !kapitalVersicherung.FlexibleAuszahlphase.Von_DateTime.HasValue)
        return null;

      return kapitalVersicherung.FlexibleAuszahlphase.GetDauer().LaufzeitJahre;
    }
  }
}
