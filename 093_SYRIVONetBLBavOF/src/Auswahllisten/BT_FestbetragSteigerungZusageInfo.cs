namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
  using System; // ReSharper disable once RedundantUsingDirective
  using System.Collections; // ReSharper disable once RedundantUsingDirective
  using System.Collections.Generic;

  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.BL.Benutzerverwaltung.API;
  using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Schnittstelle;

  /// <summary>
  /// The key of each entry equals its text, so the selection value passed to FuelleBipro is the
  /// display text itself.
  /// </summary>
  public class BT_FestbetragSteigerungZusageInfo : BT_InfoBasis
  {
    private BT_FestbetragSteigerungZusageInfo(string text)
      : base(text)
    {
    }

    private static BT_FestbetragSteigerungZusageInfo Festbetrag
    {
      get { return new BT_FestbetragSteigerungZusageInfo("Festbetragszusage"); }
    }

    private static BT_FestbetragSteigerungZusageInfo Steigerung
    {
      get { return new BT_FestbetragSteigerungZusageInfo("Steigerungszusage"); }
    }

    public BT_AuswahlEintrag<string> Auswahleintrag
    {
      get { return new BT_AuswahlEintrag<string>(this.Text, this.Text); }
    }

    /// <summary>
    /// The fixed amount is always offered. The rising option is added only when istPz is true,
    /// istLaufendeRente is false and the user has the right Bav_SteigerungszusageErlaubt.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> GetAuswahlliste(
      bool istPz,
      bool istLaufendeRente,
      IBT_Benutzer benutzer)
    {
      // Standard-Ausprägung
      var liste = new List<BT_AuswahlEintrag<string>>();
      liste.Add(Festbetrag.Auswahleintrag);

      // Aktivenbeitrag und nicht AZV => mögliche SteigerungsZusage
      if (istPz && !istLaufendeRente &&
        benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_SteigerungszusageErlaubt))
      {
        liste.Add(Steigerung.Auswahleintrag);
      }

      return liste;
    }

    public static IEnumerable<BT_FestbetragSteigerungZusageInfo> Alle()
    {
      yield return Festbetrag;
      yield return Steigerung;
    }

    /// <summary>
    /// Bestimmt den Typ. <br/>
    /// Steigerungszusage: Versorgung mit Steigerung <br/>
    /// Festbetragszusage: sonst
    /// </summary>
    /// <param name="zusage">
    /// Die Zusage
    /// </param>
    /// <typeparam name="T">
    /// Die Versorgung der Zusage
    /// </typeparam>
    /// <returns>
    /// Der bestimmte Typ
    /// </returns>
    public static BT_FestbetragSteigerungZusageInfo Create<T>(BT_Zusage zusage)
      where T : BT_Versorgung, new()
    {
      if (zusage == null)
      {
        return null;
      }

      // Passing false presumably means an existing Versorgung of type T is looked up, not created.
      // The null check below depends on that.
      var rente = zusage.GetVersorgung<T>(false);

      // The type is derived only from whether an increase object is present. Its content plays no
      // part.
      if (rente != null && rente.Steigerung != null)
      {
        return Steigerung;
      }

      return Festbetrag;
    }

    public static void FuelleBipro<T>(
      string auswahl,
      BT_Zusage zusage)
      where T : BT_Versorgung, new()
    {
      if (zusage == null)
      {
        return;
      }

      var versorgung = zusage.GetVersorgung<T>(false);

      // Any selection other than the fixed-amount key counts as rising, including null or unknown
      // text.
      if (auswahl == Festbetrag.Schluessel)
      {
        if (versorgung != null)
        {
          versorgung.Steigerung = null;
        }
      }
      else
      {
        if (versorgung == null)
        {
          // Creates and attaches a Versorgung of type T, so that Create<T> afterwards reports
          // Steigerung.
          versorgung = new T();
          zusage.Versorgung.Add(versorgung);
        }

        // Keeps an existing increase and only creates a fresh, empty BT_Steigerung when none is
        // set.
        versorgung.Steigerung = versorgung.Steigerung ?? new BT_Steigerung();
      }
    }
  }
}
