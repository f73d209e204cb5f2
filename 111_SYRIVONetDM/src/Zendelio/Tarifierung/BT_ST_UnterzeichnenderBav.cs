/*
 * Records who signs, in three members written by their names. ArbeitgeberUndArbeitnehmer, at 0, is
 * a value of its own rather than a combination of the other two, because the enum is not a flags
 * type. IBT_AntragErweiterung.Unterzeichnender holds it as nullable.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_UnterzeichnenderBav")]
    public enum BT_ST_UnterzeichnenderBav
    {
        
        [EnumMemberAttribute(Value="ArbeitgeberUndArbeitnehmer")]
        ArbeitgeberUndArbeitnehmer,
        
        [EnumMemberAttribute(Value="Arbeitgeber")]
        Arbeitgeber,
        
        [EnumMemberAttribute(Value="Arbeitnehmer")]
        Arbeitnehmer,
    }
}
