/*
 * Declares a plot. It has nullable total and covered areas, a nullable Werteinheit, a nullable
 * ArtID typed by this namespace's BT_ST_Grundstueckart, lists of landlords, tenants and owners,
 * and an address.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    public interface IBT_Grundstueck
    {
        decimal? Flaeche { get; set; }
        BT_ST_Werteinheit? Werteinheit { get; set; }
        decimal? UeberdachteFlaeche { get; set; }
        BT_ST_Grundstueckart? ArtID { get; set; }
        BT_List<BT_Vermieter> Vermieter { get; set; }
        BT_List<BT_Mieter> Mieter { get; set; }
        BT_List<BT_Eigentuemer> Eigentuemer { get; set; }
        BT_Objektanschrift Objektanschrift { get; set; }
    }
}
