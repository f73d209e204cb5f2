/*
 * Two household-children codes whose DataContract wire texts are "10" and "11". The suffix in each
 * C# name repeats that code, while their int values in code are 0 and 1.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Zu Dokument "ENUM_<wbr/>Groupcode_<wbr/>3_2" siehe Dokumentenablage oben!
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="STE_KinderImHaushaltErweitert", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_KinderImHaushaltErweitert
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        MindestensEinKindJuenger_10,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        AlleKinder16JahreOder_11,
    }
}
