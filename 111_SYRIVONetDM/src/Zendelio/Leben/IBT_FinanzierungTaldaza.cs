/*
 * Taldaza financing settings: an optional Betrag, Past-Service financing, payout frequency and
 * investment strategy. The balance-sheet-form detail is held in TaldazaBilanzfoermig, which has no
 * [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_FinanzierungTaldaza
    {
        [DataMember]
        decimal? Betrag { get; set; }

        [DataMember]
        BT_ST_FinanzierungPastService? FinanzierungPastService { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? ZahlweiseAltersleistung { get; set; }

        [DataMember]
        BT_ST_Anlagestrategie? Kapitalanlagestrategie { get; set; }

        BT_TaldazaBilanzfoermig TaldazaBilanzfoermig { get; set; }
    }
}
