/*
 * Maps members named after occupations and industries to the four-digit code strings of the
 * STE_BerufsBrancheBasis data type, so that a wire string such as "0101" and a typed member such
 * as Bergbau_0101 stand for the same entry. The first 139 members each fix their wire string with
 * EnumMemberAttribute. Their integer values are not those codes but their declaration positions, 0
 * to 138. A second run of 24 members without wire strings follows at 139 to 162. Anything that
 * stores or compares the integer therefore depends on member order, while DataContract messages
 * depend only on the Value strings.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Under binary serialization an enum is stored as its integer, not its code.
    /// DataContractAttribute makes DataContractSerializer write the EnumMemberAttribute Value
    /// string instead of the member name. XmlSerializer reads XmlEnumAttribute rather than
    /// EnumMemberAttribute, so through it a member travels under its C# name. XmlTypeAttribute only
    /// sets the schema type name and namespace that XmlSerializer uses.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_BerufsBrancheBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_BerufsBrancheBasis
    {

        /// <summary>
        /// Integer values are implicit and count up from 0 in declaration order.
        /// AgrarRohstoffgewinnung_0100 is therefore 0 while its wire string is "0100", and
        /// Bergbau_0101 is 1 against "0101". The numeric suffix in a name is not its integer. A
        /// field of this type that is never assigned holds this member and serializes as "0100".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0100")]
        AgrarRohstoffgewinnung_0100,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0101")]
        Bergbau_0101,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0102")]
        Recycling_0102,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0103")]
        FischereiFischzucht_0103,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0104")]
        Gartenbau_0104,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0105")]
        LandUndForstwirtschaft_0105,

        /// <summary>
        /// Codes are grouped in blocks of a hundred: each block opens with an XX00 member, here
        /// 0200, and continues upward from XX01. Adding a member in its proper block still shifts
        /// the integer of every member declared after it. This member, at position 6, would become
        /// 7 if one were added anywhere above it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0200")]
        NaturstoffeChemieKonsumgueterproduktion_0200,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0201")]
        ChemischeIndustrie_0201,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0202")]
        Pharmaindustrie_0202,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0203")]
        Konsumgueterproduktion_0203,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0204")]
        Baustoffindustrie_0204,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0205")]
        Nahrungsmittelproduktion_0205,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0300")]
        MetallMaschinenbau_0300,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0301")]
        Automobilindustrie_0301,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0302")]
        Stahlindustrie_0302,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0303")]
        Elektrotechnik_0303,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0304")]
        Maschinenbau_0304,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0305")]
        Metallbau_0305,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0306")]
        Baumaschinenindustrie_0306,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0400")]
        HandelAuchKFZ_0400,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0401")]
        Apotheken_0401,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0402")]
        Einzelhandel_0402,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0403")]
        Grosshandel_0403,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0404")]
        Handelsvermittlung_0404,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0405")]
        KfzHandel_0405,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0406")]
        Baustoffhandel_0406,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0500")]
        BauHandwerkKFZ_0500,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0501")]
        Bauindustrie_0501,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0502")]
        Elektroinstallations_0502,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0503")]
        FliesenlegerHandwerk_0503,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0504")]
        MalerHandwerk_0504,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0505")]
        RaumausstatterHandwerk_0505,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0506")]
        SchlosserHandwerk_0506,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0507")]
        SHKBetrieb_0507,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0508")]
        TischlerHandwerk_0508,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0509")]
        KfzHandwerk_0509,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0510")]
        BaumaschinenVermietungVerkauf_0510,

        /// <summary>
        /// Codes jump from 0510 to 0597 here, but the integers do not:
        /// BaumaschinenVermietungVerkauf_0510 is 36 and this member is 37. Gaps in the wire codes
        /// leave no gaps in the integer values, so neither can be computed from the other.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0597")]
        AndereBauhandwerk_0597,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0598")]
        AndereBaugewerbe_0598,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0599")]
        AndereHandwerk_0599,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0600")]
        FreieBerufe_0600,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0601")]
        ArchitektenArchitekturbuero_0601,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0602")]
        AerzteUndSonstigeHeilberufe_0602,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0603")]
        Bauingenieure_0603,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0604")]
        FahrlehrerFahrschulen_0604,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0605")]
        GartenUndLandschaftsarchitekten_0605,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0606")]
        IngenieurbueroMitAmtlich_0606,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0607")]
        Ingenieure_0607,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0608")]
        Innenarchitekten_0608,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0609")]
        Krankengymnastiker_0609,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0610")]
        NotareNotariat_0610,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0611")]
        Paedagogen_0611,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0612")]
        RechtsanwaelteRechtsanwaltkanzleien_0612,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0613")]
        Rechtsberater_0613,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0614")]
        Richter_0614,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0615")]
        Sachverstaendigen_0615,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0616")]
        Steuerberater_0616,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0617")]
        Tiermediziner_0617,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0618")]
        UnternehmensberaterMtgl_0618,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0619")]
        Wirtschaftspruefer_0619,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0620")]
        Zahnaerzte_0620,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0700")]
        BankKreditgewerbeUnd_0700,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0701")]
        Banken_0701,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0702")]
        Baufinanzierungsberatung_0702,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0703")]
        BausparkassenNichtOefftl_0703,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0704")]
        BausparkassenOefftl_0704,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0705")]
        Finanzberatung_0705,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0706")]
        Investmentgesellschaften_0706,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0707")]
        Kreditinstitute_0707,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0708")]
        OeffentlicheFinanzdienstleistungsunternehmen_0708,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0709")]
        Sparkassen_0709,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0710")]
        Vertriebsorganisationen_0710,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0711")]
        AngeschlosseneUnternehmen_0711,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0712")]
        MaklerVonFinanzdienstleistungen_0712,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0800")]
        VersicherungsgewerbeUnd_0800,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0801")]
        Versicherungsgesellschaften_0801,

        /// <summary>
        /// Shares its stem with Versicherungsgesellschaften_0801. Only the code suffix keeps the
        /// two C# names distinct, and they carry different wire strings ("0801", "0802") and
        /// integers (75, 76). The same pairing occurs for AngeschlosseneUnternehmen,
        /// Vertriebsorganisationen, OeffentlicherPersonenverkehr and VerkehrsbetriebeOefftl, so
        /// dropping a suffix when renaming would create a duplicate name that does not compile.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0802")]
        Versicherungsgesellschaften_0802,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0803")]
        KrankenUndErsatzkassen_0803,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0804")]
        AngeschlosseneUnternehmen_0804,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0805")]
        Vertriebsorganisationen_0805,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0806")]
        Versicherungsagentur_0806,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0807")]
        Versicherungsmakler_0807,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0900")]
        Gastgewerbe_0900,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0901")]
        Gastronomie_0901,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="0902")]
        Hotel_0902,

        /// <summary>
        /// The 10 block follows 0902 without a gap in integers: Hotel_0902 is 84 and this member is
        /// 85. Every Value string in this enum, from "0100" to "9900", is four characters wide, so
        /// codes below 1000 keep their leading zero.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1000")]
        ITTelekommunikation_1000,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1001")]
        ITDatenverarbeitung_1001,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1002")]
        Telekommunikation_1002,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1003")]
        Nachrichtenuebermittlung_1003,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1100")]
        VerkehrTransportTouristik_1100,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1101")]
        Logistik_1101,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1102")]
        OeffentlicherPersonenverkehr_1102,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1103")]
        OeffentlicherPersonenverkehr_1103,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1104")]
        VerkehrsbetriebeOefftl_1104,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1105")]
        VerkehrsbetriebeOefftl_1105,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1106")]
        Touristik_1106,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1107")]
        SpeditionFrachtfuehrer_1107,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1108")]
        Selbstfahrervermietunternehmen_1108,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1109")]
        Werttransporte_1109,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1110")]
        Bahn_1110,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1111")]
        Post_1111,

        /// <summary>
        /// Codes ending in 98 or 99 close the 11 block, as 0597 to 0599 close the 05 block and 1398
        /// and 1399 close the 13 block. Post_1111 at position 100 is followed directly by this
        /// member at 101.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1198")]
        AndereVerkehr_1198,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1199")]
        AndereTransport_1199,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1200")]
        MedienKulturSport_1200,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1201")]
        Medien_1201,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1202")]
        KulturUnterhaltung_1202,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1203")]
        Sport_1203,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1204")]
        VerlagswesenDruck_1204,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1300")]
        GesundheitBildungSozialwesen_1300,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1301")]
        ErsatzschulenPrivat_1301,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1302")]
        WissenschaftForschung_1302,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1303")]
        Veterinaerwesen_1303,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1304")]
        KrankenhaeuserPrivat_1304,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1305")]
        Sozialwesen_1305,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1306")]
        KrankenhaeuserOefftl_1306,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1307")]
        RehaeinrichtungenVorsorgeeinrichtungen_1307,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1308")]
        Pflegeheime_1308,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1309")]
        Dentallabore_1309,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1398")]
        AndereBildung_1398,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1399")]
        AndereGesundheit_1399,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1400")]
        OeffentlSektorOrganisationen_1400,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1401")]
        StadtGemeindeKreisverwaltungen_1401,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1402")]
        SonstigeOrganisationen_1402,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1403")]
        EnergieWasserversorgung_1403,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1404")]
        Entsorgung_1404,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1405")]
        GrundstuecksWohungswesen_1405,

        /// <summary>
        /// The 50 in this name is part of the identifier only; the wire string is "1406" and the
        /// integer is 126.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1406")]
        Wohnungsbauunternehmen50_1406,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1407")]
        KirchlicheMildtaetige_1407,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1408")]
        Gewerkschaften_1408,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1409")]
        Verbraucherschutzorganisationen_1409,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1410")]
        VerbaendeVereine_1410,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1411")]
        BotschaftenUndKonsulate_1411,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1412")]
        PolizeiFeuerwehrBundeswehrTHW_1412,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1500")]
        SonstigeDienstleistungen_1500,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1501")]
        Immobilienvermittlung_1501,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1502")]
        Immobilienverwaltung_1502,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1503")]
        Leasingunternehmen_1503,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="1504")]
        Sicherheitsgewerbe_1504,

        /// <summary>
        /// This is the last member with a wire string: integer 138, Value "9900". Because it closes
        /// the coded list, the explicit 139 on the next member continues the count without a gap.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="9900")]
        Sonstige_9900,
        /// <summary>
        /// The explicit 139 equals the value this member would have had by position, and every
        /// member below counts on from it, up to 162. Inserting a coded member above Sonstige_9900
        /// would push that member to 139 as well. C# accepts duplicate values, but ToString and
        /// parsing could then no longer tell the two apart. No member from here on carries
        /// EnumMemberAttribute, so under the data contract these members have no wire string.
        /// DataContractSerializer throws a SerializationException when asked to write one of them.
        /// </summary>
        Bergbau_VerarbeitendeGewerbe_Gewinnung_Steinen_und_Erden = 139,
        /// <summary>
        /// Identifiers in this run contain letters such as ö and ü, which C# allows. Enum.Parse and
        /// XmlSerializer use these names as written, so stored or transmitted names must match them
        /// character for character, umlauts included.
        /// </summary>
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbSonstige_DienstleistungenFürDenPrivatenPrivatenHaushalt,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringVonDienstleistung_Bekämpfung_von_Umweltverschmutzungen_Schadensbeseitigungen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonDienstleistungenDerForschungUndEntwicklung,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonDienstleistungen_Vermietung_beweglicher_Sachen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonFinanz__und_Versicherungsdienstleistungen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonSonstigenDienstleistungen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonSonstigen_wirtschaftlichen_Dienstleistungen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErbringungVonVerkehrsdienstleistungen,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_ErziehungUndUnterricht,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonBekleidung,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonBrut_und_Genussmitteln,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonGetränken,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonKunststoff_und_GummiWaren,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonMaschinen_und_Transportmittel,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonMöbel_Schmuck_Musikinstrumenten_Sportgeräte_Spielwaren_sonstigen_Erzeugnisse,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_HerstellungVonNahrungs_und_Futtermittel,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_KreativUnheterhaltung_und_Erholung,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_Papiergewerbe,
        Bergbau_VerarbeitendeGewerbe_Kokerei_Mineralölverarbeitung_Textilgewerbe,
        /// <summary>
        /// Künstlerbarunternehmen is 159, Ziehharmonikahersteller 160,
        /// ppAnderesnichtaufgeführtesGewerbe 161 and undefiniert 162. Adding a member before any of
        /// them shifts that member's integer by one.
        /// </summary>
        Künstlerbarunternehmen,
        Ziehharmonikahersteller,
        ppAnderesnichtaufgeführtesGewerbe,
        /// <summary>
        /// At 162 this member is never the default of a field of this type, so code that needs it
        /// must assign it explicitly.
        /// </summary>
        undefiniert,
    }
}
