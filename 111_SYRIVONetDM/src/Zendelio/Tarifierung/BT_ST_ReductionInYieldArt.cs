namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Reduction-in-yield kinds, sent by member name; the lowercase names r1, r2 and w2 match their
    /// wire values exactly.
    /// </summary>
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_ReductionInYieldArt")]
    public enum BT_ST_ReductionInYieldArt
    {
        
        [EnumMemberAttribute(Value="r1")]
        r1,
        
        [EnumMemberAttribute(Value="r2")]
        r2,
        
        [EnumMemberAttribute(Value="RiY")]
        RiY,
        
        [EnumMemberAttribute(Value="w2")]
        w2,
        
        [EnumMemberAttribute(Value="Garantiefondskosten")]
        Garantiefondskosten,
        
        [EnumMemberAttribute(Value="Fondskosten")]
        Fondskosten,
    }
}
