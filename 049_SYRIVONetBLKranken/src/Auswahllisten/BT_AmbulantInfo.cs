/*
 * Builds the selectable entries for ambulant supplementary tariff combinations. Each static
 * property returns a new BT_AmbulantInfo that pairs a list of KV_TARIFE values with a display
 * text. The Alle* iterators hand out fixed subsets of these entries in display order. The
 * properties are expression-bodied, so every access and every enumeration creates fresh instances,
 * and entries from separate calls are never the same object.
 */
namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  using System.Collections.Generic;

  using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

  public class BT_AmbulantInfo : BT_InfoTarifBasis<BT_AmbulantInfo>
  {
    #region Konstruktoren

    /// <summary>
    /// Object initializers in the static properties run after this constructor. Every entry
    /// therefore keeps this BiProFeld value, since none of the initializers sets it.
    /// </summary>
    public BT_AmbulantInfo()
    {
      BiProFeld = "ErgaenzungAusVoreinstellungen";
    }

    #endregion

    /// <summary>
    /// A new object and list are built on each access, so a caller that changes Tarife does not
    /// affect later reads.
    /// </summary>
    public static BT_AmbulantInfo SuHVorsorge => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.SUH, KV_TARIFE.VORS }, Text = "Sehen und Hören, Vorsorge (SuH; VORS)" };

    public static BT_AmbulantInfo SuHAmed => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.SUH, KV_TARIFE.AMED }, Text = "Sehen und Hören, Alternative Medizin (SuH; AMed)" };

    public static BT_AmbulantInfo AmedVors => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.AMED, KV_TARIFE.VORS }, Text = "Alternative Medizin, Vorsorge (AMed; VORS)" };

    public static BT_AmbulantInfo SuhAmedVors
      => new BT_AmbulantInfo
      {
        Tarife = new List<KV_TARIFE> { KV_TARIFE.SUH, KV_TARIFE.AMED, KV_TARIFE.VORS },
        Text = "Sehen und Hören, Alternative Medizin, Vorsorge (SuH, AMed, VORS)" };

    public static BT_AmbulantInfo SuH => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.SUH }, Text = "Sehen und Hören (SuH)" };

    public static BT_AmbulantInfo Vors => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.VORS }, Text = "Vorsorge (VORS)" };

    public static BT_AmbulantInfo Inform => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.INFORM }, Text = "Ergänzung für Freizeitsportler (inForm)" };

    public static BT_AmbulantInfo InformSuh
      => new BT_AmbulantInfo
      {
        Tarife = new List<KV_TARIFE> { KV_TARIFE.INFORM, KV_TARIFE.SUH },
        Text = "Ergänzung für Freizeitsportler, Sehen und Hören (inForm; SuH)"
      };

    public static BT_AmbulantInfo Amed => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.AMED }, Text = "Alternative Medizin (AMed)" };

    public static BT_AmbulantInfo PegVors
      => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.PEG, KV_TARIFE.VORS }, Text = "Premium Ergänzung, Vorsorge (PEG, VORS)" };

    public static BT_AmbulantInfo PremiumErgaenzung => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE> { KV_TARIFE.PEG }, Text = "Premium Ergänzung (PEG)" };

    /// <summary>
    /// An empty Tarife together with IstNulleintrag marks the choice to leave this area uninsured.
    /// Every list below ends with this entry.
    /// </summary>
    public static BT_AmbulantInfo Kein => new BT_AmbulantInfo { Tarife = new List<KV_TARIFE>(), Text = "<nicht absichern>", IstNulleintrag = true };

    /// <summary>
    /// Offers only two entries: PremiumErgaenzung and the empty choice.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_AmbulantInfo>> Alle()
    {
      yield return PremiumErgaenzung;
      yield return Kein;
    }

    /// <summary>
    /// Returns twelve entries lazily through yield. Each enumeration creates new objects, so
    /// comparing by reference across enumerations fails.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_AmbulantInfo>> AlleNeuen()
    {
      yield return Inform;
      yield return InformSuh;
      yield return SuhAmedVors;
      yield return SuHVorsorge;
      yield return SuHAmed;
      yield return AmedVors;
      yield return SuH;
      yield return Vors;
      yield return Amed;
      yield return PremiumErgaenzung;
      yield return PegVors;
      yield return Kein;
    }

    /// <summary>
    /// The same order as AlleNeuen, minus Inform and InformSuh, the only two entries that contain
    /// KV_TARIFE.INFORM.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_AmbulantInfo>> AlleNeuenOhneSport()
    {
      yield return SuhAmedVors;
      yield return SuHVorsorge;
      yield return SuHAmed;
      yield return AmedVors;
      yield return SuH;
      yield return Vors;
      yield return Amed;
      yield return PremiumErgaenzung;
      yield return PegVors;
      yield return Kein;
    }


    /// <summary>
    /// Four entries, none of which contains SUH, AMED or INFORM.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_AmbulantInfo>> AlleAb60()
    {
      yield return Vors;
      yield return PremiumErgaenzung;
      yield return PegVors;
      yield return Kein;
    }
  }
}
