using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Reinsurance contract used for funding.
    /// </summary>
    public interface IBT_Rueckdeckungsversicherung
    {
        /// <summary>   Abschlusskosten</summary>
        [DataMember]
        decimal? Abschlusskosten { get; set; }

        /// <summary>
        /// Calculation interest rate of the reinsurance.
        /// </summary>
        [DataMember]
        decimal? Kalkulationszins { get; set; }

        /// <summary>   ?? anrechenbarer Wert</summary>
        [DataMember]
        BT_ST_Anrechenbar? AnrechenbarerWert { get; set; }

        /// <summary>
        /// Insurer and contract number have no DataMember attribute.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }

        SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer { get; set; }

        /// <summary>
        /// Urpsprüngliche Darstellung als Bilanzförmig plus die Finanzierungsart
        /// Besser als die einzelnen Infos im MediatorObjekt, weil aufwendig bei Listen. Mediator reicht den VerlaufsEintrag durch
        /// und VisualProgramming wertet ihn aus.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag VerlaufsEintrag { get; set; }
    }
}
