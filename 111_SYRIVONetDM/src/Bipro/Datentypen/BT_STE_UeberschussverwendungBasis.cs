#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_UeberschussverwendungBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UeberschussverwendungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_UeberschussverwendungBasis {
        
        /// <summary>
        /// 07
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        BonusTodesUndErlebensfall_07,
        
        /// <summary>
        /// 08
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        Beitragsverrechnung_08,
        
        /// <summary>
        /// 09
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        Sonstiges_09,
        
        /// <summary>
        /// 10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Bonusrente_10,
        
        /// <summary>
        /// 11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        Schlussdividende_11,
        
        /// <summary>
        /// 12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        Investmentanlage_12,
        
        /// <summary>
        /// 13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        KonstanteBonusrente_13,
        
        /// <summary>
        /// 14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        DynamischeBonusrente_14,
        
        /// <summary>
        /// 15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        TeildynamischeBonusrente_15,
        
        /// <summary>
        /// 16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        FallendeBonusrente_16,
        
        /// <summary>
        /// 00
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        Ansammlung_00,
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Laufzeitverkuerzung_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Summenerhoehung_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        LtVermoegensbildungsgesetz_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Barauszahlung_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        BonusTodesfall_05,
        
        /// <summary>
        /// 06
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        BonusErlebensfall_06,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Grundfond_12,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        VerzinslicheAnsammlungAbrufbar,
    }
}
#pragma warning restore 1591
