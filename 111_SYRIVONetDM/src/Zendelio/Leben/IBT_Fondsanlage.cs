/*
 * Three optional decimal fund figures: Ausgabeaufschlag, Fondsswitch, and the share of interest
 * and dividends.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Fondsanlage
    {
        [DataMember]
        decimal? Ausgabeaufschlag { get; set; }

        [DataMember]
        decimal? Fondsswitch { get; set; }

        [DataMember]
        decimal? AnteilZinsenDividenden { get; set; }
    }
}
