/*
 * Declares the code lists and extension interfaces for motor-insurance data in the nvg-kraftfahrt
 * XML namespace. Each enum maps its members to wire strings in two ways. DataContractSerializer
 * reads and writes the EnumMember values. XmlSerializer takes its type name and namespace from
 * XmlType, ignores EnumMember and writes plain member names. The interfaces at the end declare
 * nullable extension properties typed with these enums, plus one type from the imported Bipro
 * data-type namespace, for implementers to carry extra values. Nothing here holds state or logic.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    #region STE - Einfache Typen Nvg
    #region STE_SonderausstattungErweitert
    /// <summary>
    /// Special-equipment codes. DataContract has no Name here, so the data-contract name is
    /// BT_STE_SonderausstattungErweitert in a namespace derived from the CLR namespace; only
    /// XmlSerializer uses the STE_SonderausstattungErweitert name. Each member name ends with its
    /// wire code. For example, CDPLAYER_CDPL goes out as "CDPL" through DataContractSerializer but
    /// under its full name through XmlSerializer. The integers run from 0 in declaration order, so
    /// inserting or reordering members changes the number behind every later member.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_SonderausstattungErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_STE_SonderausstattungErweitert
    {
        /// <summary>
        /// As the first member, KOMBINATIONSGERAeTEAUDIO_KOMB has integer 0 and is therefore
        /// default(BT_STE_SonderausstattungErweitert), the value an uninitialised field of this
        /// type holds.
        /// </summary>
        [EnumMember(Value = "KOMB")]
        KOMBINATIONSGERAeTEAUDIO_KOMB,
        [EnumMember(Value = "GESL")]
        GESAMTLIMIT_GESL,
        [EnumMember(Value = "KOFF")]
        DACHKOFFER_KOFF,
        [EnumMember(Value = "KIND")]
        KINDERSITZ_KIND,
        [EnumMember(Value = "KBOX")]
        KUeHLBOX_KBOX,
        [EnumMember(Value = "KETT")]
        SCHNEEKETTEN_KETT,
        [EnumMember(Value = "HETR")]
        HECKTRAeGERFUeRFAHRRAeDER_HETR,
        [EnumMember(Value = "HELM")]
        SCHUTZHELMEFUeRZWEIRADFAHRER_HELM,
        [EnumMember(Value = "HELA")]
        SCHUTZHELMEMITLAUTSPRECHER_HELA,
        [EnumMember(Value = "GTRG")]
        GEPAeCKTRAeGER_GTRG,
        [EnumMember(Value = "HYLA")]
        HYDRAULISCHELADEBORDWAND_HYLA,
        [EnumMember(Value = "GASF")]
        GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF,
        /// <summary>
        /// Wire codes vary between two and four characters ("CB", "TV", "FAX", "KOMB"), so readers
        /// cannot assume a fixed width.
        /// </summary>
        [EnumMember(Value = "CB")]
        CBFUNKGERAeTNUREINZELGERAeT_CB,
        [EnumMember(Value = "FUNK")]
        FUNKANLAGEMITANTENNE_FUNK,
        [EnumMember(Value = "FOTO")]
        EuroFOTOAPPARATBIS35_FOTO,
        [EnumMember(Value = "FLOE")]
        FEUERLOeSCHER_FLOE,
        [EnumMember(Value = "DOPP")]
        DOPPELPEDALANLAGE_DOPP,
        [EnumMember(Value = "LAUT")]
        LAUTSPRECHERAUCHMEHRERE_LAUT,
        [EnumMember(Value = "TV")]
        FERNSEHERMITANTENNE_TV,
        [EnumMember(Value = "DIEB")]
        DIEBSTAHLSICHERUNG_DIEB,
        [EnumMember(Value = "DACH")]
        DACHTRAeGERFUeRFAHRRAeDER_DACH,
        [EnumMember(Value = "CDPL")]
        CDPLAYER_CDPL,
        [EnumMember(Value = "FAX")]
        FAXGERAeTFESTEINGEBAUT_FAX,
        [EnumMember(Value = "REKL")]
        BESCHRIFTUNGREKLAME_REKL,
        [EnumMember(Value = "AUSR")]
        SPEZIALAUSRUeSTUNGBEHINDERTE_AUSR,
        [EnumMember(Value = "ALAR")]
        ALARMANLAGE_ALAR,
        /// <summary>
        /// RADIOANTENNE_ANTE and RADIOANTENNE_BAR share their descriptive part; only the suffix and
        /// its wire value ("ANTE" versus "BAR") tell them apart.
        /// </summary>
        [EnumMember(Value = "ANTE")]
        RADIOANTENNE_ANTE,
        [EnumMember(Value = "AUFB")]
        SPEZIALAUFBAUUMBAU_AUFB,
        [EnumMember(Value = "ZUGV")]
        ZUGELASSENEVERAeNDERUNGEN_ZUGV,
        [EnumMember(Value = "WWIN")]
        WOHNWAGENINVENTARFEST_WWIN,
        [EnumMember(Value = "WINT")]
        RAeDERSATZWINTERODER_WINT,
        [EnumMember(Value = "BAR")]
        RADIOANTENNE_BAR,
        [EnumMember(Value = "TEL")]
        TELEFONMITANTENNEFEST_TEL,
        [EnumMember(Value = "SANT")]
        SCHEIBENANTENNE_SANT,
        [EnumMember(Value = "RRAD")]
        RESERVERAeDERSOWEIT_RRAD,
        [EnumMember(Value = "MIKR")]
        MIKROFONUNDLAUTSPRECHERANL_MIKR,
        [EnumMember(Value = "RADI")]
        RADIOANLAGECASSRECCD_RADI,
        [EnumMember(Value = "RAD")]
        RADIOOHNEZUSATZGERAeTE_RAD,
        [EnumMember(Value = "RACD")]
        RADIOCDPLAYERCASSRECUAe_RACD,
        [EnumMember(Value = "POST")]
        POSTERMOTIVEUNTERKLARLACK_POST,
        [EnumMember(Value = "PLAN")]
        PLANEUNDGESTELLFUeR_PLAN,
        [EnumMember(Value = "PANZ")]
        PANZERGLAS_PANZ,
        [EnumMember(Value = "PACK")]
        PACKTASCHENANZWEIRAeDERN_PACK,
        [EnumMember(Value = "NAVI")]
        NAVIGATIONSSYSTEMTRAVELPILOT_NAVI,
        [EnumMember(Value = "MONO")]
        BESCHLAeGEMONOGRAMMUSW_MONO,
        [EnumMember(Value = "RUND")]
        RUNDUMLICHTBLAULICHTETC_RUND
    }
    #endregion

    #region STE_TarifgenerationErweitert
    /// <summary>
    /// Tariff-generation codes whose wire values are six-digit strings. Members carry a K prefix
    /// because C# identifiers cannot begin with a digit. The integer behind each member is its
    /// position (K200903_200903 is 0, K201101_201101 is 6), not the number in its wire string, so
    /// casting that number to this enum does not find the member.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_TarifgenerationErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_STE_TarifgenerationErweitert
    {
        [EnumMember(Value = "200903")]
        K200903_200903,
        [EnumMember(Value = "200905")]
        K200905_200905,
        [EnumMember(Value = "200907")]
        K200907_200907,
        [EnumMember(Value = "201001")]
        K201001_201001,
        [EnumMember(Value = "201003")]
        K201003_201003,
        [EnumMember(Value = "201010")]
        K201010_201010,
        [EnumMember(Value = "201101")]
        K201101_201101
    }
    #endregion

    #region STE_TarifgruppeErweitert
    /// <summary>
    /// Wire codes are numeric strings that do not match the enum's integers.
    /// AngestellteOeDFamilienangehoerige_8 is written "8" but has integer 0. PrivatwirtschaftN_0 is
    /// written "0" but, as the eighth member, has integer 7. Conversions must therefore go through
    /// the EnumMember strings, not a cast.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_TarifgruppeErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_STE_TarifgruppeErweitert
    {
        [EnumMember(Value = "8")]
        AngestellteOeDFamilienangehoerige_8,
        [EnumMember(Value = "9")]
        BahnPostTelekomPostbank_9,
        [EnumMember(Value = "10")]
        EVUWohnungsunternehmenD_10,
        [EnumMember(Value = "11")]
        PrivateKrankenhaeuserD_11,
        [EnumMember(Value = "12")]
        LufthansaVerkehrsbetriebe_12,
        [EnumMember(Value = "13")]
        BeamterAufLebenszeitF_13,
        [EnumMember(Value = "14")]
        AktivesMitgliedFreiwillige_14,
        /// <summary>
        /// Listed last although its code is the lowest; moving it to the front would shift the
        /// integer of every other member by one.
        /// </summary>
        [EnumMember(Value = "0")]
        PrivatwirtschaftN_0
    }
    #endregion

    #region STE_VarianteErweitert
    /// <summary>
    /// Four codes with gaps: Haustarif_2 is written "2" but is integer 1, Renault_65 is 2 and
    /// Nissan_66 is 3.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_VarianteErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_STE_VarianteErweitert
    {
        [EnumMember(Value = "0")]
        Grundtarif_0,
        [EnumMember(Value = "2")]
        Haustarif_2,
        [EnumMember(Value = "65")]
        Renault_65,
        [EnumMember(Value = "66")]
        Nissan_66
    }
    #endregion
    #endregion

    #region ST - Einfache Typen Nvg
    #region ST_AltersgruppeJuengsterFahrer
    /// <summary>
    /// Wire values equal the member names. Two banding schemes share this enum: the first four
    /// members, and Ab70, Zwischen18_24 and Zwischen25_69. Nothing in the type ties a value to one
    /// scheme, so a reader may receive either kind in the same field.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_AltersgruppeJuengsterFahrer", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_AltersgruppeJuengsterFahrer
    {
        [EnumMember(Value = "Bis17Jahre")]
        Bis17Jahre,
        [EnumMember(Value = "Bis22Jahre")]
        Bis22Jahre,
        [EnumMember(Value = "Bis30Jahre")]
        Bis30Jahre,
        [EnumMember(Value = "Ueber30Jahre")]
        Ueber30Jahre,

        [EnumMember(Value = "Ab70")]
        Ab70,
        [EnumMember(Value = "Zwischen18_24")]
        Zwischen18_24,
        [EnumMember(Value = "Zwischen25_69")]
        Zwischen25_69,
    }
    #endregion

    #region ST_DeckungsartKT
    /// <summary>
    /// Partial-cover codes 71 to 73. TKOhneSB_71 is member 0 and thus the default value. The
    /// extension interface declares DeckungsartKT nullable, so an unset value stays null instead of
    /// reading as TKOhneSB_71.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_DeckungsartKT", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_DeckungsartKT
    {
        [EnumMember(Value = "71")]
        TKOhneSB_71,
        [EnumMember(Value = "72")]
        TK150SB_72,
        [EnumMember(Value = "73")]
        TK300SB_73
    }
    #endregion

    #region ST_DeckungsartKV
    /// <summary>
    /// Combined-cover codes. The first sixteen members carry two-digit wire codes from 21 to 69.
    /// From Haftpflicht_Vollkasko on, the wire value is the member name itself, so one field can
    /// hold either form and a reader must accept both.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_DeckungsartKV", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_DeckungsartKV
    {
        [EnumMember(Value = "21")]
        VKOhneSBTKOhneSB_21,
        [EnumMember(Value = "32")]
        VK150SBTK150SB_32,
        [EnumMember(Value = "33")]
        VK300SBTK150SB_33,
        [EnumMember(Value = "34")]
        VK500SBTK150SB_34,
        [EnumMember(Value = "36")]
        VK1000SBTK150SB_36,
        [EnumMember(Value = "37")]
        VK2500SBTK150SB_37,
        [EnumMember(Value = "42")]
        VK150SBTKOhneSB_42,
        [EnumMember(Value = "43")]
        VK300SBTKOhneSB_43,
        [EnumMember(Value = "44")]
        VK500SBTKOhneSB_44,
        [EnumMember(Value = "46")]
        VK1000SBTKOhneSB_46,
        [EnumMember(Value = "47")]
        VK2500SBTKOhneSB_47,
        [EnumMember(Value = "63")]
        VK300SBTK300SB_63,
        [EnumMember(Value = "64")]
        VK500SBTK500SB_64,
        [EnumMember(Value = "66")]
        VK1000SBTK1000SB_66,
        [EnumMember(Value = "67")]
        VK2500SBTK2500SB_67,
        [EnumMember(Value = "69")]
        VK5000SBTK5000SB_69,

        /// <summary>
        /// First member of the name-valued block; its integer is 16 because the implicit numbering
        /// simply continues after VK5000SBTK5000SB_69.
        /// </summary>
        [EnumMember(Value = "Haftpflicht_Vollkasko")]
        Haftpflicht_Vollkasko,
        [EnumMember(Value = "Haftpflicht_Vollkasko_mit_SB_150")]
        Haftpflicht_Vollkasko_mit_SB_150,
        [EnumMember(Value = "Haftpflicht_Vollkasko_mit_SB_300")]
        Haftpflicht_Vollkasko_mit_SB_300,
        [EnumMember(Value = "Haftpflicht_Vollkasko_mit_SB_500")]
        Haftpflicht_Vollkasko_mit_SB_500,
        [EnumMember(Value = "Haftpflicht_Vollkasko_mit_SB_1000")]
        Haftpflicht_Vollkasko_mit_SB_1000,
        [EnumMember(Value = "Vollkasko_mit_SB_150")]
        Vollkasko_mit_SB_150,
        [EnumMember(Value = "Vollkasko_mit_SB_300")]
        Vollkasko_mit_SB_300,
        [EnumMember(Value = "Vollkasko_mit_SB_500")]
        Vollkasko_mit_SB_500,
        [EnumMember(Value = "Vollkasko_mit_SB_1000")]
        Vollkasko_mit_SB_1000,
        [EnumMember(Value = "Euro_Sonderschutz_24M_bei_Vollkasko_SB300")]
        Euro_Sonderschutz_24M_bei_Vollkasko_SB300,
        [EnumMember(Value = "Euro_Sonderschutz_24M_bei_Vollkasko_SB500")]
        Euro_Sonderschutz_24M_bei_Vollkasko_SB500,
        [EnumMember(Value = "Euro_Sonderschutz_24M_bei_Vollkasko_SB1000")]
        Euro_Sonderschutz_24M_bei_Vollkasko_SB1000,
    }
    #endregion

    #region ST_Fahrzeugverwendung
    /// <summary>
    /// Vehicle-use codes. The first twenty-two members go out as three-letter codes such as "OHV"
    /// or "HER". PersonenverkehrErlaubnispflichtig, PKW and PrivatPKW are written under their own
    /// names instead.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_Fahrzeugverwendung", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_Fahrzeugverwendung
    {
        [EnumMember(Value = "OHV")]
        OhneVermietung_OHV,
        [EnumMember(Value = "TWZ")]
        Twizy45_TWZ,
        [EnumMember(Value = "MIE")]
        Mietwagen_MIE,
        [EnumMember(Value = "KDR")]
        Kraftdroschke_KDR,
        [EnumMember(Value = "SEF")]
        Selbstfahrervermietfahrzeug_SEF,
        [EnumMember(Value = "GRI")]
        Grillwagen_GRI,
        [EnumMember(Value = "KUE")]
        Kuehlwagen_KUE,
        [EnumMember(Value = "SON")]
        SonstigeVerwendungsart_SON,
        [EnumMember(Value = "WER")]
        Werkverkehr_WER,
        [EnumMember(Value = "GEW")]
        GewerblicherGueterverkehr_GEW,
        [EnumMember(Value = "UMZ")]
        Umzugsverkehr_UMZ,
        [EnumMember(Value = "AUS")]
        Ausbildung_AUS,
        [EnumMember(Value = "LAW")]
        Landwirtschaft_LAW,
        [EnumMember(Value = "SOA")]
        Sonderausfuehrung_SOA,
        [EnumMember(Value = "HIF")]
        HilfsorganisationenDRK_HIF,
        [EnumMember(Value = "HOT")]
        Hotel_HOT,
        [EnumMember(Value = "LIN")]
        Linienverkehr_LIN,
        [EnumMember(Value = "GEL")]
        Gelegenheitsverkehr_GEL,
        [EnumMember(Value = "LGE")]
        Landwirtschaftliche_LGE,
        [EnumMember(Value = "LOB")]
        Lohnbetrieb_LOB,
        [EnumMember(Value = "KOM")]
        Kommunal_KOM,
        [EnumMember(Value = "HER")]
        Herstellerwagnis_HER,

        [EnumMember(Value = "PersonenverkehrErlaubnispflichtig")]
        PersonenverkehrErlaubnispflichtig,

        /// <summary>
        /// The wire string "PKW" also appears in BT_ST_WeitereFahrzeugart. The two enums are
        /// separate types, so the same string maps to different members depending on which property
        /// it is read into.
        /// </summary>
        [EnumMember(Value = "PKW")]
        PKW,
        [EnumMember(Value = "PrivatPKW")]
        PrivatPKW,
    }
    #endregion

    #region ST_HubraumKlasse
    /// <summary>
    /// BisZu50ccm is declared after Ueber125ccm, so the integers (Bis125ccm 0, Ueber125ccm 1,
    /// BisZu50ccm 2) do not rank displacement; comparing members with &lt; or &gt; does not order
    /// them by size.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_HubraumKlasse", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_HubraumKlasse
    {
        [EnumMember(Value = "Bis125ccm")]
        Bis125ccm,
        [EnumMember(Value = "Ueber125ccm")]
        Ueber125ccm,

        [EnumMember(Value = "BisZu50ccm")]
        BisZu50ccm,
    }
    #endregion

    #region ST_MotorLeistungKlasse
    /// <summary>
    /// Power classes from three band schemes: the eight kW-bounded members, the word-named bounds
    /// from BisFünfzig to Keine, and the Bis50 / Zwischen / Über150 set. Wire values equal the
    /// member names, including the non-ASCII ü and Ü in BisFünfzig and Über150. Matching is by
    /// exact string, so those characters must arrive unchanged.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_MotorLeistungKlasse", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_MotorLeistungKlasse
    {
        [EnumMember(Value = "Bis11KW")]
        Bis11KW,
        [EnumMember(Value = "Bis37KW")]
        Bis37KW,
        [EnumMember(Value = "Bis57KW")]
        Bis57KW,
        [EnumMember(Value = "Bis68KW")]
        Bis68KW,
        [EnumMember(Value = "Bis78KW")]
        Bis78KW,
        [EnumMember(Value = "Bis107KW")]
        Bis107KW,
        [EnumMember(Value = "Bis140KW")]
        Bis140KW,
        [EnumMember(Value = "Ueber140KW")]
        Ueber140KW,

        [EnumMember(Value = "BisFünfzig")]
        BisFünfzig,
        [EnumMember(Value = "BisSiebzig")]
        BisSiebzig,
        [EnumMember(Value = "BisHundert")]
        BisHundert,
        [EnumMember(Value = "BisHundertsechzigKW")]
        BisHundertsechzigKW,
        /// <summary>
        /// Keine sits between the word-named bounds and the third set and has integer 12.
        /// </summary>
        [EnumMember(Value = "Keine")]
        Keine,

        [EnumMember(Value = "Bis50")]
        Bis50,
        [EnumMember(Value = "Zwischen105_125")]
        Zwischen105_125,
        [EnumMember(Value = "Zwischen130_150")]
        Zwischen130_150,
        [EnumMember(Value = "Zwischen56_65")]
        Zwischen56_65,
        [EnumMember(Value = "Zwischen72_80")]
        Zwischen72_80,
        [EnumMember(Value = "Zwischen85_100")]
        Zwischen85_100,
        [EnumMember(Value = "Über150")]
        Über150,
    }
    #endregion

    #region ST_Produktschluessel
    /// <summary>
    /// Product keys with two-letter wire codes, plus ohne written as "ohne". Because ohne is last
    /// (integer 6), the default value 0 is Mobil_MO, not ohne.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_Produktschluessel", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_Produktschluessel
    {
        [EnumMember(Value = "MO")]
        Mobil_MO,
        [EnumMember(Value = "MF")]
        MobilFord_MF,
        [EnumMember(Value = "MM")]
        MobilMazda_MM,
        [EnumMember(Value = "MB")]
        MobilBDK_MB,
        [EnumMember(Value = "FB")]
        FlatrateBDK_FB,
        [EnumMember(Value = "DI")]
        Direkt_DI,
        [EnumMember(Value = "ohne")]
        ohne
    }
    #endregion

    #region ST_Tarifstufe
    /// <summary>
    /// Wire codes K1 to K7 and K11 to K17 skip 8 to 10, but the integers do not: K7 is 6 and K11 is
    /// 7. The last four members use their full names as wire values.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_Tarifstufe", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_Tarifstufe
    {
        [EnumMember(Value = "K1")]
        K1,
        [EnumMember(Value = "K2")]
        K2,
        [EnumMember(Value = "K3")]
        K3,
        [EnumMember(Value = "K4")]
        K4,
        [EnumMember(Value = "K5")]
        K5,
        [EnumMember(Value = "K6")]
        K6,
        [EnumMember(Value = "K7")]
        K7,
        [EnumMember(Value = "K11")]
        K11,
        [EnumMember(Value = "K12")]
        K12,
        [EnumMember(Value = "K13")]
        K13,
        [EnumMember(Value = "K14")]
        K14,
        [EnumMember(Value = "K15")]
        K15,
        [EnumMember(Value = "K16")]
        K16,
        [EnumMember(Value = "K17")]
        K17,

        /// <summary>
        /// From here on, members have no K code; each is written under its own name.
        /// </summary>
        [EnumMember(Value = "BT_ST13_Tarifstufe6")]
        BT_ST13_Tarifstufe6,
        [EnumMember(Value = "BT_ST13_TarifstufeMitSFreabaufanges")]
        BT_ST13_TarifstufeMitSFreabaufanges,
        [EnumMember(Value = "BT_ST14_Tarifstufe7")]
        BT_ST14_Tarifstufe7,
        [EnumMember(Value = "BT_ST14_TarifstufeFreieWerkstattwahlMitSFreabaufanges")]
        BT_ST14_TarifstufeFreieWerkstattwahlMitSFreabaufanges,
    }
    #endregion

    #region ST_WeitereFahrzeugart
    /// <summary>
    /// Further vehicle types. Member names end with the wire code even where the description uses
    /// other letters: Quad_LKFZ is written "LKFZ" and Kraftomnibus_OMNI is written "OMNI". LK14 and
    /// LR14 consist of the code alone. After SonstigesKraftfahrzeug_SOKF comes a block whose wire
    /// values are the member names.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_WeitereFahrzeugart", Namespace = "http://services.nuernberger.de/bipro/nvg-kraftfahrt")]
    public enum BT_ST_WeitereFahrzeugart
    {
        [EnumMember(Value = "ABSW")]
        Abschleppwagen_ABSW,
        [EnumMember(Value = "ANH")]
        AnhaengerAuflieger_ANH,
        [EnumMember(Value = "ARBM")]
        Arbeitsmaschine_ARBM,
        [EnumMember(Value = "AMK")]
        AutoMobilkraene_AMK,
        [EnumMember(Value = "BPMM")]
        BetonpumpenMischmaschinen_BPMM,
        [EnumMember(Value = "CAMP")]
        Campingfahrzeug_CAMP,
        [EnumMember(Value = "FWMW")]
        FeuerwehrMannschaftswagen_FWMW,
        [EnumMember(Value = "FAEW")]
        Faekalienabfuhrwagen_FAEW,
        [EnumMember(Value = "GAB")]
        Gabelstapler_GAB,
        [EnumMember(Value = "GERW")]
        Geraetewagen_GERW,
        [EnumMember(Value = "OMNI")]
        Kraftomnibus_OMNI,
        [EnumMember(Value = "KRAD")]
        Kraftrad_KRAD,
        [EnumMember(Value = "KRWA")]
        Krankenwagen_KRWA,
        [EnumMember(Value = "LWAG")]
        Leichenwagen_LWAG,
        [EnumMember(Value = "LK14")]
        LK14,
        [EnumMember(Value = "LR14")]
        LR14,
        [EnumMember(Value = "LIEF")]
        Lieferwagen_LIEF,
        [EnumMember(Value = "LKW")]
        Lkw_LKW,
        [EnumMember(Value = "MAEH")]
        Maehdrescher_MAEH,
        [EnumMember(Value = "MUEW")]
        Muellwagen_MUEW,
        [EnumMember(Value = "PKW")]
        Pkw_PKW,
        [EnumMember(Value = "LKFZ")]
        Quad_LKFZ,
        [EnumMember(Value = "SPGW")]
        Sprengwagen_SPGW,
        [EnumMember(Value = "STRW")]
        Strassenreinigungswagen_STRW,
        [EnumMember(Value = "TRIK")]
        Trike_TRIK,
        [EnumMember(Value = "VERK")]
        Verkaufsanhaenger_VERK,
        [EnumMember(Value = "VMOB")]
        Verkaufsmobil_VMOB,
        [EnumMember(Value = "WECH")]
        Wechselaufbauten_WECH,
        [EnumMember(Value = "WOAN")]
        Wohnanhaenger_WOAN,
        [EnumMember(Value = "ZUGM")]
        Zugmaschine_ZUGM,
        [EnumMember(Value = "FKUE")]
        FahrbareKueche_FKUE,
        [EnumMember(Value = "SOMW")]
        SonstigerMannschaftswagen_SOMW,
        [EnumMember(Value = "SOKF")]
        SonstigesKraftfahrzeug_SOKF,

        /// <summary>
        /// The long wire strings in this block must match the member names character for character
        /// to deserialize.
        /// </summary>
        [EnumMember(Value = "KraftRollerMotorradTrikmitOhneBeiwagen")]
        KraftRollerMotorradTrikmitOhneBeiwagen,
        [EnumMember(Value = "KraftRollerMotorradQuadMCVierradschweraubisMotogeradeNumReifenCitystromer")]
        KraftRollerMotorradQuadMCVierradschweraubisMotogeradeNumReifenCitystromer,
        [EnumMember(Value = "KraftRollerMotorradQuadMCLeichtAnzahlReifenCitystromer")]
        KraftRollerMotorradQuadMCLeichtAnzahlReifenCitystromer,

        [EnumMember(Value = "LieferwagenUeber_To_16")]
        LieferwagenUeber_To_16,
        [EnumMember(Value = "LkwAndere_17")]
        LkwAndere_17,
        [EnumMember(Value = "LkwBis_To_14")]
        LkwBis_To_14,
        [EnumMember(Value = "LkwUeber_7_5To_15")]
        LkwUeber_7_5To_15,
        [EnumMember(Value = "Reisemobil_gemischte_Benutzung")]
        Reisemobil_gemischte_Benutzung,
        [EnumMember(Value = "T330_Standardkurzrohrlader")]
        T330_Standardkurzrohrlader,
        [EnumMember(Value = "Trailer_24")]
        Trailer_24,
        [EnumMember(Value = "Wohnmobil_5")]
        Wohnmobil_5,
        [EnumMember(Value = "Zugfahrzeug_29")]
        Zugfahrzeug_29,
    }
    #endregion
    #endregion

    #region SYRIVO - Einfache Erweiterungstypen
    #region BT_AnhaengerErweiterung
    /// <summary>
    /// Trailer extension. Int32? lets an implementer tell a weight class that was not supplied
    /// (null) from class 0.
    /// </summary>
    public interface IBT_AnhaengerErweiterung
    {
        Int32? GewichtsKlasse { get; set; }
    }
    #endregion

    #region BT_FahrzeugErweiterung
    /// <summary>
    /// Vehicle extension. Every value-typed member is nullable, so each can be left unset on its
    /// own. Without ?, an unset WeitereFahrzeugart would read as Abschleppwagen_ABSW (integer 0).
    /// The enum-typed members use the code lists above, whose wire form depends on the serializer
    /// in use.
    /// </summary>
    public interface IBT_FahrzeugErweiterung
    {
        Boolean? Erstbesitz { get; set; }
        Int32? Altersklasse { get; set; }
        Int32? SummeDerZuschlagspflichtigenSonderausstattung { get; set; }
        BT_ST_WeitereFahrzeugart? WeitereFahrzeugart { get; set; }
        /// <summary>
        /// A separate flag, so a missing identification number and a number declared as not known
        /// are represented differently.
        /// </summary>
        Boolean? FahrzeugidentifikationsnummerNichtBekannt { get; set; }
        BT_ST_HubraumKlasse? HubraumKlasse { get; set; }
        BT_ST_MotorLeistungKlasse? MotorLeistungKlasse { get; set; }
        /// <summary>
        /// Type classes are integers, while the regional classes below are strings, so the KT/KV
        /// pairs need different handling when filled or compared.
        /// </summary>
        Int32? TypklasseKT { get; set; }
        Int32? TypklasseKV { get; set; }
        String RegionalklasseKT { get; set; }
        String RegionalklasseKV { get; set; }
    }
    #endregion

    #region BT_FahrzeugnutzungErweitertErweiterung
    /// <summary>
    /// Usage extension. Each Boolean? has three states (null, true, false), so an unanswered
    /// question is not read as false.
    /// </summary>
    public interface IBT_FahrzeugnutzungErweitertErweiterung
    {
        Boolean? AlleNutzerUnterAltersgrenzeSindEigeneKinder { get; set; }
        Int32? JahresfahrleistungKlasse { get; set; }
        /// <summary>
        /// Accepts members from either banding scheme of BT_ST_AltersgruppeJuengsterFahrer.
        /// </summary>
        BT_ST_AltersgruppeJuengsterFahrer? AltersgruppeJuengsterFahrer { get; set; }
    }
    #endregion

    #region BT_FahrzeugteilversicherungErweiterung
    /// <summary>
    /// Nullable, so no partial-cover code is implied when the value is unset.
    /// </summary>
    public interface IBT_FahrzeugteilversicherungErweiterung
    {
        BT_ST_DeckungsartKT? DeckungsartKT { get; set; }
    }
    #endregion

    #region BT_FahrzeugvollversicherungErweiterung
    /// <summary>
    /// Nullable; default(BT_ST_DeckungsartKV) without ? would read as VKOhneSBTKOhneSB_21.
    /// </summary>
    public interface IBT_FahrzeugvollversicherungErweiterung
    {
        BT_ST_DeckungsartKV? DeckungsartKV { get; set; }
    }
    #endregion
    
    #region BT_KennzeichenErweiterung
    /// <summary>
    /// Null means the flag was not supplied, which is different from an explicit false.
    /// </summary>
    public interface IBT_KennzeichenErweiterung
    {
        Boolean? AmtlichesKennzeichenNichtBekannt { get; set; }
    }
    #endregion

    #region BT_KfzHaftpflichtVersicherungErweiterung
    /// <summary>
    /// Unlike the other extension properties, this one is declared without ?. Its type comes from
    /// the imported Bipro data-type namespace.
    /// </summary>
    public interface IBT_KfzHaftpflichtVersicherungErweiterung
    {
        BT_EnumSFKlasseKHBasis SFKlasseFuerEinstufung { get; set; }
    }
    #endregion
    
    #region BT_KfzVersicherungErweiterung
    /// <summary>
    /// Insurance-level extension. Tarifstufe and Produktschluessel are nullable, so the defaults K1
    /// and Mobil_MO are not implied when nothing is set. Sammelnummer and Rahmennummer are Int32?,
    /// so numbers above 2,147,483,647 or with leading zeros cannot be kept as given.
    /// </summary>
    public interface IBT_KfzVersicherungErweiterung
    {
        BT_ST_Tarifstufe? Tarifstufe { get; set; }
        BT_ST_Produktschluessel? Produktschluessel { get; set; }
        Int32? Sammelnummer { get; set; }
        Int32? Rahmennummer { get; set; }
    }
    #endregion
    
    #region BT_KfzZusatzVersicherungErweiterung
    /// <summary>
    /// Decimal? keeps a manual surcharge exact in base 10, and keeps it null when none was entered.
    /// </summary>
    public interface IBT_KfzZusatzVersicherungErweiterung
    {
        Decimal? ManuellerZuschlag { get; set; }
    }
    #endregion
    #endregion
}
