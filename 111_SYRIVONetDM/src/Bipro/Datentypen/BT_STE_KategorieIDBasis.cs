#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_KategorieIDBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_KategorieIDBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_KategorieIDBasis {
        
        /// <summary>
        /// Abschlag
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Abschlag")]
        Abschlag = 0,
        
        /// <summary>
        /// Zuschlag
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zuschlag")]
        Zuschlag = 1,
        [System.Runtime.Serialization.EnumMember(Value="Gewerbe")]
        Gewerbe,
    }
}
#pragma warning restore 1591
