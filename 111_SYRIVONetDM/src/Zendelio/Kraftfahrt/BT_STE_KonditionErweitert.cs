/*
 * Lists extended condition codes for the Kraftfahrt namespace; most serialize under their own
 * name, two under a short code.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_KonditionErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_KonditionErweitert
    {
        /// <summary>
        /// Mehrvertragsnachlass_MVN serializes as "MVN", so the wire text is the suffix, not the
        /// full name.
        /// </summary>
        [EnumMember(Value = "MVN")]
        Mehrvertragsnachlass_MVN,
        
        [EnumMember(Value = "Sondernachlass")]
        Sondernachlass,
        
        [EnumMember(Value = "Zweitwagen")]
        Zweitwagen,
        
        [EnumMember(Value = "Familie")]
        Familie,
        
        [EnumMember(Value = "Nutzeralter")]
        Nutzeralter,
        
        [EnumMember(Value = "Einzelfahrer")]
        Einzelfahrer,
        
        [EnumMember(Value = "Einzelfahrerin")]
        Einzelfahrerin,
        
        [EnumMember(Value = "Partner")]
        Partner,
        
        [EnumMember(Value = "Mehrnutzer")]
        Mehrnutzer,
        
        [EnumMember(Value = "Garage")]
        Garage,
        
        [EnumMember(Value = "Wohneigentum")]
        Wohneigentum,
        
        /// <summary>
        /// Likewise MAIDAbschlag_MAID serializes as "MAID"; it is member 11, counted from
        /// Mehrvertragsnachlass_MVN at 0.
        /// </summary>
        [EnumMember(Value = "MAID")]
        MAIDAbschlag_MAID,
        
        [EnumMember(Value = "Wertgutachten")]
        Wertgutachten,
        
        [EnumMember(Value = "Maklertarif")]
        Maklertarif,
        
        [EnumMember(Value = "WillkommensBonus")]
        WillkommensBonus,
        
        /// <summary>
        /// This Endkunde is a different type from the BT_ST_Vertriebsweg member of the same name
        /// and Value.
        /// </summary>
        [EnumMember(Value = "Endkunde")]
        Endkunde
    }
}
