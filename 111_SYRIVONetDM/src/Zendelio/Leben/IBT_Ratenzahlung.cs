/*
 * Instalment settings: a list of nullable rates, their count, and how the rate was entered. Anzahl
 * is stored separately, so it need not match the length of Rate.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Ratenzahlung
    {
        /// <summary>   Mindestmonatsrate</summary>
        [DataMember]
        BT_List<decimal?> Rate { get; set; }

        [DataMember]
        int? Anzahl { get; set; }

        /// <summary>   Eingabeart Mindestmonatsrate</summary>
        [DataMember]
        BT_ST_RatenVorgabeArt? VorgabeArt { get; set; }
    }
}
