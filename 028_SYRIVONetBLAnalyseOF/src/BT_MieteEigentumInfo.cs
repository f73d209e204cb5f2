using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
  /// <summary>
  /// Maps the choice renting, owning or rent-free to the building ownership of the living
  /// situation.
  /// </summary>
  public class BT_MieteEigentumInfo : BT_InfoMitSchluessel
  {
    #region Eigenschaften

    public BT_ST_Gebaeudeeigentum Gebaedeeigentum { get; set; }

    #endregion Eigenschaften
    
    #region (privater) Konstruktor

    /// <summary>
    /// Unlike the other info classes, the constructor takes text then key, so "Miete"/"M" are text
    /// and key.
    /// </summary>
    private BT_MieteEigentumInfo(string text, string schluessel, BT_ST_Gebaeudeeigentum eigentum)
      : base(text, schluessel)
    {
      Gebaedeeigentum = eigentum;
    }
    #endregion

    /// <summary>
    /// Wohnsituation zur Miete
    /// </summary>
    public static BT_MieteEigentumInfo Miete
    {
      get
      {
        return new BT_MieteEigentumInfo("Miete", "M", BT_ST_Gebaeudeeigentum.Miete_04);
      }
    }

    /// <summary>
    /// Wohnsituation im Eigentum
    /// </summary>
    public static BT_MieteEigentumInfo Eigentum
    {
      get
      {
        return new BT_MieteEigentumInfo("Eigentum", "E", BT_ST_Gebaeudeeigentum.Eigentum);
      }
    }

    /// <summary>
    /// Mietfreie Wohnsituation
    /// </summary>
    public static BT_MieteEigentumInfo Mietfrei
    {
      get
      {
        return new BT_MieteEigentumInfo("Mietfrei", "Mf", BT_ST_Gebaeudeeigentum.Mietfrei);
      }
    }

    /// <summary>
    /// Liefert alle bisher bekannten Art der Wohnsituation (Miete, Eigentum, Mietfrei).
    /// </summary>
    public static IEnumerable<BT_MieteEigentumInfo> Alle()
    {
      yield return Miete;
      yield return Eigentum;
      yield return Mietfrei;
    }

    /// <summary>
    /// Ermittelt aus dem BiPRO-Gebäudeeigentum einen internen MieteEigentumInfo.
    /// </summary>
    /// <param name="eigentum"></param>
    private static BT_MieteEigentumInfo Create(BT_ST_Gebaeudeeigentum? eigentum)
    {
      // Returns null when the value is unset or has no matching entry.
      return !eigentum.HasValue ? null : Alle().FirstOrDefault(x => x.Gebaedeeigentum == eigentum);
    }

    /// <summary>
    /// Ermittelt aus dem Schlüssel einen internen MieteEigentumInfo.
    /// </summary>
    /// <param name="text">Text des Schl&#252;ssel.</param>
    /// <returns>null bei leerem oder unbekanntem Schlüssel.</returns>
    private static BT_MieteEigentumInfo Create(string text)
    {
      // Matches on the short key ("M", "E", "Mf"), and the comparison is case-sensitive.
      return string.IsNullOrEmpty(text) ? null : Alle().FirstOrDefault(x => x.Schluessel == text);
    }

    /// <summary>
    /// Ermittelt aus der Analyse die interne Art der Wohnsituation.
    /// </summary>
    public static BT_MieteEigentumInfo Create(BT_Analyse analyse)
    {
      // This throws on a null analysis, whereas BT_ImmoblienTypInfo.Create(BT_Analyse) returns
      // null.
      if (analyse == null)
        throw new ArgumentNullException("analyse", "BT_MieteEigentumInfo.CreateWohnsituation benötigt gültige BiPRO-Analyse");

      var wohnsituation = analyse.GetWohnsituation();
      return wohnsituation == null ? null : Create(wohnsituation.Eigentum);
    }

    /// <summary>
    /// Fülle Eigentum in der Analyse (analyse.wohnsituation.eigentum).
    /// </summary>
    /// <param name="mieteEigentum">Eigentum (Mieten, Eigentum, Mietfrei)</param>
    /// <param name="analyse">BiPRO-Analyse-Klasse, die das Ergebnis aufnimmt</param>
    public static void FuelleBipro(string mieteEigentum, BT_Analyse analyse)
    {
      if (analyse == null)
        throw new ArgumentNullException("analyse", "BT_MieteEigentumInfo.FuelleBipro benötigt gültige BiPRO-Analyse");

      // An empty or unknown key does not create a living situation. It only clears the ownership
      // of an existing one.
      var eigentumInfo = Create(mieteEigentum);

      var wohnsituation = analyse.GetWohnsituation();
      if (eigentumInfo != null && wohnsituation == null)
      {
        wohnsituation = new BT_Immobilie { GegenstandID = Guid.NewGuid().ToString() };
        analyse.SetWohnsituation(wohnsituation);
      }
      if (wohnsituation != null)
        wohnsituation.Eigentum = eigentumInfo != null ? eigentumInfo.Gebaedeeigentum : (BT_ST_Gebaeudeeigentum?)null;
    }

    public static List<BT_AuswahlEintrag<string>> Liste()
    {
      var liste = new List<BT_AuswahlEintrag<string>>();
      // The list order follows Alle: rent, own, rent-free.
      foreach (var info in BT_MieteEigentumInfo.Alle())
      {
        // als Liste übergeben, damit der Wert übergeben werden kann
        liste.Add(info.AuswahlEintrag());
      }
      return liste;
    }
  }
}
