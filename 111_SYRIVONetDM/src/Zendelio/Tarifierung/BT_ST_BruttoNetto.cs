/*
 * Chooses between gross and net, and both serializers write the member names. Brutto is 0, so it
 * is the default of an unset non-nullable field.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BruttoNetto", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_BruttoNetto
    {
        [EnumMember(Value = "Brutto")]
        Brutto,

        [EnumMember(Value = "Netto")]
        Netto
    }
}
