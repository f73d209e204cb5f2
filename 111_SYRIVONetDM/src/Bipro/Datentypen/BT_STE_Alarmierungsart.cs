/*
 * Defines the BiPRO code list for alarm kinds as an enum whose members serialize to the two-digit
 * codes 01 to 05. DataContractSerializer writes and reads each member's EnumMember value. The
 * underlying integer is the declaration position, so AlleinigerOertlicherAlarm_01 is 0 and
 * AlarmierungAlsFernalarm_05 is 4. Inserting or reordering members changes those integers but not
 * the codes. Every member also carries BT_EnumTyp, naming STE_AlarmierungsartBasis in the same
 * namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// XmlType gives XmlSerializer the type name STE_Alarmierungsart and the BiPRO data-types
    /// namespace.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_Alarmierungsart", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_Alarmierungsart
    {
        /// <summary>
        /// 01 - alleiniger örtlicher Alarm
        /// </summary>
        [EnumMember(Value = "01")]
        [BT_EnumTyp(Typ = "STE_AlarmierungsartBasis", Namensraum = "http://www.bipro.net/namespace/datentypen")]
        AlleinigerOertlicherAlarm_01,

        /// <summary>
        /// 02 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "02")]
        [BT_EnumTyp(Typ = "STE_AlarmierungsartBasis", Namensraum = "http://www.bipro.net/namespace/datentypen")]
        AlarmierungAlsFernalarm_02,

        /// <summary>
        /// 03 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "03")]
        [BT_EnumTyp(Typ = "STE_AlarmierungsartBasis", Namensraum = "http://www.bipro.net/namespace/datentypen")]
        AlarmierungAlsFernalarm_03,

        /// <summary>
        /// 04 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "04")]
        [BT_EnumTyp(Typ = "STE_AlarmierungsartBasis", Namensraum = "http://www.bipro.net/namespace/datentypen")]
        AlarmierungAlsFernalarm_04,

        /// <summary>
        /// 05 - Alarmierung als Fernalarm
        /// </summary>
        [EnumMember(Value = "05")]
        [BT_EnumTyp(Typ = "STE_AlarmierungsartBasis", Namensraum = "http://www.bipro.net/namespace/datentypen")]
        AlarmierungAlsFernalarm_05
    }
}
