/*
 * Lists two extra premium kinds for the Kraftfahrt namespace, each serialized under its own name;
 * NettoBeitragUnfallmeldestecker is integer 0 and BruttoBeitragUnfallmeldestecker is 1.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_BeitragErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_BeitragErweitert
    {
        [EnumMember(Value = "NettoBeitragUnfallmeldestecker")]
        NettoBeitragUnfallmeldestecker,
        
        [EnumMember(Value = "BruttoBeitragUnfallmeldestecker")]
        BruttoBeitragUnfallmeldestecker
    }
}
