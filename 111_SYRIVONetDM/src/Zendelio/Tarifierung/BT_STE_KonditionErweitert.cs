/*
 * Names extended tariff conditions for two serializers: DataContractSerializer writes the
 * EnumMember texts and XmlSerializer writes the member names. This enum shares its C# name and its
 * XML type name STE_KonditionErweitert with the Sach enum. The CLR namespace and the
 * zendelio-tarifierung XML namespace keep the two apart.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_KonditionErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_STE_KonditionErweitert
    {
        /// <summary>
        /// The wire text is EEV under DataContractSerializer but the full member name under
        /// XmlSerializer. This is the only member of this enum whose two forms differ.
        /// </summary>
        [EnumMember(Value = "EEV")]
        NachlassBeiBankeinzug_EEV,

        [EnumMember(Value = "ZentaTor")]
        ZentaTor,

        [EnumMember(Value = "SonderZuAbschlag")]
        SonderZuAbschlag,

        [EnumMember(Value = "BerufsZuschlagAbschlag")]
        BerufsZuschlagAbschlag,

        [EnumMember(Value = "Klausel")]
        Klausel,

        [EnumMember(Value = "EinmaligeKosten")]
        EinmaligeKosten,

        [EnumMember(Value = "LaufendeKosten")]
        LaufendeKosten,

        [EnumMember(Value = "Verwaltungskosten")]
        Verwaltungskosten,

        [EnumMember(Value = "Kombi")]
        Kombi,

        [EnumMember(Value = "Treue")]
        Treue,

        [EnumMember(Value = "Dauer")]
        Dauer,

        [EnumMember(Value = "Aktion")]
        Aktion,

        [EnumMember(Value = "AusschlussDeckungselement")]
        AusschlussDeckungselement,

        [EnumMember(Value = "Starter")]
        Starter,

        [EnumMember(Value = "Gesamtnachlass")]
        Gesamtnachlass,

        [EnumMember(Value = "Provisionsverzicht")]
        Provisionsverzicht,
        [EnumMember(Value = "BUZZuschlagAntragsfragen")]
        BUZZuschlagAntragsfragen
    }
}
