/*
 * Maps coverage members to four-digit STE_DeckungBasis code strings for DataContract
 * serialization. The codes are grouped by their first two digits: 03, 04, 11, 12, 13, 14 and 17,
 * with large gaps between the groups. Integer values ignore the codes and run in declaration
 * order, from 0 for UnfallInvaliditaet_0301 to 38 for Bauleistung_1701.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_DeckungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_DeckungBasis
    {

        /// <summary>
        /// As integer 0, this member is what a field of this type holds until it is assigned, and
        /// it then serializes as "0301".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0301")]
        UnfallInvaliditaet_0301,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0302")]
        UnfallTod_0302,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0303")]
        UnfallKrankenhaustagegeld_0303,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0304")]
        UnfallKrankentagegeld_0304,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0305")]
        UnfallUebergangsleistung_0305,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0306")]
        UnfallKosmetischeOperation_0306,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0307")]
        UnfallBergungskosten_0307,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0308")]
        UnfallAssistance_0308,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0309")]
        UnfallKinderInvaliditaet_0309,

        /// <summary>
        /// The 04 block starts at integer 9. The jump from code 0309 to 0401 leaves no gap in the
        /// integers, so a value cannot be turned into its code by arithmetic.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0401")]
        Haftpflicht_0401,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0402")]
        Schluesselverlust_0402,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0403")]
        Diensthaftpflicht_0403,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0404")]
        VermietungVonEinlieger_0404,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0405")]
        VermietungVonGewerblichen_0405,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0406")]
        VermietungVonWochenend_0406,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0407")]
        MallorcaDeckung_0407,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0408")]
        Forderungsausfalldeckung_0408,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0409")]
        BauherrenEigenleistung_0409,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0410")]
        Tagesmutter_0410,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0411")]
        Umweltschaden_0411,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1101")]
        Glas_1101,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1102")]
        Mobiliarverglasung_1102,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1103")]
        Gebaeudeverglasung_1103,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1104")]
        MobiliarUndGebaeudeverglasung_1104,

        /// <summary>
        /// Elementar_1201 is the only member with a 12 code, at integer 24.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1201")]
        Elementar_1201,

        /// <summary>
        /// The 13 block holds eight members, codes 1301 to 1308, at integers 25 to 32.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1301")]
        Hausrat_1301,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1302")]
        HausratFahrraddiebstahl_1302,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1303")]
        HausratWertsachenerhoehung_1303,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1304")]
        HausratElektronik_1304,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1305")]
        HausratMobilitaet_1305,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1306")]
        HausratUeberspannungsschaeden_1306,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1307")]
        HausratAquarien_1307,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1308")]
        HausratAssistanceHandwerkerservice_1308,

        /// <summary>
        /// The 14 block spans integers 33 to 37. Every name in it after this one begins with VGV.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1401")]
        VerbundeneWohngebaeudeVGV_1401,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1402")]
        VGVGlasGesamtesGebaeude_1402,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1403")]
        VGVAllgemeineGebaeudeverglasung_1403,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1404")]
        VGVGraffiti_1404,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1405")]
        VGVMietverlustBeiGewerblich_1405,

        /// <summary>
        /// This last member has code "1701" and integer 38. A member appended after it would take
        /// 39 without moving any existing integer. One inserted into an earlier block would shift
        /// every member after it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1701")]
        Bauleistung_1701,
    }
}
