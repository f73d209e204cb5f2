/*
 * Extends an SUH insurance with a list of BT_UnfallVersicherungJe entries.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_SUHVersicherungErweiterung
    {
        BT_List<BT_UnfallVersicherungJe> UnfallVersicherungJe { get; set; }
    }
}
