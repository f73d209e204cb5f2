/*
 * Membership status codes whose wire texts equal their names, so both serializers agree.
 * Versicherungsnehmer is 0 and is the value of unset non-nullable fields; int values run up to 7
 * for PP3.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Abgeleitet aus SI 2013-03-04
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Mitgliedsstatus", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Mitgliedsstatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungsnehmer")]
        Versicherungsnehmer,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersichertePerson")]
        VersichertePerson,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Familienangehoeriger")]
        Familienangehoeriger,
        /// <summary>
        /// Mitglied and NichtMitglied, at int 3 and 4, use the short EnumMember form, which is the
        /// same attribute.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Mitglied")]
        Mitglied,
        [System.Runtime.Serialization.EnumMember(Value="NichtMitglied")]
        NichtMitglied,
        /// <summary>
        /// PP1 to PP3 are 5 to 7, so the digit in each name is not its int value.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PP1")]
        PP1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PP2")]
        PP2,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PP3")]
        PP3,
    }
}
