/*
 * Marks an assignment as automatic or manual. Automatisch is 0, so a new BT_MetaDaten reports it
 * until Zuordnungsart is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Zuordnungsart",
        Namespace = "http://services.insurer.example/bipro/allgemein")]
    public enum BT_Zuordnungsart
    {
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "Automatisch")]
        Automatisch,
        [EnumMember]
        [System.Xml.Serialization.XmlEnum(Name = "Manuell")]
        Manuell,
    }
}
