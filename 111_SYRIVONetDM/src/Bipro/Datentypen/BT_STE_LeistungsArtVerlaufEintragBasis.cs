#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_LeistungsArtVerlaufEintragBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_LeistungsArtVerlaufEintragBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_LeistungsArtVerlaufEintragBasis {
        
        /// <summary>
        /// Bruttobeitrag gemaess Zahlweise
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Bruttobeitrag gemaess Zahlweise")]
        BruttobeitragGemaess_1 = 0,
        
        /// <summary>
        /// Nettobeitrag gemaess Zahlweise
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Nettobeitrag gemaess Zahlweise")]
        NettobeitragGemaess_2 = 1,
        
        /// <summary>
        /// Garantierte monatliche Rente
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierte monatliche Rente")]
        GarantierteMonatliche_3 = 2,
        
        /// <summary>
        /// Gesamte monatliche Rente
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Gesamte monatliche Rente")]
        GesamteMonatlicheRente_4 = 3,
        
        /// <summary>
        /// Garantierte Kapitalzahlung / Kapitalabfindung bei Rentenversicherungen
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierte Kapitalzahlung / Kapitalabfindung bei Rentenversicherungen")]
        GarantierteKapitalzahlung_5 = 4,
        
        /// <summary>
        /// Gesamte Kapitalzahlung / Kapitalabfindung bei Rentenversicherungen
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="6")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Gesamte Kapitalzahlung / Kapitalabfindung bei Rentenversicherungen")]
        GesamteKapitalzahlungBei_6 = 5,
        
        /// <summary>
        /// Garantierter Rueckkaufswert
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="7")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierter Rueckkaufswert")]
        GarantierterRueckkaufswert_7 = 6,
        
        /// <summary>
        /// Gesamter Rueckkaufswert
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="8")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Gesamter Rueckkaufswert")]
        GesamterRueckkaufswert_8 = 7,
        
        /// <summary>
        /// Garantierte beitragsfreie Rente nach Kuendigung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="9")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierte beitragsfreie Rente nach Kuendigung")]
        GarantierteBeitragsfreie_9 = 8,
        
        /// <summary>
        /// Gesamte beitragsfreie Rente nach Kuendigung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Gesamte beitragsfreie Rente nach Kuendigung")]
        GesamteBeitragsfreieNach_10 = 9,
        
        /// <summary>
        /// Garantierte Todesfallleistung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierte Todesfallleistung")]
        GarantierteTodesfallleistung_11 = 10,
        
        /// <summary>
        /// Gesamte Todesfallleistung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Gesamte Todesfallleistung")]
        GesamteTodesfallleistung_12 = 11,
        
        /// <summary>
        /// Garantierte beitragsfreie Versicherungssumme/Jahresrente
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item="Ignore", Content="Garantierte beitragsfreie Versicherungssumme/Jahresrente")]
        GarantierteBeitragsfreie_13 = 12,
        [System.Runtime.Serialization.EnumMember(Value="Rente")]
        Rente,
    }
}
#pragma warning restore 1591
