/*
 * Contract for a business group that lists its partial businesses.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    public  interface IBT_Betriebsgruppe
    {
        BT_List<BT_Teilbetrieb> Teilbetrieb { get; set; }
    }
}
