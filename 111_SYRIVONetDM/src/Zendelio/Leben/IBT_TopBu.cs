/*
 * BU settings used by IBT_TarifOptimierung.Bu: Auspraegung, Beitragsbefreiung, end age or maximum
 * end age, Staffel and an unmarked Wartezeit.
 */
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_TopBu
    {
        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis Auspraegung { get; set; }

        [DataMember]
        bool? Beitragsbefreiung { get; set; }

        [DataMember]
        int? Endalter { get; set; }

        /// <summary>
        /// Endalter and MaxEndalter are separate members, and nothing here stops both from being
        /// set.
        /// </summary>
        [DataMember]
        bool? MaxEndalter { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BUStaffel? Staffel { get; set; }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Wartezeit { get; set; }
    }
}
