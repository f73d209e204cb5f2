/*
 * Lists further Gefahrenzone kinds for IBT_GefahrenzoneErweiterung.WeitereArtID; its single member
 * ZUERSZone serializes under its own name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_WeitereGefahrenzone", Namespace = "http://services.insurer.example/bipro/zendelio-komposit"), DataContract()]
    public enum BT_ST_WeitereGefahrenzone
    {
        [EnumMember(Value = "ZUERSZone")]
        ZUERSZone
    }
}
