#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_SicherheitsstufeBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_SicherheitsstufeBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_SicherheitsstufeBasis {
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        KeineSicherheitsstufe_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        NichtVdSAnerkannt_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        VdSKlasseAEinbruchmeldeanlagen_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        VdSKlasseBEinbruchmeldeanlagen_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        VdSKlasseCEinbruchmeldeanlagen_05,
    }
}
#pragma warning restore 1591
