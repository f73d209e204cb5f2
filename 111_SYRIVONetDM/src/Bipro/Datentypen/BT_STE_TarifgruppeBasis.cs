#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_TarifgruppeBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_TarifgruppeBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_TarifgruppeBasis {
        
        /// <summary>
        /// Normal
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="N")]
        Normal_N,
        
        /// <summary>
        /// Agrarier
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="A")]
        Agrarier_A,
        
        /// <summary>
        /// BeamteOeffentlicherDienst
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="B")]
        BeamteOeffentlicherDienst_B,
        
        /// <summary>
        /// BeamteAufLebenzeit
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="L")]
        BeamteAufLebenzeit_L,
    }
}
#pragma warning restore 1591
