/*
 * Maps the two-digit role codes "01", "02", "03" and "10" onto four enum members, serialized as
 * their EnumMember strings.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen {
    
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vermittlerrolle", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vermittlerrolle {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Hauptvermittler_01,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Untervermittler_02,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        UebermittelnderVermittler_03,
        
        /// <summary>
        /// Filialnummer_10 has underlying value 3, not 10, so casting the int 10 to this enum gives
        /// an undefined value.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Filialnummer_10,
    }
}
