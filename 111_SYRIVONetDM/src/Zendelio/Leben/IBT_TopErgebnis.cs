using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// One ranked optimisation result.
    /// </summary>
    public interface IBT_TopErgebnis
    {
        /// <summary>   Rang des TOP-Ergebnisses</summary>
        [DataMember]
        int? Rang { get; set; }

        /// <summary>   VerkaufsproduktID in Kundenvorschlag Ergebnis</summary>
        [DataMember]
        string VerkaufsproduktID { get; set; }

        /// <summary>
        /// Sales product; no DataMember attribute.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt Verkaufsprodukt { get; set; }
    }
}
