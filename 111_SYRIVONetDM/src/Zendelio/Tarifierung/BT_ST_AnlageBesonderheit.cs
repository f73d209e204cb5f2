/*
 * Names a special feature of an investment, with Keine as an explicit value for none. The
 * EnumMember texts equal the names, so both serializers write the same words.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_AnlageBesonderheit", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_AnlageBesonderheit
    {
        [EnumMember(Value = "ExchangeTradedFund")]
        ExchangeTradedFund,

        [EnumMember(Value = "Nachhaltigkeit")]
        Nachhaltigkeit,

        [EnumMember(Value = "Keine")]
        Keine,
    }
}
