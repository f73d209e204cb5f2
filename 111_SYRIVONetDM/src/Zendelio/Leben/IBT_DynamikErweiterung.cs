/*
 * Holds a single optional decimal Betrag, marked [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_DynamikErweiterung
    {
        [DataMember]
        decimal? Betrag { get; set; }
    }
}
