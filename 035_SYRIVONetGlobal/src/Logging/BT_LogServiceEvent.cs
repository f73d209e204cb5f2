/*
 * Data-contract service call phases Eintritt=0, Fehler=1 and Austritt=2; an unset value reads as
 * Eintritt.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [DataContractAttribute]
    public enum BT_LogServiceEvent
    {
        [EnumMember]
        Eintritt = 0,
        [EnumMember]
        Fehler = 1,
        [EnumMember]
        Austritt = 2
    }
}
