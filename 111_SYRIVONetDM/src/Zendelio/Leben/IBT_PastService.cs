using SYRIVO.Net.DM.Basis;
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Valuation of obligations already earned.
    /// </summary>
    public interface IBT_PastService
    {
        /// <summary>   Altersrentenbarwert in EUR</summary>
        [DataMember]
        decimal? Altersrentenbarwert { get; set; }

        /// <summary>   Wert der Versorgungsverpflichtung zum Bewertungstichtag</summary>
        [DataMember]
        DateTime? AnwartschaftPer_DateTime { get; set; }

        /// <summary>   Berechnungsmethode der Versorgungsverpflichtungen </summary>
        [DataMember]
        BT_ST_BerechnungsmethodePastService? Berechnungsmethode { get; set; }

        /// <summary>   Verfahren der Bestimmung des Wertes der Versorgungsverpflichtungen</summary>
        [DataMember]
        BT_ST_VerfahrenAnwartschaft? Verfahren { get; set; }

        /// <summary>   Liste der Versorgungen</summary>
        BT_List<BT_Versorgung> Versorgung { get; set; }
    }
}
