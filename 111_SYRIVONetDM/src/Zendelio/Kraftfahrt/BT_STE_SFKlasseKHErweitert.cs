/*
 * Mirrors BT_STE_SFKlasseKFVErweitert for KH with the same ten members and Values, in its own
 * type.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_SFKlasseKHErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_SFKlasseKHErweitert
    {
        [EnumMember(Value = "SF26")]
        SF26,
        
        [EnumMember(Value = "SF27")]
        SF27,
        
        [EnumMember(Value = "SF28")]
        SF28,
        
        [EnumMember(Value = "SF29")]
        SF29,
        
        [EnumMember(Value = "SF30")]
        SF30,
        
        [EnumMember(Value = "SF31")]
        SF31,
        
        [EnumMember(Value = "SF32")]
        SF32,
        
        [EnumMember(Value = "SF33")]
        SF33,
        
        [EnumMember(Value = "SF34")]
        SF34,
        
        /// <summary>
        /// Because both enums number SF26 as 0 through SF35 as 9, a cast between the KH and KFV
        /// types keeps the class.
        /// </summary>
        [EnumMember(Value = "SF35")]
        SF35
    }
}
