/*
 * Form check result holding a Grund and its classification, both plain strings.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_FormularPruefergebnis
    {
        [DataMember]
        string Grund { get; set; }

        [DataMember]
        string KlassifizierungGrund { get; set; }
    }
}
