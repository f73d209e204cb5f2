/*
 * Lists extended condition codes for the Haftpflicht namespace; its single member Menge serializes
 * under its own name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Haftpflicht
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_KonditionErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-haftpflicht"), DataContract()]
    public enum BT_STE_KonditionErweitert
    {
        [EnumMember(Value = "Menge")]
        Menge
    }
}
