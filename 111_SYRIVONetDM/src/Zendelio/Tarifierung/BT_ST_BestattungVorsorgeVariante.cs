/*
 * Names the variant of a funeral-provision tariff, with EnumMember texts equal to the names so
 * both serializers write the same words. Standard, at 0, is the default of an unset non-nullable
 * field.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BestattungVorsorgeVariante", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_BestattungVorsorgeVariante
    {
        [EnumMember(Value = "Standard")]
        Standard,

        [EnumMember(Value = "Classic")]
        Classic,

        [EnumMember(Value = "Tradition")]
        Tradition,

        [EnumMember(Value = "Plus")]
        Plus,

        [EnumMember(Value = "Individuell")]
        Individuell,
        [EnumMember(Value = "AKG")]
        AKG,
        [EnumMember(Value = "ASG")]
        ASG,
        [EnumMember(Value = "ASH")]
        ASH,
        [EnumMember(Value = "ASP")]
        ASP,
        [EnumMember(Value = "Exklusiv")]
        Exklusiv,
        /// <summary>
        /// This is a separate value from Exklusiv, at integer 10 against 9, with its own wire text.
        /// </summary>
        [EnumMember(Value = "Exklusiv_3")]
        Exklusiv_3,
        [EnumMember(Value = "SSG")]
        SSG,
    }
}
