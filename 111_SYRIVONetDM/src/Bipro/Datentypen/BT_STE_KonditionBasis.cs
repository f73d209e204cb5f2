#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_KonditionBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_KonditionBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_KonditionBasis {
        
        /// <summary>
        /// Dauer
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Dauer")]
        Dauer = 0,
        
        /// <summary>
        /// Schadenfreiheit
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Schadenfreiheit")]
        Schadenfreiheit = 1,
        
        /// <summary>
        /// Sonderkondition
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sonderkondition")]
        Sonderkondition = 2,
        
        /// <summary>
        /// Beitragsvorteil
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragsvorteil")]
        Beitragsvorteil = 3,
        
        /// <summary>
        /// GesetzlicherZuAbschlag
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesetzlicherZuAbschlag")]
        GesetzlicherZuAbschlag = 4,
        
        /// <summary>
        /// Gruppenversicherung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gruppenversicherung")]
        Gruppenversicherung = 5,
        
        /// <summary>
        /// Mitarbeiter
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Mitarbeiter")]
        Mitarbeiter = 6,
        
        /// <summary>
        /// RisikoZuAbschlag
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RisikoZuAbschlag")]
        RisikoZuAbschlag = 7,
        
        /// <summary>
        /// Sammelversicherung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sammelversicherung")]
        Sammelversicherung = 8,
        
        /// <summary>
        /// Ratenzahlung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ratenzahlung")]
        Ratenzahlung = 9,
        
        /// <summary>
        /// Buendel
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Buendel")]
        Buendel = 10,
    }
}
#pragma warning restore 1591
