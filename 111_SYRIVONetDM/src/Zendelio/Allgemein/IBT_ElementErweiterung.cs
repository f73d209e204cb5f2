/*
 * Attaches TechnischeInfo to an element as a list of BT_WertMitID ID and value pairs.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_ElementErweiterung
    {
        BT_List<BT_WertMitID> TechnischeInfo { get; set; }
    }
}
