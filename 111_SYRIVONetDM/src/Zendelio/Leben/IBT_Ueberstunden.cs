/*
 * Ueberstunden as a nullable decimal Anzahl, so fractional values fit.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Ueberstunden
    {
        [DataMember]
        decimal? Anzahl { get; set; }
    }
}
