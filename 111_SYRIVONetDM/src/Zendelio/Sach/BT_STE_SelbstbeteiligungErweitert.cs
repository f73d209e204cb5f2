/*
 * Holds a single extended deductible kind. As the only member it has value 0, which is also the
 * default of an unset non-nullable field of this type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_SelbstbeteiligungErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_STE_SelbstbeteiligungErweitert
    {
        [EnumMember(Value = "ProzentualerAnteilAmSchaden")]
        ProzentualerAnteilAmSchaden
    }
}
