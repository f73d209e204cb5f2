/*
 * Lists extended condition codes for the Komposit namespace, each serialized under its own name.
 * It shares its C# and XML type name with the Haftpflicht and Kraftfahrt enums and differs only by
 * namespace, so code that uses more than one must qualify the type.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_KonditionErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-komposit"), DataContract()]
    public enum BT_STE_KonditionErweitert
    {
        [EnumMember(Value = "Rahmenvertragsnachlass")]
        Rahmenvertragsnachlass,
        
        [EnumMember(Value = "Zahlwegzuschlag")]
        Zahlwegzuschlag,
        
        [EnumMember(Value = "FamilienSchutz")]
        FamilienSchutz,
        
        [EnumMember(Value = "Altersbonus")]
        Altersbonus,
        
        [EnumMember(Value = "Beruf")]
        Beruf
    }
}
