using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiproVers = SYRIVO.Net.DM.Bipro.Kraftfahrt;
using NVGVers = SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
  /// <summary>
  /// Dieses Interface deckt Daten ab, wie sie von der OasE
  /// im Produktteil einer KFZ-Versicherung angeliefert werden können.
  /// </summary>
  public interface IBiPROZugriffKfzVersicherungOase
  {
    /// <summary>
    ///   <para>BT_KfzVersicherung</para>
    /// </summary>
    BT_KfzVersicherung KfzVersicherung { get; }


    /// <summary>
    /// Diese Methode liefert die Liste aller <see cref="BT_Beitrag"/>. 
    /// </summary>
    /// <returns>Liste aller <see cref="BT_Beitrag"/>.</returns>
    BT_List<BT_Beitrag> GetBeitraege();
  }
}
