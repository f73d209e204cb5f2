/*
 * Names extended building conditions as an enum serialized through EnumMember texts by
 * DataContractSerializer and through member names by XmlSerializer. The two forms agree except for
 * the last two members. The C# name and the XML type name are shared with the Tarifierung enum,
 * and the CLR namespace and the zendelio-sach XML namespace keep the two apart.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_KonditionErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_STE_KonditionErweitert
    {
        [EnumMember(Value = "Neubaunachlass")]
        Neubaunachlass,

        [EnumMember(Value = "ZuschlagNichtGleitenderNeuwert")]
        ZuschlagNichtGleitenderNeuwert,

        [EnumMember(Value = "ZuschlagLeerstandGebaeude")]
        ZuschlagLeerstandGebaeude,

        [EnumMember(Value = "Mehrfamilienhaus")]
        Mehrfamilienhaus,

        [EnumMember(Value = "Bauausfuehrung")]
        Bauausfuehrung,

        [EnumMember(Value = "FerienUndWochenendhaus")]
        FerienUndWochenendhaus,

        [EnumMember(Value = "WeicheDachung")]
        WeicheDachung,

        [EnumMember(Value = "Holzgebaeude")]
        Holzgebaeude,

        [EnumMember(Value = "Terror")]
        Terror,

        /// <summary>
        /// The data-contract text keeps the ß spelling, while XmlSerializer writes the member name
        /// Fussbodenheizung, so the two wire forms differ.
        /// </summary>
        [EnumMember(Value = "Fußbodenheizung")]
        Fussbodenheizung,

        [EnumMember(Value = "SchwimmbeckenImGebaeude")]
        SchwimmbeckenImGebaeude,

        [EnumMember(Value = "Gebaeudetyp")]
        Gebaeudetyp,

        /// <summary>
        /// The data-contract text is the member name followed by a trailing space character.
        /// </summary>
        [EnumMember(Value = "Grossabschlussnachlass ")]
        Grossabschlussnachlass
    }
}
