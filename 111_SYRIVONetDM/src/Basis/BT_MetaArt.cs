/*
 * Keys for BT_MetaDaten.Werte. The value under each key is stored as a string and is only turned
 * into a number, flag or date when read through GetInt, GetBool, GetDateTime and the like. Those
 * fall back to 0, false, MinValue or null when the string does not parse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Art des MetaDatums, wie z.B. HilfeText, MinimumString, maxPixel etc.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "MetaArt", Namespace = "http://services.insurer.example/bipro/allgemein")]
    public enum BT_MetaArt
    {
        /// <summary>
        /// XmlEnum fixes the XML text, but EnumMember has no Value, so the data-contract form
        /// follows the member name; renaming a member changes only that form.
        /// </summary>
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "Minimum")]
        Minimum,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "Maximum")]
        Maximum,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "LabelText")]
        LabelText,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "HilfeText")]
        HilfeText,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "PMTyp")]
        PMTyp,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "Tab")]
        Tab,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "SubFolder")]
        SubFolder,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "DisplayNameMainGroup")]
        DisplayNameMainGroup,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "PMName")]
        PMName,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "DefaultWert")]
        DefaultWert,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "PflichtFeld")]
        PflichtFeld,
    }
}
