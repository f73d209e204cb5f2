/*
 * Two tax assessment tables, sent as Grundtabelle and Splittingtabelle by both serializers.
 * Grundtabelle is 0, so an unset non-nullable field reads as it rather than as "no choice".
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Auszug aus "B2C_CommonDatatypes_V2_18".doc
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Veranlagung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Veranlagung
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Grundtabelle")]
        Grundtabelle,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Splittingtabelle")]
        Splittingtabelle,
    }
}
