/*
 * Pairs a value-list answer with its list of possible BT_TextMitGanzzahl values, so both sides use
 * the same entry type.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageWertelisteMitGanzzahl
    {
        BT_AntwortWertelisteMitGanzzahl AntwortWertelisteMitGanzzahl { get; set; }

        BT_List<BT_TextMitGanzzahl> MoeglicherWert { get; set; }
    }
}
