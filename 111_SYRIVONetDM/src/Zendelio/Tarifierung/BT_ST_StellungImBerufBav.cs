namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Employment status for company pensions, sent by member name.
    /// </summary>
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_StellungImBerufBav")]
    public enum BT_ST_StellungImBerufBav
    {
        
        [EnumMemberAttribute(Value="Familienangehoeriger")]
        Familienangehoeriger,
        
        [EnumMemberAttribute(Value="GehaltOberhalbBbg")]
        GehaltOberhalbBbg,
        
        [EnumMemberAttribute(Value="GeschaeftsfuehrerVorstand")]
        GeschaeftsfuehrerVorstand,
        
        [EnumMemberAttribute(Value="Minijob")]
        Minijob,
        
        [EnumMemberAttribute(Value="Teilzeit")]
        Teilzeit,
        
        [EnumMemberAttribute(Value="Vollzeit")]
        Vollzeit,
        [EnumMemberAttribute(Value="Aktiv")]
        Aktiv,
        [EnumMemberAttribute(Value="AngestellterArbeitnehmer")]
        AngestellterArbeitnehmer,
        [EnumMemberAttribute(Value="Ausgeschieden")]
        Ausgeschieden,
        [EnumMemberAttribute(Value="FreiwilligVersicherterSonstigerSelbststaendiger")]
        FreiwilligVersicherterSonstigerSelbststaendiger,
        [EnumMemberAttribute(Value="Gesellschafter")]
        Gesellschafter,
        [EnumMemberAttribute(Value="Keine")]
        Keine,
        [EnumMemberAttribute(Value="RentenversicherungspflichtigerSelbststaendiger")]
        RentenversicherungspflichtigerSelbststaendiger,
        [EnumMemberAttribute(Value="Rentner")]
        Rentner,
        [EnumMemberAttribute(Value="Schueler")]
        Schueler,
        [EnumMemberAttribute(Value="Sonstiges")]
        Sonstiges,
        [EnumMemberAttribute(Value="Versorgungsanwärter")]
        Versorgungsanwärter,
        [EnumMemberAttribute(Value="Zusatzversorgung")]
        Zusatzversorgung,
    }
}
