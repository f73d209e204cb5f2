/*
 * Maps seven members to the two-digit code strings of STE_DeckungsartKHBasis. The codes have gaps
 * (11, 13, 16 to 18, 51, 52), while the integers run without gaps from 0 to 6.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_DeckungsartKHBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_DeckungsartKHBasis
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        UnbegrenzteDeckung_11,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        Mindestdeckungssummen250_13,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        SonstigeDeckungssummen_16,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        GesetzlicheDeckungssummen_17,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        Euro2500000Personenschaeden_18,

        /// <summary>
        /// The digits in this name are part of the identifier only. The wire string is "51" and the
        /// integer is 5.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="51")]
        Euro50000000Pauschal12_51,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="52")]
        Euro100000000Pauschal12_52,
    }
}
