/*
 * Adds Gesamtverzinsung and Wertsteigerung, both nullable decimals.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_VerlaufErweiterung
    {
        [DataMember]
        decimal? Gesamtverzinsung { get; set; }

        [DataMember]
        decimal? Wertsteigerung { get; set; }
    }
}
