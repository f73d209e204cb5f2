/*
 * Ten care-insurance contribution exemption codes. Each wire text equals its C# name, so both
 * serializers agree on the text. Keine sits at int 0 and is what an unset non-nullable field
 * holds.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    [System.Xml.Serialization.XmlType(TypeName="ST_BeitragsfreiheitPflegeversicherung", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_BeitragsfreiheitPflegeversicherung
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Keine")]
        Keine,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NichtErwerbstaetig")]
        NichtErwerbstaetig,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="InAusbildung")]
        InAusbildung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DienstpflichtUnterbrochen")]
        DienstpflichtUnterbrochen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Behinderung")]
        Behinderung,
        /// <summary>
        /// The enuST prefix belongs to both the member name and the wire text. Renaming the member
        /// without keeping the EnumMember text would change what DataContract serialization sends
        /// and accepts.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="enuSTLeistungspflichtPrivateKV")]
        enuSTLeistungspflichtPrivateKV,
        /// <summary>
        /// The four kostenfreieRe65 members differ only in their trailing Absatz number. They hold
        /// int values 6 to 9, so the number in the name is not the int value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="kostenfreieRe65_Absatz_1")]
        kostenfreieRe65_Absatz_1,
        [System.Runtime.Serialization.EnumMember(Value="kostenfreieRe65_Absatz_2")]
        kostenfreieRe65_Absatz_2,
        [System.Runtime.Serialization.EnumMember(Value="kostenfreieRe65_Absatz_3")]
        kostenfreieRe65_Absatz_3,
        [System.Runtime.Serialization.EnumMember(Value="kostenfreieRe65_Absatz_4")]
        kostenfreieRe65_Absatz_4,
    }
}
