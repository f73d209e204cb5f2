/*
 * Declares a NameReitbeteiligung string and a BT_List of BT_VersichertesTier, the element type
 * IBT_Jagd also uses.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Tierhalter
  {
    string NameReitbeteiligung { get; set; }
    BT_List<BT_VersichertesTier> VersichertesTier { get; set; }
  }
}
