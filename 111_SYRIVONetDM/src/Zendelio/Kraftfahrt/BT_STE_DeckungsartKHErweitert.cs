/*
 * Lists extended KH coverage kinds whose numeric codes do not match their integers:
 * Euro100MioPauschal8MioEUR_80 is 0 but serializes as "80", and the members coded 54 and 55 are 1
 * and 2.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_DeckungsartKHErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_DeckungsartKHErweitert
    {
        [EnumMember(Value = "80")]
        Euro100MioPauschal8MioEUR_80,
        
        [EnumMember(Value = "54")]
        Euro100MioPauschal12MioJe_54,
        
        [EnumMember(Value = "55")]
        Euro100MioPauschal15MioJe_55
    }
}
