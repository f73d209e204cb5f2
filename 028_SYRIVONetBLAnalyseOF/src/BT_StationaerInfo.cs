using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AnalyseOF
{
  /// <summary>
  /// Maps the choice of hospital room to a product feature of the comprehensive health insurance
  /// tariff type in a private health insurance contract.
  /// </summary>
  public class BT_StationaerInfo : BT_InfoMitSchluessel
  {
    #region Eigenschaften

    private BT_ST_KVProduktmerkmal KvProduktMerkmal { get; set; }

    #endregion Eigenschaften

    #region (privater) Konstruktor

    private BT_StationaerInfo(string schluessel, string text, BT_ST_KVProduktmerkmal kvProduktmerkmal)
      : base(text, schluessel)
    {
      KvProduktMerkmal = kvProduktmerkmal;
    }

    #endregion

    #region private Eigenschaften für die Krankheitsvollversicherung

    /// <summary>
    /// 1-Bett Zimmer
    /// </summary>
    private static BT_StationaerInfo EinBettZimmer
    {
      get
      {
        return new BT_StationaerInfo(BT_ST_KVProduktmerkmal.Ein1BettzimmerUnterbringung.ToString(), "1-Bett Zimmer", BT_ST_KVProduktmerkmal.Ein1BettzimmerUnterbringung);
      }
    }

    /// <summary>
    /// 2-Bett Zimmer
    /// </summary>
    private static BT_StationaerInfo ZweiBettZimmer
    {
      get
      {
        return new BT_StationaerInfo(BT_ST_KVProduktmerkmal.AllgemeineZweiBettzimmerunterbringung.ToString(), "2-Bett Zimmer", BT_ST_KVProduktmerkmal.AllgemeineZweiBettzimmerunterbringung);
      }
    }

    /// <summary>
    /// Liefert alle bisher bekannten stationären Unterbringungsarten.
    /// </summary>
    private static IEnumerable<BT_StationaerInfo> Alle()
    {
      yield return EinBettZimmer;
      yield return ZweiBettZimmer;
    }

    #endregion

    public static List<BT_AuswahlEintrag<string>> Liste()
    {
      var liste = new List<BT_AuswahlEintrag<string>>();
      foreach (var info in BT_StationaerInfo.Alle())
      {
        // als Liste übergeben, damit der Wert übergeben werden kann
        liste.Add(info.AuswahlEintrag());
      }
      return liste;
    }

    /// <summary>
    /// Ermittelt aus dem Schlüssel einen internen StationaerInfo.
    /// </summary>
    /// <param name="text">Text des Schl&#252;ssel.</param>
    /// <returns></returns>
    private static BT_StationaerInfo Create(string text)
    {
      return string.IsNullOrEmpty(text) ? null : Alle().FirstOrDefault(x => x.Schluessel == text);
    }

    /// <summary>
    /// Liefert die Info-Klasse zum übergebenen Vertrag
    /// </summary>
    public static BT_StationaerInfo Create(BT_PkvVertrag pkvVertrag)
    {
      if (pkvVertrag == null)
        return null;
      // Only the tariff type for comprehensive health cover is read. Other tariff types are
      // ignored.
      var tarifart = pkvVertrag.Tarifart.FirstOrDefault(x => x.ArtID == BT_ST_KVZusatzProduktattribut.KrankenVollversicherung);
      if (tarifart == null)
        return null;
      // If the features contain both room types, the one-bed room wins because it comes first in
      // Alle.
      return Alle().FirstOrDefault(x => tarifart.Produktattribut.Contains(x.KvProduktMerkmal));
    }

    /// <summary>
    /// Daten im übergebenen BiPRO-Vertrag mit ausgewählter stationärer Unterbringung füllen
    /// </summary>
    /// <param name="nBettZimmer">Angabe, ob 1 oder 2-Bett Zimmer</param>
    /// <param name="pkvVertrag">BiPRO-Vertrag</param>
    public static void FuelleBipro(string nBettZimmer, BT_PkvVertrag pkvVertrag)
    {
      // A null contract is ignored quietly. No exception is thrown.
      if (pkvVertrag == null)
        return;

      var stationaerInfo = Create(nBettZimmer);
      // Für den Fall, dass keine Tarifart übergeben wurde, jedoch die Produktattribute definiert wurden, wird eine neue Tarifart erstellt.
      // Ansonsten sind die Produktattribute nicht in die Analyse geflossen.
      var tarifart = pkvVertrag.Tarifart.FirstOrDefault(x => x.ArtID == BT_ST_KVZusatzProduktattribut.KrankenVollversicherung);
      if (stationaerInfo != null && tarifart == null)
      {
        tarifart = new BT_KVTarifart { ArtID = BT_ST_KVZusatzProduktattribut.KrankenVollversicherung };
        pkvVertrag.Tarifart.Add(tarifart);
      }
      // No tariff type exists and the key is empty or unknown, so there is nothing to clear.
      if (tarifart == null)
        return;

      // stationaerInfo = null -> Eintrag löschen
      // Produktattribut isolieren
      tarifart.Produktattribut.Clear();
      // Clearing removes every product feature of this tariff type, including ones that have
      // nothing to do with room choice, and leaves at most the selected room type.
      if (stationaerInfo != null && !tarifart.Produktattribut.Contains(stationaerInfo.KvProduktMerkmal))
        tarifart.Produktattribut.Add(stationaerInfo.KvProduktMerkmal);
    }

  }
}
