/*
 * Critical-illness cover options: an Auspraegung enumeration plus two flags,
 * ErweiterteKinderkrankheiten and KeymanAbsicherung.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_SchwereErkrankungAbsicherung
    {
        [DataMember]
        BT_ST_SchwereErkrankungAuspraegung? Auspraegung { get; set; }

        // für frühere SDU-Produkte
        [DataMember]
        bool? ErweiterteKinderkrankheiten { get; set; }

        [DataMember]
        bool? KeymanAbsicherung { get; set; }
    }
}
