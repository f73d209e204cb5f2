/*
 * Enumerates group contract partner codes that both XmlSerializer and DataContract serialization
 * can write. The XmlType mark sets the XML type name and namespace. Each EnumMember mark sets the
 * text that DataContract serialization writes and reads back. For all but two members that text
 * equals the C# name. XmlSerializer ignores EnumMember and writes the C# name, so the two
 * serializers produce different text only for those two members. In code each member also has an
 * implicit int value set by its position, starting at 0 and running to 74.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Auszug aus B2C_9.3_Anlage_<wbr/>ENUM_<wbr/>Groupcode
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="STE_GruppenvertragspartnerErweitert", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_GruppenvertragspartnerErweitert
    {
        
        /// <summary>
        /// First member, so its int value is 0. default(BT_STE_GruppenvertragspartnerErweitert) and
        /// any unset non-nullable field therefore read as this member, not as "no partner". Holders
        /// that need to express "none" must wrap the type in a nullable.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UfbUmu")]
        UfbUmu,
        
        /// <summary>
        /// Wire texts are matched against the EnumMember values. On DataContract deserialization, a
        /// text that matches none of them fails with an error rather than falling back to the 0
        /// member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BAF")]
        BAF,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BKK24")]
        BKK24,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BKKSpar")]
        BKKSpar,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BKKGildemeisterSeidensticker")]
        BKKGildemeisterSeidensticker,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Adidas")]
        Adidas,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AdolfWuerth")]
        AdolfWuerth,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AirFrance")]
        AirFrance,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AssenheimerMulfinger")]
        AssenheimerMulfinger,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ATVVermoegensanlagen")]
        ATVVermoegensanlagen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AuslaendischeKaufleute")]
        AuslaendischeKaufleute,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AutohausFoeller")]
        AutohausFoeller,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AutohausVollmer")]
        AutohausVollmer,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BayerischerReitUndFahrverband")]
        BayerischerReitUndFahrverband,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BFFFinanzdienstleister")]
        BFFFinanzdienstleister,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BundesverbandDeutscheBestatter")]
        BundesverbandDeutscheBestatter,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BundesverbandDeutscheWirtschaft")]
        BundesverbandDeutscheWirtschaft,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DBNLandwirteNebenberuf")]
        DBNLandwirteNebenberuf,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Edeka")]
        Edeka,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EMU")]
        EMU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ESEuropaService")]
        ESEuropaService,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EWK")]
        EWK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FDPBayern")]
        FDPBayern,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FlughafenNuernberg")]
        FlughafenNuernberg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GebruederEupen")]
        GebruederEupen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GWU")]
        GWU,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HeilpraktikerVersorgungswerk")]
        HeilpraktikerVersorgungswerk,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HessischerReitUndFahrverband")]
        HessischerReitUndFahrverband,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HugoPfohe")]
        HugoPfohe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="InnungKraftfahrzeuggewerbe")]
        InnungKraftfahrzeuggewerbe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="JeverVersicherung")]
        JeverVersicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kannenberg")]
        Kannenberg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KHStElisabethPetrus")]
        KHStElisabethPetrus,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KonsumgesellschaftBerlin")]
        KonsumgesellschaftBerlin,
        
        /// <summary>
        /// The fifteen Kraftfahrzeug-prefixed members that start here are consecutive and take int
        /// values 34 through 48. Each sends its full name as wire text, for example
        /// KraftfahrzeugBayern, not a shorter region code.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugBadenWuerttemberg")]
        KraftfahrzeugBadenWuerttemberg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugBayern")]
        KraftfahrzeugBayern,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugBerlinBrandenburg")]
        KraftfahrzeugBerlinBrandenburg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugHamburg")]
        KraftfahrzeugHamburg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugHessen")]
        KraftfahrzeugHessen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugMecklenburgVorpommern")]
        KraftfahrzeugMecklenburgVorpommern,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugNiedersachsenBremen")]
        KraftfahrzeugNiedersachsenBremen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugNordrheinWestfalen")]
        KraftfahrzeugNordrheinWestfalen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugPfalz")]
        KraftfahrzeugPfalz,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugRheinland")]
        KraftfahrzeugRheinland,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugSaarland")]
        KraftfahrzeugSaarland,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugSachsen")]
        KraftfahrzeugSachsen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugSachsenAnhalt")]
        KraftfahrzeugSachsenAnhalt,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugSchleswigHolstein")]
        KraftfahrzeugSchleswigHolstein,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KraftfahrzeugThueringen")]
        KraftfahrzeugThueringen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KreisFinanzmangagement")]
        KreisFinanzmangagement,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KreislandvolkverbandWesermarsch")]
        KreislandvolkverbandWesermarsch,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LandesverbandNiedersaechsischesLandvolk")]
        LandesverbandNiedersaechsischesLandvolk,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LugertUndPartner")]
        LugertUndPartner,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MUndLAllfinanz")]
        MUndLAllfinanz,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MahagMuenchen")]
        MahagMuenchen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Mahler")]
        Mahler,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MMCAutoDeutschland")]
        MMCAutoDeutschland,
        
        /// <summary>
        /// The C# name differs from the wire value. DataContract serialization sends "RALDATOR".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RALDATOR")]
        NUeRNBERGERVersorgungkasse_RALDATOR,
        
        /// <summary>
        /// This member follows the one whose wire text differs from its name; that member has int
        /// value 57. Numbering continues here at 58.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="OttoVersand")]
        OttoVersand,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PferdesportBerlinBrandenburg")]
        PferdesportBerlinBrandenburg,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PflegeheimWestfalenhoehe")]
        PflegeheimWestfalenhoehe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="proVisio")]
        proVisio,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RefugiumKlinik")]
        RefugiumKlinik,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Roemerturm")]
        Roemerturm,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RudolfWoehrl")]
        RudolfWoehrl,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SUndGAutomobil")]
        SUndGAutomobil,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SMP")]
        SMP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SozialverbandVdK")]
        SozialverbandVdK,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SparHandel")]
        SparHandel,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TVCreglingen")]
        TVCreglingen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VereinAlternativeVersorgungskonzepte")]
        VereinAlternativeVersorgungskonzepte,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VerbandThueringerPferdezuechter")]
        VerbandThueringerPferdezuechter,
        
        /// <summary>
        /// The members above mostly run in alphabetical order, but position, not name, fixes int
        /// value 72 here. Moving this member, or inserting a new one above it, shifts the int value
        /// of every later member. That matters to anything that stores or compares the numeric
        /// form.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ExpertAG")]
        ExpertAG,
        
        /// <summary>
        /// Int value 73. Its EnumMember text equals its name, so both serializers write the same
        /// string for it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SonstigerGruppenvertragspartner")]
        SonstigerGruppenvertragspartner,
        
        /// <summary>
        /// Last member, int value 74. Its EnumMember text is only the part before the underscore,
        /// so DataContract serialization writes and expects that shorter text while XmlSerializer
        /// writes the full C# name. A document produced by one serializer may therefore not parse
        /// with the other for this member. New members belong after this one so that existing int
        /// values stay unchanged.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VDU")]
        VDU_VDU,
    }
}
