using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    /// <summary>
    /// Usage of the dwelling, shared by building and contents factors.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Benutzung", Namespace = "http://services.versicherer.example/bipro/zendelio-sach")]
    public enum BT_ST_Benutzung
    {
        [EnumMember(Value = "StaendigBewohnt")]
        StaendigBewohnt,

        [EnumMember(Value = "Zweitwohnung")]
        Zweitwohnung,

        [EnumMember(Value = "Wochenendhaus")]
        Wochenendhaus
    }
}
