using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    /// <summary>
    /// Bezugsrecht in der betrieblichen Altersversorgung (bAV)
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BezugsrechtBav", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_BezugsrechtBav
    {
        /// <summary>
        /// Wire strings are sent as written, without umlauts.
        /// </summary>
        [EnumMember(Value = "Kinder")]
        Kinder,

        [EnumMember(Value = "Lebensgefaehrte")]
        Lebensgefaehrte,

        [EnumMember(Value = "LebensgefaehrteHaeuslicheGemeinschaft")]
        LebensgefaehrteHaeuslicheGemeinschaft,
        [EnumMember(Value = "Kind")]
        Kind,
        [EnumMember(Value = "Lebensgef_in_kurz")]
        Lebensgef_in_kurz,
        [EnumMember(Value = "Lebensgef_in_lang")]
        Lebensgef_in_lang,
        [EnumMember(Value="Einschraenkung")]
        Einschraenkung,
        [EnumMember(Value="Regulär")]
        Regulär,
        [EnumMember(Value="WiderrufsverzichtEinschraenkung")]
        WiderrufsverzichtEinschraenkung,
    }
}
