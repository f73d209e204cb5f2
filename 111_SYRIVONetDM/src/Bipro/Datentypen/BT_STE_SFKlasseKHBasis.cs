#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SFKlasseKHBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SFKlasseKHBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SFKlasseKHBasis {
        
        /// <summary>
        /// SF20
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF20")]
        SF20 = 0,
        
        /// <summary>
        /// SF19
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF19")]
        SF19 = 1,
        
        /// <summary>
        /// SF18
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF18")]
        SF18 = 2,
        
        /// <summary>
        /// SF17
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF17")]
        SF17 = 3,
        
        /// <summary>
        /// SF16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF16")]
        SF16 = 4,
        
        /// <summary>
        /// SF15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF15")]
        SF15 = 5,
        
        /// <summary>
        /// SF14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF14")]
        SF14 = 6,
        
        /// <summary>
        /// SF13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF13")]
        SF13 = 7,
        
        /// <summary>
        /// SF12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF12")]
        SF12 = 8,
        
        /// <summary>
        /// SF11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF11")]
        SF11 = 9,
        
        /// <summary>
        /// SF10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF10")]
        SF10 = 10,
        
        /// <summary>
        /// SF9
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF9")]
        SF9 = 11,
        
        /// <summary>
        /// SF8
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF8")]
        SF8 = 12,
        
        /// <summary>
        /// SF7
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF7")]
        SF7 = 13,
        
        /// <summary>
        /// SF6
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF6")]
        SF6 = 14,
        
        /// <summary>
        /// SF5
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF5")]
        SF5 = 15,
        
        /// <summary>
        /// SF4
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF4")]
        SF4 = 16,
        
        /// <summary>
        /// SF3
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF3")]
        SF3 = 17,
        
        /// <summary>
        /// SF2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF2")]
        SF2 = 18,
        
        /// <summary>
        /// SF1
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF1")]
        SF1 = 19,
        
        /// <summary>
        /// SF1/2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF1_2")]
        SF1_2 = 20,
        
        /// <summary>
        /// Schadenklasse S
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="S")]
        SchadenklasseS_S = 21,
        
        /// <summary>
        /// Klasse0
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
        Klasse0_0 = 22,
        
        /// <summary>
        /// Schadenklasse M
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="M")]
        SchadenklasseM_M = 23,
        
        /// <summary>
        /// SF25
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF25")]
        SF25 = 24,
        
        /// <summary>
        /// SF24
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF24")]
        SF24 = 25,
        
        /// <summary>
        /// SF23
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF23")]
        SF23 = 26,
        
        /// <summary>
        /// SF22
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF22")]
        SF22 = 27,
        
        /// <summary>
        /// SF21
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF21")]
        SF21 = 28,
    }
}
#pragma warning restore 1591
