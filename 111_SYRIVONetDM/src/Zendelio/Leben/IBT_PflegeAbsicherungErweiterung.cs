/*
 * Adds only a Wartezeit of type BT_Dauer, which has no [DataMember].
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_PflegeAbsicherungErweiterung
    {
        BT_Dauer Wartezeit { get; set; }
    }
}
