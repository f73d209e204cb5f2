/*
 * Maps four members to lowercase wire strings identical to their names. monatlich is 0 and
 * therefore the default; dreijaehrlich is 3.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_FrequenzBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_FrequenzBasis
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value="monatlich")]
        monatlich,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="jaehrlich")]
        jaehrlich,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="zweijaehrlich")]
        zweijaehrlich,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="dreijaehrlich")]
        dreijaehrlich,
    }
}
