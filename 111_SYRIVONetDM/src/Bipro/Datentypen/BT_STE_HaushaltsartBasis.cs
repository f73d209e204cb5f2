#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_HaushaltsartBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_HaushaltsartBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_HaushaltsartBasis {
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        SingleOhneKinder_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        PartnerOhneKinder_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Alleinerziehend_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Familie_04,
    }
}
#pragma warning restore 1591
