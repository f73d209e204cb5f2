/*
 * Contract holding a list of accident-insurance entries of type BT_UnfallVersicherungJe.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Komposit;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    public  interface IBT_SUHVersicherung
    {
        BT_List<BT_UnfallVersicherungJe> UnfallVersicherungJe { get; set; }
    }
}
