/*
 * Lists extended coverage options for two serializers. DataContractSerializer reads and writes the
 * EnumMember text, which here is either a numeric code or a word. XmlSerializer ignores EnumMember
 * and writes the member names under the type name and namespace from XmlType. The data-contract
 * name and namespace are not set, so they default to the CLR type and namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_DeckungErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_STE_DeckungErweitert
    {
        [EnumMember(Value = "1309")]
        SachenInBankschliessfaechern_1309,

        [EnumMember(Value = "1310")]
        SachenImSportverein_1310,

        [EnumMember(Value = "1311")]
        RollstuhlSchutz_1311,

        [EnumMember(Value = "1314")]
        ZusatzSchutzGarten_1314,

        [EnumMember(Value = "1315")]
        ZusatzSchutzSolar_1315,

        [EnumMember(Value = "1316")]
        ZusatzSchutzFotovoltaik_1316,

        [EnumMember(Value = "1317")]
        KomplettSchutz_1317,

        [EnumMember(Value = "GlasSonderkosten")]
        GlasSonderkosten,

        [EnumMember(Value = "ElektronikGlaskeramikKochflaeche")]
        ElektronikGlaskeramikKochflaeche,

        [EnumMember(Value = "BasisSchutz")]
        BasisSchutz,

        [EnumMember(Value = "ElementarschadenPlus")]
        ElementarschadenPlus,

        [EnumMember(Value = "DiebstahlPlus")]
        DiebstahlPlus,

        [EnumMember(Value = "KomfortPlus")]
        KomfortPlus,

        [EnumMember(Value = "MobiliarUndInnenverglasung")]
        MobiliarUndInnenverglasung,

        /// <summary>
        /// This member is declared after the named options, so its integer value is 14 while its
        /// wire code is 1312. Integers follow declaration order, not the numeric suffix, so
        /// inserting a member shifts every later integer but leaves the texts alone.
        /// </summary>
        [EnumMember(Value = "1312")]
        AufraeumkostenBaeume_1312,
        [EnumMember(Value = "1313")]
        ZusatzSchutzRohre_1313,

    }
}
