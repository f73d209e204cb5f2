/*
 * Declares the central vehicle contract. Its nullable scalar properties cover dates, values,
 * identifiers and engine data. It also references nested BT_ types such as BT_Halter,
 * BT_Kennzeichen and BT_Leasinggeber. Fahrer and Sonderausstattung are BT_List properties, so one
 * vehicle can carry several of each.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Fahrzeug
  {
    BT_ST_Eigentumsverhaeltnis? Eigentumsverhaeltnis { get; set; }
    DateTime? Erstzulassung_DateTime { get; set; }
    /// <summary>
    /// Neuwert and Zeitwert are int?, so fractional amounts cannot be stored, unlike the decimal?
    /// Betrag in IBT_Sonderausstattung.
    /// </summary>
    int? FahrzeugGesamtNeuwert { get; set; }
    int? FahrzeugGesamtZeitwert { get; set; }
    string Fahrzeugidentifizierungsnummer { get; set; }
    bool? Flottenkennzeichen { get; set; }
    string Herstellername { get; set; }
    string Herstellerschluessel { get; set; }
    int? Hubraum { get; set; }
    string Modellname { get; set; }
    int? MotorLeistung { get; set; }
    string Typschluessel { get; set; }
    string VarianteVersionSchluessel { get; set; }
    string Wagniskennziffer { get; set; }
    string WagniskennzifferText { get; set; }
    BT_ST_Fahrzeugart? Fahrzeugart { get; set; }
    BT_Dauer Finanzierungslaufzeit { get; set; }
    BT_Sicherungsglaeubiger Sicherungsglaeubiger { get; set; }
    BT_Halter Halter { get; set; }
    BT_Kennzeichen Kennzeichen { get; set; }
    BT_SFRBerechtigter SFRBerechtigter { get; set; }
    BT_Leasingnehmer Leasingnehmer { get; set; }
    /// <summary>
    /// Each entry's UeberwiegenderFahrer flag is set on its own. Nothing here limits how many
    /// entries carry it.
    /// </summary>
    BT_List<BT_Fahrer> Fahrer { get; set; }
    BT_List<BT_Sonderausstattung> Sonderausstattung { get; set; }
    BT_Leasinggeber Leasinggeber { get; set; }
    BT_VersicherungsbestaetigungKfz VersicherungsbestaetigungKfz { get; set; }
  }
}
