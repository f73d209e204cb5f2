/*
 * Lists the intermediary types that IBT_VermittlerErweiterung.WeitererVermittlertyp can hold; each
 * Value equals its name, so the wire text stays fixed even if a member is renamed.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_WeitererVermittlertyp", Namespace = "http://services.insurer.example/bipro/zendelio-allgemein"), DataContract()]
    public enum BT_ST_WeitererVermittlertyp
    {
        [EnumMember(Value = "NebenberuflicherVermittler")]
        NebenberuflicherVermittler,

        [EnumMember(Value = "Einfirmenvertreter")]
        Einfirmenvertreter,

        [EnumMember(Value = "Versicherungsberater")]
        Versicherungsberater
    }
}
