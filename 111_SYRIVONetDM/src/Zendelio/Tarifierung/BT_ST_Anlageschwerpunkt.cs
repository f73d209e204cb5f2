/*
 * Names the investment focus of a fund. DataContractSerializer uses the EnumMember texts and
 * XmlSerializer uses the member names, and the two are equal for every member. The later members
 * use the fully qualified System.Runtime.Serialization.EnumMember, which is the same attribute as
 * the short form above. Integers follow declaration order from AktienfondsDeutschland at 0 to WF
 * at 26, so inserting a member shifts every later value while the texts stay the same.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Anlageschwerpunkt", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_Anlageschwerpunkt
    {
        [EnumMember(Value = "AktienfondsDeutschland")]
        AktienfondsDeutschland,

        [EnumMember(Value = "AktienfondsEuropa")]
        AktienfondsEuropa,

        [EnumMember(Value = "AktienfondsNordamerika")]
        AktienfondsNordamerika,

        [EnumMember(Value = "AktienfondsPazifikAsien")]
        AktienfondsPazifikAsien,

        [EnumMember(Value = "AktienfondsWelt")]
        AktienfondsWelt,

        [EnumMember(Value = "AktienfondsWeltNebenwerte")]
        AktienfondsWeltNebenwerte,

        [EnumMember(Value = "AktienfondsEmergingMarkets")]
        AktienfondsEmergingMarkets,

        [EnumMember(Value = "AktienfondsRohstoffe")]
        AktienfondsRohstoffe,

        [EnumMember(Value = "Wertsicherungsfonds")]
        Wertsicherungsfonds,

        [EnumMember(Value = "Rentenfonds")]
        Rentenfonds,

        [EnumMember(Value = "ThemenFonds")]
        ThemenFonds,

        [EnumMember(Value = "GemischteFonds")]
        GemischteFonds,

        [EnumMember(Value = "ExchangeTradedFunds")]
        ExchangeTradedFunds,
        /// <summary>
        /// These members follow the thirteen above, so AA has the integer 13. Appending new members
        /// at the end leaves all earlier integers unchanged.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="AA")]
        AA,
        [System.Runtime.Serialization.EnumMember(Value="AE")]
        AE,
        [System.Runtime.Serialization.EnumMember(Value="AK")]
        AK,
        [System.Runtime.Serialization.EnumMember(Value="AN")]
        AN,
        [System.Runtime.Serialization.EnumMember(Value="AS")]
        AS,
        [System.Runtime.Serialization.EnumMember(Value="AW")]
        AW,
        /// <summary>
        /// This member sits among the short codes rather than beside the other Aktienfonds members,
        /// so its integer is 19.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="AktienfondsUsaNebenwerte")]
        AktienfondsUsaNebenwerte,
        [System.Runtime.Serialization.EnumMember(Value="Garantiefonds")]
        Garantiefonds,
        [System.Runtime.Serialization.EnumMember(Value="MF")]
        MF,
        [System.Runtime.Serialization.EnumMember(Value="OF")]
        OF,
        [System.Runtime.Serialization.EnumMember(Value="RF")]
        RF,
        [System.Runtime.Serialization.EnumMember(Value="Spezialitaeten")]
        Spezialitaeten,
        [System.Runtime.Serialization.EnumMember(Value="TF")]
        TF,
        /// <summary>
        /// WF is the last member, with integer 26, and its wire text equals its name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="WF")]
        WF,
    }
}
