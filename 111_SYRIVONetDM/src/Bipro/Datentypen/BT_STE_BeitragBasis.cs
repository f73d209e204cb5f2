using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Premium basis codes. There is no code 03, so the members after 02 sit one integer below
    /// their codes: 04 has the integer 2. Codes 05 and 06 apply only to fund-linked contracts and
    /// mirror the meanings of 01 and 02 for those contracts.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_BeitragBasis", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_BeitragBasis
    {
        /// <summary>
        /// 01 - Gesamtbeitrag (gemäß §43.7 Abs.1, inkl.)
        /// </summary>
        [EnumMember(Value = "01")]
        GesamtbeitragGemaessInkl_01,

        /// <summary>
        /// 02 - Nettobeitrag/ Zu ZalhlenderBetrag (gemäß §43.7 Abs. 2, zzgl.Vertragsbonus)
        /// </summary>
        [EnumMember(Value = "02")]
        Nettobeitrag_ZuZahlender_02,

        /// <summary>
        /// 04 - Tarifbeitrag (ohne Gesetzlichen Zuschlag)
        /// </summary>
        [EnumMember(Value = "04")]
        TarifbeitragOhneGesetzlichen_04,

        /// <summary>
        /// 05 - Bei fondsgebundenen: Der gemäß §43.7 Abs. 1 (inkl)
        /// </summary>
        [EnumMember(Value = "05")]
        BeiFondsgebundenenDerGem_05,

        /// <summary>
        /// 06 - Bei fondsgebundenen: Der zahlbetrag gemäß §43.7 Abs
        /// </summary>
        [EnumMember(Value = "06")]
        BeiFondsgebundenenDerDer_06
    }
}
