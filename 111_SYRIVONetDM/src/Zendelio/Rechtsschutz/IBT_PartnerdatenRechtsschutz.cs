/*
 * Declares two get/set properties for legal-protection partner data: a Tarifgruppe value and a
 * BT_List of Komposit BT_Vorschaden records.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_PartnerdatenRechtsschutz
    {
        BT_EnumTarifgruppeBasis Tarifgruppe { get; set; }
        BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden> Vorschaden { get; set; }
    }
}
