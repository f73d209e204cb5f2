/*
 * Lists tariff variants whose codes are "0", "2" and "4" while their implicit integers are 0, 1
 * and 2, so Autohaustarif_4 is stored as 2 but serializes as "4".
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_VarianteErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-komposit"), DataContract()]
    public enum BT_STE_VarianteErweitert
    {
        [EnumMember(Value = "0")]
        Grundtarif_0,
        
        [EnumMember(Value = "2")]
        Haustarif_2,
        
        [EnumMember(Value = "4")]
        Autohaustarif_4
    }
}
