using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Base list of alarm codes. Only the EnumMember strings go onto the wire, so renaming a member
    /// is harmless, but changing a code string breaks data already exchanged. Codes 02 to 05 share
    /// one description, so the numeric suffix is the only thing that tells them apart.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_AlarmierungsartBasis", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_AlarmierungsartBasis
    {
        /// <summary>
        /// 01 - alleiniger örtlicher Alarm
        /// </summary>
        [EnumMember(Value = "01")]
        AlleinigerOertlicherAlarm_01,

        /// <summary>
        /// 02 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "02")]
        AlarmierungAlsFernalarm_02,

        /// <summary>
        /// 03 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "03")]
        AlarmierungAlsFernalarm_03,

        /// <summary>
        /// 04 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "04")]
        AlarmierungAlsFernalarm_04,

        /// <summary>
        /// 05 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "05")]
        AlarmierungAlsFernalarm_05
    }
}
