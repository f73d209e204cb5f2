/*
 * Declares usage data: a nullable Nutzungsart, mileage with an Unbegrenzt flag, a BT_List of
 * BT_ST_Nutzerkreis values, and Alter and Geburtsjahr properties.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_FahrzeugnutzungErweitert
  {
    BT_ST_Nutzungsart? Nutzungsart { get; set; }
    int? Jahresfahrleistung { get; set; }
    bool? JahresfahrleistungUnbegrenzt { get; set; }
    BT_List<BT_ST_Nutzerkreis> Nutzerkreis { get; set; }
    /// <summary>
    /// Each Alter property has a matching Geburtsjahr property. Both are stored, and nothing here
    /// derives one from the other.
    /// </summary>
    int? AlterJuengsterMaennlicherNutzer { get; set; }
    int? GeburtsjahrJuengsterMaennlicherNutzer { get; set; }
    int? AlterJuengsterWeiblicherNutzer { get; set; }
    int? GeburtsjahrJuengsterWeiblicherNutzer { get; set; }
    bool? AlterJuengsterNutzerUnbekannt { get; set; }
    int? AlterAeltesterNutzer { get; set; }
    int? GeburtsjahrAeltesterNutzer { get; set; }
    bool? AlterAeltesterNutzerUnbekannt { get; set; }
  }
}
