/*
 * Names how a building or dwelling is used. The EnumMember texts equal the member names, so both
 * serializers write the same words. The suffixed members, such as Ferienwohnung_03, are separate
 * values with their own wire text, and integers follow declaration order from StaendigBewohnt at 0
 * to N003 at 9.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Benutzung", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_ST_Benutzung
    {
        [EnumMember(Value = "StaendigBewohnt")]
        StaendigBewohnt,

        [EnumMember(Value = "Zweitwohnung")]
        Zweitwohnung,

        [EnumMember(Value = "Wochenendhaus")]
        Wochenendhaus,

        [EnumMember(Value = "Feriendomizil_2")]
        Feriendomizil_2,
        [EnumMember(Value = "Ferienwohnung")]
        Ferienwohnung,
        [EnumMember(Value = "Ferienwohnung_03")]
        Ferienwohnung_03,
        /// <summary>
        /// Both the identifier and its wire text contain ö. Matching is by exact text, so an ASCII
        /// spelling with oe does not select this member.
        /// </summary>
        [EnumMember(Value = "LeerstehendMöbliert_02")]
        LeerstehendMöbliert_02,
        [EnumMember(Value = "N001")]
        N001,
        [EnumMember(Value = "N002")]
        N002,
        [EnumMember(Value = "N003")]
        N003,
    }
}
