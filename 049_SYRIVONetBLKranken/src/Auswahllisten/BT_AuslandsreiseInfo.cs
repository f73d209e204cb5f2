/*
 * Provides the selectable entries for the foreign-travel tariff. Each static property returns a
 * new instance, either holding KV_TARIFE.Auslandsreise or the empty no-cover choice.
 */
namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  using System.Collections.Generic;

  using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

  public class BT_AuslandsreiseInfo : BT_InfoTarifBasis<BT_AuslandsreiseInfo>
  {
    public static BT_AuslandsreiseInfo AuslandsreiseKrankenV => new BT_AuslandsreiseInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.Auslandsreise }, Text = "Auslandsreisekrankenversicherung (AKE)" };

    public static BT_AuslandsreiseInfo Kein => new BT_AuslandsreiseInfo { Tarife = new List<KV_TARIFE>(), Text = "<nicht absichern>", IstNulleintrag = true };

    /// <summary>
    /// Yields the tariff entry first and the empty choice last, so the list always offers exactly
    /// these two options.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_AuslandsreiseInfo>> Alle()
    {
      yield return AuslandsreiseKrankenV;
      yield return Kein;
    }
  }
}
