/*
 * Lists multi-contract discount cap identifiers: the first eight are sent as the digits 0 to 7 and
 * the last three as named Deckel values. Each of the first eight is declared at the position equal
 * to its digit, so KfzHaftpflichtplusTeilkasko_7 is both integer 7 and text 7. Deckel1500, by
 * contrast, is integer 8 with text Deckel1500.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_MehrVertragsNachlassDeckelID")]
    public enum BT_ST_MehrVertragsNachlassDeckelID
    {
        
        [EnumMemberAttribute(Value="0")]
        KeinMVN_0,
        
        [EnumMemberAttribute(Value="1")]
        EuroAb100CrossSelling_1,
        
        [EnumMemberAttribute(Value="2")]
        EuroAb150CrossSelling_2,
        
        [EnumMemberAttribute(Value="3")]
        MVN30_3,
        
        [EnumMemberAttribute(Value="4")]
        Motorradplus1_4,
        
        [EnumMemberAttribute(Value="5")]
        Motorradplus2_5,
        
        [EnumMemberAttribute(Value="6")]
        KfzHaftpflichtplusVollkasko_6,
        
        [EnumMemberAttribute(Value="7")]
        KfzHaftpflichtplusTeilkasko_7,

        /// <summary>
        /// The members from here on use their names as wire text. Inserting any member among the
        /// first eight would end the match between their digit text and their integer.
        /// </summary>
        [EnumMemberAttribute(Value="Deckel1500")]
        Deckel1500,
        [EnumMemberAttribute(Value="Deckel500")]
        Deckel500,
        [EnumMemberAttribute(Value="Deckel750")]
        Deckel750,
    }
}
