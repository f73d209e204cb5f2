/*
 * Follow-up question of a detail check result: Frage, Text, Grund and reason classification, all
 * plain strings.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Nachfrage
    {
        [DataMember]
        string Frage { get; set; }

        [DataMember]
        string Text { get; set; }

        [DataMember]
        string Grund { get; set; }

        [DataMember]
        string KlassifizierungGrund { get; set; }
    }
}
