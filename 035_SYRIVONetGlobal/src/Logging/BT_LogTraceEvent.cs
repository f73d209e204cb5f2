/*
 * Data-contract trace phases Eintritt=0, Exception=1 and Austritt=2; an unset value reads as
 * Eintritt.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [DataContractAttribute]
    public enum BT_LogTraceEvent
    {
        [EnumMember]
        Eintritt = 0,
        [EnumMember]
        Exception = 1,
        [EnumMember]
        Austritt = 2
    }
}
