/*
 * Declares three Leben enums whose DataContract wire strings differ from their numeric values in
 * two cases. Members take implicit values 0, 1, 2 and on, while EnumMember gives strings such as
 * "50" or "11"; XmlSerializer ignores EnumMember and writes the member name instead.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_DynamikErweitert", Namespace = "http://services.versicherer.example/bipro/leben")]
    public enum BT_STE_DynamikErweitert
    {
        /// <summary>
        /// BBGDynamik_50 has the value 0 and Angestelltenversicherung_104 the value 4, so int casts
        /// and stored numbers never match the 50 to 104 strings; map by name or wire string.
        /// </summary>
        [EnumMember(Value = "50")]
        BBGDynamik_50,
        [EnumMember(Value = "51")]
        MitDynamikOhneBerechnung_51,
        [EnumMember(Value = "52")]
        BUplus_52,
        [EnumMember(Value = "101")]
        ProzentMitSondervereinbarung_101,
        [EnumMember(Value = "104")]
        Angestelltenversicherung_104
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_FragenkomplexArtErweitert", Namespace = "http://services.versicherer.example/bipro/leben")]
    public enum BT_STE_FragenkomplexArtErweitert
    {
        [EnumMember(Value = "Ausland")]
        Ausland,
        [EnumMember(Value = "Versicherung")]
        Versicherung,
        [EnumMember(Value = "Einkommen")]
        Einkommen,
        [EnumMember(Value = "Sonstige")]
        Sonstige
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_BerufsgruppeErweitert", Namespace = "http://services.versicherer.example/bipro/leben")]
    public enum BT_STE_BerufsgruppeErweitert
    {
        /// <summary>
        /// _1 is 0 and _11 is 10, so each member's number is one below its wire string.
        /// </summary>
        [EnumMember(Value = "1")]
        _1,
        [EnumMember(Value = "2")]
        _2,
        [EnumMember(Value = "3")]
        _3,
        [EnumMember(Value = "4")]
        _4,
        [EnumMember(Value = "5")]
        _5,
        [EnumMember(Value = "6")]
        _6,
        [EnumMember(Value = "7")]
        _7,
        [EnumMember(Value = "8")]
        _8,
        [EnumMember(Value = "9")]
        _9,
        [EnumMember(Value = "10")]
        _10,
        [EnumMember(Value = "11")]
        _11
    }
}
