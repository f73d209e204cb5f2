/*
 * Declares confirmation data as settable properties: a number string, nullable BT_ST_ enum kinds,
 * nullable flags and several nullable DateTime fields.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_VersicherungsbestaetigungKfz
  {
    string Versicherungsbestaetigungsnummer { get; set; }
    BT_ST_VbArt? VbArt { get; set; }
    /// <summary>
    /// VbAbrufbarAb is a plain string, while its counterpart VbAbrufbarBis_DateTime is a DateTime?.
    /// Only the Bis side is typed as a date.
    /// </summary>
    string VbAbrufbarAb { get; set; }
    DateTime? VbAbrufbarBis_DateTime { get; set; }
    bool? Zulassungsfahrten { get; set; }
    bool? MietfahrzeugFuerSelbstfahrer { get; set; }
    DateTime? DatumVersicherungsbeginn_DateTime { get; set; }
    bool? HalterAbweichendVonVersicherungsnehmer { get; set; }
    BT_ST_VbAusgegebenDurch? VbAusgegebenDurch { get; set; }
    DateTime? Ablaufdatum_DateTime { get; set; }
  }
}
