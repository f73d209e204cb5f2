using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
    }
}
