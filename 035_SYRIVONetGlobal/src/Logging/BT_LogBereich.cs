using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Data contract enum, so it can cross service boundaries; the numbers start at 1, so 0 is not
    /// a valid area.
    /// </summary>
    [DataContractAttribute]
    public enum BT_LogBereich
    {
        /// <summary>
        /// Renaming or renumbering a member breaks clients that hold the old contract.
        /// </summary>
        [EnumMember]
        Allgemein = 1,
        [EnumMember]
        Haftpflicht = 2,
        [EnumMember]
        Infrastruktur = 3,
        [EnumMember]
        Leben = 4,
        [EnumMember]
        Kranken = 5,
        [EnumMember]
        Kfz = 6,
        [EnumMember]
        ProfiLine = 7,
        [EnumMember]
        Security = 8,
        [EnumMember]
        Sach = 9,
        [EnumMember]
        Unfall = 10,
        [EnumMember]
        Analyse = 11,
        [EnumMember]
        Deployment = 12,
        [EnumMember]
        Performance = 13,
        /// <summary>
        /// Newest area, added last; new areas go after it so existing numbers stay stable.
        /// </summary>
        [EnumMember]
        BAV = 14
    }
}
