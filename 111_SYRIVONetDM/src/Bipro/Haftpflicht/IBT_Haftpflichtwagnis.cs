/*
 * Declares a Wagnisart with optional Berechnungseinheit and decimal Wagnismenge. It adds
 * Fragenkomplex and Vorschaden lists and one reference per sub-kind, such as BT_Privat or BT_Jagd.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Haftpflichtwagnis
  {
    BT_EnumWagnisartBasis Wagnisart { get; set; }
    BT_ST_BerechnungseinheitHaftpflicht? Berechnungseinheit { get; set; }
    decimal? Wagnismenge { get; set; }
    BT_List<BT_Fragenkomplex> Fragenkomplex { get; set; }
    /// <summary>
    /// Each sub-kind reference is a separate property. The interface does not require exactly one
    /// to be set.
    /// </summary>
    BT_Privat Privat { get; set; }
    BT_Tierhalter Tierhalter { get; set; }
    BT_List<BT_Vorschaden> Vorschaden { get; set; }
    BT_Wassersport Wassersport { get; set; }
    BT_HausUndGrundbesitzer HausUndGrundbesitzer { get; set; }
    BT_Gewaesserschaden Gewaesserschaden { get; set; }
    BT_Bauherren Bauherren { get; set; }
    BT_Jagd Jagd { get; set; }
  }
}
