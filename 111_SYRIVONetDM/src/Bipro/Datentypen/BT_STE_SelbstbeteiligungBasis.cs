#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SelbstbeteiligungBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SelbstbeteiligungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SelbstbeteiligungBasis {
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        PauschaleSelbstbeteiligung_01,
    }
}
#pragma warning restore 1591
