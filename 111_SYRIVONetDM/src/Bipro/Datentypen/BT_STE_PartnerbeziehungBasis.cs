#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_PartnerbeziehungBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_PartnerbeziehungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_PartnerbeziehungBasis {
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Ehepartner_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Lebenspartner_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Kind_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Stiefkind_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Pflegekind_05,
        
        /// <summary>
        /// 06
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Elternteil_06,
        
        /// <summary>
        /// 07
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        Enkelkind_07,
        
        /// <summary>
        /// 08
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        Geschwisterteil_08,
        
        /// <summary>
        /// 09
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        NichtVerwandt_09,
        
        /// <summary>
        /// 10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Sonstiges_10,
        
        /// <summary>
        /// 11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        Grosselternteil_11,
        
        /// <summary>
        /// 12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        SonstigerVerwandter_12,
        
        /// <summary>
        /// 13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        GesetzlicherVertreter_13,
        
        /// <summary>
        /// 14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        Erbe_14,
        
        /// <summary>
        /// 15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        Ansprechpartner_15,
        
        /// <summary>
        /// 16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        HaeuslicheGemeinschaft_16,
        
        /// <summary>
        /// 17
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        Mitbewohner_17,
        
        /// <summary>
        /// 18
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        PotenziellerMitbewohner_18,
        
        /// <summary>
        /// 19
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
        Arbeitgeber_19,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="VN_00")]
        VN_00,
    }
}
#pragma warning restore 1591
