#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_UnfaehigkeitsZusatzArtBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UnfaehigkeitsZusatzArtBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_UnfaehigkeitsZusatzArtBasis {
        
        /// <summary>
        /// Rente
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rente")]
        Rente = 0,
        
        /// <summary>
        /// Beitragsbefreiung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragsbefreiung")]
        Beitragsbefreiung = 1,
        
        /// <summary>
        /// Erwerbsunfaehigkeit
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Erwerbsunfaehigkeit")]
        Erwerbsunfaehigkeit = 2,
    }
}
#pragma warning restore 1591
