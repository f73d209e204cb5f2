#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SFKlasseKFVBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SFKlasseKFVBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SFKlasseKFVBasis {
        
        /// <summary>
        /// SF16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF16")]
        SF16 = 0,
        
        /// <summary>
        /// SF15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF15")]
        SF15 = 1,
        
        /// <summary>
        /// SF14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF14")]
        SF14 = 2,
        
        /// <summary>
        /// SF13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF13")]
        SF13 = 3,
        
        /// <summary>
        /// SF12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF12")]
        SF12 = 4,
        
        /// <summary>
        /// SF11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF11")]
        SF11 = 5,
        
        /// <summary>
        /// SF10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF10")]
        SF10 = 6,
        
        /// <summary>
        /// SF9
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF9")]
        SF9 = 7,
        
        /// <summary>
        /// SF8
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF8")]
        SF8 = 8,
        
        /// <summary>
        /// SF7
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF7")]
        SF7 = 9,
        
        /// <summary>
        /// SF6
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF6")]
        SF6 = 10,
        
        /// <summary>
        /// SF5
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF5")]
        SF5 = 11,
        
        /// <summary>
        /// SF4
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF4")]
        SF4 = 12,
        
        /// <summary>
        /// SF3
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF3")]
        SF3 = 13,
        
        /// <summary>
        /// SF2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF2")]
        SF2 = 14,
        
        /// <summary>
        /// SF1
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF1")]
        SF1 = 15,
        
        /// <summary>
        /// SF1/2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF1_2")]
        SF1_2 = 16,
        
        /// <summary>
        /// Klasse0
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
        Klasse0_0 = 17,
        
        /// <summary>
        /// Schadenklasse M
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="M")]
        SchadenklasseM_M = 18,
        
        /// <summary>
        /// SF25
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF25")]
        SF25 = 19,
        
        /// <summary>
        /// SF24
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF24")]
        SF24 = 20,
        
        /// <summary>
        /// SF23
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF23")]
        SF23 = 21,
        
        /// <summary>
        /// SF22
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF22")]
        SF22 = 22,
        
        /// <summary>
        /// SF21
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF21")]
        SF21 = 23,
        
        /// <summary>
        /// SF20
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF20")]
        SF20 = 24,
        
        /// <summary>
        /// SF19
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF19")]
        SF19 = 25,
        
        /// <summary>
        /// SF18
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF18")]
        SF18 = 26,
        
        /// <summary>
        /// SF17
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SF17")]
        SF17 = 27,
    }
}
#pragma warning restore 1591
