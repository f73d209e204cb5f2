/*
 * Builds the selectable inpatient coverage options, each pairing a list of tariff codes with a
 * display text, and groups them into the lists offered for different situations. Every static
 * property getter constructs a fresh instance, so a caller changing one entry does not affect the
 * others. The list methods pick which options appear (S1/S2 with the accident option SZU, S1/S2
 * without it, the SG variants, an age-60 list, or no choice at all). Every list ends with the
 * empty "Kein" entry.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_StationaerInfo :
    BT_InfoTarifBasis<BT_StationaerInfo>
  {
    /// <summary>
    /// Object initializers run after this constructor, so every instance produced by the factory
    /// properties below keeps this BiProFeld value.
    /// </summary>
    public BT_StationaerInfo()
    {
      BiProFeld = @"StationaerAusVoreinstellungen";
    }

    public static BT_StationaerInfo EinBettZimmerVollV
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.S1 },
            Text = "1- oder 2-Bett-Zimmer, Privatarzt (S1)"
          };
      }
    }

    public static BT_StationaerInfo ZweiBettZimmerVollV
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.S2 },
            Text = "2-Bett-Zimmer, Privatarzt (S2)"
          };
      }
    }

    public static BT_StationaerInfo EinBettZimmerPrivatarzt
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.SG1 },
            Text = "1- oder 2-Bett-Zimmer, Privatarzt, ambulante Operationen (SG1)"
          };
      }
    }

    public static BT_StationaerInfo ZweiBettZimmerPrivatarzt
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.SG2 },
            Text = "2-Bett-Zimmer, Privatarzt, ambulante Operationen (SG2)"
          };
      }
    }

    public static BT_StationaerInfo ZweiBettZimmerUnfall
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.SZU },
            Text = "2-Bett-Zimmer, Privatarzt bei Unfall (SZU)"
          };
      }
    }

    /// <summary>
    /// The "do not insure" choice gets an empty tariff list rather than null and is the only entry
    /// flagged with IstNulleintrag.
    /// </summary>
    public static BT_StationaerInfo Kein
    {
      get
      {
        return new BT_StationaerInfo
        {
            Tarife = new List<BT_Tarif.KV_TARIFE>(),
            Text = "<nicht absichern>",
            IstNulleintrag = true
          };
      }
    }

    /// <summary>
    /// Yields S1, S2, SZU and then Kein. Because this is an iterator, each enumeration builds new
    /// instances.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> AlleVoll()
    {
      yield return EinBettZimmerVollV;
      yield return ZweiBettZimmerVollV;
      yield return ZweiBettZimmerUnfall;
      yield return Kein;

    }

    /// <summary>
    /// The same as AlleVoll but without the accident-only SZU entry.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> AlleVollNetto()
    {
      yield return EinBettZimmerVollV;
      yield return ZweiBettZimmerVollV;
      yield return Kein;
    }

    /// <summary>
    /// Uses the SG tariffs instead of S1/S2 but keeps SZU and Kein.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> Alle()
    {
      yield return EinBettZimmerPrivatarzt;
      yield return ZweiBettZimmerPrivatarzt;
      yield return ZweiBettZimmerUnfall;
      yield return Kein;
    }

    /// <summary>
    /// Offers only the accident option SZU besides not insuring.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> AlleAb60()
    {
      yield return ZweiBettZimmerUnfall;
      yield return Kein;
    }

    /// <summary>
    /// A single-entry list, so the only possible selection is not insuring.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> KeineAuswahl()
    {
      yield return Kein;
    }

  }
}
