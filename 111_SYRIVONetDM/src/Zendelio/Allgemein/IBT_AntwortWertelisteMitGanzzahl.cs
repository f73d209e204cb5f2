/*
 * Holds a value-list answer as a list of BT_TextMitGanzzahl entries.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_AntwortWertelisteMitGanzzahl
    {
        BT_List<BT_TextMitGanzzahl> Listeneintrag { get; set; }
    }
}
