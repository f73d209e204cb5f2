/*
 * Lists the values of IBT_GeschaeftsvorgangErweiterung.WeitereGeVoArt; the first serializes as the
 * numeric code "120010001", the second under its own name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_WeitereGeVoArt", Namespace = "http://services.insurer.example/bipro/zendelio-allgemein"), DataContract()]
    public enum BT_ST_WeitereGeVoArt
    {
        [EnumMember(Value = "120010001")]
        AltersumstellungUmstellung_120010001,

        [EnumMember(Value = "BeitragsanpassungAufVersicherungsangebot")]
        BeitragsanpassungAufVersicherungsangebot,
    }
}
