/*
 * Six salary-type codes whose wire texts equal their C# names, so both serializers write the same
 * text. Ersatzleistung is 0 and is the value of an unset non-nullable field. Sonstiges, the last
 * member, is 5.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_GehaltArt", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_GehaltArt
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ersatzleistung")]
        Ersatzleistung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EuRente")]
        EuRente,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Auslaendisch")]
        Auslaendisch,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LandForstwirtschaft")]
        LandForstwirtschaft,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EuRenteLandwirt")]
        EuRenteLandwirt,
        /// <summary>
        /// New codes go after this member so that existing int values stay unchanged.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sonstiges")]
        Sonstiges,
    }
}
