/*
 * Offers the two severe-illness coverage levels, Comfort and Premium, as selectable entries and
 * maps them onto the main insurance of a product. Each property call builds a new instance, so
 * lookups compare Auspraegung or Schluessel instead of references. Create reads the level of a
 * product's main insurance or resolves a selection key, and FuelleBipro writes a chosen key back.
 * Products whose main insurance is not a severe-illness cover yield null or stay unchanged.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
  public class BT_NESLeistungsumfangInfo : BT_InfoMitSchluessel
  {
    /// <summary>
    /// The enum value's name is handed to the base as the second value, alongside the display text.
    /// </summary>
    private BT_NESLeistungsumfangInfo(string _text, BT_ST_SchwereErkrankungAuspraegung _auspraegung) : base(_text, _auspraegung.ToString())
    {
      Auspraegung = _auspraegung;
    }

    public BT_ST_SchwereErkrankungAuspraegung Auspraegung { get; set; }

    public static BT_NESLeistungsumfangInfo Comfort
    {
      get { return new BT_NESLeistungsumfangInfo("Comfort", BT_ST_SchwereErkrankungAuspraegung.Comfort); }
    }

    public static BT_NESLeistungsumfangInfo Premium
    {
      get { return new BT_NESLeistungsumfangInfo("Premium", BT_ST_SchwereErkrankungAuspraegung.Premium); }
    }

    public static IEnumerable<BT_NESLeistungsumfangInfo> Alle()
    {
      yield return Comfort;
      yield return Premium;
    }

    public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
    {
      yield return Comfort.AuswahlEintrag();
      yield return Premium.AuswahlEintrag();
    }

    public static BT_NESLeistungsumfangInfo Create(BT_Produkt _produkt)
    {
      if (_produkt == null) return null;

      BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
      var nes = hv as BT_SchwereErkrankungAbsicherung;

      if (nes == null) return null;

      // Null when the insurance carries a level that Alle does not list.
      return Alle().FirstOrDefault(_info => _info.Auspraegung == nes.Auspraegung);
    }

    public static BT_NESLeistungsumfangInfo Create(string _eintrag)
    {
      return Alle().FirstOrDefault(x => x.Schluessel == _eintrag);
    }

    /// <summary>
    /// Unknown keys are ignored, and the product is only dereferenced after the key resolves.
    /// </summary>
    public static void FuelleBipro(string _eintrag, BT_Produkt _produkt)
    {
      var info = Create(_eintrag);
      if (info != null)
      {
        BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
        var nes = hv as BT_SchwereErkrankungAbsicherung;

        if (nes == null) return;

        nes.Auspraegung = info.Auspraegung;
      }
    }

    /// <summary>
    /// Comfort's key is the default selection.
    /// </summary>
    public static string GetStandardwert()
    {
      return Comfort.Schluessel;
    }
  }
}
