/*
 * Lists six kinds of special payment, each serialized with its name as EnumMember text. Freitext
 * is at 0 and is therefore the default of a non-nullable field. Keine (1) and Sonstige (5) are
 * separate values, and the enum itself carries no free text.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Sonderzahlung")]
    public enum BT_ST_Sonderzahlung
    {
        
        [EnumMemberAttribute(Value="Freitext")]
        Freitext,
        
        [EnumMemberAttribute(Value="Keine")]
        Keine,
        
        [EnumMemberAttribute(Value="Tantiemen")]
        Tantiemen,
        
        [EnumMemberAttribute(Value="Urlaubsgeld")]
        Urlaubsgeld,
        
        [EnumMemberAttribute(Value="Weihnachtsgeld")]
        Weihnachtsgeld,
        [EnumMemberAttribute(Value="Sonstige")]
        Sonstige,
    }
}
