#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_NachweisartBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_NachweisartBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_NachweisartBasis {
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        AgrarierBescheinigung_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        BeamtenBescheinigung_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        FormularZurUebertragung_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        BesondereVereinbarung_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        NachweisDerVorversicherung_05,
        
        /// <summary>
        /// 06
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        RechnungskopieZumNachweis_06,
        
        /// <summary>
        /// 07
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        KopieDesFuehrerscheins_07,
        
        /// <summary>
        /// 08
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        KopieDesKfzScheinsOder_08,
        
        /// <summary>
        /// 09
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        Beratungsverzichtserklaerung_09,
        
        /// <summary>
        /// 10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Risikoanalyse_10,
        
        /// <summary>
        /// 11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        Beratungsprotokoll_11,
        
        /// <summary>
        /// 12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        Empfangsbestaetigung_12,
        
        /// <summary>
        /// 13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        NachweisDesStatusAls_13,
        
        /// <summary>
        /// 14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        Sterbeurkunde_14,
    }
}
#pragma warning restore 1591
