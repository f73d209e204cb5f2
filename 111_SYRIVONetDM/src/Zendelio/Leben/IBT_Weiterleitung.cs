/*
 * Referral of a detail check result: Grund, Text and reason classification, all plain strings.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Weiterleitung
    {
        [DataMember]
        string Grund { get; set; }

        [DataMember]
        string Text { get; set; }

        [DataMember]
        string KlassifizierungGrund { get; set; }
    }
}
