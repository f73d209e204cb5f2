/*
 * Office-work share codes from three schemes. The first three have numeric wire texts 01 to 03,
 * the middle group sends each name as text, and the last group carries suffixes up to _10. Int
 * values run 0 to 14 by position.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Syntax: "ST_Buerotaetigkeit" siehe Doc: B2C_Commondatatypes_V2_20
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Buerotaetigkeit", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Buerotaetigkeit
    {
        
        /// <summary>
        /// Wire code 01 but int value 0, which also makes this member the value of an unset
        /// non-nullable field.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        UmfangBuerotaetigkeit80100_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        UmfangBuerotaetigkeit4079_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        UmfangBuerotaetigkeit039_03,
        /// <summary>
        /// Keine_00 sends the text Keine_00, not 00, and has int value 3, so it is not the enum's
        /// zero.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Keine_00")]
        Keine_00,
        [System.Runtime.Serialization.EnumMember(Value="Teilweise_01")]
        Teilweise_01,
        [System.Runtime.Serialization.EnumMember(Value="Ueberwiegend_02")]
        Ueberwiegend_02,
        [System.Runtime.Serialization.EnumMember(Value="BisTO40Prozent_02")]
        BisTO40Prozent_02,
        /// <summary>
        /// Ja and Nein sit in the same enum as the share codes, at int values 7 and 8.
        /// KeineBuerotaetigkeit_10 is the last member, at 14.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Ja")]
        Ja,
        [System.Runtime.Serialization.EnumMember(Value="Nein")]
        Nein,
        [System.Runtime.Serialization.EnumMember(Value="Ueber40Prozent_01")]
        Ueber40Prozent_01,
        [System.Runtime.Serialization.EnumMember(Value="Ueber80Prozent_00")]
        Ueber80Prozent_00,
        [System.Runtime.Serialization.EnumMember(Value="WechselndPartialweise")]
        WechselndPartialweise,
        [System.Runtime.Serialization.EnumMember(Value="Buerotaetigkeit_50bisUeber80Prozent_8")]
        Buerotaetigkeit_50bisUeber80Prozent_8,
        [System.Runtime.Serialization.EnumMember(Value="Buerotaetigkeit_unter50Prozent_9")]
        Buerotaetigkeit_unter50Prozent_9,
        [System.Runtime.Serialization.EnumMember(Value="KeineBuerotaetigkeit_10")]
        KeineBuerotaetigkeit_10,
    }
}
