namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_BeitragsfreiheitPflegeversicherung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_BeitragsfreiheitPflegeversicherung
    {
        
        /// <summary>
        /// "Keine" is sent explicitly. The other members name the reason for exemption from
        /// long-term care contributions.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Keine")]
        Keine,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NichtErwerbstaetig")]
        NichtErwerbstaetig,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="InAusbildung")]
        InAusbildung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DienstpflichtUnterbrochen")]
        DienstpflichtUnterbrochen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Behinderung")]
        Behinderung,
    }
}
