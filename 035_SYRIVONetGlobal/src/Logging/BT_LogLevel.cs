/*
 * Data-contract log levels, serialized by name and numbered from TRACE=1 up to FATALER_FEHLER=6,
 * with no zero member.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    [DataContractAttribute]
    public enum BT_LogLevel
    {
        [EnumMember]
        TRACE = 1,
        [EnumMember]
        DEBUG = 2,
        [EnumMember]
        INFO = 3,
        [EnumMember]
        WARNUNG = 4,
        [EnumMember]
        FEHLER = 5,
        [EnumMember]
        FATALER_FEHLER = 6,
        /// <summary>
        /// STATISTICS=7 is greater than FATALER_FEHLER, so a numeric check such as level &gt;=
        /// WARNUNG includes it.
        /// </summary>
        [EnumMember]
        STATISTICS = 7
    }

}
