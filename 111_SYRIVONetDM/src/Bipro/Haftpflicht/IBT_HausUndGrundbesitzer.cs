/*
 * Declares one property, a BT_List of BT_Wagnisanschrift, unlike the single reference in
 * IBT_Bauherren.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_HausUndGrundbesitzer
  {
    BT_List<BT_Wagnisanschrift> Wagnisanschrift { get; set; }
  }
}
