/*
 * Declares a set of reason codes exchanged in tariff messages, as one enum. XmlSerializer maps it
 * to the schema type ST_GrundBav, and DataContractSerializer maps it through EnumMember strings
 * that each repeat their member name. The integers are implicit and follow declaration order, not
 * the digits inside the names, so Besonderheit1 to Besonderheit4 are 0 to 3 while Besonderheit5
 * sits at 20.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{


    /// <summary>
    /// DataContractAttribute sets no Name or Namespace, so DataContractSerializer uses the CLR name
    /// BT_ST_GrundBav in a namespace derived from the CLR namespace. XmlSerializer uses ST_GrundBav
    /// in the namespace given here, so the two type identities differ.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ST_GrundBav", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.SerializableAttribute()]
    public enum BT_ST_GrundBav
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheit1")]
        Besonderheit1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheit2")]
        Besonderheit2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheit3")]
        Besonderheit3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheit4")]
        Besonderheit4,

        /// <summary>
        /// The DvPfPk pair (4 and 5) and the PzUk pair (8 and 9) are members of their own, separate
        /// from the plain Besonderheit numbers.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitDvPfPk1")]
        BesonderheitDvPfPk1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitDvPfPk2")]
        BesonderheitDvPfPk2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitEntgeltumwandlung1")]
        BesonderheitEntgeltumwandlung1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitEntgeltumwandlung2")]
        BesonderheitEntgeltumwandlung2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitPzUk1")]
        BesonderheitPzUk1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitPzUk2")]
        BesonderheitPzUk2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BuLeistungNichtBisRentenbeginn")]
        BuLeistungNichtBisRentenbeginn,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Empfehlung1")]
        Empfehlung1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Empfehlung2")]
        Empfehlung2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Empfehlung3")]
        Empfehlung3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Entscheidung1")]
        Entscheidung1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Entscheidung2")]
        Entscheidung2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "NichtGewaehlt1")]
        NichtGewaehlt1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "NichtGewaehlt2")]
        NichtGewaehlt2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "NichtGewaehlt3")]
        NichtGewaehlt3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersorgungszielSichergestellt")]
        VersorgungszielSichergestellt,

        /// <summary>
        /// Besonderheit5 comes after VersorgungszielSichergestellt (19), so it takes 20. Code that
        /// treats Besonderheit1 to Besonderheit5 as one contiguous integer range would miss it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheit5")]
        Besonderheit5,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragszusage")]
        Beitragszusage,
        /// <summary>
        /// The wire string of DurchführungswegArbeitnehmer (22) contains ü, so it is not plain
        /// ASCII in the XML text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DurchführungswegArbeitnehmer")]
        DurchführungswegArbeitnehmer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rat_von_Vermittler_abgelehnt_Par7Abs7VVG")]
        Rat_von_Vermittler_abgelehnt_Par7Abs7VVG,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rat_von_Vermittler_angenommen")]
        Rat_von_Vermittler_angenommen,
        /// <summary>
        /// Rat_von_Vermittler_abgelehnt_Par7Abs7VVG (23) and this member (25) write the paragraph
        /// reference differently. Each is its own wire string, and neither matches the other's
        /// spelling.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung")]
        Rat_von_Vermittler_angenommen_Paragraph7_Absatz7_Verordnung,
        /// <summary>
        /// Variable_00 to Variable_04 take values 26 to 30, so their two-digit suffixes do not
        /// equal their integers.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Variable_00")]
        Variable_00,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Variable_01")]
        Variable_01,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Variable_02")]
        Variable_02,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Variable_03")]
        Variable_03,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Variable_04")]
        Variable_04,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WeitereZusagenMisch1")]
        WeitereZusagenMisch1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WeitereZusagenMisch2")]
        WeitereZusagenMisch2,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Besonderheiten")]
        Besonderheiten,
        /// <summary>
        /// BesonderheitenBAVDurchfuehrungsweg (34) writes ue where DurchführungswegArbeitnehmer
        /// uses ü, so the two wire strings do not share a common spelling of that word.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesonderheitenBAVDurchfuehrungsweg")]
        BesonderheitenBAVDurchfuehrungsweg,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KEVariabeleEntgelte")]
        KEVariabeleEntgelte,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitteleAArbeitnehmer")]
        MitteleAArbeitnehmer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SonstigeBesonderheiten")]
        SonstigeBesonderheiten,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SonstigeContra")]
        SonstigeContra,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UntersuchungVonWertpapieren")]
        UntersuchungVonWertpapieren,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BesondereBeachtungAnsprücheAusDemBAV")]
        BesondereBeachtungAnsprücheAusDemBAV,
        /// <summary>
        /// Kundenwunsch here is 41, and BT_ST_GrundContra has a Kundenwunsch at 93. They share a
        /// wire string but belong to different types, so a value is only resolved together with its
        /// enum type.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Kundenwunsch")]
        Kundenwunsch,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SonstBegrunErforderl")]
        SonstBegrunErforderl,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerwendungBeitragsorientiertenLp")]
        VerwendungBeitragsorientiertenLp,
        /// <summary>
        /// VerwendungVorhandenerMischfinanzierungen, the last member, has value 44. A new member
        /// appended after it takes 45 and leaves existing integers unchanged, whereas one inserted
        /// earlier shifts every member below it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerwendungVorhandenerMischfinanzierungen")]
        VerwendungVorhandenerMischfinanzierungen,
    }
}
