/*
 * Declares four BT_List properties plus a single BT_MitversicherteNichtehelicheLebensgemeinschaft
 * reference. One list holds BT_ST_Mitversicherungsart values, and three hold nested entry types.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Privat
  {
    BT_List<BT_ST_Mitversicherungsart> Mitversicherungsart { get; set; }
    BT_List<BT_MitversichertePerson> MitversichertePerson { get; set; }
    BT_List<BT_MitversicherterAngehoeriger> MitversicherterAngehoeriger { get; set; }
    BT_List<BT_DiensthaftpflichtGiltFuer> DiensthaftpflichtGiltFuer { get; set; }
    /// <summary>
    /// Unlike the other members, this is one reference, not a list.
    /// </summary>
    BT_MitversicherteNichtehelicheLebensgemeinschaft MitversicherteNichtehelicheLebensgemeinschaft { get; set; }
  }
}
