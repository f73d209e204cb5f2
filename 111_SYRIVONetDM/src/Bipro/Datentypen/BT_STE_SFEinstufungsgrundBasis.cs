#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SFEinstufungsgrundBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SFEinstufungsgrundBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SFEinstufungsgrundBasis {
        
        /// <summary>
        /// 00
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        KeinEinstufungsgrund_00,
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Zweitwagenregelung_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Ehegattenregelung_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Fuehrerscheinregelung_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        VerbesserteZweitwagenregelung_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        SondereinstufungFuer_05,
        
        /// <summary>
        /// 06
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Fahrzeugwechsel_06,
        
        /// <summary>
        /// 07
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        Versichererwechsel_07,
        
        /// <summary>
        /// 08
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        SFRUebertragungGemaessTB28_08,
        
        /// <summary>
        /// 09
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        SFRUebertragungGemaessTB26_09,
        
        /// <summary>
        /// 10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        NochmalsVerbesserteInDie_10,
        
        /// <summary>
        /// 11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        BesondereVereinbarung_11,
        
        /// <summary>
        /// 12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        FremderstwagenZweitwagen_12,
        
        /// <summary>
        /// 13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        ArbeitgeberPlus_13,
        
        /// <summary>
        /// 14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        OhneVorvertrag_14,
        
        /// <summary>
        /// 15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        MitVorvertrag_15,
        
        /// <summary>
        /// 16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        ElternKindRegelung_16,
        
        /// <summary>
        /// 17
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        Dienstwagen_17,
        
        /// <summary>
        /// 18
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        Erstversicherung_18,
        
        /// <summary>
        /// 19
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
        Tarifumstellung_19,
    }
}
#pragma warning restore 1591
