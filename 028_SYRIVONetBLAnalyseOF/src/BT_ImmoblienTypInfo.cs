/*
 * Translates between the BiPRO property-type enum, short text keys and selection-list entries, and
 * writes a chosen key into an analysis. Each static property builds a fresh instance whose key is
 * the enum member's name, plus a display text and the enum value. Alle yields these in a fixed
 * order, and the Create overloads search that sequence by enum value or by key. The two list
 * methods offer different subsets for the dwelling being protected and for rented property. The
 * Fuelle methods resolve a key, create a property object with a new GUID only when the key is
 * known and none exists yet, and otherwise set or clear the type on the existing object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
  public class BT_ImmoblienTypInfo : BT_InfoMitSchluessel
  {
    /// <summary>
    /// Set once by the constructor and compared with the lifted nullable == in Create, so a null
    /// argument never matches an entry.
    /// </summary>
    private BT_ST_Immobilientyp? Immobilientyp { get; set; }

    /// <summary>
    /// Takes the key before the text, but the base constructor receives them as text first, then
    /// key.
    /// </summary>
    private BT_ImmoblienTypInfo(string schluessel, string text, BT_ST_Immobilientyp? immobilientyp)
      : base(text, schluessel)
    {
      Immobilientyp = immobilientyp;
    }

    #region Private Eigenschaften

    /// <summary>
    /// Every access returns a new instance, so entries are found by Schluessel or Immobilientyp,
    /// never by reference.
    /// </summary>
    private static BT_ImmoblienTypInfo Wohnung
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Wohnung.ToString(), "Wohnung", BT_ST_Immobilientyp.Wohnung);
      }
    }

    private static BT_ImmoblienTypInfo Einfamilienhaus
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Einfamilienhaus.ToString(), "Einfamilienhaus", BT_ST_Immobilientyp.Einfamilienhaus);
      }
    }

    private static BT_ImmoblienTypInfo Zweifamilienhaus
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Zweifamilienhaus.ToString(), "Zweifamilienhaus", BT_ST_Immobilientyp.Zweifamilienhaus);
      }
    }

    private static BT_ImmoblienTypInfo Mehrfamilienhaus
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Mehrfamilienhaus.ToString(), "Mehrfamilienhaus", BT_ST_Immobilientyp.Mehrfamilienhaus);
      }
    }

    private static BT_ImmoblienTypInfo Reihenhaus
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Reihenhaus.ToString(), "Reihenhaus", BT_ST_Immobilientyp.Reihenhaus);
      }
    }

    private static BT_ImmoblienTypInfo GewerblichesObjekt
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.GewerblichesObjekt.ToString(), "Gewerbliches Objekt/Objekte", BT_ST_Immobilientyp.GewerblichesObjekt);
      }
    }

    private static BT_ImmoblienTypInfo Grundstueck
    {
      get
      {
        return new BT_ImmoblienTypInfo(BT_ST_Immobilientyp.Grundstueck.ToString(), "Grundstück", BT_ST_Immobilientyp.Grundstueck);
      }
    }

    /// <summary>
    /// Liefert alle bisher bekannten Immobilientypen.
    /// </summary>
    private static IEnumerable<BT_ImmoblienTypInfo> Alle()
    {
      // Lookups use FirstOrDefault over this order; enum names are distinct, so each key matches
      // at most one entry.
      yield return Wohnung;
      yield return Einfamilienhaus;
      yield return Zweifamilienhaus;
      yield return Mehrfamilienhaus;
      yield return Reihenhaus;
      yield return GewerblichesObjekt;
      yield return Grundstueck;
    }
    #endregion

    /// <summary>
    /// Liste der Immobilientypen zur Anzeige im Auswahlfeld für die zu schützende Wohnsituation
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> ListeWohnsituation()
    {
      // Only four types are offered here; Mehrfamilienhaus, GewerblichesObjekt and Grundstueck are
      // left out.
      var liste = new List<BT_AuswahlEintrag<string>>{
                                                       Wohnung.AuswahlEintrag(),
                                                       Einfamilienhaus.AuswahlEintrag(),
                                                       Zweifamilienhaus.AuswahlEintrag(),
                                                       Reihenhaus.AuswahlEintrag(),
                                                     };
      return liste;
    }

    /// <summary>
    /// Liste der Immobilientypen zur Anzeige im Auswahlfeld für die vermietete Immobilie
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> ListeVermieteteImmobilie()
    {
      var liste = new List<BT_AuswahlEintrag<string>>();

      // Wert is replaced with a plural label, while the rest of the entry comes from
      // Wohnung.AuswahlEintrag().
      var eigentumswohnung = Wohnung.AuswahlEintrag();
      eigentumswohnung.Wert = "Eigentumswohnung/-en";
      liste.Add(eigentumswohnung);

      // Despite the variable name, this is the Einfamilienhaus entry with a plural label;
      // Zweifamilienhaus and Reihenhaus are not offered for rented property.
      var mehrfamilienhaus = Einfamilienhaus.AuswahlEintrag();
      mehrfamilienhaus.Wert = "Einfamilienhaus/-häuser";
      liste.Add(mehrfamilienhaus);

      var mehrfamilienhaus2 = Mehrfamilienhaus.AuswahlEintrag();
      mehrfamilienhaus2.Wert = "Mehrfamilienhaus/-häuser";
      liste.Add(mehrfamilienhaus2);

      liste.Add(GewerblichesObjekt.AuswahlEintrag());
      liste.Add(Grundstueck.AuswahlEintrag());
      return liste;
    }

    /// <summary>
    /// Ermittelt aus dem BiPRO-Immoblientyp einen internen ImmobilienTypInfo.
    /// </summary>
    /// <param name="immobilientyp"></param>
    /// <returns>null bei null oder unbekanntem Immobilientyp.</returns>
    public static BT_ImmoblienTypInfo Create(BT_ST_Immobilientyp? immobilientyp)
    {
      // Null returns at once without enumerating; a value with no entry in Alle also yields null.
      return !immobilientyp.HasValue ? null : Alle().FirstOrDefault(x => x.Immobilientyp == immobilientyp);
    }

    /// <summary>
    /// Ermittelt aus dem Schlüssel einen internen ImmobilienTypInfo.
    /// </summary>
    /// <param name="text">Text des Schl&#252;ssel.</param>
    /// <returns>null bei leerem oder unbekanntem Schlüssel.</returns>
    private static BT_ImmoblienTypInfo Create(string text)
    {
      // Uses an exact, case-sensitive comparison: "Wohnung" resolves, while "wohnung" or an empty
      // string yields null.
      return string.IsNullOrEmpty(text) ? null : Alle().FirstOrDefault(x => x.Schluessel == text);
    }

    public static BT_ImmoblienTypInfo Create(BT_Analyse analyse)
    {
      if (analyse == null)
        return null;

      // Stays null when the analysis has no Wohnsituation.
      var immoblienTypInfo = (BT_ImmoblienTypInfo)null;
      var wohnsituation = analyse.GetWohnsituation();
      if (wohnsituation != null)
        immoblienTypInfo = Create(wohnsituation.Immobilientyp);
      return immoblienTypInfo;
    }

    public static void FuelleWohnsituation(string wohnenTyp, BT_Analyse analyse)
    {
      if (analyse == null)
        throw new ArgumentNullException("analyse", "FuelleWohnsituation benötigt gültige Analysedaten.");

      // Null for an empty or unknown key, which clears the type further down.
      var immoblienTypInfo = Create(wohnenTyp);

      var wohnsituation = analyse.GetWohnsituation();
      // A new Immobilie is attached only for a known key, so an empty selection does not add an
      // empty object to the analysis.
      if (immoblienTypInfo != null && wohnsituation == null)
      {
        wohnsituation = new BT_Immobilie { GegenstandID = Guid.NewGuid().ToString() };
        analyse.SetWohnsituation(wohnsituation);
      }
      if (wohnsituation != null)
        wohnsituation.Immobilientyp = immoblienTypInfo != null ? immoblienTypInfo.Immobilientyp : null;
    }

    public static void FuelleVermieteteImmoblie(string wohnenTyp, BT_Analyse analyse, BT_Immobilie vermieteteImmobilie)
    {
      if (analyse == null)
        throw new ArgumentNullException("analyse", "FülleVermieteteImmobilie benötigt gültige Analyse.");

      // The delete marker is compared before any key lookup; in this branch vermieteteImmobilie
      // must be non-null, because its GegenstandID is read.
      if (wohnenTyp == LoeschenTxt)
      {
        var analyseDaten = analyse.GetAnalyseDaten();
        if (analyseDaten == null)
          throw new NullReferenceException("FülleVermieteteImmobilie (Löschen) benötigt gültige Analysedaten.");

        // Damit Wert auch für die Simulationen gelöscht wird
        analyse.LoescheGegenstand(vermieteteImmobilie.GegenstandID);

        // The Gegenstand has already been removed from the analysis when this check throws.
        if (analyseDaten.Eigentum == null)
          throw new NullReferenceException("FülleVermieteteImmobilie (Löschen) benötigt gültiges Eigentum.");

        // Removes only the first entry with the same GegenstandID; if there is none, the list is
        // left as is.
        var immobilie = analyseDaten.Eigentum.VermieteteImmobilie.FirstOrDefault(x => x.GegenstandID == vermieteteImmobilie.GegenstandID);
        if (immobilie != null)
          analyseDaten.Eigentum.VermieteteImmobilie.Remove(immobilie);
      }
      else
      {
        var immoblienTypInfo = Create(wohnenTyp);

        // This reassigns only the local parameter; the caller reaches the new object through
        // SetVermieteteImmobilie on the analysis.
        if (immoblienTypInfo != null && vermieteteImmobilie == null)
        {
          vermieteteImmobilie = new BT_Immobilie { GegenstandID = Guid.NewGuid().ToString() };
          analyse.SetVermieteteImmobilie(vermieteteImmobilie);
        }
        if (vermieteteImmobilie != null)
        {
          vermieteteImmobilie.Immobilientyp = immoblienTypInfo != null ? immoblienTypInfo.Immobilientyp : null;
        }
      }
    }
  }
}
