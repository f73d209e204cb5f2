/*
 * Adds four BT_List collections to a building: tenants, landlords, owners and contained items,
 * each set as a whole list.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    public interface IBT_GebaeudeErweiterung
    {
        BT_List<BT_Mieter> Mieter { get; set; }
        BT_List<BT_Vermieter> Vermieter { get; set; }
        BT_List<BT_Eigentuemer> Eigentuemer { get; set; }
        BT_List<BT_Beinhaltet> Beinhaltet { get; set; }
    }
}
