/*
 * Supplies the selectable entries for the BET premium-relief tariff. Beitragsentlastung pairs BET
 * with its display text, and Kein is the null entry with no tariffs and IstNulleintrag set. Each
 * property builds a new instance on every read.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_BeitragsentlastungInfo : BT_InfoTarifBasis<BT_BeitragsentlastungInfo>
  {
    #region Statische Eigenschaften und Methoden

    #region Info-Element ermitteln

    #region Info-Elemente für Auswahllisten

    public static BT_BeitragsentlastungInfo Beitragsentlastung
    {
      get
      {
        BT_BeitragsentlastungInfo result = new BT_BeitragsentlastungInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            BT_Tarif.KV_TARIFE.BET,
          },
          Text = "Beitragsentlastung im Alter (BET)",
        };
        return result;
      }
    }

    public static BT_BeitragsentlastungInfo Kein
    {
      get
      {
        BT_BeitragsentlastungInfo result = new BT_BeitragsentlastungInfo()
        {
          Tarife = new List<BT_Tarif.KV_TARIFE>() 
          {
            
          },
          Text = "<nicht absichern>",
          IstNulleintrag = true,
        };
        return result;
      }
    } 

    #endregion

    #region Liste - alle Info-Elemente

    /// <summary>
    /// Yields the BET entry first and Kein last, the same placement of Kein as in the stationary
    /// list.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_BeitragsentlastungInfo>> Alle()
    {
      yield return Beitragsentlastung;
      yield return Kein;
      yield break;
    }

    #endregion
    #endregion
    #endregion
  }
}
