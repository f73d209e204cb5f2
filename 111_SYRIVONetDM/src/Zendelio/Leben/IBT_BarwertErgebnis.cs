/*
 * Bundles a nullable BT_ST_TopArt naming the calculation kind, two BT_VerlaufsEintrag series and a
 * BT_List of BT_Barwert entries.
 */
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Leben;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BarwertErgebnis
    {

        BT_ST_TopArt? BerechnungsArt { get; set; }

        BT_List<BT_VerlaufsEintrag> Rueckstellung { get; set; }
        BT_List<BT_VerlaufsEintrag> PsvGrundlage  { get; set; }

        BT_List<BT_Barwert> Barwert { get; set; }

    }

}
