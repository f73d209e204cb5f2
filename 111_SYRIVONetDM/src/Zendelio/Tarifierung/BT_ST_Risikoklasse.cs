/*
 * Collects risk-class codes from several naming schemes into one enum of 30 members, serialized by
 * EnumMember text. The first five are sent as the digits 1 to 5 but sit at integers 0 to 4. So
 * RisikoklasseKonservativ_1 is written as 1 yet comes from casting 0, and casting 5 gives
 * A_RisikenEkel, not RisikoklasseRisikofreudig_5. The remaining members use their own names as
 * text, so one level can appear under separate values (3, Risikoklasse_3 and Risikoklasse3), and
 * the serializer keeps them apart.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Risikoklasse")]
    public enum BT_ST_Risikoklasse
    {
        
        [EnumMemberAttribute(Value="1")]
        RisikoklasseKonservativ_1,
        
        [EnumMemberAttribute(Value="2")]
        RisikoklasseSicherheitsorientiert_2,
        
        [EnumMemberAttribute(Value="3")]
        RisikoklasseAusgewogen_3,
        
        [EnumMemberAttribute(Value="4")]
        RisikoklasseChancenorientiert_4,
        
        [EnumMemberAttribute(Value="5")]
        RisikoklasseRisikofreudig_5,
        /// <summary>
        /// From A_RisikenEkel (5) onward, the text equals the member name, so XmlSerializer and
        /// data contracts agree for these members. For the digit members above, XmlSerializer
        /// writes names such as RisikoklasseKonservativ_1 instead of the digits.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="A_RisikenEkel")]
        A_RisikenEkel,
        [System.Runtime.Serialization.EnumMember(Value="B_RisikenMolmig")]
        B_RisikenMolmig,
        [System.Runtime.Serialization.EnumMember(Value="C_RisikenMaessig")]
        C_RisikenMaessig,
        [System.Runtime.Serialization.EnumMember(Value="D_RisikenGrossVorsichtig")]
        D_RisikenGrossVorsichtig,
        [System.Runtime.Serialization.EnumMember(Value="E_RisikenAggressiv")]
        E_RisikenAggressiv,
        [System.Runtime.Serialization.EnumMember(Value="Drei_Premium")]
        Drei_Premium,
        [System.Runtime.Serialization.EnumMember(Value="Eins_Gehobener_Standard")]
        Eins_Gehobener_Standard,
        [System.Runtime.Serialization.EnumMember(Value="Klassik")]
        Klassik,
        [System.Runtime.Serialization.EnumMember(Value="Vier_Premium")]
        Vier_Premium,
        [System.Runtime.Serialization.EnumMember(Value="Zwei_Komfort")]
        Zwei_Komfort,
        [System.Runtime.Serialization.EnumMember(Value = "Zero")]
        Zero,
        [System.Runtime.Serialization.EnumMember(Value = "RkKeinentscheidung")]
        RkKeinentscheidung,
        [System.Runtime.Serialization.EnumMember(Value = "RkKuenftigerSchutz")]
        RkKuenftigerSchutz,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse_1")]
        Risikoklasse_1,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse_2")]
        Risikoklasse_2,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse_3")]
        Risikoklasse_3,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse_4")]
        Risikoklasse_4,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse_5")]
        Risikoklasse_5,
        /// <summary>
        /// Risikoklasse3 (23) and Risikoklasse_3 (20) differ only by the underscore and remain
        /// separate members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse3")]
        Risikoklasse3,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoklasse5")]
        Risikoklasse5,
        /// <summary>
        /// Konvent and its three suffixed forms are four distinct values, at 25 to 28.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Konvent")]
        Konvent,
        [System.Runtime.Serialization.EnumMember(Value = "Konvent_72")]
        Konvent_72,
        [System.Runtime.Serialization.EnumMember(Value = "Konvent_Dax")]
        Konvent_Dax,
        [System.Runtime.Serialization.EnumMember(Value = "Konvent_Aktiv")]
        Konvent_Aktiv,
        [System.Runtime.Serialization.EnumMember(Value = "Offensiv")]
        Offensiv,
    }
}
