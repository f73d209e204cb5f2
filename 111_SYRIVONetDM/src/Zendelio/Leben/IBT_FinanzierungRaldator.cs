/*
 * Raldator financing settings: an optional Betrag plus enumerations for laufende Zuwendung,
 * Rueckdeckungsvariante and Past-Service financing.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_FinanzierungRaldator
    {
        [DataMember]
        decimal? Betrag { get; set; }

        [DataMember]
        BT_ST_UmfangLaufendeZuwendung? LaufendeZuwendung { get; set; }

        /// <summary>
        /// Rueckdeckungsvariante is typed as BT_ST_Anlagestrategie, the same enumeration as
        /// Kapitalanlagestrategie on IBT_FinanzierungTaldaza.
        /// </summary>
        [DataMember]
        BT_ST_Anlagestrategie? Rueckdeckungsvariante { get; set; }

        [DataMember]
        BT_ST_FinanzierungPastService? FinanzierungPastService { get; set; }
    }
}
