#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SelbstbeteiligungKfzBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SelbstbeteiligungKfzBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SelbstbeteiligungKfzBasis {
        
        /// <summary>
        /// ohne
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ohne")]
        ohne,
        
        /// <summary>
        /// 150 Euro Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="150")]
        EuroSelbstbeteiligung150_150,
        
        /// <summary>
        /// 300 Euro Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="300")]
        EuroSelbstbeteiligung300_300,
        
        /// <summary>
        /// 500 Euro Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="500")]
        EuroSelbstbeteiligung500_500,
        
        /// <summary>
        /// 750 Euro Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="750")]
        EuroSelbstbeteiligung750_750,
        
        /// <summary>
        /// 1000 Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1000")]
        Selbstbeteiligung1000_1000,
        
        /// <summary>
        /// 2500 Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2500")]
        Selbstbeteiligung2500_2500,
        
        /// <summary>
        /// 5000 Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="5000")]
        Selbstbeteiligung5000_5000,
        
        /// <summary>
        /// 7500 Selbstbeteiligung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="7500")]
        Selbstbeteiligung7500_7500,
    }
}
#pragma warning restore 1591
