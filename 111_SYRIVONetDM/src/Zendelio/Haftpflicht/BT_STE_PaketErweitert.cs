/*
 * Lists the package variants Komfort and Kompakt for the Haftpflicht namespace, each serialized
 * under its own name; the Kraftfahrt enum of the same name is a distinct type with more members.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Haftpflicht
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_PaketErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-haftpflicht"), DataContract()]
    public enum BT_STE_PaketErweitert
    {
        [EnumMember(Value = "Komfort")]
        Komfort,
        
        [EnumMember(Value = "Kompakt")]
        Kompakt
    }
}
