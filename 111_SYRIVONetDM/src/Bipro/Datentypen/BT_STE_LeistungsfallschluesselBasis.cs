#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_LeistungsfallschluesselBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_LeistungsfallschluesselBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_LeistungsfallschluesselBasis {
        
        /// <summary>
        /// Pflegebeduerftigkeit1
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegebeduerftigkeit1")]
        Pflegebeduerftigkeit1 = 0,
        
        /// <summary>
        /// Pflegebeduerftigkeit2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegebeduerftigkeit2")]
        Pflegebeduerftigkeit2 = 1,
        
        /// <summary>
        /// Pflegebeduerftigkeit3
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegebeduerftigkeit3")]
        Pflegebeduerftigkeit3 = 2,
    }
}
#pragma warning restore 1591
