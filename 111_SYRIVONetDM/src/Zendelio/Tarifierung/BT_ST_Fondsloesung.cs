/*
 * Declares the fund-risk choices of a tariff exchange: seven risk classes, then six Loesung_Nummer
 * members and SignatureFondsanlage. XmlSerializer maps it to the schema type ST_Fondsloesung, and
 * DataContractSerializer maps it through the EnumMember strings.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{

    /// <summary>
    /// XmlSerializer ignores EnumMember and writes member names such as
    /// SehrGeringesWertschwankungsrisiko_1. DataContractSerializer writes the EnumMember text
    /// instead, so the two serializers produce different strings for the same value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ST_Fondsloesung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.SerializableAttribute()]
    public enum BT_ST_Fondsloesung
    {

        /// <summary>
        /// 1 - sehr geringes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "1")]
        SehrGeringesWertschwankungsrisiko_1,

        /// <summary>
        /// 2 - geringes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "2")]
        GeringesWertschwankungsrisiko_2,

        /// <summary>
        /// 3 - ansteigendes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "3")]
        AnsteigendesWertschwankungsrisiko_3,

        /// <summary>
        /// 4 - ausgewogenes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "4")]
        AusgewogenesWertschwankungsrisiko_4,

        /// <summary>
        /// 5 - höheres Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "5")]
        HoeheresWertschwankungsrisiko_5,

        /// <summary>
        /// 6 hohes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "6")]
        HohesWertschwankungsrisiko_6,

        /// <summary>
        /// 7 - sehr hohes Schwankungsrisiko
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        SehrHohesWertschwankungsrisiko_7,
        /// <summary>
        /// Loesung_Nummer_1 has underlying value 7 because the seven risk classes above occupy 0 to
        /// 6. Each risk class's integer is therefore one less than the class number in its name;
        /// for example, HoeheresWertschwankungsrisiko_5 is 4.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_2,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_3,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_4,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_5,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        Loesung_Nummer_6,
        /// <summary>
        /// SignatureFondsanlage, the last member, has underlying value 13.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "7")]
        SignatureFondsanlage,
    }
}
