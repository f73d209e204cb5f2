/*
 * Declares three nullable factors for a business: two Tarifgruppe numbers and a percentage share
 * of usable area. The interface fixes no range or scale for any of them.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Sachen;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    public interface IBT_BetriebEinflussfaktoren
    {
        int? TarifgruppeFeuer { get; set; }
        int? TarifgruppeLeitungswasser { get; set; }
        decimal? ProzentualerAnteilAnNutzflaeche { get; set; }
    }
}
