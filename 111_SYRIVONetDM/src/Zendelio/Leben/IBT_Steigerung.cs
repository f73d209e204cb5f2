using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Steigerung
    {
        /// <summary>
        /// Art der Steigerung (z.B. Jährlich, Unter Beachtung der Endaltersvorgabe)
        /// </summary>
        [DataMember]
        BT_ST_SteigerungArt? Art { get; set; }
        
        /// <summary>
        /// Zeitpunkt des Beginns der Steigerung (z.B. "Ende 1. Versorgungsjahr"
        /// </summary>
        [DataMember]
        string Beginn { get; set; }

        /// <summary>
        /// Anzahl der Wiederholungen, falls Steigerung regelmäßig erfolgt.
        /// </summary>
        [DataMember]
        int? Anzahl { get; set; }

        /// <summary>
        /// Wert der Steigerung (z.B. 5%, 10 EUR)
        /// </summary>
        [DataMember]
        decimal? Wert { get; set; }

        /// <summary>
        /// Bei Anzahl = "Jährlich": Bis zum Versorgungsbeginn (true) / Bis zum Versorgungsende (false)
        /// </summary>
        [DataMember]
        bool? BisAltersleistungsbeginn { get; set; }
    }
}
