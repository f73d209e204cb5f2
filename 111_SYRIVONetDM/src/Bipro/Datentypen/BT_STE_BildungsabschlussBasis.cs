/*
 * Maps education-level members to the wire strings of the STE_BildungsabschlussBasis type.
 * Fourteen members carry the two-digit codes "01" to "14". The seventeen after them use their own
 * C# name as the Value string. Integer values are implicit positions from 0 to 30, so the stored
 * integer and the wire string follow different rules.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_BildungsabschlussBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_BildungsabschlussBasis
    {

        /// <summary>
        /// As integer 0, KeinAbschluss_01 is what any unassigned field of this type holds, and it
        /// serializes as "01". Promotion_14, at the end of the coded run, is 13, not 14.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        KeinAbschluss_01,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Hauptschulabschluss_02,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        QualifizierterHauptschulabschluss_03,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        MittlereReife_04,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Fachabitur_05,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Abitur_06,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        BachelorFachhochschule_07,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        BachelorUniversitaet_08,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        MasterFachhochschule_09,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        MasterUniversitaet_10,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        DiplomFachhochschule_11,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        DiplomMagister_12,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        StaatsexamenUniversitaet_13,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        Promotion_14,

        /// <summary>
        /// From here on each Value equals the member name, so the contract carries names instead of
        /// codes. This member is integer 14.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="StaatsexamenFachhochschule")]
        StaatsexamenFachhochschule,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AnderersAbgeschlossenesFachhochschulstudium")]
        AnderersAbgeschlossenesFachhochschulstudium,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Bachelor1")]
        Bachelor1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BachelorNeu_BachelorOnly_07")]
        BachelorNeu_BachelorOnly_07,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Diplom_Uni_11")]
        Diplom_Uni_11,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Fachhochschulabschluss")]
        Fachhochschulabschluss,
        /// <summary>
        /// The _03 suffix is part of the Value here, so Hochschulreife_03 travels as
        /// "Hochschulreife_03" while QualifizierterHauptschulabschluss_03 travels as "03". The same
        /// holds for BachelorNeu_BachelorOnly_07, Diplom_Uni_11, MasterUni_09 and PromotionNeu_12,
        /// whose suffixes match no integer either; Hochschulreife_03 itself is 20.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hochschulreife_03")]
        Hochschulreife_03,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Master1")]
        Master1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MasterUni_09")]
        MasterUni_09,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MittlererAbschluss")]
        MittlererAbschluss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PolytechnischeOberschule")]
        PolytechnischeOberschule,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PromotionNeu_12")]
        PromotionNeu_12,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="QualifizierenderHauptschulabschluss")]
        QualifizierenderHauptschulabschluss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sonderschulabschluss")]
        Sonderschulabschluss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SonstigerAbschluss")]
        SonstigerAbschluss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Universitaetsabschluss")]
        Universitaetsabschluss,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Volksschulabschluss")]
        Volksschulabschluss,
    }
}
