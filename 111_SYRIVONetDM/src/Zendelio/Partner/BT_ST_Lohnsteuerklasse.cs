namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_Lohnsteuerklasse", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Lohnsteuerklasse
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="I")]
        I,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="II")]
        II,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="III")]
        III,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IV")]
        IV,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="V")]
        V,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VI")]
        VI,

        /// <summary>
        /// Int value 6. The member appended after it, IV5_49_1_Satz_5, is 7.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeinEinkuenftevonArbeitslohn")]
        KeinEinkuenftevonArbeitslohn,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "IV5_49_1_Satz_5")]
        IV5_49_1_Satz_5,
    }
}
