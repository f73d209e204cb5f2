/*
 * One result entry: a Schluessel string with an optional string value and an optional decimal
 * value, set independently.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BestandsaktionErgebnisElement
    {
        [DataMember]
        string Schluessel { get; set; }

        [DataMember]
        string StringWert { get; set; }

        [DataMember]
        decimal? DecimalWert { get; set; }
    }
}
