/*
 * Lists extended condition versions for the Kraftfahrt namespace; each serializes as a six-digit
 * string such as "201003", which also ends the member name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_BedingungenErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_BedingungenErweitert
    {
        [EnumMember(Value = "201003")]
        AKB201003_201003,
        
        [EnumMember(Value = "201010")]
        AKB201010_201010
    }
}
