/*
 * Maps six members to the codes "01" to "06". Each integer is one less than its code, so
 * ProgressiveDynamik_01 is 0 and is the default value.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_DynamikBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_DynamikBasis
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        ProgressiveDynamik_01,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        LineareDynamik_02,

        /// <summary>
        /// Three members share the GemaessAnpassungDerBeitragsbemessungsgrenze stem. They differ
        /// only in their code suffix and wire string ("03", "04", "05").
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        GemaessAnpassungDerBeitragsbemessungsgrenze_03,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        GemaessAnpassungDerBeitragsbemessungsgrenze_04,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        GemaessAnpassungDerBeitragsbemessungsgrenze_05,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        GemaessVerbraucherpreisindex_06,
    }
}
