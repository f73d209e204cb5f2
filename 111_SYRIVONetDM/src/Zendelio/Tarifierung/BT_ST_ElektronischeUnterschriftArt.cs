/*
 * Names kinds of electronic signature handling, serialized through EnumMember texts that equal the
 * member names. Values run implicitly from 0 through 15 for the members that carry EnumMember.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_ElektronischeUnterschriftArt", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_ElektronischeUnterschriftArt
    {
        [EnumMember(Value = "Selteno")]
        Selteno,

        [EnumMember(Value = "Eso")]
        Eso,

        [EnumMember(Value = "elektroErwuenscht")]
        elektroErwuenscht,
        [EnumMember(Value = "keineelektronUnterschriftVn")]
        keineelektronUnterschriftVn,
        [EnumMember(Value="PapierMitSignaturbox")]
        PapierMitSignaturbox,
        [EnumMember(Value="SignaturPad")]
        SignaturPad,
        [EnumMember(Value = "KeineEvradorSSS")]
        KeineEvradorSSS,
        [EnumMember(Value = "Biometrisch")]
        Biometrisch,
        [EnumMember(Value = "ESignatur")]
        ESignatur,
        [EnumMember(Value = "Elektronisch_SSS")]
        Elektronisch_SSS,
        /// <summary>
        /// The fully qualified attribute here is the same EnumMember attribute as the short form
        /// above.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="iLS")]
        iLS,
        [System.Runtime.Serialization.EnumMember(Value="PayPal")]
        PayPal,
        [System.Runtime.Serialization.EnumMember(Value="ELU_Scanner")]
        ELU_Scanner,
        [System.Runtime.Serialization.EnumMember(Value="Initiativ")]
        Initiativ,
        [System.Runtime.Serialization.EnumMember(Value = "DCSF")]
        DCSF,
        [System.Runtime.Serialization.EnumMember(Value = "ERGO")]
        ERGO,
        /// <summary>
        /// This member is pinned to 16, the value implicit numbering would already give after the
        /// sixteen members above, so no gap arises and PadWindows follows at 17. These last two
        /// carry no EnumMember, so DataContractSerializer does not map them, while XmlSerializer
        /// writes their names.
        /// </summary>
        Doctuma = 16,
        PadWindows,
    }
}
