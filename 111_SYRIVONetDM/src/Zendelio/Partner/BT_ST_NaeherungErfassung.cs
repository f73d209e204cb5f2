namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_NaeherungErfassung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_NaeherungErfassung
    {
        
        /// <summary>
        /// Records where a value came from: an approximation, the customer's own entry, or a named
        /// approximation source.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Naeherungsrechnung")]
        Naeherungsrechnung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kundeneingabe")]
        Kundeneingabe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NaeherungBrainForce")]
        NaeherungBrainForce,
    }
}
