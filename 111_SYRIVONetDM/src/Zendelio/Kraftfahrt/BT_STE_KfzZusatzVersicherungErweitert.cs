/*
 * Lists optional add-on covers for the Kraftfahrt namespace, each serialized under its own name,
 * so the Value text always equals the C# name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_KfzZusatzVersicherungErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_KfzZusatzVersicherungErweitert
    {
        [EnumMember(Value = "SchutzBrief")]
        SchutzBrief,
        
        [EnumMember(Value = "AuslandPlus")]
        AuslandPlus,
        
        /// <summary>
        /// RabattSchutzKH is integer 2 and RabattSchutzKV, the last member, is 9; the two names
        /// differ only in their suffix.
        /// </summary>
        [EnumMember(Value = "RabattSchutzKH")]
        RabattSchutzKH,
        
        [EnumMember(Value = "KaskoPlus")]
        KaskoPlus,
        
        [EnumMember(Value = "GAPDeckung")]
        GAPDeckung,
        
        [EnumMember(Value = "FahrerSchutz")]
        FahrerSchutz,
        
        [EnumMember(Value = "Unfallhilfe")]
        Unfallhilfe,
        
        [EnumMember(Value = "SofortServiceUnfall")]
        SofortServiceUnfall,
        
        [EnumMember(Value = "FreieWerkstattwahl")]
        FreieWerkstattwahl,
        
        [EnumMember(Value = "RabattSchutzKV")]
        RabattSchutzKV
    }
}
