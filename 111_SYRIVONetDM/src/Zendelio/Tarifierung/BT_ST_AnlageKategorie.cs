/*
 * Names the category of an investment fund, with texts equal to the names. Rentenfonds also exists
 * in BT_ST_Anlageschwerpunkt as a separate enum member. Casting between the two enums goes by
 * integer, and Rentenfonds is 2 here but 9 there.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_AnlageKategorie", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_AnlageKategorie
    {
        [EnumMember(Value = "Aktienfonds")]
        Aktienfonds,

        [EnumMember(Value = "Mischfonds")]
        Mischfonds,

        [EnumMember(Value = "Rentenfonds")]
        Rentenfonds,

        [EnumMember(Value = "Dachfonds")]
        Dachfonds
    }
}
