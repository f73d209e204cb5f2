using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary> Bilanz zum Tarifvorschlag </summary>
    public interface IBT_Bilanz
    {
        /// <summary> Beitrag zum Tarifvorschlag</summary>
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag Beitrag { get; set; }

        /// <summary> Verlaufsdaten zum Tarifvorschlag  </summary>
        SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> Aktivwert { get; set; }

        /// <summary>
        /// Ablaufleistung and LetzterAktivwert are scalar summaries next to the Aktivwert history.
        /// </summary>
        [DataMember]
        decimal? Ablaufleistung { get; set; }

        [DataMember]
        decimal? LetzterAktivwert { get; set; }
    }
}
