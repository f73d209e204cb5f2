/*
 * Declares a Jagdscheinnummer string and two BT_List properties, holding BT_VersichertesTier and
 * BT_UntereJagdbehoerde entries.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Jagd
  {
    string Jagdscheinnummer { get; set; }
    BT_List<BT_VersichertesTier> VersichertesTier { get; set; }
    BT_List<BT_UntereJagdbehoerde> UntereJagdbehoerde { get; set; }
  }
}
