/*
 * Names three extended package choices. The EnumMember texts equal the member names, so
 * DataContractSerializer and XmlSerializer write the same words.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_PaketErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_STE_PaketErweitert
    {
        [EnumMember(Value = "Komfort")]
        Komfort,

        [EnumMember(Value = "Kompakt")]
        Kompakt,

        [EnumMember(Value = "Wohnungsschutzbrief")]
        Wohnungsschutzbrief
    }
}
