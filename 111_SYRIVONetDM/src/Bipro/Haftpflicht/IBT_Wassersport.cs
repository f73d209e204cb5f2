/*
 * Declares one property, a BT_List of BT_VersichertesSportboot entries.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Wassersport
  {
    BT_List<BT_VersichertesSportboot> VersichertesSportboot { get; set; }
  }
}
