using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    /// <summary>
    /// Calculation mode; wire values equal member names.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Berechnungsmodus", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_Berechnungsmodus
    {
        [EnumMember(Value = "Standard")]
        Standard,

        [EnumMember(Value = "Kompakt")]
        Kompakt,

        [EnumMember(Value = "Experte")]
        Experte,
        [EnumMember(Value="AuswertungAbschlussentscheidung")]
        AuswertungAbschlussentscheidung,
        [System.Runtime.Serialization.EnumMember(Value = "FixerSparbetrag")]
        FixerSparbetrag,
    }
}
