/*
 * Classifies reduction-in-yield and related cost figures in 18 members, each written to data
 * contracts by an EnumMember text equal to its name. Short codes such as r1, r2, w2 and RiY sit
 * beside longer German words. The text is matched as written, so spelling and case must be kept
 * exactly.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_ReductionInYieldArt")]
    public enum BT_ST_ReductionInYieldArt
    {
        
        [EnumMemberAttribute(Value="r1")]
        r1,
        
        [EnumMemberAttribute(Value="r2")]
        r2,
        
        [EnumMemberAttribute(Value="RiY")]
        RiY,
        
        [EnumMemberAttribute(Value="w2")]
        w2,
        
        [EnumMemberAttribute(Value="Garantiefondskosten")]
        Garantiefondskosten,
        
        [EnumMemberAttribute(Value="Fondskosten")]
        Fondskosten,
        [EnumMemberAttribute(Value="Ablehnung")]
        Ablehnung,
        [EnumMemberAttribute(Value="Abschlusskostensatz")]
        Abschlusskostensatz,
        [EnumMemberAttribute(Value="AbschlusszuschlagLVP")]
        AbschlusszuschlagLVP,
        [EnumMemberAttribute(Value="BezogenerAufwendungsersatz")]
        BezogenerAufwendungsersatz,
        [EnumMemberAttribute(Value="Diverses")]
        Diverses,
        /// <summary>
        /// Fehlbetrag_062 is integer 11 and Verschiebung_008 is integer 17. The digit suffixes
        /// belong to the text and are not the enum's numbers.
        /// </summary>
        [EnumMemberAttribute(Value="Fehlbetrag_062")]
        Fehlbetrag_062,
        [EnumMemberAttribute(Value="Fondsverwaltungegbuehr")]
        Fondsverwaltungegbuehr,
        [EnumMemberAttribute(Value="LaufendeKosten_FS")]
        LaufendeKosten_FS,
        [EnumMemberAttribute(Value="LaufendeKosten_S")]
        LaufendeKosten_S,
        [EnumMemberAttribute(Value="Nachtrag")]
        Nachtrag,
        [EnumMemberAttribute(Value="Stundung")]
        Stundung,
        [EnumMemberAttribute(Value="Verschiebung_008")]
        Verschiebung_008,
    }
}
