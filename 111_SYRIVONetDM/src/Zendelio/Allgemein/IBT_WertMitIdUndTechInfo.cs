/*
 * Attaches TechnischeInfo to a value as a list of BT_WertMitID pairs.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_WertMitIdUndTechInfo
    {
        BT_List<BT_WertMitID> TechnischeInfo { get; set; }
    }
}
