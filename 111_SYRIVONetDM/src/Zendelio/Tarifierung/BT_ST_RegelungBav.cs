/*
 * Lists eight kinds of bAV arrangement, each written by EnumMember text equal to its name.
 * IBT_BeratungArbeitgeber.RegelungNeueBav holds these values in a BT_List, so a consultation can
 * record several. Betriebsvereinbarung, at 0, is the default of a non-nullable field.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_RegelungBav")]
    public enum BT_ST_RegelungBav
    {
        
        [EnumMemberAttribute(Value="Betriebsvereinbarung")]
        Betriebsvereinbarung,
        
        [EnumMemberAttribute(Value="Einzelzusage")]
        Einzelzusage,
        
        [EnumMemberAttribute(Value="Tarifvertrag")]
        Tarifvertrag,
        
        [EnumMemberAttribute(Value="Versorgungsordnung")]
        Versorgungsordnung,
        [EnumMemberAttribute(Value="BetriebsvereinbarungINursprung")]
        BetriebsvereinbarungINursprung,
        [EnumMemberAttribute(Value="InVersorgungerstehend")]
        InVersorgungerstehend,
        [EnumMemberAttribute(Value="Versorgungssyst")]
        Versorgungssyst,
        [EnumMemberAttribute(Value="Versorgungszusage")]
        Versorgungszusage,
    }
}
