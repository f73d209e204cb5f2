/*
 * Urlaub as a nullable decimal Anzahl, so values such as 0.5 fit.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Urlaub
    {
        [DataMember]
        decimal? Anzahl { get; set; }
    }
}
