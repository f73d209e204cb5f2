#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_KinderImHaushaltBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_KinderImHaushaltBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_KinderImHaushaltBasis {
        
        /// <summary>
        /// 00
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        Keine_00,
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        AlleKinderUnter14Jahre_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        MinEinKindIst14JahreOder_02,
    }
}
#pragma warning restore 1591
