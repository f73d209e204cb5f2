/*
 * Defines two further-line codes sent as digit text. Rechtsschutz_070 is written 070 but is
 * integer 0, while KeineWeitereSparte_0 is written 0 and is integer 1. The default of a plain
 * field is therefore Rechtsschutz_070, not the no-line value.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_WeitereSparte")]
    public enum BT_ST_WeitereSparte
    {
        
        [EnumMemberAttribute(Value="070")]
        Rechtsschutz_070,

        [EnumMemberAttribute(Value="0")]
        KeineWeitereSparte_0,
    }
}
