/*
 * Names the kind of building unit, with EnumMember texts equal to the names so both serializers
 * agree. Integers follow declaration order, from Einfamilienhaus at 0 to Wohnung_01 at 5.
 * IBT_HausratEinflussfaktorenErweiterung declares it nullable, so an unset value stays null rather
 * than 0.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Gebaeudeeinheit", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_ST_Gebaeudeeinheit
    {
        [EnumMember(Value = "Einfamilienhaus")]
        Einfamilienhaus,

        [EnumMember(Value = "WohnungInMehrfamilienhaus")]
        WohnungInMehrfamilienhaus,

        [EnumMember(Value = "BauernhofWohnteil")]
        BauernhofWohnteil,
        [EnumMember(Value = "N001")]
        N001,
        [EnumMember(Value = "N002")]
        N002,
        [EnumMember(Value = "Wohnung_01")]
        Wohnung_01,
    }
}
