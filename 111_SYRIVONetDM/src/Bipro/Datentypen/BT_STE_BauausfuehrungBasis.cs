using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Building fitting codes written as three-digit strings. The leading zeros are part of each
    /// code, so 001 and 1 are different values to the serialiser. The ranges group the codes: 001
    /// to 010 are high-quality features, 501 to 504 simple ones, and 901 to 903 overall build
    /// quality. The large gaps mean the integer value of a member has nothing to do with its code,
    /// for example 901 sits at position 14. Member names are cut short where the description runs
    /// on, so always go by the code string and not by the name.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_BauausfuehrungBasis", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_BauausfuehrungBasis
    {
        /// <summary>
        /// 001 - Naturschieferdach/Kupferdach
        /// </summary>
        [EnumMember(Value = "001")]
        NaturschieferdachKupferdach_001,

        /// <summary>
        /// 002 - Natursteinkeramikaussenwaende
        /// </summary>
        [EnumMember(Value = "002")]
        NatursteinKeramikaussenwaende_002,

        /// <summary>
        /// 003 - Innausbau mit Stuckarbeiten
        /// </summary>
        [EnumMember(Value = "003")]
        InnausbauMitStuckarbeiten_003,

        /// <summary>
        /// 004 - Fussboeden mit Naturstein
        /// </summary>
        [EnumMember(Value = "004")]
        FussboedenMitNaturstein_004,

        /// <summary>
        /// 005 - Leichtmetall- oder Holzsprossenfenster
        /// </summary>
        [EnumMember(Value = "005")]
        LeichtmetallOderHolzsprossenfenster_005,

        /// <summary>
        /// 006 - Edelholztueren
        /// </summary>
        [EnumMember(Value = "006")]
        Edelholztueren_006,

        /// <summary>
        /// 007 - Hochwertige Sanitaere
        /// </summary>
        [EnumMember(Value = "007")]
        HochwertigeSanitaere_007,

        /// <summary>
        /// 008 - Waermepumpenheizung und Fhb
        /// </summary>
        [EnumMember(Value = "008")]
        WaermepumpenheizungUnd_008,

        /// <summary>
        /// 009 - Photovolltaikanlagen zur Einspeisung elektr. Energie in
        /// </summary>
        [EnumMember(Value = "009")]
        PhotovolltaikanlagenZur_009,

        /// <summary>
        /// 010 - Schwimmbecken
        /// </summary>
        [EnumMember(Value = "010")]
        Schwimmbecken_010,

        /// <summary>
        /// 501 - Pvc- Boden auf Estrich
        /// </summary>
        [EnumMember(Value = "501")]
        PVCBodenAufEstrich_501,

        /// <summary>
        /// 502 - Einfaches Fensterglas
        /// </summary>
        [EnumMember(Value = "502")]
        EinfachesFensterglas_502,

        /// <summary>
        /// 503 - ohne Bad/Dusche
        /// </summary>
        [EnumMember(Value = "503")]
        OhneBadDusche_503,

        /// <summary>
        /// 504 - Ofenheizung
        /// </summary>
        [EnumMember(Value = "504")]
        Ofenheizung_504,
        /// <summary>
        /// 901 - Einfache
        /// </summary>
        [EnumMember(Value = "901")]
        EinfacheBausausfuehrung_901,

        /// <summary>
        /// 902 - normale Bauausfuehrung
        /// </summary>
        [EnumMember(Value = "902")]
        NormaleBauausfuehrung_902,

        /// <summary>
        /// 903 - gehobene Bauausfuehrung
        /// </summary>
        [EnumMember(Value = "903")]
        GehobeneBauausfuehrung_903
    }
}
