/*
 * Names the region an investment targets, with EnumMember texts equal to the names except for the
 * last member.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_AnlageRegion", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_AnlageRegion
    {
        [EnumMember(Value = "Deutschland")]
        Deutschland,

        [EnumMember(Value = "Europa")]
        Europa,

        [EnumMember(Value = "Nordamerika")]
        Nordamerika,

        [EnumMember(Value = "Welt")]
        Welt,

        /// <summary>
        /// The data-contract text contains a space, which a C# identifier cannot hold.
        /// XmlSerializer therefore writes Emerging_Markets instead.
        /// </summary>
        [EnumMember(Value = "Emerging Markets")]
        Emerging_Markets
    }
}
