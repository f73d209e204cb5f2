/*
 * Adds Betrag6NK as a nullable decimal marked [DataMember].
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_VerlaufsEintragErweiterung
    {
        [DataMember]
        decimal? Betrag6NK { get; set; }
    }
}
