/*
 * Describes the three kinds of increase a provision can carry, pairing a display text and a
 * selection key with a BT_ST_SteigerungArt value. Create(BT_Versorgung) finds the entry for a
 * provision's stored kind, Create(string) finds it for a selected key, and FuelleBipro writes a
 * selected kind back into the provision's Steigerung.
 */
namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
  using System; // ReSharper disable once RedundantUsingDirective
  using System.Collections; // ReSharper disable once RedundantUsingDirective
  using System.Collections.Generic;
  using System.Linq;

  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Schnittstelle;

  public class BT_SteigerungArtInfo : BT_InfoMitSchluessel
  {
    private BT_ST_SteigerungArt SteigerungArt { get; set; }

    /// <summary>
    /// For two entries the key differs from the display text, so callers must pass the key, for
    /// example "Altersleistung" rather than "% der Altersleistung".
    /// </summary>
    private BT_SteigerungArtInfo(string text, string schluessel, BT_ST_SteigerungArt steigerungArt)
      : base(text, schluessel)
    {
      this.SteigerungArt = steigerungArt;
    }

    private static BT_SteigerungArtInfo SteigerungEur
    {
      get { return new BT_SteigerungArtInfo("EUR", "EUR", BT_ST_SteigerungArt.SteigerungInEur); }
    }

    private static BT_SteigerungArtInfo SteigerungAltersleistung
    {
      get
      {
        return new BT_SteigerungArtInfo(
        "% der Altersleistung",
        "Altersleistung",
        BT_ST_SteigerungArt.SteigerungInProzentAltersleistung);
      }
    }

    private static BT_SteigerungArtInfo SteigerungVorjahr
    {
      get
      {
        return new BT_SteigerungArtInfo(
          "% des Vorjahresbetrages",
          "Vorjahrsbetrag",
          BT_ST_SteigerungArt.VORJAHRESBETRAG);
      }
    }

    public BT_AuswahlEintrag<string> Auswahleintrag
    {
      get { return new BT_AuswahlEintrag<string>(this.Schluessel, this.Text); }
    }

    public static List<BT_AuswahlEintrag<string>> GetAuswahllisteSteigerungArt(bool istHinterbliebenen)
    {
      // Altersleistung Textaenderung
      var steigerungAltersleistung = SteigerungAltersleistung;
      if (istHinterbliebenen)
      {
        // Changing the text affects only this list, because each property access builds a new
        // instance; the key stays "Altersleistung", so a later lookup by key still finds the
        // entry.
        steigerungAltersleistung.Text = "% der Altersleistung / Invaliditätsleistung";
      }

      return new List<BT_AuswahlEintrag<string>>
      {
        SteigerungEur.Auswahleintrag,
        steigerungAltersleistung.Auswahleintrag,
        SteigerungVorjahr.Auswahleintrag,
      };
    }

    public static IEnumerable<BT_SteigerungArtInfo> Alle()
    {
      yield return SteigerungEur;
      yield return SteigerungAltersleistung;
      yield return SteigerungVorjahr;
    }

    public static BT_SteigerungArtInfo Create(BT_Versorgung versorgung)
    {
      if (versorgung == null ||
        versorgung.Steigerung == null)
      {
        return null;
      }

      // Also returns null when the stored kind matches none of the three entries.
      return Alle().FirstOrDefault(x => x.SteigerungArt == versorgung.Steigerung.Art);
    }

    public static BT_SteigerungArtInfo Create(string auswahl)
    {
      return Alle().FirstOrDefault(x => x.Schluessel == auswahl);
    }

    public static void FuelleBipro(
      string auswahl,
      BT_Versorgung versorgung)
    {
      if (versorgung == null)
      {
        return;
      }

      var auswahlSteigerungArt = Create(auswahl);

      // A Steigerung is created whenever the provision lacks one, even if the selection matches no
      // entry; in that case Art is not set here.
      if (versorgung.Steigerung == null)
      {
        versorgung.Steigerung = new BT_Steigerung();
      }

      if (auswahlSteigerungArt != null)
      {
        versorgung.Steigerung.Art = auswahlSteigerungArt.SteigerungArt;
      }
    }
  }
}
