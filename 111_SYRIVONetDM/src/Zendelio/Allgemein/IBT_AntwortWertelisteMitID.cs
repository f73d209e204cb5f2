/*
 * Holds a value-list answer as a list of BT_WertMitID ID and value pairs.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_AntwortWertelisteMitID
    {
        BT_List<BT_WertMitID> WertMitID { get; set; }
    }
}
