using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Der KnotenStack gibt Aufschluss, welche Daten im Metadaten zurückgegeben werden.Als Knotenbezeichnung kann z.B. übergeben werden: Verkaufsprodukt, Produktbuendel, Produkt, Teilprodukt, Deckung, Name, Typ, Wert, WertID, VorbelegungListenelement usw.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "KnotenBezeichnung", Namespace = "http://services.insurer.example/bipro/allgemein")]
    public enum  BT_KnotenBezeichnung
    {
        /// <summary>
        /// Gibt den übergeordneten Knotentypen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "Verkaufsprodukt")]
        Verkaufsprodukt,
        /// <summary>
        /// Gibt den übergeordneten Knotentypen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "Produktbuendel")]
        Produktbuendel,
        /// <summary>
        /// Gibt den übergeordneten Knotentypen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "Produkt")]
        Produkt,
        /// <summary>
        /// Gibt den übergeordneten Knotentypen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "Teilprodukt")]
        Teilprodukt,
        /// <summary>
        /// Gibt den übergeordneten Knotentypen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "Deckung")]
        Deckung,
        /// <summary>
        /// Gibt den Namen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMName")]
        PMName,
        /// <summary>
        /// Gibt den Typen zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMTyp")]
        PMTyp,
        /// <summary>
        /// Gibt den Wert zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMWert")]
        PMWert,
        /// <summary>
        /// Gibt den Wert ID zurück
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMWertID")]
        PMWertID,
        /// <summary>
        /// Gibt den aktuellen Biproname zurück wenn der aktuelle Wert true ist und ein Wert gehalten wird.
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "BiproWertBeiTrue")]
        BiproWertBeiTrue,
        /// <summary>
        /// Gibt den aktuell vorbelegten Listenelementwert zurück.
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMVorbelegung")]
        PMVorbelegung,
        /// <summary>
        /// Gibt eine Verweiskennung auf ein entsprechendes PM-Datenfeld zurück.
        /// </summary>
        [EnumMember]
        [XmlEnum(Name = "PMVerweis")]
        PMVerweis,
    }
}
