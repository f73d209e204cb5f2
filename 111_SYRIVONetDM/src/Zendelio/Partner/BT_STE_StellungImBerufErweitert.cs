/*
 * Occupational position codes in two styles. The first twelve members carry two-digit wire codes
 * 51 to 62, repeated as a suffix on the C# name. The remaining six use their own names as wire
 * text. Implicit int values run 0 to 17 by position, so Polizist_51 is 0 and
 * FreiwilligWehrdienstleistende_62 is 11.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Auszug aus Dokument B2C_9.5_Anlage_ENUM_Beruf.docx
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="STE_StellungImBerufErweitert", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_StellungImBerufErweitert
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="51")]
        Polizist_51,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="52")]
        SoldatBgsBundespolizist_52,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="53")]
        SelbststaendigGRVPflichtig_53,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="54")]
        SelbststaendigVersorgungswerk_54,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="55")]
        Lehramtsstudent_55,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="56")]
        SelbstaendigNeugruendung_56,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="57")]
        Berufssoldat_57,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="58")]
        Zeitsoldat_58,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="59")]
        Akademiker_59,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="60")]
        BeamterAufProbe_60,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="61")]
        BeamterAufWiderruf_61,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="62")]
        FreiwilligWehrdienstleistende_62,
        /// <summary>
        /// Members sent by name start here with int value 12. A cast to int never matches the
        /// numeric codes used above.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Finanzanlagenvermittler")]
        Finanzanlagenvermittler,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FinanzanlagenvermittlerMitHonorarberatung")]
        FinanzanlagenvermittlerMitHonorarberatung,
        /// <summary>
        /// The wire text contains the character ä, so a sender must produce exactly that character;
        /// a spelling with ae does not match this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbständigerHandelsvertreter")]
        SelbständigerHandelsvertreter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Auszubildender")]
        Auszubildender,
        /// <summary>
        /// Unlike the numeric codes above, the _03 suffix is part of the wire text itself, so this
        /// member goes out as LeitenderAngestellter_03, not as 03. Angestellter_04 works the same
        /// way and is the last member, at int value 17.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeitenderAngestellter_03")]
        LeitenderAngestellter_03,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Angestellter_04")]
        Angestellter_04,
    }
}
