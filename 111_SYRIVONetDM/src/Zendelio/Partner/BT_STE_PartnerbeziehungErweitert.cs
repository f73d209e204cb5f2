/*
 * Two relationship codes sent as "90" and "91" under DataContract serialization. In code they are
 * 0 and 1, so casting a member to int does not give its wire code, and XmlSerializer writes the C#
 * name instead.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Ein Teil der Enums entstammt dem erfahrungssatz-Dokument,
    ///         Teil 3. 
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="STE_PartnerbeziehungErweitert", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_PartnerbeziehungErweitert
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="90")]
        Dienststelle_90,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="91")]
        Kooperationspartner_91,
    }
}
