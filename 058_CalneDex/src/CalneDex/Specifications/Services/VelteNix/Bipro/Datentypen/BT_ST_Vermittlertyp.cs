/*
 * Maps the codes "01" and "02" onto two members; Abschlussvermittler_01, with underlying value 0,
 * is the default when nothing is assigned.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen {
    
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vermittlertyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vermittlertyp {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Abschlussvermittler_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Betreuungsvermittler_02,
    }
}
