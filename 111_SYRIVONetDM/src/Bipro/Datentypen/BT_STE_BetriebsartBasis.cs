/*
 * An enum with a single member that DataContractSerializer writes as "000000". As integer 0, it is
 * also the value of every unassigned field of this type.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_BetriebsartBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_BetriebsartBasis
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value="000000")]
        KeineZuschlagspflichtige_000000,
    }
}
