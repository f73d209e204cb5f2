/*
 * Declares a business entry: a Betriebsart value, a free-text Stichwort, a nullable Anteil, a
 * nullable Werteinheit, and a BT_List of BT_Beinhaltet items.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    public interface IBT_Betrieb
    {
        BT_EnumBetriebsartBasis Betriebsart { get; set; }
        string Stichwort { get; set; }
        decimal? Anteil { get; set; }
        BT_ST_Werteinheit? Werteinheit { get; set; }
        BT_List<BT_Beinhaltet> Beinhaltet { get; set; }
    }
}
