/*
 * Two optional settings: UebergangsalterKind, marked [DataMember], and VersorgerMitversichern,
 * left unmarked.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BieneMajaDaten
    {
        [DataMember]
        int? UebergangsalterKind { get; set; }

        bool? VersorgerMitversichern { get; set; }

    }
}
