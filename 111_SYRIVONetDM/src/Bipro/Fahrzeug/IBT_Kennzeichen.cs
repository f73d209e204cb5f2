/*
 * Declares Kennzeichen data: strings for number and region fields, nullable dates and day counts,
 * two nullable BT_ST_Monat bounds, and a BT_List of BT_Kennzeichenart entries.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Kennzeichen
  {
    string AmtlichesKennzeichen { get; set; }
    DateTime? DatumKennzeichenGueltigBis_DateTime { get; set; }
    int? AblauftageKurzzeitkennzeichen { get; set; }
    /// <summary>
    /// Von and Bis are independent nullable months. No ordering between them is enforced here.
    /// </summary>
    BT_ST_Monat? BetriebszeitraumVon { get; set; }
    BT_ST_Monat? BetriebszeitraumBis { get; set; }
    string Zulassungsbezirksnummer { get; set; }
    string RegioPostleitzahl { get; set; }
    string RegioOrt { get; set; }
    BT_List<BT_Kennzeichenart> Kennzeichenart { get; set; }
  }
}
