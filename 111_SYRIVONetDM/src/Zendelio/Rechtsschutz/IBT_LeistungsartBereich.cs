/*
 * Declares get/set properties for a Leistungsart area. Three nullable codes classify the area, and
 * a BT_List holds the BT_Leistungsart entries that belong to it.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_LeistungsartBereich
    {
        BT_ST_LeistungsartBereich? LeistungsartBereich { get; set; }
        BT_ST_ArtVerkehrsrechtsschutz? ArtVerkehrsrechtsschutz { get; set; }
        BT_ST_ArtImmobilienrechtsschutz? ArtImmobilienrechtsschutz { get; set; }
        BT_List<BT_Leistungsart> Leistungsart { get; set; }
    }
}
