/*
 * Provides the twelve month-end balance sheet dates as a selection list and maps between a
 * selection key, a date and the Bilanzstichtag of a commitment's BarwertFirma. Each static month
 * property builds a new instance holding a display text and a date in year 1, and Alle yields them
 * in calendar order. Auswahlliste and both Create overloads search that sequence, and FuelleBipro
 * resolves a selected key through Create(string) and copies the matching date into the commitment.
 */
namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.DM.Zendelio.Leben;
  using SYRIVO.Net.DM.Schnittstelle;

  public class BT_BilanzstichtagInfo : BT_InfoBasis
  {
    /// <summary>
    /// Nullable, but every instance built in this class sets a value, which Create(DateTime?)
    /// relies on when it reads .Value.
    /// </summary>
    private DateTime? Bilanzstichtag { get; set; }

    private BT_BilanzstichtagInfo(string text, DateTime? bilanzstichtag)
      : base(text)
    {
      this.Bilanzstichtag = bilanzstichtag;
    }

    // Zeitraum Januar bis Dezember
    private static BT_BilanzstichtagInfo Januar
    {
      // Only month and day carry meaning here; year 1 is the smallest year DateTime accepts.
      get { return new BT_BilanzstichtagInfo("31.1.", new DateTime(1, 1, 31)); }
    }

    private static BT_BilanzstichtagInfo Februar
    {
      // February is fixed at the 28th; a 29 February input still maps to this entry because
      // Create(DateTime?) compares months only.
      get { return new BT_BilanzstichtagInfo("28.2.", new DateTime(1, 2, 28)); }
    }

    private static BT_BilanzstichtagInfo Maerz
    {
      get { return new BT_BilanzstichtagInfo("31.3.", new DateTime(1, 3, 31)); }
    }

    private static BT_BilanzstichtagInfo April
    {
      get { return new BT_BilanzstichtagInfo("30.4.", new DateTime(1, 4, 30)); }
    }

    private static BT_BilanzstichtagInfo Mai
    {
      get { return new BT_BilanzstichtagInfo("31.5.", new DateTime(1, 5, 31)); }
    }

    private static BT_BilanzstichtagInfo Juni
    {
      get { return new BT_BilanzstichtagInfo("30.6.", new DateTime(1, 6, 30)); }
    }

    private static BT_BilanzstichtagInfo Juli
    {
      get { return new BT_BilanzstichtagInfo("31.7.", new DateTime(1, 7, 31)); }
    }

    private static BT_BilanzstichtagInfo August
    {
      get { return new BT_BilanzstichtagInfo("31.8.", new DateTime(1, 8, 31)); }
    }

    private static BT_BilanzstichtagInfo September
    {
      get { return new BT_BilanzstichtagInfo("30.9.", new DateTime(1, 9, 30)); }
    }

    private static BT_BilanzstichtagInfo Oktober
    {
      get { return new BT_BilanzstichtagInfo("31.10.", new DateTime(1, 10, 31)); }
    }

    private static BT_BilanzstichtagInfo November
    {
      get { return new BT_BilanzstichtagInfo("30.11.", new DateTime(1, 11, 30)); }
    }

    internal static BT_BilanzstichtagInfo Dezember
    {
      get { return new BT_BilanzstichtagInfo("31.12.", new DateTime(1, 12, 31)); }
    }

    public BT_AuswahlEintrag<string> Auswahleintrag
    {
      get { return new BT_AuswahlEintrag<string>(this.Schluessel, this.Text); }
    }


    public static IEnumerable<BT_BilanzstichtagInfo> Alle()
    {
      yield return Januar;
      yield return Februar;
      yield return Maerz;
      yield return April;
      yield return Mai;
      yield return Juni;
      yield return Juli;
      yield return August;
      yield return September;
      yield return Oktober;
      yield return November;
      yield return Dezember;
    }

    public static List<BT_AuswahlEintrag<string>> Auswahlliste()
    {
      return Alle().Select(x => x.Auswahleintrag).ToList();
    }

    public static BT_BilanzstichtagInfo Create(DateTime? bilanzstichtag)
    {
      if (bilanzstichtag == null)
      {
        return null;
      }

      // Matches on month alone, so the day and year of the input are ignored: 15.06.2023 yields
      // the Juni entry, whose date is 30.6. of year 1.
      var bilanzstichtagInfo = Alle().FirstOrDefault(x => x.Bilanzstichtag.Value.Month == bilanzstichtag.Value.Month);
      return bilanzstichtagInfo ?? null;
    }

    public static BT_BilanzstichtagInfo Create(string bilanzstichtag)
    {
      if (bilanzstichtag == null)
      {
        return null;
      }

      // Compares with the key inherited from the base class; a string that equals no key yields
      // null.
      var bilanzstichtagInfo = Alle().FirstOrDefault(x => x.Schluessel == bilanzstichtag);
      return bilanzstichtagInfo ?? null;
    }

    public static void FuelleBipro(
      string auswahl,
      BT_Zusage zusage)
    {
      // Creates BarwertFirma before the lookup so the assignment below cannot hit a null
      // reference; it is created even when the selection matches no month.
      if (zusage != null &&
        zusage.BarwertFirma == null)
      {
        zusage.BarwertFirma = new BT_BarwertParameter();
      }

      var auswahlBilanzstichtag = Create(auswahl);
      if (auswahlBilanzstichtag != null && zusage != null)
      {
        // Stores the entry's own date, so selecting the March entry writes 31.3. of year 1. An
        // unmatched selection leaves any existing date unchanged.
        zusage.BarwertFirma.Bilanzstichtag_DateTime = auswahlBilanzstichtag.Bilanzstichtag;
      }
    }
  }
}
